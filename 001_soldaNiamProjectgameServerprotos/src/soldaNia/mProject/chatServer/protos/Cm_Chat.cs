/*
 * Defines a chat request with an action, raw-byte content, a channel type, a role, a target id and
 * a target name, plus the Action and ChatType enums. ChatType is also the type of
 * Sm_Chat_Pojo.type. Changing its numbers therefore changes how both requests and replies are
 * read.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;
namespace soldaNia.mProject.chatServer.protos

{
    /// <summary>
    /// One request for the init sync and every channel; type picks the channel of a send.
    /// </summary>
    [Serializable, ProtoContract(Name=@"Cm_Chat")]
    public class Cm_Chat : IExtensible
    {
    
        /// <summary>
        /// A_INIT is the default. An A_INIT request with every other field unset encodes to zero
        /// bytes.
        /// </summary>
        private Cm_Chat.Action _action = Cm_Chat.Action.A_INIT;
        [DefaultValue(Cm_Chat.Action.A_INIT)]
        [ProtoMember(1, IsRequired = false, Name=@"action", DataFormat = DataFormat.TwosComplement)]
        public Cm_Chat.Action action
        {get { return _action; }set { _action = value; }
        }
        /// <summary>
        /// Content travels as raw bytes and null leaves field 2 out. Its encoding is up to sender
        /// and reader.
        /// </summary>
        private byte[] _content = null;
        [DefaultValue(null)]
        [ProtoMember(2, IsRequired = false, Name=@"content", DataFormat = DataFormat.Default)]
        public byte[] content
        {get { return _content; }set { _content = value; }
        }
        /// <summary>
        /// COUNTRY is the default, so a COUNTRY send omits field 3 and a send with no type arrives
        /// as COUNTRY.
        /// </summary>
        private Cm_Chat.ChatType _type = Cm_Chat.ChatType.COUNTRY;
        [DefaultValue(Cm_Chat.ChatType.COUNTRY)]
        [ProtoMember(3, IsRequired = false, Name=@"type", DataFormat = DataFormat.TwosComplement)]
        public Cm_Chat.ChatType type
        {get { return _type; }set { _type = value; }
        }
        private byte[] _chatServerRole = null;
        [DefaultValue(null)]
        [ProtoMember(4, IsRequired = false, Name=@"chatServerRole", DataFormat = DataFormat.Default)]
        public byte[] chatServerRole
        {get { return _chatServerRole; }set { _chatServerRole = value; }
        }
        /// <summary>
        /// The target fields stay null unless a caller sets them, and a null field is not sent.
        /// </summary>
        private byte[] _chatTargetId = null;
        [DefaultValue(null)]
        [ProtoMember(5, IsRequired = false, Name=@"chatTargetId", DataFormat = DataFormat.Default)]
        public byte[] chatTargetId
        {get { return _chatTargetId; }set { _chatTargetId = value; }
        }
        private byte[] _chatTargetName = null;
        [DefaultValue(null)]
        [ProtoMember(6, IsRequired = false, Name=@"chatTargetName", DataFormat = DataFormat.Default)]
        public byte[] chatTargetName
        {get { return _chatTargetName; }set { _chatTargetName = value; }
        }
        private IExtension extensionObject;
        
            
        IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

        [ProtoContract(Name=@"Action")]
        public enum Action
        {
            [ProtoEnum(Name=@"A_INIT", Value=1)]
            A_INIT = 1,

            [ProtoEnum(Name=@"A_SEND", Value=2)]
            A_SEND = 2
        }

        /// <summary>
        /// Shared with Sm_Chat_Pojo.type. The values 1 to 4, not the names, go on the wire.
        /// </summary>
        [ProtoContract(Name=@"ChatType")]
        public enum ChatType
        {
            [ProtoEnum(Name=@"COUNTRY", Value=1)]
            COUNTRY = 1,

            [ProtoEnum(Name=@"WORLD", Value=2)]
            WORLD = 2,

            [ProtoEnum(Name=@"PRIVATE", Value=3)]
            PRIVATE = 3,

            [ProtoEnum(Name=@"SOCIETY", Value=4)]
            SOCIETY = 4
        }
    
    }
}
