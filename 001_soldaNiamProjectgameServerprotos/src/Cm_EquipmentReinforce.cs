/*
 * Client reinforcement request for protobuf-net with one of four actions and the sid of the target
 * item. Both fields are optional and omitted when equal to their defaults, so a plain
 * EQUIPMENTREINFORCE for sid 0 writes nothing.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;
namespace soldaNia.mProject.gameServer.protos

{
    [Serializable, ProtoContract(Name=@"Cm_EquipmentReinforce")]
    public class Cm_EquipmentReinforce : IExtensible
    {
    
        /// <summary>
        /// Only the three non-default members are ever written. ONE_CLICK_REINFORCE becomes tag
        /// 0x08 then 0x02, and an absent field 1 reads back as EQUIPMENTREINFORCE.
        /// </summary>
        private Cm_EquipmentReinforce.Action _action = Cm_EquipmentReinforce.Action.EQUIPMENTREINFORCE;
        [DefaultValue(Cm_EquipmentReinforce.Action.EQUIPMENTREINFORCE)]
        [ProtoMember(1, IsRequired = false, Name=@"action", DataFormat = DataFormat.TwosComplement)]
        public Cm_EquipmentReinforce.Action action
        {get { return _action; }set { _action = value; }
        }
        /// <summary>
        /// Sent as a varint only when non-zero.
        /// </summary>
        private long _sid = default(long);
        [DefaultValue(default(long))]
        [ProtoMember(2, IsRequired = false, Name=@"sid", DataFormat = DataFormat.TwosComplement)]
        public long sid
        {get { return _sid; }set { _sid = value; }
        }
        private IExtension extensionObject;
        
            
        IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

        [ProtoContract(Name=@"Action")]
        public enum Action
        {
            [ProtoEnum(Name=@"EQUIPMENTREINFORCE", Value=1)]
            EQUIPMENTREINFORCE = 1,

            [ProtoEnum(Name=@"ONE_CLICK_REINFORCE", Value=2)]
            ONE_CLICK_REINFORCE = 2,

            [ProtoEnum(Name=@"QueryCd", Value=3)]
            QueryCd = 3,

            [ProtoEnum(Name=@"ClearCd", Value=4)]
            ClearCd = 4
        }
    
    }
}
