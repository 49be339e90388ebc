/*
 * Client message for protobuf-net with a single optional action field choosing SYNC or ROLL.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;
namespace soldaNia.mProject.gameServer.protos

{
    [Serializable, ProtoContract(Name=@"Cm_Luck")]
    public class Cm_Luck : IExtensible
    {
    
        /// <summary>
        /// SYNC is the default and is left off the wire, so a SYNC request is zero bytes long and a
        /// message with no field 1 reads back as SYNC. ROLL is written as 0x08 0x02.
        /// </summary>
        private Cm_Luck.Action _action = Cm_Luck.Action.SYNC;
        [DefaultValue(Cm_Luck.Action.SYNC)]
        [ProtoMember(1, IsRequired = false, Name=@"action", DataFormat = DataFormat.TwosComplement)]
        public Cm_Luck.Action action
        {get { return _action; }set { _action = value; }
        }
        private IExtension extensionObject;
        
            
        IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

        [ProtoContract(Name=@"Action")]
        public enum Action
        {
            [ProtoEnum(Name=@"SYNC", Value=1)]
            SYNC = 1,

            [ProtoEnum(Name=@"ROLL", Value=2)]
            ROLL = 2
        }
    
    }
}
