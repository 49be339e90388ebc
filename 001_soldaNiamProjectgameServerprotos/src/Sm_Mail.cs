/*
 * Defines a mail reply and the mail and attachment records inside it. Sm_Mail holds an action, a
 * result code and a list of Sm_Mail_Pojo. Each mail holds byte-array texts, a list of
 * Sm_Mail_Attachment_Pojo, a template id, a send time, a read flag, a list of byte-array args and
 * a long id. Every scalar equal to its default and every null byte array is left off the wire.
 * Each list is created empty with its object and filled by adding entries.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;
namespace soldaNia.mProject.gameServer.protos

{
    [Serializable, ProtoContract(Name=@"Sm_Mail")]
    public class Sm_Mail : IExtensible
    {
    
        /// <summary>
        /// SYNC is the default, so a SYNC reply omits field 1. A reply with no action field reads
        /// as SYNC.
        /// </summary>
        private Sm_Mail.Action _action = Sm_Mail.Action.SYNC;
        [DefaultValue(Sm_Mail.Action.SYNC)]
        [ProtoMember(1, IsRequired = false, Name=@"action", DataFormat = DataFormat.TwosComplement)]
        public Sm_Mail.Action action
        {get { return _action; }set { _action = value; }
        }
        /// <summary>
        /// A result code of 0 is not written, so 0 and an absent code read alike.
        /// </summary>
        private int _resultCode = default(int);
        [DefaultValue(default(int))]
        [ProtoMember(2, IsRequired = false, Name=@"resultCode", DataFormat = DataFormat.TwosComplement)]
        public int resultCode
        {get { return _resultCode; }set { _resultCode = value; }
        }
        /// <summary>
        /// Repeated field 3 is get-only, so callers add mails to the list rather than replace it.
        /// An empty list writes nothing.
        /// </summary>
        private readonly List<Sm_Mail_Pojo> _mails = new List<Sm_Mail_Pojo>();
        [ProtoMember(3, Name=@"mails", DataFormat = DataFormat.Default)]
        public List<Sm_Mail_Pojo> mails
        {
            get { return _mails; }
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
    
    /// <summary>
    /// A SERVER mail carries its own title and content; a TEMPLATE mail names a mail table row and the args it fills in.
    /// </summary>
    [Serializable, ProtoContract(Name=@"Sm_Mail_Pojo")]
    public class Sm_Mail_Pojo : IExtensible
    {
    
        /// <summary>
        /// SERVER is the default and is not written, so only a TEMPLATE mail puts field 1 on the
        /// wire.
        /// </summary>
        private Sm_Mail_Pojo.MailType _type = Sm_Mail_Pojo.MailType.SERVER;
        [DefaultValue(Sm_Mail_Pojo.MailType.SERVER)]
        [ProtoMember(1, IsRequired = false, Name=@"type", DataFormat = DataFormat.TwosComplement)]
        public Sm_Mail_Pojo.MailType type
        {get { return _type; }set { _type = value; }
        }
        /// <summary>
        /// Texts travel as raw bytes and are passed on unchanged. The character encoding is left to
        /// sender and reader, and null means the field is absent.
        /// </summary>
        private byte[] _title = null;
        [DefaultValue(null)]
        [ProtoMember(2, IsRequired = false, Name=@"title", DataFormat = DataFormat.Default)]
        public byte[] title
        {get { return _title; }set { _title = value; }
        }
        private byte[] _senderName = null;
        [DefaultValue(null)]
        [ProtoMember(3, IsRequired = false, Name=@"senderName", DataFormat = DataFormat.Default)]
        public byte[] senderName
        {get { return _senderName; }set { _senderName = value; }
        }
        private byte[] _content = null;
        [DefaultValue(null)]
        [ProtoMember(4, IsRequired = false, Name=@"content", DataFormat = DataFormat.Default)]
        public byte[] content
        {get { return _content; }set { _content = value; }
        }
        /// <summary>
        /// Each attachment is its own embedded message under field 5. A mail with no attachments
        /// writes no field 5 at all.
        /// </summary>
        private readonly List<Sm_Mail_Attachment_Pojo> _attachments = new List<Sm_Mail_Attachment_Pojo>();
        [ProtoMember(5, Name=@"attachments", DataFormat = DataFormat.Default)]
        public List<Sm_Mail_Attachment_Pojo> attachments
        {
            get { return _attachments; }
        }
        /// <summary>
        /// 0 is omitted, so a mail with no template id and one with template id 0 look the same to
        /// a reader.
        /// </summary>
        private int _mailTemplateId = default(int);
        [DefaultValue(default(int))]
        [ProtoMember(6, IsRequired = false, Name=@"mailTemplateId", DataFormat = DataFormat.TwosComplement)]
        public int mailTemplateId
        {get { return _mailTemplateId; }set { _mailTemplateId = value; }
        }
        /// <summary>
        /// The send time is a long written as a varint. 0 is left off and reads back as 0.
        /// </summary>
        private long _sendTime = default(long);
        [DefaultValue(default(long))]
        [ProtoMember(7, IsRequired = false, Name=@"sendTime", DataFormat = DataFormat.TwosComplement)]
        public long sendTime
        {get { return _sendTime; }set { _sendTime = value; }
        }
        /// <summary>
        /// Only true is written, so false and an absent flag both read as false.
        /// </summary>
        private bool _hasRead = default(bool);
        [DefaultValue(default(bool))]
        [ProtoMember(8, IsRequired = false, Name=@"hasRead", DataFormat = DataFormat.Default)]
        public bool hasRead
        {get { return _hasRead; }set { _hasRead = value; }
        }
        /// <summary>
        /// Each arg is written as a separate field 9 record in list order, so the n-th entry sent
        /// is the n-th entry read.
        /// </summary>
        private readonly List<byte[]> _args = new List<byte[]>();
        [ProtoMember(9, Name=@"args", DataFormat = DataFormat.Default)]
        public List<byte[]> args
        {
            get { return _args; }
        }
        /// <summary>
        /// id is field 10 although it comes last in the source. Field numbers, not declaration
        /// order, decide the wire layout, so the number must stay fixed.
        /// </summary>
        private long _id = default(long);
        [DefaultValue(default(long))]
        [ProtoMember(10, IsRequired = false, Name=@"id", DataFormat = DataFormat.TwosComplement)]
        public long id
        {get { return _id; }set { _id = value; }
        }
        private IExtension extensionObject;
        
            
        IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

        [ProtoContract(Name=@"MailType")]
        public enum MailType
        {
            [ProtoEnum(Name=@"SERVER", Value=1)]
            SERVER = 1,

            [ProtoEnum(Name=@"TEMPLATE", Value=2)]
            TEMPLATE = 2
        }
    
    }
    
    [Serializable, ProtoContract(Name=@"Sm_Mail_Attachment_Pojo")]
    public class Sm_Mail_Attachment_Pojo : IExtensible
    {
    
        /// <summary>
        /// Both fields default to 0 and are then left off. For example, an attachment with count 0
        /// encodes as just its item template id.
        /// </summary>
        private int _itemTemplateId = default(int);
        [DefaultValue(default(int))]
        [ProtoMember(1, IsRequired = false, Name=@"itemTemplateId", DataFormat = DataFormat.TwosComplement)]
        public int itemTemplateId
        {get { return _itemTemplateId; }set { _itemTemplateId = value; }
        }
        private int _count = default(int);
        [DefaultValue(default(int))]
        [ProtoMember(2, IsRequired = false, Name=@"count", DataFormat = DataFormat.TwosComplement)]
        public int count
        {get { return _count; }set { _count = value; }
        }
        private IExtension extensionObject;
        
            
        IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    
    }
}
