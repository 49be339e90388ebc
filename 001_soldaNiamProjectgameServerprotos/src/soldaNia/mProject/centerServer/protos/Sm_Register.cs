/*
 * Holds a result enum, a player id as raw bytes and a nested RealmInfo message as protobuf fields
 * 1 to 3. It sits in the center server namespace rather than the game server one.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;
namespace soldaNia.mProject.centerServer.protos

{
    /// <summary>
    /// Answer to Cm_Register; on SUCCEED it carries the new player and the realm to connect to.
    /// </summary>
    [Serializable, ProtoContract(Name=@"Sm_Register")]
    public class Sm_Register : IExtensible
    {
    
        /// <summary>
        /// SUCCEED is the default and is never written. A success reply carries only fields 2 and 3
        /// when they are set, and a reply with none of them reads as SUCCEED.
        /// </summary>
        private Sm_Register.Result _result = Sm_Register.Result.SUCCEED;
        [DefaultValue(Sm_Register.Result.SUCCEED)]
        [ProtoMember(1, IsRequired = false, Name=@"result", DataFormat = DataFormat.TwosComplement)]
        public Sm_Register.Result result
        {get { return _result; }set { _result = value; }
        }
        private byte[] _playerId = null;
        [DefaultValue(null)]
        [ProtoMember(2, IsRequired = false, Name=@"playerId", DataFormat = DataFormat.Default)]
        public byte[] playerId
        {get { return _playerId; }set { _playerId = value; }
        }
        /// <summary>
        /// Null leaves field 3 out. A reader must check it for null even when result is SUCCEED,
        /// since nothing here ties the two together.
        /// </summary>
        private RealmInfo _realmInfo = null;
        [DefaultValue(null)]
        [ProtoMember(3, IsRequired = false, Name=@"realmInfo", DataFormat = DataFormat.Default)]
        public RealmInfo realmInfo
        {get { return _realmInfo; }set { _realmInfo = value; }
        }
        private IExtension extensionObject;
        
            
        IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

        /// <summary>
        /// The wire values run 1 to 4. Only SUCCEED matches the default, so every other result
        /// writes field 1.
        /// </summary>
        [ProtoContract(Name=@"Result")]
        public enum Result
        {
            [ProtoEnum(Name=@"SUCCEED", Value=1)]
            SUCCEED = 1,

            [ProtoEnum(Name=@"CONFLICT", Value=2)]
            CONFLICT = 2,

            [ProtoEnum(Name=@"ILLEGAL", Value=3)]
            ILLEGAL = 3,

            [ProtoEnum(Name=@"SYSTEM_ERROR", Value=4)]
            SYSTEM_ERROR = 4
        }
    
    }
}
