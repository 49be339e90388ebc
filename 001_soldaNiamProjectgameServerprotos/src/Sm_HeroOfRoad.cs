/*
 * Declares the protobuf-net contract Sm_HeroOfRoad and its two element types. Sm_HeroOfRoad
 * carries a required action and resultCode, optional fightResult, chapterChildId and curDayStr,
 * and two repeated lists: chapterInfo1 of Sm_HeroOfRoad_ChapterInfo entries and chapterGiveGoods
 * of Sm_HeroOfRoad_GiveGoods entries. Each chapter entry holds a chapterId, a chapterFightTime and
 * a Country value that defaults to ALL. Each goods entry holds a goodsId, a goodsCount and an
 * isExtra flag. All three classes keep an extension slot for fields with unknown tags.
 */
namespace soldaNia.mProject.gameServer.protos
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Sm_HeroOfRoad")]
	public class Sm_HeroOfRoad : global::ProtoBuf.IExtensible
	{
		public Sm_HeroOfRoad() {}
		
		/// <summary>
		/// Required, and 0 matches no Action member, so action is assigned before serializing.
		/// </summary>
		private soldaNia.mProject.gameServer.protos.Sm_HeroOfRoad.Action _action;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"action", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public soldaNia.mProject.gameServer.protos.Sm_HeroOfRoad.Action action
		{
			get { return _action; }
			set { _action = value; }
		}
		/// <summary>
		/// Unlike the optional ints, resultCode has no DefaultValue and is required, so it is
		/// written on every serialize, even when 0 (bytes 0x10 0x00). A negative code costs ten
		/// bytes as a TwosComplement varint.
		/// </summary>
		private int _resultCode;
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"resultCode", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int resultCode
		{
			get { return _resultCode; }
			set { _resultCode = value; }
		}
		private int _fightResult = default(int);
		/// <summary>
		/// fightResult is optional with default 0, so 0 is not written and reads back as 0 when
		/// absent.
		/// </summary>
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"fightResult", DataFormat = global::ProtoBuf.DataFormat.TwosComplement),global::System.ComponentModel.DefaultValue(default(int))]
		public int fightResult
		{
			get { return _fightResult; }
			set { _fightResult = value; }
		}
		private int _chapterChildId = default(int);
		/// <summary>
		/// chapterChildId follows the same omit-when-zero rule under tag 4.
		/// </summary>
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"chapterChildId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement),global::System.ComponentModel.DefaultValue(default(int))]
		public int chapterChildId
		{
			get { return _chapterChildId; }
			set { _chapterChildId = value; }
		}
		/// <summary>
		/// The get-only list is never null. Each chapter is written as a separate length-delimited
		/// tag-5 entry in list order, and merging appends to the entries already held.
		/// </summary>
		private readonly global::System.Collections.Generic.List<soldaNia.mProject.gameServer.protos.Sm_HeroOfRoad_ChapterInfo> _chapterInfo1 = new global::System.Collections.Generic.List<soldaNia.mProject.gameServer.protos.Sm_HeroOfRoad_ChapterInfo>();
		[global::ProtoBuf.ProtoMember(5, Name=@"chapterInfo1", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<soldaNia.mProject.gameServer.protos.Sm_HeroOfRoad_ChapterInfo> chapterInfo1
		{
			get { return _chapterInfo1; }
		}
	  
		/// <summary>
		/// Each goods entry goes out under tag 6 with key byte 0x32; an empty list writes nothing.
		/// </summary>
		private readonly global::System.Collections.Generic.List<soldaNia.mProject.gameServer.protos.Sm_HeroOfRoad_GiveGoods> _chapterGiveGoods = new global::System.Collections.Generic.List<soldaNia.mProject.gameServer.protos.Sm_HeroOfRoad_GiveGoods>();
		[global::ProtoBuf.ProtoMember(6, Name=@"chapterGiveGoods", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<soldaNia.mProject.gameServer.protos.Sm_HeroOfRoad_GiveGoods> chapterGiveGoods
		{
			get { return _chapterGiveGoods; }
		}
	  
		/// <summary>
		/// curDayStr is an int under tag 7, declared after the lists. It is omitted when 0 and
		/// reads back as 0 when missing.
		/// </summary>
		private int _curDayStr = default(int);
		[global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"curDayStr", DataFormat = global::ProtoBuf.DataFormat.TwosComplement),global::System.ComponentModel.DefaultValue(default(int))]
		public int curDayStr
		{
			get { return _curDayStr; }
			set { _curDayStr = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		
		/// <summary>
		/// There is no member at 0, so the zero-initialised action is not one of these three
		/// values.
		/// </summary>
		[global::ProtoBuf.ProtoContract(Name=@"Action")]
		public enum Action
		{
			
			[global::ProtoBuf.ProtoEnum(Name=@"RESP_SYNC_ALL", Value=1)]
			RESP_SYNC_ALL = 1,
			[global::ProtoBuf.ProtoEnum(Name=@"RESP_GET_RESULT", Value=2)]
			RESP_GET_RESULT = 2,
			[global::ProtoBuf.ProtoEnum(Name=@"RESP_SEND_FIGHT_RESULT", Value=3)]
			RESP_SEND_FIGHT_RESULT = 3
		}
		
		ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
}

	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Sm_HeroOfRoad_GiveGoods")]
	public class Sm_HeroOfRoad_GiveGoods : global::ProtoBuf.IExtensible
	{
		public Sm_HeroOfRoad_GiveGoods() {}
		
		private int _goodsId = default(int);
		/// <summary>
		/// goodsId is optional with default 0; an entry whose goodsId is 0 carries no tag 1.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"goodsId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement),global::System.ComponentModel.DefaultValue(default(int))]
		public int goodsId
		{
			get { return _goodsId; }
			set { _goodsId = value; }
		}
		private int _goodsCount = default(int);
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"goodsCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement),global::System.ComponentModel.DefaultValue(default(int))]
		public int goodsCount
		{
			get { return _goodsCount; }
			set { _goodsCount = value; }
		}
		/// <summary>
		/// With DataFormat.Default a bool is a varint 0 or 1. False equals the default and is not
		/// written, so only true entries carry tag 3, as the bytes 0x18 0x01.
		/// </summary>
		private bool _isExtra = default(bool);
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"isExtra", DataFormat = global::ProtoBuf.DataFormat.Default),global::System.ComponentModel.DefaultValue(default(bool))]
		public bool isExtra
		{
			get { return _isExtra; }
			set { _isExtra = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Sm_HeroOfRoad_ChapterInfo")]
	public class Sm_HeroOfRoad_ChapterInfo : global::ProtoBuf.IExtensible
	{
		public Sm_HeroOfRoad_ChapterInfo() {}
		
		private int _chapterId = default(int);
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"chapterId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement),global::System.ComponentModel.DefaultValue(default(int))]
		public int chapterId
		{
			get { return _chapterId; }
			set { _chapterId = value; }
		}
		private int _chapterFightTime = default(int);
		/// <summary>
		/// chapterFightTime is an optional int with default 0 and is left off the wire when 0.
		/// </summary>
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"chapterFightTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement),global::System.ComponentModel.DefaultValue(default(int))]
		public int chapterFightTime
		{
			get { return _chapterFightTime; }
			set { _chapterFightTime = value; }
		}
		/// <summary>
		/// The field is initialised to ALL, which matches its DefaultValue. A new instance and one
		/// read without tag 3 both report ALL, and assigning ALL writes nothing.
		/// </summary>
		private soldaNia.mProject.gameServer.protos.Sm_HeroOfRoad_ChapterInfo.Country _country = soldaNia.mProject.gameServer.protos.Sm_HeroOfRoad_ChapterInfo.Country.ALL;
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"country", DataFormat = global::ProtoBuf.DataFormat.TwosComplement),global::System.ComponentModel.DefaultValue(soldaNia.mProject.gameServer.protos.Sm_HeroOfRoad_ChapterInfo.Country.ALL)]
		public soldaNia.mProject.gameServer.protos.Sm_HeroOfRoad_ChapterInfo.Country country
		{
			get { return _country; }
			set { _country = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		
		/// <summary>
		/// Unlike the Action enums, this one has a member at 0, so the zero state is a named value.
		/// </summary>
		[global::ProtoBuf.ProtoContract(Name=@"Country")]
		public enum Country
		{
			
			[global::ProtoBuf.ProtoEnum(Name=@"ALL", Value=0)]
			ALL = 0,
			[global::ProtoBuf.ProtoEnum(Name=@"WEI", Value=1)]
			WEI = 1,
			[global::ProtoBuf.ProtoEnum(Name=@"SHU", Value=2)]
			SHU = 2,
			[global::ProtoBuf.ProtoEnum(Name=@"WU", Value=3)]
			WU = 3
		}
		
		ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
