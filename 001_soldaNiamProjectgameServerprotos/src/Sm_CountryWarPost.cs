/*
 * Declares protobuf-net contracts for a message and the records nested in it. Sm_CountryWarPost
 * pairs a required action code and result code with paging and counter ints, three repeated record
 * lists (left players, right players, heroes), a byte payload and an optional market record. Each
 * hero record can carry a Sm_Common_Battle_NewSolider, and the market record holds a list of goods
 * records. Cm_CountryWarPost_Army is a separate two-int record. Every class follows one pattern:
 * tagged properties over private fields, optional values omitted when they equal their
 * DefaultValue, and an extension object that keeps undeclared fields across a read and a write.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace soldaNia.mProject.gameServer.protos {
	[global::System.Serializable, ProtoContract(Name=@"Sm_CountryWarPost")]
	public class Sm_CountryWarPost : global::ProtoBuf.IExtensible {

		/// <summary>
		/// Starts at 0, which no Action member uses, so it needs setting before the message is
		/// written.
		/// </summary>
		private Sm_CountryWarPost.Action _action;
		/// <summary>
		/// Required like action, so tag 2 is written even when it is 0.
		/// </summary>
		private int _resultCode;
		/// <summary>
		/// nowPage, allCount, numero, postId, battleTimes and hasBuyPostTimes are optional with
		/// DefaultValue 0, so each is written only when nonzero and reads back as 0 when absent.
		/// </summary>
		private int _nowPage;
		private int _allCount;
		private int _numero;
		private int _postId;
		/// <summary>
		/// The three lists are readonly and exposed through getters alone. Deserialization appends
		/// each decoded record to them, so merging into an existing instance adds to the entries
		/// already there.
		/// </summary>
		private readonly List<Sm_CountryWarPost_Player_Left> _left_playerInfo = new List<Sm_CountryWarPost_Player_Left>();
		private readonly List<Sm_CountryWarPost_Player_Right> _right_playerInfo = new List<Sm_CountryWarPost_Player_Right>();
		private readonly List<Sm_CountryWarPost_Player_Hero> _heroInfo = new List<Sm_CountryWarPost_Player_Hero>();
		/// <summary>
		/// Raw bytes under tag 10; null is not written and reads back as null.
		/// </summary>
		private byte[] _battleScript;
		private int _battleTimes;
		private int _hasBuyPostTimes;
		/// <summary>
		/// An optional nested record; null leaves tag 13 off the wire.
		/// </summary>
		private Sm_CountryWarPost_Market _marketInfo = null;

		public Sm_CountryWarPost() {}

		/// <summary>
		/// Wire values come from Value, not from declaration order: updateLimit is 8 though it is
		/// declared after 22, and 4 is not assigned. Reordering members is harmless, but
		/// renumbering them is not.
		/// </summary>
		[ProtoContract(Name=@"Action")]
		public enum Action {
			[ProtoEnum(Name = @"RESP_SYNC_ALL", Value = 1)]
			RESP_SYNC_ALL = 1,
			
			[ProtoEnum(Name = @"RESP_SEARCH_PAGE_LEFT", Value = 2)]
			RESP_SEARCH_PAGE_LEFT = 2,
			
			[ProtoEnum(Name = @"RESP_SEARCH_RIGHT", Value = 3)]
			RESP_SEARCH_RIGHT = 3,
			
			[ProtoEnum(Name = @"RESP_SEARCH_HERO", Value = 5)]
			RESP_SEARCH_HERO = 5,
			
			[ProtoEnum(Name = @"RESP_GO_TO_BATTLE", Value = 6)]
			RESP_GO_TO_BATTLE = 6,
			
			[ProtoEnum(Name = @"RESP_BUY_BATTLE_TIMES", Value = 7)]
			RESP_BUY_BATTLE_TIMES = 7,
			
			[ProtoEnum(Name = @"RESP_SYNC_GOODS", Value = 20)]
			RESP_SYNC_GOODS = 20,
			
			[ProtoEnum(Name = @"RESP_POINTEXCHANGE", Value = 21)]
			RESP_POINTEXCHANGE = 21,
			
			[ProtoEnum(Name = @"RESP_REFRESH_GOODS", Value = 22)]
			RESP_REFRESH_GOODS = 22,
			
			[ProtoEnum(Name = @"updateLimit", Value = 8)]
			updateLimit = 8,
			
			[ProtoEnum(Name = @"S_replyMsg", Value = 23)]
			S_replyMsg = 23,
			
			[ProtoEnum(Name = @"S_refreshMagicPostMarket", Value = 24)]
			S_refreshMagicPostMarket = 24
		}
		
		/// <summary>
		/// Required tag 1, written even when it holds 0.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"action", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public Sm_CountryWarPost.Action action {
			get { return _action; }
			set { _action = value; }
		}
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name="resultCode", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int resultCode {
			get { return _resultCode; }
			set { _resultCode = value; }
		}
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name="nowPage", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int nowPage {
			get { return _nowPage; }
			set { _nowPage = value; }
		}
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name="allCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int allCount {
			get { return _allCount; }
			set { _allCount = value; }
		}
		[global::ProtoBuf.ProtoMember(5, IsRequired = false, Name="numero", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int numero {
			get { return _numero; }
			set { _numero = value; }
		}
		[global::ProtoBuf.ProtoMember(6, IsRequired = false, Name="postId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int postId {
			get { return _postId; }
			set { _postId = value; }
		}
		/// <summary>
		/// Each record is a length-prefixed nested message under tag 7. right_playerInfo and
		/// heroInfo use tags 8 and 9 the same way, and an empty list writes nothing.
		/// </summary>
		[global::ProtoBuf.ProtoMember(7, Name=@"left_playerInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public List<Sm_CountryWarPost_Player_Left> left_playerInfo {
			get { return _left_playerInfo; }
		}
		
		[global::ProtoBuf.ProtoMember(8, Name=@"right_playerInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public List<Sm_CountryWarPost_Player_Right> right_playerInfo {
			get { return _right_playerInfo; }
		}
		
		[global::ProtoBuf.ProtoMember(9, Name=@"heroInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public List<Sm_CountryWarPost_Player_Hero> heroInfo {
			get { return _heroInfo; }
		}
		[global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"battleScript", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(null)]
		public byte[] battleScript {
			get { return _battleScript; }
			set { _battleScript = value; }
		}
		[global::ProtoBuf.ProtoMember(11, IsRequired = false, Name="battleTimes", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int battleTimes {
			get { return _battleTimes; }
			set { _battleTimes = value; }
		}
		[global::ProtoBuf.ProtoMember(12, IsRequired = false, Name="hasBuyPostTimes", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int hasBuyPostTimes {
			get { return _hasBuyPostTimes; }
			set { _hasBuyPostTimes = value; }
		}
		/// <summary>
		/// When present, the market record is written as a nested message, and its own goods list
		/// nests one level further.
		/// </summary>
		[global::ProtoBuf.ProtoMember(13, IsRequired = false, Name=@"marketInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(null)]
		public Sm_CountryWarPost_Market marketInfo {
			get { return _marketInfo; }
			set { _marketInfo = value; }
		}
		/// <summary>
		/// Keeps fields whose tags this contract lacks; Extensible.GetExtensionObject creates it
		/// lazily, and only when createIfMissing is true.
		/// </summary>
		private global::ProtoBuf.IExtension extensionObject;

		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
  /// <summary>
  /// Both fields are optional with default 0, so a record with heroId 0 and idx 0 serializes to
  /// zero bytes and decodes back to the same pair.
  /// </summary>
  [Serializable, ProtoContract(Name=@"Cm_CountryWarPost_Army")]
  public class Cm_CountryWarPost_Army : global::ProtoBuf.IExtensible
  {
    private int _heroId;
    private int _idx;

    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"heroId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int heroId
    {
      get { return _heroId; }
      set { _heroId = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"idx", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int idx
    {
      get { return _idx; }
      set { _idx = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;

    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Tags run 1, 3, 4 and 5, with 2 unassigned; fields are matched by number, so changing one stops
  /// peers from finding it.
  /// </summary>
  [Serializable, ProtoContract(Name=@"Sm_CountryWarPost_Player_Left")]
  public class Sm_CountryWarPost_Player_Left : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Names and ids travel as raw byte arrays with no text or number decoding here; a null array
    /// is not written and reads back as null.
    /// </summary>
    private byte[] _playerName;
    /// <summary>
    /// This numero sits at tag 3, while the outer message has its own numero at tag 5; the two are
    /// separate fields.
    /// </summary>
    private int _numero;
    private byte[] _playerId;
    private int _postId;

    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"playerName", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public byte[] playerName
    {
      get { return _playerName; }
      set { _playerName = value; }
    }
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"numero", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int numero
    {
      get { return _numero; }
      set { _numero = value; }
    }
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"playerId", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public byte[] playerId
    {
      get { return _playerId; }
      set { _playerId = value; }
    }
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"postId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int postId
    {
      get { return _postId; }
      set { _postId = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;

    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Tags are 1, 4, 5, 6 and 7, so 2 and 3 are unassigned, and postId is tag 6 here against tag 5
  /// in the left record.
  /// </summary>
  [Serializable, ProtoContract(Name=@"Sm_CountryWarPost_Player_Right")]
  public class Sm_CountryWarPost_Player_Right : global::ProtoBuf.IExtensible
  {
    private byte[] _playerName;
    private byte[] _playerId;
    private int _icon;
    private int _postId;
    /// <summary>
    /// false is the DefaultValue, so only true is written, and an absent field reads as false.
    /// </summary>
    private bool _isRobot;

    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"playerName", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public byte[] playerName
    {
      get { return _playerName; }
      set { _playerName = value; }
    }
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"playerId", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public byte[] playerId
    {
      get { return _playerId; }
      set { _playerId = value; }
    }
    /// <summary>
    /// An icon of 0 and a postId of 0 are omitted on write and read back as 0.
    /// </summary>
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"icon", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int icon
    {
      get { return _icon; }
      set { _icon = value; }
    }
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"postId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int postId
    {
      get { return _postId; }
      set { _postId = value; }
    }
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"isRobot", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(bool))]
    public bool isRobot
    {
      get { return _isRobot; }
      set { _isRobot = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;

    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Five optional ints at tags 1 to 5, each omitted when 0, plus an optional nested record at tag
  /// 6.
  /// </summary>
  [Serializable, ProtoContract(Name=@"Sm_CountryWarPost_Player_Hero")]
  public class Sm_CountryWarPost_Player_Hero : global::ProtoBuf.IExtensible
  {
    private int _heroId;
    private int _level;
    private int _classLevel;
    private int _battleValue;
    private int _idx;
    /// <summary>
    /// Null unless set; a null value leaves tag 6 off the wire, and the reader's property stays
    /// null.
    /// </summary>
    private Sm_Common_Battle_NewSolider _solider = null;

    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"heroId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int heroId
    {
      get { return _heroId; }
      set { _heroId = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int level
    {
      get { return _level; }
      set { _level = value; }
    }
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"classLevel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int classLevel
    {
      get { return _classLevel; }
      set { _classLevel = value; }
    }
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"battleValue", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int battleValue
    {
      get { return _battleValue; }
      set { _battleValue = value; }
    }
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"idx", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int idx
    {
      get { return _idx; }
      set { _idx = value; }
    }
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"solider", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public Sm_Common_Battle_NewSolider solider
    {
      get { return _solider; }
      set { _solider = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;

    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// All scalars default to 0, so a fresh market record with no goods serializes to zero bytes. It
  /// is still written as an empty nested message whenever marketInfo is not null.
  /// </summary>
  [Serializable, ProtoContract(Name=@"Sm_CountryWarPost_Market")]
  public class Sm_CountryWarPost_Market : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// A long carried as a 64-bit varint; 0 is not written, and a negative value takes ten bytes.
    /// </summary>
    private long _lastRefreshTime;
    private int _goodBzId;
    private int _hasRefreshTimes;
    /// <summary>
    /// Elements are appended on read. A goods entry whose fields are all 0 still counts, since it
    /// is written as an empty nested message, so two such entries come back as a list of two.
    /// </summary>
    private readonly List<Sm_CountryWarPost_Goods> _goods = new List<Sm_CountryWarPost_Goods>();

    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"lastRefreshTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long lastRefreshTime
    {
      get { return _lastRefreshTime; }
      set { _lastRefreshTime = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"goodBzId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int goodBzId
    {
      get { return _goodBzId; }
      set { _goodBzId = value; }
    }
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"hasRefreshTimes", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int hasRefreshTimes
    {
      get { return _hasRefreshTimes; }
      set { _hasRefreshTimes = value; }
    }
    [global::ProtoBuf.ProtoMember(4, Name=@"goods", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public List<Sm_CountryWarPost_Goods> goods
    {
      get { return _goods; }
    }
    private global::ProtoBuf.IExtension extensionObject;

    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Four optional ints at tags 1 to 4; any field equal to 0 is omitted, so a receiver cannot tell
  /// a zero from an absent value.
  /// </summary>
  [Serializable, ProtoContract(Name=@"Sm_CountryWarPost_Goods")]
  public class Sm_CountryWarPost_Goods : global::ProtoBuf.IExtensible
  {
    private int _id;
    private int _count;
    private int _status;
    private int _idx;

    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int id
    {
      get { return _id; }
      set { _id = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"count", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int count
    {
      get { return _count; }
      set { _count = value; }
    }
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"status", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int status
    {
      get { return _status; }
      set { _status = value; }
    }
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"idx", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int idx
    {
      get { return _idx; }
      set { _idx = value; }
    }
    /// <summary>
    /// The same lazy extension holder as in the other classes, keeping undeclared tags across a
    /// read and a write.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;

    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

}
