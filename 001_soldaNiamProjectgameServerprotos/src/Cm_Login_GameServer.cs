/*
 * Login message for protobuf-net made of three optional byte-array fields: a player id, a security
 * code and a center server address. Each is written length-prefixed only when non-null, so unset
 * fields cost nothing and read back as null.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;
namespace soldaNia.mProject.gameServer.protos

{
    /// <summary>
    /// Game server login with the security code the center server gave.
    /// </summary>
    [Serializable, ProtoContract(Name=@"Cm_Login_GameServer")]
    public class Cm_Login_GameServer : IExtensible
    {
    
        /// <summary>
        /// Bytes go to the wire as they stand, with no text encoding applied here, so sender and
        /// receiver must agree on one. An empty array is not null and is still written as field 1
        /// with length 0.
        /// </summary>
        private byte[] _playerId = null;
        [DefaultValue(null)]
        [ProtoMember(1, IsRequired = false, Name=@"playerId", DataFormat = DataFormat.Default)]
        public byte[] playerId
        {get { return _playerId; }set { _playerId = value; }
        }
        private byte[] _securityCode = null;
        [DefaultValue(null)]
        [ProtoMember(2, IsRequired = false, Name=@"securityCode", DataFormat = DataFormat.Default)]
        public byte[] securityCode
        {get { return _securityCode; }set { _securityCode = value; }
        }
        private byte[] _centerServerAddress = null;
        [DefaultValue(null)]
        [ProtoMember(3, IsRequired = false, Name=@"centerServerAddress", DataFormat = DataFormat.Default)]
        public byte[] centerServerAddress
        {get { return _centerServerAddress; }set { _centerServerAddress = value; }
        }
        private IExtension extensionObject;
        
            
        IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    
    }
}
