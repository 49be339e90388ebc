/*
 * Answers a chat server login with one result enum as protobuf field 1. Its four members cover
 * success and three other outcomes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;
namespace soldaNia.mProject.chatServer.protos

{
    [Serializable, ProtoContract(Name=@"Sm_Login_ChatServer")]
    public class Sm_Login_ChatServer : IExtensible
    {
    
        /// <summary>
        /// R_SUCCEED is the default and is not written, so a success reply is an empty message and
        /// any other result writes field 1. An empty reply, including one from a sender that set
        /// nothing, reads as R_SUCCEED.
        /// </summary>
        private Sm_Login_ChatServer.Result _result = Sm_Login_ChatServer.Result.R_SUCCEED;
        [DefaultValue(Sm_Login_ChatServer.Result.R_SUCCEED)]
        [ProtoMember(1, IsRequired = false, Name=@"result", DataFormat = DataFormat.TwosComplement)]
        public Sm_Login_ChatServer.Result result
        {get { return _result; }set { _result = value; }
        }
        private IExtension extensionObject;
        
            
        IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

        [ProtoContract(Name=@"Result")]
        public enum Result
        {
            [ProtoEnum(Name=@"R_SUCCEED", Value=1)]
            R_SUCCEED = 1,

            [ProtoEnum(Name=@"R_FAILED", Value=2)]
            R_FAILED = 2,

            [ProtoEnum(Name=@"R_LOGINED", Value=3)]
            R_LOGINED = 3,

            [ProtoEnum(Name=@"R_NOT_EXIST_PLAYER", Value=4)]
            R_NOT_EXIST_PLAYER = 4
        }
    
    }
}
