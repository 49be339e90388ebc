/*
 * Defines the protobuf-net message contracts for item-bag traffic. Cm_ItemBag carries one required
 * Action plus optional item template id, item id, sell count and use count. Sm_ItemBag carries an
 * Action, a result code, a cell capacity and six repeated lists. Its cells nest: an Sm_PlainCell
 * is a template id with a stack size, and an Sm_SpecialCell pairs a template id with an
 * Sm_SpecialItem, which holds a list of Sm_SpecialItemExtInfo key/byte-array pairs.
 * Sm_ItemBag_ItemPojo is the flat id/count pair listed in useCreateItems. Every class keeps an
 * extension slot, so fields with tags it does not declare survive a read followed by a rewrite.
 */
namespace soldaNia.mProject.gameServer.protos
{
	/// <summary>
	/// Name sets the message name protobuf-net reports for the contract. On the wire, fields are
	/// matched only by the numeric tags given to ProtoMember below, so renaming a property is
	/// harmless but changing a tag number breaks compatibility with the other side.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Cm_ItemBag")]
	public class Cm_ItemBag : global::ProtoBuf.IExtensible
	{
		public Cm_ItemBag() {}
		
		/// <summary>
		/// _action starts at 0, which matches no Action member, so a sender sets action before
		/// serializing. Because the member is required, it is written even when it has not changed.
		/// </summary>
		private soldaNia.mProject.gameServer.protos.Cm_ItemBag.Action _action;
		/// <summary>
		/// TwosComplement writes the enum's numeric value as a plain varint. For example,
		/// USE_PLAIN_ITEM (2) under tag 1 becomes the bytes 0x08 0x02, where 0x08 is
		/// (1&lt;&lt;3)|0.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"action", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public soldaNia.mProject.gameServer.protos.Cm_ItemBag.Action action
		{
			get { return _action; }
			set { _action = value; }
		}
		private int _itemTemplateId = default(int);
		/// <summary>
		/// The field is optional with DefaultValue 0, so a zero itemTemplateId is left off the
		/// wire, and a reader that finds no tag 2 sees 0; zero and absent cannot be told apart. A
		/// value of 300 is written as key 0x10 followed by the varint bytes 0xAC 0x02.
		/// </summary>
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"itemTemplateId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement),global::System.ComponentModel.DefaultValue(default(int))]
		public int itemTemplateId
		{
			get { return _itemTemplateId; }
			set { _itemTemplateId = value; }
		}
		private int _itemId = default(int);
		/// <summary>
		/// itemId follows the same zero-means-absent rule under tag 3.
		/// </summary>
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"itemId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement),global::System.ComponentModel.DefaultValue(default(int))]
		public int itemId
		{
			get { return _itemId; }
			set { _itemId = value; }
		}
		private int _sellCount = default(int);
		/// <summary>
		/// No zigzag step is applied to TwosComplement values, so a negative sellCount still
		/// encodes but takes a ten-byte varint.
		/// </summary>
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"sellCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement),global::System.ComponentModel.DefaultValue(default(int))]
		public int sellCount
		{
			get { return _sellCount; }
			set { _sellCount = value; }
		}
		private int _useCount = default(int);
		/// <summary>
		/// useCount follows the same optional, default-0 rule under tag 5.
		/// </summary>
		[global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"useCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement),global::System.ComponentModel.DefaultValue(default(int))]
		public int useCount
		{
			get { return _useCount; }
			set { _useCount = value; }
		}
		/// <summary>
		/// Holds fields whose tags this contract does not declare. protobuf-net fills it during a
		/// read through GetExtensionObject and writes the contents back out on serialize, so extra
		/// fields from the other side are kept on a round trip.
		/// </summary>
		private global::ProtoBuf.IExtension extensionObject;
		
		/// <summary>
		/// The ProtoEnum Value numbers are what travel on the wire. Renumbering a member changes
		/// the protocol even if its C# name stays the same.
		/// </summary>
		[global::ProtoBuf.ProtoContract(Name=@"Action")]
		public enum Action
		{
			
			[global::ProtoBuf.ProtoEnum(Name=@"SYNC_ALL", Value=1)]
			SYNC_ALL = 1,
			[global::ProtoBuf.ProtoEnum(Name=@"USE_PLAIN_ITEM", Value=2)]
			USE_PLAIN_ITEM = 2,
			[global::ProtoBuf.ProtoEnum(Name=@"USE_SPECIAL_ITEM", Value=3)]
			USE_SPECIAL_ITEM = 3,
			[global::ProtoBuf.ProtoEnum(Name=@"SELL_PLAIN_ITEM", Value=4)]
			SELL_PLAIN_ITEM = 4,
			[global::ProtoBuf.ProtoEnum(Name=@"SELL_SPECIAL_ITEM", Value=5)]
			SELL_SPECIAL_ITEM = 5,
			[global::ProtoBuf.ProtoEnum(Name=@"EXTEND", Value=6)]
			EXTEND = 6
		}
	
		/// <summary>
		/// The explicit interface implementation keeps the extension hook off the public surface.
		/// With createIfMissing set to false it can hand back null when no unknown fields were
		/// read; with true it stores a new extension object into extensionObject through the ref.
		/// </summary>
		ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	/// <summary>
	/// Only action is required here. The three ints fall back to 0 when absent, and the six lists
	/// have no setters, so protobuf-net fills them by adding to the existing instances instead of
	/// replacing them.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Sm_ItemBag")]
	public class Sm_ItemBag : global::ProtoBuf.IExtensible
	{
		public Sm_ItemBag() {}
		
		private soldaNia.mProject.gameServer.protos.Sm_ItemBag.Action _action;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"action", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public soldaNia.mProject.gameServer.protos.Sm_ItemBag.Action action
		{
			get { return _action; }
			set { _action = value; }
		}
		/// <summary>
		/// resultCode is optional with default 0, so a zero result code is never written and reads
		/// back as 0 when it is omitted.
		/// </summary>
		private int _resultCode = default(int);
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"resultCode", DataFormat = global::ProtoBuf.DataFormat.TwosComplement),global::System.ComponentModel.DefaultValue(default(int))]
		public int resultCode
		{
			get { return _resultCode; }
			set { _resultCode = value; }
		}
		/// <summary>
		/// maxCellCount follows the same rule: it is omitted when 0 and defaults to 0 on read.
		/// </summary>
		private int _maxCellCount = default(int);
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"maxCellCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement),global::System.ComponentModel.DefaultValue(default(int))]
		public int maxCellCount
		{
			get { return _maxCellCount; }
			set { _maxCellCount = value; }
		}
		/// <summary>
		/// The readonly list is created once per instance, so plainCell is never null. An empty
		/// list writes nothing, and merging into an instance that already holds cells appends to
		/// the list rather than clearing it.
		/// </summary>
		private readonly global::System.Collections.Generic.List<soldaNia.mProject.gameServer.protos.Sm_PlainCell> _plainCell = new global::System.Collections.Generic.List<soldaNia.mProject.gameServer.protos.Sm_PlainCell>();
		/// <summary>
		/// Each Sm_PlainCell goes out in list order as its own length-delimited entry with key
		/// 0x22, which is tag 4 with wire type 2.
		/// </summary>
		[global::ProtoBuf.ProtoMember(4, Name=@"plainCell", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<soldaNia.mProject.gameServer.protos.Sm_PlainCell> plainCell
		{
			get { return _plainCell; }
		}
	  
		/// <summary>
		/// This list has the same element type as plainCell but is carried under tag 6. The two
		/// lists are independent, and a reader keeps them apart only by tag.
		/// </summary>
		private readonly global::System.Collections.Generic.List<soldaNia.mProject.gameServer.protos.Sm_PlainCell> _pCellNotUseCellCout = new global::System.Collections.Generic.List<soldaNia.mProject.gameServer.protos.Sm_PlainCell>();
		[global::ProtoBuf.ProtoMember(6, Name=@"pCellNotUseCellCout", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<soldaNia.mProject.gameServer.protos.Sm_PlainCell> pCellNotUseCellCout
		{
			get { return _pCellNotUseCellCout; }
		}
	  
		private readonly global::System.Collections.Generic.List<soldaNia.mProject.gameServer.protos.Sm_SpecialCell> _specialCell = new global::System.Collections.Generic.List<soldaNia.mProject.gameServer.protos.Sm_SpecialCell>();
		/// <summary>
		/// specialCell has tag 5 although it is declared after the tag-6 list. Declaration order
		/// has no effect, because protobuf-net writes members in ascending tag order.
		/// </summary>
		[global::ProtoBuf.ProtoMember(5, Name=@"specialCell", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<soldaNia.mProject.gameServer.protos.Sm_SpecialCell> specialCell
		{
			get { return _specialCell; }
		}
	  
		private readonly global::System.Collections.Generic.List<soldaNia.mProject.gameServer.protos.Sm_SpecialCell> _sCellNotUseCellCout = new global::System.Collections.Generic.List<soldaNia.mProject.gameServer.protos.Sm_SpecialCell>();
		/// <summary>
		/// Tag 9 is the highest tag in the message; its entries start with key byte (9&lt;&lt;3)|2
		/// = 74, or 0x4A.
		/// </summary>
		[global::ProtoBuf.ProtoMember(9, Name=@"sCellNotUseCellCout", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<soldaNia.mProject.gameServer.protos.Sm_SpecialCell> sCellNotUseCellCout
		{
			get { return _sCellNotUseCellCout; }
		}
	  
		private readonly global::System.Collections.Generic.List<int> _deleteIds = new global::System.Collections.Generic.List<int>();
		/// <summary>
		/// The list is not packed, so each int is written as a separate tag-7 varint entry. For
		/// example, the ids 5, 6 and 7 cost six bytes: 0x38 0x05 0x38 0x06 0x38 0x07.
		/// </summary>
		[global::ProtoBuf.ProtoMember(7, Name=@"deleteIds", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public global::System.Collections.Generic.List<int> deleteIds
		{
			get { return _deleteIds; }
		}
	  
		private readonly global::System.Collections.Generic.List<soldaNia.mProject.gameServer.protos.Sm_ItemBag_ItemPojo> _useCreateItems = new global::System.Collections.Generic.List<soldaNia.mProject.gameServer.protos.Sm_ItemBag_ItemPojo>();
		/// <summary>
		/// Each element is a nested Sm_ItemBag_ItemPojo written as a length-delimited entry under
		/// tag 8; an empty list adds no bytes.
		/// </summary>
		[global::ProtoBuf.ProtoMember(8, Name=@"useCreateItems", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<soldaNia.mProject.gameServer.protos.Sm_ItemBag_ItemPojo> useCreateItems
		{
			get { return _useCreateItems; }
		}
	  
		private global::ProtoBuf.IExtension extensionObject;
		
		/// <summary>
		/// This numbering is separate from Cm_ItemBag.Action. Value 1 is SYNC_ALL in both enums,
		/// but 4 means SELL_PLAIN_ITEM there and RESP_USE_PLAIN_ITEM here, so raw values cannot be
		/// compared across the two types.
		/// </summary>
		[global::ProtoBuf.ProtoContract(Name=@"Action")]
		public enum Action
		{
			
			[global::ProtoBuf.ProtoEnum(Name=@"SYNC_ALL", Value=1)]
			SYNC_ALL = 1,
			[global::ProtoBuf.ProtoEnum(Name=@"SYNC_PART", Value=2)]
			SYNC_PART = 2,
			[global::ProtoBuf.ProtoEnum(Name=@"SYNC_PART_DELETE", Value=3)]
			SYNC_PART_DELETE = 3,
			[global::ProtoBuf.ProtoEnum(Name=@"RESP_USE_PLAIN_ITEM", Value=4)]
			RESP_USE_PLAIN_ITEM = 4,
			[global::ProtoBuf.ProtoEnum(Name=@"RESP_USE_SPECIAL_ITEM", Value=5)]
			RESP_USE_SPECIAL_ITEM = 5,
			[global::ProtoBuf.ProtoEnum(Name=@"RESP_EXTEND", Value=6)]
			RESP_EXTEND = 6,
			[global::ProtoBuf.ProtoEnum(Name=@"ADD", Value=7)]
			ADD = 7,
			[global::ProtoBuf.ProtoEnum(Name=@"SPLIT", Value=8)]
			SPLIT = 8,
			[global::ProtoBuf.ProtoEnum(Name=@"GOT_BACK", Value=9)]
			GOT_BACK = 9
		}
		
		ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	/// <summary>
	/// Both fields are optional with default 0, so a cell whose itemTemplateId and currentStackSize
	/// are both 0 encodes to an empty body. Inside plainCell that entry is just 0x22 0x00.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Sm_PlainCell")]
	public class Sm_PlainCell : global::ProtoBuf.IExtensible
	{
		public Sm_PlainCell() {}
		
		private int _itemTemplateId = default(int);
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"itemTemplateId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement),global::System.ComponentModel.DefaultValue(default(int))]
		public int itemTemplateId
		{
			get { return _itemTemplateId; }
			set { _itemTemplateId = value; }
		}
		private int _currentStackSize = default(int);
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"currentStackSize", DataFormat = global::ProtoBuf.DataFormat.TwosComplement),global::System.ComponentModel.DefaultValue(default(int))]
		public int currentStackSize
		{
			get { return _currentStackSize; }
			set { _currentStackSize = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Sm_SpecialCell")]
	public class Sm_SpecialCell : global::ProtoBuf.IExtensible
	{
		public Sm_SpecialCell() {}
		
		private int _itemTemplateId = default(int);
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"itemTemplateId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement),global::System.ComponentModel.DefaultValue(default(int))]
		public int itemTemplateId
		{
			get { return _itemTemplateId; }
			set { _itemTemplateId = value; }
		}
		/// <summary>
		/// specialItem defaults to null. A null specialItem is not written, and a reader sees null
		/// whenever tag 2 is absent, so code reading it has to allow for null.
		/// </summary>
		private soldaNia.mProject.gameServer.protos.Sm_SpecialItem _specialItem = null;
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"specialItem", DataFormat = global::ProtoBuf.DataFormat.Default),global::System.ComponentModel.DefaultValue(null)]
		public soldaNia.mProject.gameServer.protos.Sm_SpecialItem specialItem
		{
			get { return _specialItem; }
			set { _specialItem = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Sm_SpecialItem")]
	public class Sm_SpecialItem : global::ProtoBuf.IExtensible
	{
		public Sm_SpecialItem() {}
		
		private int _itemId = default(int);
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"itemId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement),global::System.ComponentModel.DefaultValue(default(int))]
		public int itemId
		{
			get { return _itemId; }
			set { _itemId = value; }
		}
		/// <summary>
		/// The get-only list is never null; each Sm_SpecialItemExtInfo in it is written as its own
		/// tag-2 entry.
		/// </summary>
		private readonly global::System.Collections.Generic.List<soldaNia.mProject.gameServer.protos.Sm_SpecialItemExtInfo> _extInfo = new global::System.Collections.Generic.List<soldaNia.mProject.gameServer.protos.Sm_SpecialItemExtInfo>();
		[global::ProtoBuf.ProtoMember(2, Name=@"extInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<soldaNia.mProject.gameServer.protos.Sm_SpecialItemExtInfo> extInfo
		{
			get { return _extInfo; }
		}
	  
		private global::ProtoBuf.IExtension extensionObject;
		ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Sm_SpecialItemExtInfo")]
	public class Sm_SpecialItemExtInfo : global::ProtoBuf.IExtensible
	{
		public Sm_SpecialItemExtInfo() {}
		
		/// <summary>
		/// _key starts at 0, which is not a KeyType member, and the member is required, so key is
		/// set before the object is serialized.
		/// </summary>
		private soldaNia.mProject.gameServer.protos.Sm_SpecialItemExtInfo.KeyType _key;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"key", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public soldaNia.mProject.gameServer.protos.Sm_SpecialItemExtInfo.KeyType key
		{
			get { return _key; }
			set { _key = value; }
		}
		/// <summary>
		/// The value is stored as uninterpreted length-delimited bytes. How they are read depends
		/// on key, and nothing in this class decodes them.
		/// </summary>
		private byte[] _value;
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"value", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public byte[] value
		{
			get { return _value; }
			set { _value = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		
		/// <summary>
		/// The values jump from 3 to 11 and then to 1025. Only the listed numbers have members, so
		/// the gaps are not named keys.
		/// </summary>
		[global::ProtoBuf.ProtoContract(Name=@"KeyType")]
		public enum KeyType
		{
			
			[global::ProtoBuf.ProtoEnum(Name=@"EQUIPMENT_LEVEL", Value=1)]
			EQUIPMENT_LEVEL = 1,
			[global::ProtoBuf.ProtoEnum(Name=@"EQUIPMENT_WASH_ATTRS", Value=2)]
			EQUIPMENT_WASH_ATTRS = 2,
			[global::ProtoBuf.ProtoEnum(Name=@"EQUIPMENT_WASH_TIMES", Value=3)]
			EQUIPMENT_WASH_TIMES = 3,
			[global::ProtoBuf.ProtoEnum(Name=@"ANTIQUE_STAR_CLASS", Value=11)]
			ANTIQUE_STAR_CLASS = 11,
			[global::ProtoBuf.ProtoEnum(Name=@"ANTIQUE_REMAINING_EXP", Value=12)]
			ANTIQUE_REMAINING_EXP = 12,
			[global::ProtoBuf.ProtoEnum(Name=@"EQUIPMENTED_HEROID", Value=13)]
			EQUIPMENTED_HEROID = 13,
			[global::ProtoBuf.ProtoEnum(Name=@"LIEUTENANT_REMAINING_EXP", Value=14)]
			LIEUTENANT_REMAINING_EXP = 14,
			[global::ProtoBuf.ProtoEnum(Name=@"_SERVER_EQUIPMENT_WASH_RANDOM_ATTR_INCREMENTS", Value=1025)]
			_SERVER_EQUIPMENT_WASH_RANDOM_ATTR_INCREMENTS = 1025
		}
		
		ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	/// <summary>
	/// Both fields are optional, unlike Sm_ItemChangeLog.ItemPojo, where id and count are required.
	/// Here a zero id or count is dropped from the wire.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Sm_ItemBag_ItemPojo")]
	public class Sm_ItemBag_ItemPojo : global::ProtoBuf.IExtensible
	{
		public Sm_ItemBag_ItemPojo() {}
		
		private int _id = default(int);
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement),global::System.ComponentModel.DefaultValue(default(int))]
		public int id
		{
			get { return _id; }
			set { _id = value; }
		}
		private int _count = default(int);
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"count", DataFormat = global::ProtoBuf.DataFormat.TwosComplement),global::System.ComponentModel.DefaultValue(default(int))]
		public int count
		{
			get { return _count; }
			set { _count = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
