/*
 * Wraps one integer result code as protobuf field 1 and keeps unknown fields in an extension slot.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;
namespace soldaNia.mProject.gameServer.protos

{
    /// <summary>
    /// resultCode 0 is a login; the player's data follows in its own messages.
    /// </summary>
    [Serializable, ProtoContract(Name=@"Sm_Login_GameServer")]
    public class Sm_Login_GameServer : IExtensible
    {
    
        /// <summary>
        /// 0 is the DefaultValue, so a 0 result encodes as an empty message. Any other code adds
        /// field 1.
        /// </summary>
        private int _resultCode = default(int);
        [DefaultValue(default(int))]
        [ProtoMember(1, IsRequired = false, Name=@"resultCode", DataFormat = DataFormat.TwosComplement)]
        public int resultCode
        {get { return _resultCode; }set { _resultCode = value; }
        }
        /// <summary>
        /// GetExtensionObject fills this lazily, and only when createIfMissing is true.
        /// </summary>
        private IExtension extensionObject;
        
            
        IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    
    }
}
