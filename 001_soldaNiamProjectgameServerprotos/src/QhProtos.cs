#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using scg = global::System.Collections.Generic;
namespace soldaNia.mProject.gameServer.protos {

  /// <summary>
  /// PvP player summary in which every member is optional: byte arrays stay null and numbers stay 0
  /// until set. protobuf-net skips any member whose value equals its DefaultValue, so a level of 0
  /// or a false robot flag costs no bytes and reads back as that same default.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"PvpSimplePlayer_BT")]
  public class PvpSimplePlayer_BT : global::ProtoBuf.IExtensible {
    /// <summary>
    /// Ids and names are kept as raw bytes rather than strings, so any text encoding is left to the
    /// code that fills or reads them. The properties hand out this same array, not a copy.
    /// </summary>
    private byte[] _id;
    private byte[] _name;
    private int _headId;
    private int _level;
    private int _battleValue;
    private bool _robot;
    private int _outerRealmId;
    private byte[] _pvpCenterAutoId;
    private int _searchingRank;
    /// <summary>
    /// Stores fields read from the wire whose tags this class does not declare, so they are written
    /// back out again. It stays null until protobuf-net requests it with createIfMissing set to
    /// true.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;

    public PvpSimplePlayer_BT() {}

    /// <summary>
    /// Explicit IExtensible implementation that protobuf-net calls. Passing the field by ref lets
    /// Extensible.GetExtensionObject create the store on demand and write it back into
    /// extensionObject. Every class below repeats this pattern unchanged.
    /// </summary>
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) {
      return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    /// <summary>
    /// DefaultValue(null) marks null as the unset value. A null id is not written, and reading a
    /// message that has no field 1 leaves id null.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"id", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public byte[] id {
      get { return _id; }
      set { _id = value; }
    }

    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public byte[] name {
      get { return _name; }
      set { _name = value; }
    }

