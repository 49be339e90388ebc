/*
 * Client mail request for protobuf-net: an action among SYNC, READ and GET_ATTACHMENT, plus a
 * 64-bit id. Both fields are omitted when they hold their defaults, so a SYNC with id 0 has an
 * empty payload.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;
namespace soldaNia.mProject.gameServer.protos

{
    [Serializable, ProtoContract(Name=@"Cm_Mail")]
    public class Cm_Mail : IExtensible
    {
    
        private Cm_Mail.Action _action = Cm_Mail.Action.SYNC;
        [DefaultValue(Cm_Mail.Action.SYNC)]
        [ProtoMember(1, IsRequired = false, Name=@"action", DataFormat = DataFormat.TwosComplement)]
        public Cm_Mail.Action action
        {get { return _action; }set { _action = value; }
        }
        /// <summary>
        /// A zero id cannot be told from an absent one. An id of 1 is written as 0x10 0x01, while a
        /// negative id takes the full ten-byte varint.
        /// </summary>
        private long _id = default(long);
        [DefaultValue(default(long))]
        [ProtoMember(2, IsRequired = false, Name=@"id", DataFormat = DataFormat.TwosComplement)]
        public long id
        {get { return _id; }set { _id = value; }
        }
        private IExtension extensionObject;
        
            
        IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

        [ProtoContract(Name=@"Action")]
        public enum Action
        {
            [ProtoEnum(Name=@"SYNC", Value=1)]
            SYNC = 1,

            [ProtoEnum(Name=@"READ", Value=2)]
            READ = 2,

            [ProtoEnum(Name=@"GET_ATTACHMENT", Value=3)]
            GET_ATTACHMENT = 3
        }
    
    }
}
