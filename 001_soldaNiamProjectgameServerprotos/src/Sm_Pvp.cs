/*
 * Defines protobuf-net data contracts for PvP messages. Sm_Pvp is the outer message: it carries a
 * required action and resultCode, several optional nested messages and a repeated rank list, and
 * the other classes are the nested types it and each other reference. Each class only holds data,
 * as private fields behind properties. The ProtoMember tags, not the names or the declaration
 * order, decide how each field is encoded, so tags and enum values must stay fixed for both ends
 * to agree. Every class implements IExtensible, so fields with unknown tags are kept and written
 * back out when the object is serialized again.
 */
namespace soldaNia.mProject.gameServer.protos {
  using ProtoBuf;
  using System;
  using System.Collections.Generic;

  #region Messages

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"Sm_Pvp")]
  public partial class Sm_Pvp : global::ProtoBuf.IExtensible {
    /// <summary>
    /// Backing field for the required action tag. On a freshly constructed message it holds 0,
    /// which matches none of the named Action members, until a caller assigns one.
    /// </summary>
    private Sm_Pvp.Action _action;
    /// <summary>
    /// Backing field for resultCode. The tag is required, so even a value of 0 goes on the wire.
    /// </summary>
    private int _resultCode;
    /// <summary>
    /// Null by default, and while it stays null the member is left out of the encoded message. The
    /// same holds for every other nested-message and byte[] field below.
    /// </summary>
    private Sm_Pvp_Info _pvpInfo;
    private bool _battleRes;
    /// <summary>
    /// Raw bytes, carried as a length-delimited field. The class does not interpret them.
    /// </summary>
    private byte[] _battleTargetId;
    private Sm_Pvp_Market _pvpMarketInfo;
    /// <summary>
    /// A battleScript byte field also exists inside Sm_Pvp_Battle_Data under tag 2. The two are
    /// independent members, and filling one does not fill the other.
    /// </summary>
    private byte[] _battleScript;
    private Sm_Pvp_Enemy _enemyInfo;
    private bool _hasNewBePlunderRecords;
    private Sm_Pvp_AfterBattleGetRewards _afterBattleGetRewards;
    private Sm_Pvp_Battle_Data _battleData;
    /// <summary>
    /// Readonly and created at construction, so the rankInfo getter never returns null. Callers add
    /// or clear items rather than replacing the list.
    /// </summary>
    private readonly List<Sm_Pvp_RankInfo> _rankInfo = new List<Sm_Pvp_RankInfo>();
    private Sm_Pvp_BattleRankChangeInfo _rankChangeInfo;
    /// <summary>
    /// Members are matched on the wire by their ProtoEnum Value, not by their name. A member can be
    /// renamed without breaking older peers, but changing a Value changes what is sent and read.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name = @"Action")]
    public enum Action {
	[global::ProtoBuf.ProtoEnum(Name = @"RSEP_SYNC", Value = 1)]
	RSEP_SYNC = 1,
	    [global::ProtoBuf.ProtoEnum(Name = @"RSEP_REFRESH", Value = 2)]
	    RSEP_REFRESH = 2,
	    [global::ProtoBuf.ProtoEnum(Name = @"RSEP_BUY", Value = 3)]
	    RSEP_BUY = 3,
	    [global::ProtoBuf.ProtoEnum(Name = @"RSEP_PLUNDER", Value = 4)]
	    RSEP_PLUNDER = 4,
	    [global::ProtoBuf.ProtoEnum(Name = @"RSEP_REVENGE", Value = 5)]
	    RSEP_REVENGE = 5,
	    [global::ProtoBuf.ProtoEnum(Name = @"RSEP_CLIENT_BATTLE_RESULT", Value = 6)]
	    RSEP_CLIENT_BATTLE_RESULT = 6,
	    [global::ProtoBuf.ProtoEnum(Name = @"RSEP_STOREDEFEND", Value = 7)]
	    RSEP_STOREDEFEND = 7,
	    [global::ProtoBuf.ProtoEnum(Name = @"RSEP_BATTLE_PLAY_BACK", Value = 8)]
	    RSEP_BATTLE_PLAY_BACK = 8,
	    [global::ProtoBuf.ProtoEnum(Name = @"RSEP_SYNC_GOODS", Value = 9)]
	    RSEP_SYNC_GOODS = 9,
	    [global::ProtoBuf.ProtoEnum(Name = @"RSEP_POINTEXCHANGE", Value = 10)]
	    RSEP_POINTEXCHANGE = 10,
	    [global::ProtoBuf.ProtoEnum(Name = @"RSEP_REFRESH_GOODS", Value = 11)]
	    RSEP_REFRESH_GOODS = 11,
	    [global::ProtoBuf.ProtoEnum(Name = @"RSEP_GET_REWARDS_MAIL", Value = 12)]
	    RSEP_GET_REWARDS_MAIL = 12,
	    [global::ProtoBuf.ProtoEnum(Name = @"RSEP_BATTLE_RECORD_SYNC", Value = 13)]
	    RSEP_BATTLE_RECORD_SYNC = 13,
	    [global::ProtoBuf.ProtoEnum(Name = @"RSEP_TELL_HAS_NEW_RECORD", Value = 14)]
	    RSEP_TELL_HAS_NEW_RECORD = 14,
	    [global::ProtoBuf.ProtoEnum(Name = @"RSEP_UPDATE_DALIY_REWARDS", Value = 15)]
	    RSEP_UPDATE_DALIY_REWARDS = 15,
	    /// <summary>
	    /// The numbering jumps from 15 to 20; no members use 16 through 19.
	    /// </summary>
	    [global::ProtoBuf.ProtoEnum(Name = @"RSEP_GO_TO_BATTLE_2", Value = 20)]
	    RSEP_GO_TO_BATTLE_2 = 20,
	    [global::ProtoBuf.ProtoEnum(Name = @"RSEP_SYNC_RANK_INFO", Value = 21)]
	    RSEP_SYNC_RANK_INFO = 21
	  }

    /// <summary>
    /// Starts out null. Extensible.GetExtensionObject creates it only when asked to, which is when
    /// data with an unrecognised tag has to be stored.
    /// </summary>
    private IExtension extensionObject;

    /// <summary>
    /// IsRequired makes protobuf-net write this member even when it holds the default.
    /// TwosComplement encodes the enum's integer value as a plain varint.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"action", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public Sm_Pvp.Action action {
      get { return _action; }
      set { _action = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"resultCode", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int resultCode {
      get { return _resultCode; }
      set { _resultCode = value; }
    }
    [global::System.ComponentModel.DefaultValue(null)]
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"pvpInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public Sm_Pvp_Info pvpInfo {
      get { return _pvpInfo; }
      set { _pvpInfo = value; }
    }
    /// <summary>
    /// With DefaultValue false and IsRequired false, a false battleRes is not written at all. A
    /// reader then gets false from the field's own default, so both cases look the same to the
    /// receiver.
    /// </summary>
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"battleRes", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(bool))]
    public bool battleRes {
      get { return _battleRes; }
      set { _battleRes = value; }
    }
    [global::System.ComponentModel.DefaultValue(null)]
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name = @"battleTargetId", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public byte[] battleTargetId {
      get { return _battleTargetId; }
      set { _battleTargetId = value; }
    }
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name = @"pvpMarketInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public Sm_Pvp_Market pvpMarketInfo {
      get { return _pvpMarketInfo; }
      set { _pvpMarketInfo = value; }
    }
    [global::System.ComponentModel.DefaultValue(null)]
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name = @"battleScript", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public byte[] battleScript {
      get { return _battleScript; }
      set { _battleScript = value; }
    }
    [global::System.ComponentModel.DefaultValue(null)]
    [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name = @"enemyInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public Sm_Pvp_Enemy enemyInfo {
      get { return _enemyInfo; }
      set { _enemyInfo = value; }
    }
    [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name = @"hasNewBePlunderRecords", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(bool))]
    public bool hasNewBePlunderRecords {
      get { return _hasNewBePlunderRecords; }
      set { _hasNewBePlunderRecords = value; }
    }
    [global::System.ComponentModel.DefaultValue(null)]
    [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name = @"afterBattleGetRewards", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public Sm_Pvp_AfterBattleGetRewards afterBattleGetRewards {
      get { return _afterBattleGetRewards; }
      set { _afterBattleGetRewards = value; }
    }
    /// <summary>
    /// Tags jump from 10 to 20 here. Only the numbers shown are in use, and any other tag received
    /// is routed to the extension object.
    /// </summary>
    [global::System.ComponentModel.DefaultValue(null)]
    [global::ProtoBuf.ProtoMember(20, IsRequired = false, Name = @"battleData", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public Sm_Pvp_Battle_Data battleData {
      get { return _battleData; }
      set { _battleData = value; }
    }
    /// <summary>
    /// A repeated member with no IsRequired: an empty list writes nothing, and each item is written
    /// as its own tag-21 entry. When deserializing into an existing instance, items are appended to
    /// what the list already holds.
    /// </summary>
    [global::ProtoBuf.ProtoMember(21, Name = @"rankInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public List<Sm_Pvp_RankInfo> rankInfo {
      get { return _rankInfo; }
    }

    [global::System.ComponentModel.DefaultValue(null)]
    [global::ProtoBuf.ProtoMember(22, IsRequired = false, Name = @"rankChangeInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public Sm_Pvp_BattleRankChangeInfo rankChangeInfo {
      get { return _rankChangeInfo; }
      set { _rankChangeInfo = value; }
    }
    /// <summary>
    /// Explicit interface implementation, used by protobuf-net rather than by callers. It passes
    /// the field by ref so the helper can create and store the extension object when
    /// createIfMissing is true; otherwise it can return null.
    /// </summary>
    IExtension IExtensible.GetExtensionObject(bool createIfMissing) {
      return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  }

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"Sm_Pvp_Info")]
  public partial class Sm_Pvp_Info : global::ProtoBuf.IExtensible {
    /// <summary>
    /// The tags in this class start at 3, and 1, 2, 5 and 6 are not used.
    /// </summary>
    private int _hasPlunderNum;
    private int _hasBuyTime;
    /// <summary>
    /// A long encoded as a signed varint. The unit or epoch of the value is not set by this class.
    /// </summary>
    private long _nextPlunderTime;
    /// <summary>
    /// Like the other repeated members, this list is created once and exposed through a getter
    /// only.
    /// </summary>
    private readonly List<Sm_Pvp_PlayerInfo> _enemys = new List<Sm_Pvp_PlayerInfo>();
    private int _pvpRank;
    private readonly List<Sm_Pvp_Record> _records = new List<Sm_Pvp_Record>();
    private Sm_Pvp_PostRewards _postRewards;
    private readonly List<Sm_Pvp_HeroIdAndLoc> _defendHeros = new List<Sm_Pvp_HeroIdAndLoc>();
    private IExtension extensionObject;

    /// <summary>
    /// Counters such as hasPlunderNum are skipped on write while they are 0. A sender cannot tell a
    /// receiver apart "zero" from "not sent".
    /// </summary>
    [global::System.ComponentModel.DefaultValue(default(int))]
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"hasPlunderNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int hasPlunderNum {
      get { return _hasPlunderNum; }
      set { _hasPlunderNum = value; }
    }
    [global::System.ComponentModel.DefaultValue(default(int))]
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"hasBuyTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int hasBuyTime {
      get { return _hasBuyTime; }
      set { _hasBuyTime = value; }
    }
    [global::System.ComponentModel.DefaultValue(default(long))]
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name = @"nextPlunderTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public long nextPlunderTime {
      get { return _nextPlunderTime; }
      set { _nextPlunderTime = value; }
    }
    /// <summary>
    /// Declared before pvpRank (tag 8) and postRewards (tag 9), yet it carries tag 10. Declaration
    /// order has no effect on the encoding.
    /// </summary>
    [global::ProtoBuf.ProtoMember(10, Name = @"enemys", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public List<Sm_Pvp_PlayerInfo> enemys {
      get { return _enemys; }
    }

    [global::System.ComponentModel.DefaultValue(default(int))]
    [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name = @"pvpRank", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int pvpRank {
      get { return _pvpRank; }
      set { _pvpRank = value; }
    }
    [global::ProtoBuf.ProtoMember(11, Name = @"records", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public List<Sm_Pvp_Record> records {
      get { return _records; }
    }

    [global::System.ComponentModel.DefaultValue(null)]
    [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name = @"postRewards", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public Sm_Pvp_PostRewards postRewards {
      get { return _postRewards; }
      set { _postRewards = value; }
    }
    /// <summary>
    /// The items here are Sm_Pvp_HeroIdAndLoc, which holds only an id and an idx.
    /// Sm_Pvp_Enemy.defendHeros uses the fuller Sm_Pvp_Hero type instead.
    /// </summary>
    [global::ProtoBuf.ProtoMember(12, Name = @"defendHeros", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public List<Sm_Pvp_HeroIdAndLoc> defendHeros {
      get { return _defendHeros; }
    }
    IExtension IExtensible.GetExtensionObject(bool createIfMissing) {
      return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  }

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"Sm_Pvp_PostRewards")]
  public partial class Sm_Pvp_PostRewards : global::ProtoBuf.IExtensible {
    /// <summary>
    /// Three optional longs on tags 1 to 3. Each is omitted while it is 0, so a default-constructed
    /// instance encodes to an empty message.
    /// </summary>
    private long _rewardsId_1111;
    private long _rewardsId_1112;
    private long _pvpPoint;
    private IExtension extensionObject;

    /// <summary>
    /// The digits in the member names are part of the names themselves, and the encoding depends
    /// only on the tag number.
    /// </summary>
    [global::System.ComponentModel.DefaultValue(default(long))]
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"rewardsId_1111", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public long rewardsId_1111 {
      get { return _rewardsId_1111; }
      set { _rewardsId_1111 = value; }
    }
    [global::System.ComponentModel.DefaultValue(default(long))]
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"rewardsId_1112", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public long rewardsId_1112 {
      get { return _rewardsId_1112; }
      set { _rewardsId_1112 = value; }
    }
    [global::System.ComponentModel.DefaultValue(default(long))]
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"pvpPoint", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public long pvpPoint {
      get { return _pvpPoint; }
      set { _pvpPoint = value; }
    }
    IExtension IExtensible.GetExtensionObject(bool createIfMissing) {
      return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  }

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"Sm_Pvp_Enemy")]
  public partial class Sm_Pvp_Enemy : global::ProtoBuf.IExtensible {
    /// <summary>
    /// Tag 3 is not used in this class, and defendHeros sits at tag 4.
    /// </summary>
    private byte[] _enemyId;
    private Sm_Pvp_PostRewards _postRewards;
    private readonly List<Sm_Pvp_Hero> _defendHeros = new List<Sm_Pvp_Hero>();
    private IExtension extensionObject;

    [global::System.ComponentModel.DefaultValue(null)]
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"enemyId", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public byte[] enemyId {
      get { return _enemyId; }
      set { _enemyId = value; }
    }
    [global::System.ComponentModel.DefaultValue(null)]
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"postRewards", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public Sm_Pvp_PostRewards postRewards {
      get { return _postRewards; }
      set { _postRewards = value; }
    }
    /// <summary>
    /// Unlike Sm_Pvp_Info.defendHeros, this list holds full Sm_Pvp_Hero entries, so a message
    /// filled from one cannot simply be copied into the other.
    /// </summary>
    [global::ProtoBuf.ProtoMember(4, Name = @"defendHeros", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public List<Sm_Pvp_Hero> defendHeros {
      get { return _defendHeros; }
    }
    IExtension IExtensible.GetExtensionObject(bool createIfMissing) {
      return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  }

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"Sm_Pvp_Hero")]
  public partial class Sm_Pvp_Hero : global::ProtoBuf.IExtensible {
    /// <summary>
    /// Six ints and one nested message, all optional. Each int equal to 0 is left off the wire, so
    /// an all-zero hero encodes as empty apart from solider when it is set.
    /// </summary>
    private int _heroId;
    private int _level;
    private int _starLevel;
    private int _battleValue;
    private int _idx;
    private Sm_Common_Battle_NewSolider _solider;
    private int _calssLevel;
    private IExtension extensionObject;

    [global::System.ComponentModel.DefaultValue(default(int))]
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"heroId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int heroId {
      get { return _heroId; }
      set { _heroId = value; }
    }
    [global::System.ComponentModel.DefaultValue(default(int))]
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int level {
      get { return _level; }
      set { _level = value; }
    }
    [global::System.ComponentModel.DefaultValue(default(int))]
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"starLevel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int starLevel {
      get { return _starLevel; }
      set { _starLevel = value; }
    }
    [global::System.ComponentModel.DefaultValue(default(int))]
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"battleValue", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int battleValue {
      get { return _battleValue; }
      set { _battleValue = value; }
    }
    [global::System.ComponentModel.DefaultValue(default(int))]
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name = @"idx", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int idx {
      get { return _idx; }
      set { _idx = value; }
    }
    /// <summary>
    /// A nested message defined elsewhere. A null value leaves tag 6 out.
    /// </summary>
    [global::System.ComponentModel.DefaultValue(null)]
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name = @"solider", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public Sm_Common_Battle_NewSolider solider {
      get { return _solider; }
      set { _solider = value; }
    }
    /// <summary>
    /// The spelling calssLevel is what the Name attribute sends as well. Renaming the property is
    /// harmless for binary protobuf, since only tag 7 is encoded.
    /// </summary>
    [global::System.ComponentModel.DefaultValue(default(int))]
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name = @"calssLevel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int calssLevel {
      get { return _calssLevel; }
      set { _calssLevel = value; }
    }
    IExtension IExtensible.GetExtensionObject(bool createIfMissing) {
      return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  }

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"Sm_Pvp_Record")]
  public partial class Sm_Pvp_Record : global::ProtoBuf.IExtensible {
    /// <summary>
    /// Tag 5 is not used in this class. plunderInfo and bePlunderInfo both reuse Sm_Pvp_PlayerInfo,
    /// one for each side of the record.
    /// </summary>
    private byte[] _recordId;
    private byte[] _time;
    private Sm_Pvp_PlayerInfo _plunderInfo;
    private Sm_Pvp_PlayerInfo _bePlunderInfo;
    private bool _battleRes;
    private IExtension extensionObject;

    [global::System.ComponentModel.DefaultValue(null)]
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"recordId", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public byte[] recordId {
      get { return _recordId; }
      set { _recordId = value; }
    }
    /// <summary>
    /// IsRequired means time is always written. Its content is opaque bytes, not a number, so the
    /// class does no time arithmetic on it.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"time", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public byte[] time {
      get { return _time; }
      set { _time = value; }
    }
    [global::System.ComponentModel.DefaultValue(null)]
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"plunderInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public Sm_Pvp_PlayerInfo plunderInfo {
      get { return _plunderInfo; }
      set { _plunderInfo = value; }
    }
    [global::System.ComponentModel.DefaultValue(null)]
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"bePlunderInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public Sm_Pvp_PlayerInfo bePlunderInfo {
      get { return _bePlunderInfo; }
      set { _bePlunderInfo = value; }
    }
    [global::System.ComponentModel.DefaultValue(default(bool))]
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name = @"battleRes", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public bool battleRes {
      get { return _battleRes; }
      set { _battleRes = value; }
    }
    IExtension IExtensible.GetExtensionObject(bool createIfMissing) {
      return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  }

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"Sm_Pvp_PlayerInfo")]
  public partial class Sm_Pvp_PlayerInfo : global::ProtoBuf.IExtensible {
    /// <summary>
    /// The id on tag 1 is required, while playerId on tag 9 is a separate optional byte field. Both
    /// are kept, and neither is derived from the other here.
    /// </summary>
    private byte[] _id;
    private byte[] _name;
    private int _headId;
    private int _level;
    private int _sumBattleValue;
    private int _pvpRank;
    private int _vipLv;
    private bool _isLifeLong;
    private byte[] _playerId;
    private IExtension extensionObject;

    /// <summary>
    /// Required, so id is written even when other members are left at their defaults. Every
    /// Sm_Pvp_PlayerInfo in enemys or in a record sends this tag.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"id", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public byte[] id {
      get { return _id; }
      set { _id = value; }
    }
    [global::System.ComponentModel.DefaultValue(null)]
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public byte[] name {
      get { return _name; }
      set { _name = value; }
    }
    [global::System.ComponentModel.DefaultValue(default(int))]
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"headId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int headId {
      get { return _headId; }
      set { _headId = value; }
    }
    [global::System.ComponentModel.DefaultValue(default(int))]
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int level {
      get { return _level; }
      set { _level = value; }
    }
    [global::System.ComponentModel.DefaultValue(default(int))]
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name = @"sumBattleValue", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int sumBattleValue {
      get { return _sumBattleValue; }
      set { _sumBattleValue = value; }
    }
    [global::System.ComponentModel.DefaultValue(default(int))]
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name = @"pvpRank", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int pvpRank {
      get { return _pvpRank; }
      set { _pvpRank = value; }
    }
    [global::System.ComponentModel.DefaultValue(default(int))]
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name = @"vipLv", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int vipLv {
      get { return _vipLv; }
      set { _vipLv = value; }
    }
    /// <summary>
    /// When isLifeLong is false it is omitted, and readers fall back to false.
    /// </summary>
    [global::System.ComponentModel.DefaultValue(default(bool))]
    [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name = @"isLifeLong", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public bool isLifeLong {
      get { return _isLifeLong; }
      set { _isLifeLong = value; }
    }
    [global::System.ComponentModel.DefaultValue(null)]
    [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name = @"playerId", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public byte[] playerId {
      get { return _playerId; }
      set { _playerId = value; }
    }
    IExtension IExtensible.GetExtensionObject(bool createIfMissing) {
      return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  }

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"Sm_Pvp_Market")]
  public partial class Sm_Pvp_Market : global::ProtoBuf.IExtensible {
    /// <summary>
    /// pvpGoods is declared second but uses tag 4, after goodBzId (2) and hasRefreshTimes (3).
    /// </summary>
    private long _lastRefreshTime;
    private readonly List<Sm_Pvp_Goods> _pvpGoods = new List<Sm_Pvp_Goods>();
    private int _goodBzId;
    /// <summary>
    /// An int counter that is skipped on write while it is 0.
    /// </summary>
    private int _hasRefreshTimes;
    private IExtension extensionObject;

    [global::System.ComponentModel.DefaultValue(default(long))]
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"lastRefreshTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public long lastRefreshTime {
      get { return _lastRefreshTime; }
      set { _lastRefreshTime = value; }
    }
    [global::ProtoBuf.ProtoMember(4, Name = @"pvpGoods", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public List<Sm_Pvp_Goods> pvpGoods {
      get { return _pvpGoods; }
    }

    [global::System.ComponentModel.DefaultValue(default(int))]
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"goodBzId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int goodBzId {
      get { return _goodBzId; }
      set { _goodBzId = value; }
    }
    [global::System.ComponentModel.DefaultValue(default(int))]
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"hasRefreshTimes", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int hasRefreshTimes {
      get { return _hasRefreshTimes; }
      set { _hasRefreshTimes = value; }
    }
    IExtension IExtensible.GetExtensionObject(bool createIfMissing) {
      return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  }

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"Sm_Pvp_Goods")]
  public partial class Sm_Pvp_Goods : global::ProtoBuf.IExtensible {
    /// <summary>
    /// All four ints are optional with default 0. A goods entry with every value 0 therefore
    /// encodes to zero bytes, yet it still counts as one item in pvpGoods.
    /// </summary>
    private int _id;
    private int _count;
    private int _status;
    private int _idx;
    private IExtension extensionObject;

    [global::System.ComponentModel.DefaultValue(default(int))]
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int id {
      get { return _id; }
      set { _id = value; }
    }
    [global::System.ComponentModel.DefaultValue(default(int))]
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"count", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int count {
      get { return _count; }
      set { _count = value; }
    }
    [global::System.ComponentModel.DefaultValue(default(int))]
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"status", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int status {
      get { return _status; }
      set { _status = value; }
    }
    [global::System.ComponentModel.DefaultValue(default(int))]
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"idx", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int idx {
      get { return _idx; }
      set { _idx = value; }
    }
    IExtension IExtensible.GetExtensionObject(bool createIfMissing) {
      return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  }

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"Sm_Pvp_Battle_Data")]
  public partial class Sm_Pvp_Battle_Data : global::ProtoBuf.IExtensible {
    /// <summary>
    /// Two optional byte fields. Either one can be left null independently, and a null field is not
    /// written.
    /// </summary>
    private byte[] _battleId;
    private byte[] _battleScript;
    private IExtension extensionObject;

    [global::System.ComponentModel.DefaultValue(null)]
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"battleId", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public byte[] battleId {
      get { return _battleId; }
      set { _battleId = value; }
    }
    [global::System.ComponentModel.DefaultValue(null)]
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"battleScript", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public byte[] battleScript {
      get { return _battleScript; }
      set { _battleScript = value; }
    }
    IExtension IExtensible.GetExtensionObject(bool createIfMissing) {
      return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  }

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"Sm_Pvp_HeroIdAndLoc")]
  public partial class Sm_Pvp_HeroIdAndLoc : global::ProtoBuf.IExtensible {
    /// <summary>
    /// Two optional ints. For example, id 0 and idx 0 produce an empty encoded entry, which still
    /// adds one element to the list it is part of.
    /// </summary>
    private int _id;
    private int _idx;
    private IExtension extensionObject;

    [global::System.ComponentModel.DefaultValue(default(int))]
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int id {
      get { return _id; }
      set { _id = value; }
    }
    [global::System.ComponentModel.DefaultValue(default(int))]
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"idx", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int idx {
      get { return _idx; }
      set { _idx = value; }
    }
    /// <summary>
    /// Same lazy extension storage as the other classes. Each instance keeps its own unknown
    /// fields, separate from the message that contains it.
    /// </summary>
    IExtension IExtensible.GetExtensionObject(bool createIfMissing) {
      return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  }

  #endregion

}