    /// <summary>
    /// TwosComplement writes the int as a plain varint. headId 5 takes one byte after the tag byte,
    /// while a negative value such as -1 is sign-extended to 64 bits and takes ten bytes.
    /// </summary>
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"headId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(0)]
    public int headId {
      get { return _headId; }
      set { _headId = value; }
    }

    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(0)]
    public int level {
      get { return _level; }
      set { _level = value; }
    }

    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name = @"battleValue", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(0)]
    public int battleValue {
      get { return _battleValue; }
      set { _battleValue = value; }
    }

    /// <summary>
    /// A false robot flag is not written at all. Only true adds two bytes: the tag byte 0x30 and
    /// the value byte 0x01.
    /// </summary>
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name = @"robot", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(false)]
    public bool robot {
      get { return _robot; }
      set { _robot = value; }
    }

    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name = @"outerRealmId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(0)]
    public int outerRealmId {
      get { return _outerRealmId; }
      set { _outerRealmId = value; }
    }

    /// <summary>
    /// Byte arrays go out length-delimited, as a tag, then a length varint, then the raw bytes. A
    /// null pvpCenterAutoId is left off the wire.
    /// </summary>
    [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name = @"pvpCenterAutoId", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public byte[] pvpCenterAutoId {
      get { return _pvpCenterAutoId; }
      set { _pvpCenterAutoId = value; }
    }

    /// <summary>
    /// Highest tag in this class. A new member must take a tag other than 1 through 9, because
    /// protobuf matches fields only by number.
    /// </summary>
    [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name = @"searchingRank", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(0)]
    public int searchingRank {
      get { return _searchingRank; }
      set { _searchingRank = value; }
    }
  }

  /// <summary>
  /// Refers to an opponent through a robot flag and two byte-array ids. The class does not link the
  /// flag to which ids are set, so a reader cannot assume that either id is present.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"EnemyInfo_BT")]
  public class EnemyInfo_BT : global::ProtoBuf.IExtensible {
    private bool _isRobot;
    private byte[] _enemyId;
    private byte[] _enemyAutoId;
    private global::ProtoBuf.IExtension extensionObject;

    public EnemyInfo_BT() {}

    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) {
      return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    /// <summary>
    /// Tags belong to their class, so tag 1 here is a bool while tag 1 in PvpSimplePlayer_BT is a
    /// byte array. The bytes of one message would not map field for field onto the other's
    /// properties.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"isRobot", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(false)]
    public bool isRobot {
      get { return _isRobot; }
      set { _isRobot = value; }
    }

    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"enemyId", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public byte[] enemyId {
      get { return _enemyId; }
      set { _enemyId = value; }
    }

    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"enemyAutoId", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public byte[] enemyAutoId {
      get { return _enemyAutoId; }
      set { _enemyAutoId = value; }
    }
  }

  /// <summary>
  /// Unlike the classes above, both members are required and carry no DefaultValue, so protobuf-net
  /// writes them on every serialization even when they are 0.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"MagicEquipment_BT")]
  public class MagicEquipment_BT : global::ProtoBuf.IExtensible {
    private int _id;
    private int _level;
    private global::ProtoBuf.IExtension extensionObject;

    public MagicEquipment_BT() {}

    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) {
      return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    /// <summary>
    /// Worked size: with id 0 and level 0 the message is still four bytes, namely tag 0x08, value
    /// 0x00, tag 0x10, value 0x00.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int id {
      get { return _id; }
      set { _id = value; }
    }

    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int level {
      get { return _level; }
      set { _level = value; }
    }
  }

  /// <summary>
  /// Request message for consortia operations. Action is the only required member. Every other
  /// member is an optional input that stays null or 0 until set and is then left off the wire.
  /// buyGood and boss are sub-messages, written length-prefixed when they are not null.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"Cm_Consortia")]
  public class Cm_Consortia : global::ProtoBuf.IExtensible {
    /// <summary>
    /// A newly constructed request holds action 0, which names no Action member because the lowest
    /// value is SYNC = 1. It stays 0 until action is assigned.
    /// </summary>
    private Cm_Consortia.Action _action;
    private byte[] _consortiaName;
    private int _consortiaIconId;
    private byte[] _consortiaManifesto;
    private byte[] _consortiaId;
    private byte[] _playerId;
    private int _consortiaSimpleId;
    private byte[] _insideNoitc;
    private byte[] _serverRole;
    private int _contributeId;
    private int _techId;
    private Sm_Consortia_Goods _buyGood;
    private Cm_Consortia_Boss _boss;
    private global::ProtoBuf.IExtension extensionObject;

    public Cm_Consortia() {}

    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) {
      return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    /// <summary>
    /// IsRequired makes protobuf-net write action every time, as a varint of its enum value. For
    /// example, KICK goes out as tag byte 0x08 followed by 0x06.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"action", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public Cm_Consortia.Action action {
      get { return _action; }
      set { _action = value; }
    }

    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"consortiaName", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public byte[] consortiaName {
      get { return _consortiaName; }
      set { _consortiaName = value; }
    }

    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"consortiaIconId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(0)]
    public int consortiaIconId {
      get { return _consortiaIconId; }
      set { _consortiaIconId = value; }
    }

    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"consortiaManifesto", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public byte[] consortiaManifesto {
      get { return _consortiaManifesto; }
      set { _consortiaManifesto = value; }
    }

    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name = @"consortiaId", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public byte[] consortiaId {
      get { return _consortiaId; }
      set { _consortiaId = value; }
    }

    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name = @"playerId", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public byte[] playerId {
      get { return _playerId; }
      set { _playerId = value; }
    }

    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name = @"consortiaSimpleId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(0)]
    public int consortiaSimpleId {
      get { return _consortiaSimpleId; }
      set { _consortiaSimpleId = value; }
    }

    [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name = @"insideNoitc", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public byte[] insideNoitc {
      get { return _insideNoitc; }
      set { _insideNoitc = value; }
    }

    [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name = @"serverRole", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public byte[] serverRole {
      get { return _serverRole; }
      set { _serverRole = value; }
    }

    /// <summary>
    /// Tags jump from 9 to 15 here. Only the numbers have to match the peer's schema, not the
    /// declaration order, and a new member must avoid 1 through 9 and 15 through 18.
    /// </summary>
    [global::ProtoBuf.ProtoMember(15, IsRequired = false, Name = @"contributeId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(0)]
    public int contributeId {
      get { return _contributeId; }
      set { _contributeId = value; }
    }

    [global::ProtoBuf.ProtoMember(16, IsRequired = false, Name = @"techId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(0)]
    public int techId {
      get { return _techId; }
      set { _techId = value; }
    }

    /// <summary>
    /// The request carries a goods entry of the reply-side Sm_Consortia_Goods type, so changing
    /// that type's tags changes this request's wire format as well.
    /// </summary>
    [global::ProtoBuf.ProtoMember(17, IsRequired = false, Name = @"buyGood", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public Sm_Consortia_Goods buyGood {
      get { return _buyGood; }
      set { _buyGood = value; }
    }

    /// <summary>
    /// A null boss is omitted. Reading a message without tag 18 leaves boss null rather than an
    /// empty Cm_Consortia_Boss, so readers must check for null.
    /// </summary>
    [global::ProtoBuf.ProtoMember(18, IsRequired = false, Name = @"boss", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public Cm_Consortia_Boss boss {
      get { return _boss; }
      set { _boss = value; }
    }

    /// <summary>
    /// Operation codes come in numbered blocks: 1 to 14, 20 to 23, 30 to 32, and 40.
    /// Sm_Consortia.Action uses the same numbers for its RESP_ values, for example CONTRIBUTE = 21
    /// and RESP_CONTRIBUTE = 21, so renumbering either enum breaks that alignment.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name = @"Action")]
    public enum Action : int {
      [global::ProtoBuf.ProtoEnum(Name = @"SYNC", Value = 1)]
      SYNC = 1,
      [global::ProtoBuf.ProtoEnum(Name = @"CREATE_CONSORTIA", Value = 2)]
      CREATE_CONSORTIA = 2,
      [global::ProtoBuf.ProtoEnum(Name = @"JOIN_CONSORTIA", Value = 3)]
      JOIN_CONSORTIA = 3,
      [global::ProtoBuf.ProtoEnum(Name = @"REFRESH", Value = 4)]
      REFRESH = 4,
      [global::ProtoBuf.ProtoEnum(Name = @"FIND", Value = 5)]
      FIND = 5,
      [global::ProtoBuf.ProtoEnum(Name = @"KICK", Value = 6)]
      KICK = 6,
      [global::ProtoBuf.ProtoEnum(Name = @"UPDATE_NOTIC", Value = 7)]
      UPDATE_NOTIC = 7,
      [global::ProtoBuf.ProtoEnum(Name = @"AGREE", Value = 8)]
      AGREE = 8,
      [global::ProtoBuf.ProtoEnum(Name = @"REFUSE", Value = 9)]
      REFUSE = 9,
      [global::ProtoBuf.ProtoEnum(Name = @"DISSOLVE", Value = 10)]
      DISSOLVE = 10,
      [global::ProtoBuf.ProtoEnum(Name = @"SYNC_APPLY_LIST", Value = 11)]
      SYNC_APPLY_LIST = 11,
      [global::ProtoBuf.ProtoEnum(Name = @"QUIT_CONSORTIA", Value = 12)]
      QUIT_CONSORTIA = 12,
      [global::ProtoBuf.ProtoEnum(Name = @"WORSHIP", Value = 13)]
      WORSHIP = 13,
      [global::ProtoBuf.ProtoEnum(Name = @"DO_GET_BE_WORSHIP_GIFT", Value = 14)]
      DO_GET_BE_WORSHIP_GIFT = 14,
      /// <summary>
      /// A new block starts at 20. The values 15 to 19 are not members of this enum.
      /// </summary>
      [global::ProtoBuf.ProtoEnum(Name = @"SYNC_CONTRIBUTE", Value = 20)]
      SYNC_CONTRIBUTE = 20,
      [global::ProtoBuf.ProtoEnum(Name = @"CONTRIBUTE", Value = 21)]
      CONTRIBUTE = 21,
      [global::ProtoBuf.ProtoEnum(Name = @"UPGRADE_TECH", Value = 22)]
      UPGRADE_TECH = 22,
      [global::ProtoBuf.ProtoEnum(Name = @"UPGRADE_CONSORTIA", Value = 23)]
      UPGRADE_CONSORTIA = 23,
      [global::ProtoBuf.ProtoEnum(Name = @"SYNC_GOODS", Value = 30)]
      SYNC_GOODS = 30,
      [global::ProtoBuf.ProtoEnum(Name = @"POINTEXCHANGE", Value = 31)]
      POINTEXCHANGE = 31,
      [global::ProtoBuf.ProtoEnum(Name = @"REFRESH_GOODS", Value = 32)]
      REFRESH_GOODS = 32,
      [global::ProtoBuf.ProtoEnum(Name = @"BOSS", Value = 40)]
      BOSS = 40,
    }
  }

  /// <summary>
  /// Reply message in which action and resultCode are required and always written. The other
  /// members are optional sub-messages, flags, ids or lists, and each one is left off the wire when
  /// it is null, false or empty. Any mix of the optional blocks can be set on one reply.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"Sm_Consortia")]
  public class Sm_Consortia : global::ProtoBuf.IExtensible {
    private Sm_Consortia.Action _action;
    private int _resultCode;
    private Sm_Consortia_ConsortiaInfo _consortiaInfo;
    private Sm_Consortia_List _consortiaList;
    private Sm_Consortia_JoinConsortia_List _joinConsortiaList;
    private Sm_Consortia_JoinPlayer_List _joinPlayerList;
    private bool _hasNewJoin;
    private byte[] _beKickPlayerId;
    private bool _curOperator;
    private Sm_Consortia_Log_List _logList;
    private Sm_Consortia_Worship_NameAndResource _nameAndResource;
    private Sm_Consortia_WorshipPlayerId_List _worshipPlayerIdList;
    private byte[] _beWorshipPlayerId;
    private byte[] _beAgreePlayerId;
    private Sm_Consortia_Base1_Info _base1_Info;
    private Sm_Consortia_Contribute_Info _contribute_Info;
    private Sm_Consortia_Market _marketInfo;
    private Sm_Consortia_Boss _bossInfo;
    private global::ProtoBuf.IExtension extensionObject;
    /// <summary>
    /// Repeated fields are readonly lists created together with the object and exposed without a
    /// setter. protobuf-net appends decoded items into the existing list, and callers fill it with
    /// Add instead of assigning a new list.
    /// </summary>
    private readonly scg::List<Sm_Consortia_Worship_Resource> _resource = new scg::List<Sm_Consortia_Worship_Resource>();
    private readonly scg::List<Sm_Consortia_Tech_Pojo> _techs = new scg::List<Sm_Consortia_Tech_Pojo>();

    public Sm_Consortia() {}

    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) {
      return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    /// <summary>
    /// A new reply holds action 0, which names no Sm_Consortia.Action member, and resultCode 0.
    /// Both are written on every serialization because they are required.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"action", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public Sm_Consortia.Action action {
      get { return _action; }
      set { _action = value; }
    }

    /// <summary>
    /// Required, so a resultCode of 0 still costs two bytes, the tag 0x10 and the value 0x00. The
    /// class itself gives no meaning to any particular value.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"resultCode", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int resultCode {
      get { return _resultCode; }
      set { _resultCode = value; }
    }

    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"consortiaInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public Sm_Consortia_ConsortiaInfo consortiaInfo {
      get { return _consortiaInfo; }
      set { _consortiaInfo = value; }
    }

    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"consortiaList", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public Sm_Consortia_List consortiaList {
      get { return _consortiaList; }
      set { _consortiaList = value; }
    }

    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name = @"joinConsortiaList", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public Sm_Consortia_JoinConsortia_List joinConsortiaList {
      get { return _joinConsortiaList; }
      set { _joinConsortiaList = value; }
    }

    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name = @"joinPlayerList", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public Sm_Consortia_JoinPlayer_List joinPlayerList {
      get { return _joinPlayerList; }
      set { _joinPlayerList = value; }
    }

    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name = @"hasNewJoin", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(false)]
    public bool hasNewJoin {
      get { return _hasNewJoin; }
      set { _hasNewJoin = value; }
    }

    [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name = @"beKickPlayerId", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public byte[] beKickPlayerId {
      get { return _beKickPlayerId; }
      set { _beKickPlayerId = value; }
    }

    [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name = @"curOperator", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(false)]
    public bool curOperator {
      get { return _curOperator; }
      set { _curOperator = value; }
    }

    [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name = @"logList", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public Sm_Consortia_Log_List logList {
      get { return _logList; }
      set { _logList = value; }
    }

    /// <summary>
    /// Each item is written as its own tag-11 entry, so three resources produce three
    /// length-prefixed entries, and an empty list writes nothing. The list is never null.
    /// </summary>
    [global::ProtoBuf.ProtoMember(11, Name = @"resource", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public scg::List<Sm_Consortia_Worship_Resource> resource {
      get { return _resource; }
    }

    [global::ProtoBuf.ProtoMember(12, IsRequired = false, Name = @"nameAndResource", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public Sm_Consortia_Worship_NameAndResource nameAndResource {
      get { return _nameAndResource; }
      set { _nameAndResource = value; }
    }

    [global::ProtoBuf.ProtoMember(13, IsRequired = false, Name = @"worshipPlayerIdList", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public Sm_Consortia_WorshipPlayerId_List worshipPlayerIdList {
      get { return _worshipPlayerIdList; }
      set { _worshipPlayerIdList = value; }
    }

    [global::ProtoBuf.ProtoMember(14, IsRequired = false, Name = @"beWorshipPlayerId", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public byte[] beWorshipPlayerId {
      get { return _beWorshipPlayerId; }
      set { _beWorshipPlayerId = value; }
    }

    [global::ProtoBuf.ProtoMember(15, IsRequired = false, Name = @"beAgreePlayerId", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public byte[] beAgreePlayerId {
      get { return _beAgreePlayerId; }
      set { _beAgreePlayerId = value; }
    }

    /// <summary>
    /// Tags jump from 15 to 20 and later to 25 and 30. A new member must avoid every tag already
    /// used here: 1 to 15, 20 to 22, 25 and 30.
    /// </summary>
    [global::ProtoBuf.ProtoMember(20, IsRequired = false, Name = @"base1_Info", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public Sm_Consortia_Base1_Info base1_Info {
      get { return _base1_Info; }
      set { _base1_Info = value; }
    }

    /// <summary>
    /// Second repeated field, on tag 21. Like resource, it is empty on a new reply and items are
    /// added to it rather than replacing it.
    /// </summary>
    [global::ProtoBuf.ProtoMember(21, Name = @"techs", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public scg::List<Sm_Consortia_Tech_Pojo> techs {
      get { return _techs; }
    }

    [global::ProtoBuf.ProtoMember(22, IsRequired = false, Name = @"contribute_Info", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public Sm_Consortia_Contribute_Info contribute_Info {
      get { return _contribute_Info; }
      set { _contribute_Info = value; }
    }

    [global::ProtoBuf.ProtoMember(25, IsRequired = false, Name = @"marketInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public Sm_Consortia_Market marketInfo {
      get { return _marketInfo; }
      set { _marketInfo = value; }
    }

    [global::ProtoBuf.ProtoMember(30, IsRequired = false, Name = @"bossInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public Sm_Consortia_Boss bossInfo {
      get { return _bossInfo; }
      set { _bossInfo = value; }
    }

    /// <summary>
    /// Reply codes that repeat the request numbers under a RESP_ prefix, followed by extra values
    /// that exist only in this enum.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name = @"Action")]
    public enum Action : int {
      [global::ProtoBuf.ProtoEnum(Name = @"RESP_SYNC", Value = 1)]
      RESP_SYNC = 1,
      [global::ProtoBuf.ProtoEnum(Name = @"RESP_CREATE_CONSORTIA", Value = 2)]
      RESP_CREATE_CONSORTIA = 2,
      [global::ProtoBuf.ProtoEnum(Name = @"RESP_JOIN_CONSORTIA", Value = 3)]
      RESP_JOIN_CONSORTIA = 3,
      [global::ProtoBuf.ProtoEnum(Name = @"RESP_REFRESH", Value = 4)]
      RESP_REFRESH = 4,
      [global::ProtoBuf.ProtoEnum(Name = @"RESP_FIND", Value = 5)]
      RESP_FIND = 5,
      [global::ProtoBuf.ProtoEnum(Name = @"RESP_KICK", Value = 6)]
      RESP_KICK = 6,
      [global::ProtoBuf.ProtoEnum(Name = @"RESP_UPDATE_NOTIC", Value = 7)]
      RESP_UPDATE_NOTIC = 7,
      [global::ProtoBuf.ProtoEnum(Name = @"RESP_AGREE", Value = 8)]
      RESP_AGREE = 8,
      [global::ProtoBuf.ProtoEnum(Name = @"RESP_REFUSE", Value = 9)]
      RESP_REFUSE = 9,
      [global::ProtoBuf.ProtoEnum(Name = @"RESP_DISSOLVE", Value = 10)]
      RESP_DISSOLVE = 10,
      [global::ProtoBuf.ProtoEnum(Name = @"RESP_SYNC_APPLY_LIST", Value = 11)]
      RESP_SYNC_APPLY_LIST = 11,
      [global::ProtoBuf.ProtoEnum(Name = @"RESP_QUIT_CONSORTIA", Value = 12)]
      RESP_QUIT_CONSORTIA = 12,
      [global::ProtoBuf.ProtoEnum(Name = @"RESP_WORSHIP", Value = 13)]
      RESP_WORSHIP = 13,
      [global::ProtoBuf.ProtoEnum(Name = @"RESP_DO_GET_BE_WORSHIP_GIFT", Value = 14)]
      RESP_DO_GET_BE_WORSHIP_GIFT = 14,
      [global::ProtoBuf.ProtoEnum(Name = @"RESP_SYNC_CONTRIBUTE", Value = 20)]
      RESP_SYNC_CONTRIBUTE = 20,
      [global::ProtoBuf.ProtoEnum(Name = @"RESP_CONTRIBUTE", Value = 21)]
      RESP_CONTRIBUTE = 21,
      [global::ProtoBuf.ProtoEnum(Name = @"RESP_UPGRADE_TECH", Value = 22)]
      RESP_UPGRADE_TECH = 22,
      [global::ProtoBuf.ProtoEnum(Name = @"RESP_UPGRADE_CONSORTIA", Value = 23)]
      RESP_UPGRADE_CONSORTIA = 23,
      [global::ProtoBuf.ProtoEnum(Name = @"RESP_SYNC_GOODS", Value = 30)]
      RESP_SYNC_GOODS = 30,
      [global::ProtoBuf.ProtoEnum(Name = @"RESP_POINTEXCHANGE", Value = 31)]
      RESP_POINTEXCHANGE = 31,
      [global::ProtoBuf.ProtoEnum(Name = @"RESP_REFRESH_GOODS", Value = 32)]
      RESP_REFRESH_GOODS = 32,
      [global::ProtoBuf.ProtoEnum(Name = @"RESP_BOSS", Value = 40)]
      RESP_BOSS = 40,
      /// <summary>
      /// These values are declared after RESP_BOSS = 40 but take the numbers 15 to 18 and 24 to 27.
      /// Only the numeric value goes on the wire, so declaration order has no effect, and none of
      /// these numbers is a member of Cm_Consortia.Action.
      /// </summary>
      [global::ProtoBuf.ProtoEnum(Name = @"SM_APPILY_LIST", Value = 15)]
      SM_APPILY_LIST = 15,
      [global::ProtoBuf.ProtoEnum(Name = @"ACTION_SEARCH_RESP", Value = 16)]
      ACTION_SEARCH_RESP = 16,
      [global::ProtoBuf.ProtoEnum(Name = @"ACTION_INVITE_RESP1", Value = 17)]
      ACTION_INVITE_RESP1 = 17,
      [global::ProtoBuf.ProtoEnum(Name = @"ACTION_INVITE_RESP2", Value = 18)]
      ACTION_INVITE_RESP2 = 18,
      [global::ProtoBuf.ProtoEnum(Name = @"ACTION_LEVELCHANGE", Value = 24)]
      ACTION_LEVELCHANGE = 24,
      [global::ProtoBuf.ProtoEnum(Name = @"ACTION_TECH_LEVELUP", Value = 25)]
      ACTION_TECH_LEVELUP = 25,
      [global::ProtoBuf.ProtoEnum(Name = @"ACTION_BUILD_CHANGE", Value = 26)]
      ACTION_BUILD_CHANGE = 26,
      [global::ProtoBuf.ProtoEnum(Name = @"ACTION_BUILD_CONTRIBUTE", Value = 27)]
      ACTION_BUILD_CONTRIBUTE = 27,
    }

    /// <summary>
    /// Job and LogAction are nested inside Sm_Consortia, so code outside this class must name them
    /// as Sm_Consortia.Job and Sm_Consortia.LogAction.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name = @"Job")]
    public enum Job : int {
      /// <summary>
      /// NULL = 0 means that a Job value left at its default still names a member, unlike both
      /// Action enums, which start at 1.
      /// </summary>
      [global::ProtoBuf.ProtoEnum(Name = @"NULL", Value = 0)]
      NULL = 0,
      [global::ProtoBuf.ProtoEnum(Name = @"PRESIDENT", Value = 1)]
      PRESIDENT = 1,
      [global::ProtoBuf.ProtoEnum(Name = @"MEMBERS", Value = 2)]
      MEMBERS = 2,
      [global::ProtoBuf.ProtoEnum(Name = @"VICE_PRESIDENT", Value = 3)]
      VICE_PRESIDENT = 3,
    }

    [global::ProtoBuf.ProtoContract(Name = @"LogAction")]
    public enum LogAction : int {
      /// <summary>
      /// LogAction also starts at 0, so an unset value of this type reads as JOIN.
      /// </summary>
      [global::ProtoBuf.ProtoEnum(Name = @"JOIN", Value = 0)]
      JOIN = 0,
      [global::ProtoBuf.ProtoEnum(Name = @"KICK", Value = 1)]
      KICK = 1,
      [global::ProtoBuf.ProtoEnum(Name = @"QUIT", Value = 2)]
      QUIT = 2,
      [global::ProtoBuf.ProtoEnum(Name = @"UPGRADE", Value = 3)]
      UPGRADE = 3,
      [global::ProtoBuf.ProtoEnum(Name = @"UPGRADE_TECH", Value = 4)]
      UPGRADE_TECH = 4,
    }
  }

  /// <summary>
  /// Groups one optional base record with a list of member entries. baseInfo may be null, while
  /// playerInfo is never null and is at worst empty.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"Sm_Consortia_ConsortiaInfo")]
  public class Sm_Consortia_ConsortiaInfo : global::ProtoBuf.IExtensible {
    private Sm_Consortia_Base _baseInfo;
    private global::ProtoBuf.IExtension extensionObject;
    /// <summary>
    /// Readonly and created with the object, so protobuf-net and callers both add entries into this
    /// one list.
    /// </summary>
    private readonly scg::List<Sm_Consortia_PlayerInfo> _playerInfo = new scg::List<Sm_Consortia_PlayerInfo>();

    public Sm_Consortia_ConsortiaInfo() {}

    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) {
      return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"baseInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public Sm_Consortia_Base baseInfo {
      get { return _baseInfo; }
      set { _baseInfo = value; }
    }

    /// <summary>
    /// Written as one tag-2 entry per member. A reply with no members omits the field, and reading
    /// it back yields an empty list, not null.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, Name = @"playerInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public scg::List<Sm_Consortia_PlayerInfo> playerInfo {
      get { return _playerInfo; }
    }
  }
}
#endregion
