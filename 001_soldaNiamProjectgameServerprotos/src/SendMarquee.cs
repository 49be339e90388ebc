/*
 * Defines the protobuf-net contracts for scrolling marquee text. Cm_Marquee is a SEND request with
 * a required outerRealmId and raw content bytes. Sm_MarqueePack carries an action and a list of
 * MarqueeData entries, each with a required USER, SYSTEM or GM type and its own content bytes. All
 * three classes only hold data and keep unknown tags in an extension object.
 */
namespace soldaNia.mProject.gameServer.protos {
    
    /// <summary>
    /// 发布跑马灯文字消息,CODE:135025
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Cm_Marquee")]
    public class Cm_Marquee : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Starts at 0, which is not a member; SEND, value 1, is the only action this request
        /// defines.
        /// </summary>
        private soldaNia.mProject.gameServer.protos.Cm_Marquee.Action _action;
        
        /// <summary>
        /// Required int, so a realm id of 0 is written as a real value instead of being omitted.
        /// </summary>
        private int _outerRealmId;
        /// <summary>
        /// Required raw bytes, null until assigned; no text encoding is applied here.
        /// </summary>
        private byte[] _content;
        private global::ProtoBuf.IExtension extensionObject;
        
        public Cm_Marquee() {}

        /// <summary>
        /// 行为
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"action", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
        public soldaNia.mProject.gameServer.protos.Cm_Marquee.Action action
        {
            get { return _action; }
            set { _action = value; }
        }
        
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"outerRealmId", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
        public int outerRealmId
        {
            get { return _outerRealmId; }
            set { _outerRealmId = value; }
        }

        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"content", DataFormat=global::ProtoBuf.DataFormat.Default)]
        public byte[] content
        {
            get { return _content; }
            set { _content = value; }
        }
        #region IExtensible member
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        #endregion
        #region nested type Action
        [global::ProtoBuf.ProtoContract(Name=@"Action")]
        public enum Action
        {
            
            [global::ProtoBuf.ProtoEnum(Name=@"SEND", Value=1)]
            SEND = 1
        }
        #endregion
    }
    
    /// <summary>
    /// 跑马灯文字消息发布CODE:135026
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Sm_MarqueePack")]
    public class Sm_MarqueePack : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Starts at 0, which is neither SYNC nor SEND. SEND is 2 here but 1 in Cm_Marquee.Action,
        /// so map the two enums by number, not by name. The content list at tag 2 is never null,
        /// starts empty, and an empty list sends no entries.
        /// </summary>
        private soldaNia.mProject.gameServer.protos.Sm_MarqueePack.Action _action;
        private global::ProtoBuf.IExtension extensionObject;

        public Sm_MarqueePack() {}

        /// <summary>
        /// 行为
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"action", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
        public soldaNia.mProject.gameServer.protos.Sm_MarqueePack.Action action
        {
            get { return _action; }
            set { _action = value; }
        }
        
        /// <summary>
        /// 内容
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, Name=@"content", DataFormat=global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<soldaNia.mProject.gameServer.protos.MarqueeData> content { get; private set; } = new global::System.Collections.Generic.List<soldaNia.mProject.gameServer.protos.MarqueeData>();
        
        #region IExtensible member
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        #endregion
        #region nested type Action
        [global::ProtoBuf.ProtoContract(Name=@"Action")]
        public enum Action
        {
            
            [global::ProtoBuf.ProtoEnum(Name=@"SYNC", Value=1)]
            SYNC = 1,
            
            [global::ProtoBuf.ProtoEnum(Name=@"SEND", Value=2)]
            SEND = 2,
        }
        #endregion
    }
    
    /// <summary>
    /// 跑马灯文字内容
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"MarqueeData")]
    public class MarqueeData : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Required type; it starts at 0, which is none of USER, SYSTEM or GM, until it is
        /// assigned.
        /// </summary>
        private soldaNia.mProject.gameServer.protos.MarqueeData.Type _type;
        /// <summary>
        /// Required raw content bytes for one entry, null until set.
        /// </summary>
        private byte[] _content;
        private global::ProtoBuf.IExtension extensionObject;

        public MarqueeData() {}

        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"type", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
        public soldaNia.mProject.gameServer.protos.MarqueeData.Type type
        {
            get { return _type; }
            set { _type = value; }
        }

        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"content", DataFormat=global::ProtoBuf.DataFormat.Default)]
        public byte[] content
        {
            get { return _content; }
            set { _content = value; }
        }
        #region IExtensible member
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        #endregion
        #region nested type Type
        /// <summary>
        /// USER 1, SYSTEM 2 and GM 3 are the numbers on the wire, so changing a value here breaks
        /// readers on the other side.
        /// </summary>
        [global::ProtoBuf.ProtoContract(Name=@"Type")]
        public enum Type
        { 
            [global::ProtoBuf.ProtoEnum(Name=@"USER", Value=1)]
            USER = 1,
            
            [global::ProtoBuf.ProtoEnum(Name=@"SYSTEM", Value=2)]
            SYSTEM = 2,
            
            [global::ProtoBuf.ProtoEnum(Name=@"GM", Value=3)]
            GM = 3
        }
        #endregion
    }
}
