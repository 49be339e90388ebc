/*
 * Server reply for protobuf-net pairing an action and result code with item results, plus the
 * Sm_Blacksmith_IdAndCount pair type used for them and by LuckHis. The reply nests one optional
 * castItem and a repeated list of the same pair type, each written as a length-delimited
 * submessage. Scalars equal to their defaults and a null castItem are left out of the output.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;
namespace soldaNia.mProject.gameServer.protos

{
    [Serializable, ProtoContract(Name=@"Sm_Blacksmith")]
    public class Sm_Blacksmith : IExtensible
    {
    
        private Sm_Blacksmith.Action _action = Sm_Blacksmith.Action.FORGE_ITEM;
        [DefaultValue(Sm_Blacksmith.Action.FORGE_ITEM)]
        [ProtoMember(1, IsRequired = false, Name=@"action", DataFormat = DataFormat.TwosComplement)]
        public Sm_Blacksmith.Action action
        {get { return _action; }set { _action = value; }
        }
        private int _resultCode = default(int);
        [DefaultValue(default(int))]
        [ProtoMember(2, IsRequired = false, Name=@"resultCode", DataFormat = DataFormat.TwosComplement)]
        public int resultCode
        {get { return _resultCode; }set { _resultCode = value; }
        }
        /// <summary>
        /// Null unless set. When present it is written as field 3 with a length prefix, and a reply
        /// without it reads back as null.
        /// </summary>
        private Sm_Blacksmith_IdAndCount _castItem = null;
        [DefaultValue(null)]
        [ProtoMember(3, IsRequired = false, Name=@"castItem", DataFormat = DataFormat.Default)]
        public Sm_Blacksmith_IdAndCount castItem
        {get { return _castItem; }set { _castItem = value; }
        }
        /// <summary>
        /// Never null. Every pair becomes its own field-4 submessage, and reading appends to the
        /// list already there.
        /// </summary>
        private readonly List<Sm_Blacksmith_IdAndCount> _idAndCounts = new List<Sm_Blacksmith_IdAndCount>();
        [ProtoMember(4, Name=@"idAndCounts", DataFormat = DataFormat.Default)]
        public List<Sm_Blacksmith_IdAndCount> idAndCounts
        {
            get { return _idAndCounts; }
        }
        private IExtension extensionObject;
        
            
        IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

        [ProtoContract(Name=@"Action")]
        public enum Action
        {
            [ProtoEnum(Name=@"FORGE_ITEM", Value=1)]
            FORGE_ITEM = 1,

            [ProtoEnum(Name=@"Decompose", Value=2)]
            Decompose = 2
        }
    
    }
    
    /// <summary>
    /// An item id of 5 with count 2 encodes as 0x08 0x05 0x10 0x02. A count of 0 is omitted and
    /// reads back as 0.
    /// </summary>
    [Serializable, ProtoContract(Name=@"Sm_Blacksmith_IdAndCount")]
    public class Sm_Blacksmith_IdAndCount : IExtensible
    {
    
        private int _itemId = default(int);
        [DefaultValue(default(int))]
        [ProtoMember(1, IsRequired = false, Name=@"itemId", DataFormat = DataFormat.TwosComplement)]
        public int itemId
        {get { return _itemId; }set { _itemId = value; }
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
