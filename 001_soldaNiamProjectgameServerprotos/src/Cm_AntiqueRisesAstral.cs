/*
 * Client message for protobuf-net with a single-member action enum and one 64-bit sid. Both fields
 * are optional and are left off the wire when they equal their defaults, so an untouched instance
 * encodes to zero bytes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;
namespace soldaNia.mProject.gameServer.protos

{
    [Serializable, ProtoContract(Name=@"Cm_AntiqueRisesAstral")]
    public class Cm_AntiqueRisesAstral : IExtensible
    {
    
        private Cm_AntiqueRisesAstral.Action _action = Cm_AntiqueRisesAstral.Action.RISE;
        [DefaultValue(Cm_AntiqueRisesAstral.Action.RISE)]
        [ProtoMember(1, IsRequired = false, Name=@"action", DataFormat = DataFormat.TwosComplement)]
        public Cm_AntiqueRisesAstral.Action action
        {get { return _action; }set { _action = value; }
        }
        /// <summary>
        /// Zero is the default, so a sid of 0 is not sent and reads back as 0. A sid of 300 goes
        /// out as tag 0x10 followed by the varint 0xAC 0x02.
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
            [ProtoEnum(Name=@"RISE", Value=1)]
            RISE = 1
        }
    
    }
}
