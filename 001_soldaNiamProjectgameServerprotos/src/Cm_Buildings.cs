/*
 * Client building request for protobuf-net: an action from five numbered choices and the building
 * id it targets. Both fields are optional and are omitted when equal to their defaults, so a READ
 * with building id 0 serializes to an empty message.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;
namespace soldaNia.mProject.gameServer.protos

{
    [Serializable, ProtoContract(Name=@"Cm_Buildings")]
    public class Cm_Buildings : IExtensible
    {
    
        /// <summary>
        /// READ is the default, so only the other four values reach the wire. A value of 3
        /// (CLEAR_CD) is written as tag 0x08 followed by 0x03, and a message without field 1 reads
        /// back as READ.
        /// </summary>
        private Cm_Buildings.Action _action = Cm_Buildings.Action.READ;
        [DefaultValue(Cm_Buildings.Action.READ)]
        [ProtoMember(1, IsRequired = false, Name=@"action", DataFormat = DataFormat.TwosComplement)]
        public Cm_Buildings.Action action
        {get { return _action; }set { _action = value; }
        }
        private int _buildingId = default(int);
        [DefaultValue(default(int))]
        [ProtoMember(2, IsRequired = false, Name=@"buildingId", DataFormat = DataFormat.TwosComplement)]
        public int buildingId
        {get { return _buildingId; }set { _buildingId = value; }
        }
        private IExtension extensionObject;
        
            
        IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

        [ProtoContract(Name=@"Action")]
        public enum Action
        {
            [ProtoEnum(Name=@"READ", Value=1)]
            READ = 1,

            [ProtoEnum(Name=@"UPGRADE", Value=2)]
            UPGRADE = 2,

            [ProtoEnum(Name=@"CLEAR_CD", Value=3)]
            CLEAR_CD = 3,

            [ProtoEnum(Name=@"COMPLETE", Value=4)]
            COMPLETE = 4,

            [ProtoEnum(Name=@"CD_OVER", Value=5)]
            CD_OVER = 5
        }
    
    }
}
