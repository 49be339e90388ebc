/*
 * Defines a chat reply and the chat record inside it. Sm_Chat holds an action, a result code, a
 * free chat count and a list of Sm_Chat_Pojo. Each record names its channel with Cm_Chat.ChatType,
 * so requests and replies share one set of channel numbers. Most record fields are raw byte
 * arrays, left off when null, with an int server id beside the type.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;
namespace soldaNia.mProject.chatServer.protos

{
    /// <summary>
    /// Chats the server hands on; each carries its channel in type.
    /// </summary>
    [Serializable, ProtoContract(Name=@"Sm_Chat")]
    public class Sm_Chat : IExtensible
    {
    
        /// <summary>
        /// A_INIT is the default and goes unsent. A reply with A_NOTFOUND_TARGET writes field 1.
        /// </summary>
        private Sm_Chat.Action _action = Sm_Chat.Action.A_INIT;
        [DefaultValue(Sm_Chat.Action.A_INIT)]
        [ProtoMember(1, IsRequired = false, Name=@"action", DataFormat = DataFormat.TwosComplement)]
        public Sm_Chat.Action action
        {get { return _action; }set { _action = value; }
        }
        /// <summary>
        /// A result code of 0 is not written and reads back as 0.
        /// </summary>
        private int _resultCode = default(int);
        [DefaultValue(default(int))]
        [ProtoMember(2, IsRequired = false, Name=@"resultCode", DataFormat = DataFormat.TwosComplement)]
        public int resultCode
        {get { return _resultCode; }set { _resultCode = value; }
        }
        /// <summary>
        /// 0 is not written, so a count of 0 and an absent count both read as 0.
        /// </summary>
        private int _countryFreeChatNum = default(int);
        [DefaultValue(default(int))]
        [ProtoMember(3, IsRequired = false, Name=@"countryFreeChatNum", DataFormat = DataFormat.TwosComplement)]
        public int countryFreeChatNum
        {get { return _countryFreeChatNum; }set { _countryFreeChatNum = value; }
        }
        /// <summary>
        /// Repeated embedded messages, one field 4 record per chat in list order. The list is never
        /// null and stays empty when no chats arrive.
        /// </summary>
        private readonly List<Sm_Chat_Pojo> _chats = new List<Sm_Chat_Pojo>();
        [ProtoMember(4, Name=@"chats", DataFormat = DataFormat.Default)]
        public List<Sm_Chat_Pojo> chats
        {
            get { return _chats; }
        }
        private IExtension extensionObject;
        
            
        IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

        /// <summary>
        /// Unlike Cm_Chat.Action, value 2 here is A_NOTFOUND_TARGET rather than A_SEND. The two
        /// enums share a name only at value 1.
        /// </summary>
        [ProtoContract(Name=@"Action")]
        public enum Action
        {
            [ProtoEnum(Name=@"A_INIT", Value=1)]
            A_INIT = 1,

            [ProtoEnum(Name=@"A_NOTFOUND_TARGET", Value=2)]
            A_NOTFOUND_TARGET = 2
        }
    
    }
    
    [Serializable, ProtoContract(Name=@"Sm_Chat_Pojo")]
    public class Sm_Chat_Pojo : IExtensible
    {
    
        /// <summary>
        /// COUNTRY is the default, so a COUNTRY record omits field 1 and a record with no type
        /// reads as COUNTRY.
        /// </summary>
        private Cm_Chat.ChatType _type = Cm_Chat.ChatType.COUNTRY;
        [DefaultValue(Cm_Chat.ChatType.COUNTRY)]
        [ProtoMember(1, IsRequired = false, Name=@"type", DataFormat = DataFormat.TwosComplement)]
        public Cm_Chat.ChatType type
        {get { return _type; }set { _type = value; }
        }
        private byte[] _chatServerRole = null;
        [DefaultValue(null)]
        [ProtoMember(2, IsRequired = false, Name=@"chatServerRole", DataFormat = DataFormat.Default)]
        public byte[] chatServerRole
        {get { return _chatServerRole; }set { _chatServerRole = value; }
        }
        /// <summary>
        /// Names, post, content and id are all raw bytes, passed on unchanged. Null leaves a field
        /// out.
        /// </summary>
        private byte[] _name = null;
        [DefaultValue(null)]
        [ProtoMember(3, IsRequired = false, Name=@"name", DataFormat = DataFormat.Default)]
        public byte[] name
        {get { return _name; }set { _name = value; }
        }
        private byte[] _post = null;
        [DefaultValue(null)]
        [ProtoMember(4, IsRequired = false, Name=@"post", DataFormat = DataFormat.Default)]
        public byte[] post
        {get { return _post; }set { _post = value; }
        }
        private byte[] _content = null;
        [DefaultValue(null)]
        [ProtoMember(5, IsRequired = false, Name=@"content", DataFormat = DataFormat.Default)]
        public byte[] content
        {get { return _content; }set { _content = value; }
        }
        private byte[] _id = null;
        [DefaultValue(null)]
        [ProtoMember(6, IsRequired = false, Name=@"id", DataFormat = DataFormat.Default)]
        public byte[] id
        {get { return _id; }set { _id = value; }
        }
        /// <summary>
        /// sendTime is a byte array, not a number. A reader must decode it itself, unlike
        /// Sm_Mail_Pojo.sendTime, which is a long.
        /// </summary>
        private byte[] _sendTime = null;
        [DefaultValue(null)]
        [ProtoMember(7, IsRequired = false, Name=@"sendTime", DataFormat = DataFormat.Default)]
        public byte[] sendTime
        {get { return _sendTime; }set { _sendTime = value; }
        }
        private byte[] _recvName = null;
        [DefaultValue(null)]
        [ProtoMember(8, IsRequired = false, Name=@"recvName", DataFormat = DataFormat.Default)]
        public byte[] recvName
        {get { return _recvName; }set { _recvName = value; }
        }
        /// <summary>
        /// A server id of 0 is not sent and reads back as 0.
        /// </summary>
        private int _serverId = default(int);
        [DefaultValue(default(int))]
        [ProtoMember(9, IsRequired = false, Name=@"serverId", DataFormat = DataFormat.TwosComplement)]
        public int serverId
        {get { return _serverId; }set { _serverId = value; }
        }
        private IExtension extensionObject;
        
            
        IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    
    }
}
