/*
 * Packs an action and three raw byte arrays as protobuf fields 1 to 4: a player id, a security
 * code and a center server address. The action enum has the single member A_LOGIN. Unset byte
 * arrays are left off the wire.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;
namespace soldaNia.mProject.chatServer.protos

{
    /// <summary>
    /// Chat server login, sent once the chat link is up.
    /// </summary>
    [Serializable, ProtoContract(Name=@"Cm_Login_ChatServer")]
    public class Cm_Login_ChatServer : IExtensible
    {
    
        /// <summary>
        /// A_LOGIN is the only member and the default, so field 1 is never written for it.
        /// </summary>
        private Cm_Login_ChatServer.Action _action = Cm_Login_ChatServer.Action.A_LOGIN;
        [DefaultValue(Cm_Login_ChatServer.Action.A_LOGIN)]
        [ProtoMember(1, IsRequired = false, Name=@"action", DataFormat = DataFormat.TwosComplement)]
        public Cm_Login_ChatServer.Action action
        {get { return _action; }set { _action = value; }
        }
        /// <summary>
        /// The three byte arrays are passed through as given. Null leaves a field out, and their
        /// text encoding is not set here.
        /// </summary>
        private byte[] _playerId = null;
        [DefaultValue(null)]
        [ProtoMember(2, IsRequired = false, Name=@"playerId", DataFormat = DataFormat.Default)]
        public byte[] playerId
        {get { return _playerId; }set { _playerId = value; }
        }
        private byte[] _securityCode = null;
        [DefaultValue(null)]
        [ProtoMember(3, IsRequired = false, Name=@"securityCode", DataFormat = DataFormat.Default)]
        public byte[] securityCode
        {get { return _securityCode; }set { _securityCode = value; }
        }
        private byte[] _centerServerAddress = null;
        [DefaultValue(null)]
        [ProtoMember(4, IsRequired = false, Name=@"centerServerAddress", DataFormat = DataFormat.Default)]
        public byte[] centerServerAddress
        {get { return _centerServerAddress; }set { _centerServerAddress = value; }
        }
        private IExtension extensionObject;
        
            
        IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

        [ProtoContract(Name=@"Action")]
        public enum Action
        {
            [ProtoEnum(Name=@"A_LOGIN", Value=1)]
            A_LOGIN = 1
        }
    
    }
}
