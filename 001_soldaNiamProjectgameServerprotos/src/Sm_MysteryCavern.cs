/*
 * Defines a tree of protobuf-net messages: Sm_MysteryCavern holds an action code, a result code,
 * scalar counters and times, and repeated fields whose elements are Sm_MysteryCavern_Total and
 * Sm_HeroAttrList records. Each Sm_HeroAttrList in turn nests lists of Sm_HeroAttr and
 * Sm_HeroSkillLevel, so serializing the top message walks down through all five classes. Required
 * fields are written even at their default. Optional scalars are dropped when they equal their
 * declared default, and they read back as that default when absent. Each class keeps an extension
 * slot where the serializer holds fields whose numbers it does not map.
 */
using System;
using System.Collections.Generic;
using soldaNia.mProject.gameServer.protos;
using ProtoBuf;

namespace soldaNia.mProject.gameServer.protos {
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Sm_MysteryCavern")]
  public partial class Sm_MysteryCavern : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Required and encoded as the varint of the enum number, so RESP_SWEEP goes out as the single
    /// byte 5.
    /// </summary>
    private Sm_MysteryCavern.Action _action;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"action", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public Sm_MysteryCavern.Action action
    {
      get { return _action; }
      set { _action = value; }
    }
    private int _resultCode;
    /// <summary>
    /// Required, so a zero result is still written. As a TwosComplement varint, a value such as 5
    /// takes one byte, but any negative value takes ten, because it is sign-extended to 64 bits.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"resultCode", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int resultCode
    {
      get { return _resultCode; }
      set { _resultCode = value; }
    }
    private int _highestLevel = default(int);
    /// <summary>
    /// Optional with a default of 0. A highestLevel of 0 is not written at all, and a message
    /// without field 3 reads back 0, so zero and absent cannot be told apart.
    /// </summary>
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"highestLevel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int highestLevel
    {
      get { return _highestLevel; }
      set { _highestLevel = value; }
    }
    /// <summary>
    /// Fields 4 to 6 follow the same zero-default rule. The binary format identifies fields only by
    /// number, so renaming a property or its Name setting keeps old data readable, but changing a
    /// number does not.
    /// </summary>
    private int _suplusRestTimes = default(int);
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"suplusRestTimes", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int suplusRestTimes
    {
      get { return _suplusRestTimes; }
      set { _suplusRestTimes = value; }
    }
    private int _hasBuyRestTimes = default(int);
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"hasBuyRestTimes", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int hasBuyRestTimes
    {
      get { return _hasBuyRestTimes; }
      set { _hasBuyRestTimes = value; }
    }
    private int _satgeSuplusTimes = default(int);
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"satgeSuplusTimes", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int satgeSuplusTimes
    {
      get { return _satgeSuplusTimes; }
      set { _satgeSuplusTimes = value; }
    }
    /// <summary>
    /// The list is created with the object and has no setter. The deserializer adds decoded
    /// Sm_MysteryCavern_Total items to it, so callers fill it with Add, it is never null, and an
    /// empty list writes nothing.
    /// </summary>
    private readonly System.Collections.Generic.List<Sm_MysteryCavern_Total> _totals = new System.Collections.Generic.List<Sm_MysteryCavern_Total>();
    /// <summary>
    /// The list is not packed, so each element is written as its own length-delimited record, each
    /// under its own field-7 key.
    /// </summary>
    [global::ProtoBuf.ProtoMember(7, Name=@"totals", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public System.Collections.Generic.List<Sm_MysteryCavern_Total> totals
    {
      get { return _totals; }
    }
  
    /// <summary>
    /// Declared after the list but numbered 8. protobuf-net orders output by field number, not by
    /// declaration order.
    /// </summary>
    private int _stageId = default(int);
    [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"stageId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int stageId
    {
      get { return _stageId; }
      set { _stageId = value; }
    }
    private long _sweepFinishTime = default(long);
    /// <summary>
    /// A 64-bit varint grows by one byte per seven bits of value. For example, 1,000,000,000,000
    /// needs 40 bits, so it takes 6 bytes; zero is omitted entirely.
    /// </summary>
    [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"sweepFinishTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long sweepFinishTime
    {
      get { return _sweepFinishTime; }
      set { _sweepFinishTime = value; }
    }
    /// <summary>
    /// Another optional counter; a playerTotal of zero is dropped on write and read back as zero.
    /// </summary>
    private int _playerTotal = default(int);
    [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"playerTotal", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int playerTotal
    {
      get { return _playerTotal; }
      set { _playerTotal = value; }
    }
    private bool _isSuccess = default(bool);
    /// <summary>
    /// A bool goes on the wire as the varint 0 or 1. Because the default is false, only true is
    /// actually written.
    /// </summary>
    [global::ProtoBuf.ProtoMember(11, IsRequired = false, Name=@"isSuccess", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(bool))]
    public bool isSuccess
    {
      get { return _isSuccess; }
      set { _isSuccess = value; }
    }
    /// <summary>
    /// Independent of isSuccess; both may be set, and each is stored and sent separately.
    /// </summary>
    private bool _isWin = default(bool);
    [global::ProtoBuf.ProtoMember(12, IsRequired = false, Name=@"isWin", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(bool))]
    public bool isWin
    {
      get { return _isWin; }
      set { _isWin = value; }
    }
    /// <summary>
    /// Never null and filled by appending. Each id is written with its own key because the field is
    /// not packed, so the three ids 7, 8 and 9 take 3 × (1 key byte + 1 value byte) = 6 bytes.
    /// </summary>
    private readonly System.Collections.Generic.List<int> _deadHeroesId = new System.Collections.Generic.List<int>();
    [global::ProtoBuf.ProtoMember(13, Name=@"deadHeroesId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public System.Collections.Generic.List<int> deadHeroesId
    {
      get { return _deadHeroesId; }
    }
  
    /// <summary>
    /// Same ownership as totals: the instance is fixed, and entries are added to it both by callers
    /// and by the deserializer.
    /// </summary>
    private readonly System.Collections.Generic.List<Sm_HeroAttrList> _heroAttrList = new System.Collections.Generic.List<Sm_HeroAttrList>();
    [global::ProtoBuf.ProtoMember(14, Name=@"heroAttrList", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public System.Collections.Generic.List<Sm_HeroAttrList> heroAttrList
    {
      get { return _heroAttrList; }
    }
  
    private long _timestamp = default(long);
    /// <summary>
    /// This is the last field number whose key fits in one byte: (15 &lt;&lt; 3) | 0 = 120. Field
    /// 16 would give 128 and need two bytes.
    /// </summary>
    [global::ProtoBuf.ProtoMember(15, IsRequired = false, Name=@"timestamp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long timestamp
    {
      get { return _timestamp; }
      set { _timestamp = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    /// <summary>
    /// protobuf-net calls this, and with createIfMissing true the helper creates storage on first
    /// use and keeps it in extensionObject. Fields with unmapped numbers can then be held there and
    /// written again on a later serialize.
    /// </summary>
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  
    [global::ProtoBuf.ProtoContract(Name=@"Action")]
    public enum Action
    {
      
      /// <summary>
      /// Response codes are numbered 1 to 10 without gaps.
      /// </summary>
      [global::ProtoBuf.ProtoEnum(Name=@"RESP_SYNC", Value=1)]
      RESP_SYNC = 1,
            
      [global::ProtoBuf.ProtoEnum(Name=@"RESP_START_FIGHT", Value=2)]
      RESP_START_FIGHT = 2,
            
      [global::ProtoBuf.ProtoEnum(Name=@"RESP_END_FIGHT", Value=3)]
      RESP_END_FIGHT = 3,
            
      [global::ProtoBuf.ProtoEnum(Name=@"RESP_BUY_REST_TIMES", Value=4)]
      RESP_BUY_REST_TIMES = 4,
            
      [global::ProtoBuf.ProtoEnum(Name=@"RESP_SWEEP", Value=5)]
      RESP_SWEEP = 5,
            
      [global::ProtoBuf.ProtoEnum(Name=@"RESP_FINISH_SWEEP", Value=6)]
      RESP_FINISH_SWEEP = 6,
            
      [global::ProtoBuf.ProtoEnum(Name=@"RESP_STOP_SWEEP", Value=7)]
      RESP_STOP_SWEEP = 7,
            
      [global::ProtoBuf.ProtoEnum(Name=@"RESP_TOTALS", Value=8)]
      RESP_TOTALS = 8,
            
      [global::ProtoBuf.ProtoEnum(Name=@"RESP_BUY_CHALLENGE_TIMES", Value=9)]
      RESP_BUY_CHALLENGE_TIMES = 9,
            
      [global::ProtoBuf.ProtoEnum(Name=@"RESP_RESET", Value=10)]
      RESP_RESET = 10
    }
  
  }
  
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Sm_MysteryCavern_Total")]
  public partial class Sm_MysteryCavern_Total : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// playerId, playerName and consortiaName are raw byte arrays with a null default. A null array
    /// is left off the wire, and the bytes pass through unchanged; no text decoding happens in this
    /// class.
    /// </summary>
    private byte[] _playerId;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"playerId", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public byte[] playerId
    {
      get { return _playerId; }
      set { _playerId = value; }
    }
    private byte[] _playerName;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"playerName", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public byte[] playerName
    {
      get { return _playerName; }
      set { _playerName = value; }
    }
    private int _playerLevel = default(int);
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"playerLevel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int playerLevel
    {
      get { return _playerLevel; }
      set { _playerLevel = value; }
    }
    private int _iconId = default(int);
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"iconId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int iconId
    {
      get { return _iconId; }
      set { _iconId = value; }
    }
    /// <summary>
    /// The total count for one record, dropped on the wire when zero like the other optional ints.
    /// </summary>
    private int _total = default(int);
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"total", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int total
    {
      get { return _total; }
      set { _total = value; }
    }
    private byte[] _consortiaName;
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"consortiaName", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public byte[] consortiaName
    {
      get { return _consortiaName; }
      set { _consortiaName = value; }
    }
  
    /// <summary>
    /// This field is number 7 within this record and is separate from field 3 of Sm_MysteryCavern,
    /// because each message numbers its fields on its own.
    /// </summary>
    private int _highestLevel = default(int);
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"highestLevel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int highestLevel
    {
      get { return _highestLevel; }
      set { _highestLevel = value; }
    }
    private int _vipLv = default(int);
    [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"vipLv", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int vipLv
    {
      get { return _vipLv; }
      set { _vipLv = value; }
    }
    private bool _isLifeLong = default(bool);
    /// <summary>
    /// Written only when true, because false is the default.
    /// </summary>
    [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"isLifeLong", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(bool))]
    public bool isLifeLong
    {
      get { return _isLifeLong; }
      set { _isLifeLong = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Sm_HeroAttrList")]
  public partial class Sm_HeroAttrList : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// heroTableId, soldierLevel and soldierNum are required and written even when zero, while
    /// heroId is optional and dropped at zero.
    /// </summary>
    private int _heroTableId;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"heroTableId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int heroTableId
    {
      get { return _heroTableId; }
      set { _heroTableId = value; }
    }
    private int _heroId = default(int);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"heroId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int heroId
    {
      get { return _heroId; }
      set { _heroId = value; }
    }
    /// <summary>
    /// Attributes travel as a list of type and value pairs rather than as fixed fields. A record
    /// may therefore carry any subset of HeroAttrType entries, and nothing here rejects repeats of
    /// one type.
    /// </summary>
    private readonly System.Collections.Generic.List<Sm_HeroAttr> _attrList = new System.Collections.Generic.List<Sm_HeroAttr>();
    [global::ProtoBuf.ProtoMember(3, Name=@"attrList", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public System.Collections.Generic.List<Sm_HeroAttr> attrList
    {
      get { return _attrList; }
    }
  
    /// <summary>
    /// Required, so a zero level is still sent: one key byte and one value byte.
    /// </summary>
    private int _soldierLevel;
    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"soldierLevel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int soldierLevel
    {
      get { return _soldierLevel; }
      set { _soldierLevel = value; }
    }
    private int _soldierNum;
    [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"soldierNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int soldierNum
    {
      get { return _soldierNum; }
      set { _soldierNum = value; }
    }
    /// <summary>
    /// A list of skill id and level pairs, filled by appending. This property is a list, while
    /// Sm_HeroSkillLevel.skillLevel is a single int.
    /// </summary>
    private readonly System.Collections.Generic.List<Sm_HeroSkillLevel> _skillLevel = new System.Collections.Generic.List<Sm_HeroSkillLevel>();
    [global::ProtoBuf.ProtoMember(6, Name=@"skillLevel", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public System.Collections.Generic.List<Sm_HeroSkillLevel> skillLevel
    {
      get { return _skillLevel; }
    }
  
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Sm_HeroSkillLevel")]
  public partial class Sm_HeroSkillLevel : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Both fields are required, so each entry always carries both numbers. Skill 12 at level 3
    /// costs 2 + 2 = 4 bytes inside its length-delimited wrapper.
    /// </summary>
    private int _skillId;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"skillId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int skillId
    {
      get { return _skillId; }
      set { _skillId = value; }
    }
    private int _skillLevel;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"skillLevel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int skillLevel
    {
      get { return _skillLevel; }
      set { _skillLevel = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Sm_HeroAttr")]
  public partial class Sm_HeroAttr : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Required. A new instance holds NONE (0), and that 0 is still written unless another type is
    /// set.
    /// </summary>
    private Sm_HeroAttr.HeroAttrType _attrType;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"attrType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public Sm_HeroAttr.HeroAttrType attrType
    {
      get { return _attrType; }
      set { _attrType = value; }
    }
    private float _value;
    /// <summary>
    /// FixedSize writes the float as four little-endian IEEE bytes, the protobuf fixed32 form.
    /// Every value therefore costs 5 bytes with its key, whatever its magnitude or sign.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"value", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    public float value
    {
      get { return _value; }
      set { _value = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  
    /// <summary>
    /// The numbers have gaps: nothing maps to 24, and the entries jump to blocks starting at 1007
    /// and at 2001. Wire size depends on the number: values up to 127 take one varint byte, while
    /// 1007 and 2015 each take two.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name=@"HeroAttrType")]
    public enum HeroAttrType
    {
      
      [global::ProtoBuf.ProtoEnum(Name=@"NONE", Value=0)]
      NONE = 0,
            
      [global::ProtoBuf.ProtoEnum(Name=@"HERO_ATTR", Value=1)]
      HERO_ATTR = 1,
            
      [global::ProtoBuf.ProtoEnum(Name=@"LEADERSHIPGROWTH", Value=2)]
      LEADERSHIPGROWTH = 2,
            
      [global::ProtoBuf.ProtoEnum(Name=@"WISDOMGROWTH", Value=3)]
      WISDOMGROWTH = 3,
            
      [global::ProtoBuf.ProtoEnum(Name=@"MIGHT", Value=4)]
      MIGHT = 4,
            
      [global::ProtoBuf.ProtoEnum(Name=@"LEADERSHIP", Value=5)]
      LEADERSHIP = 5,
            
      [global::ProtoBuf.ProtoEnum(Name=@"WISDOM", Value=6)]
      WISDOM = 6,
            
      [global::ProtoBuf.ProtoEnum(Name=@"MAXHP", Value=7)]
      MAXHP = 7,
            
      [global::ProtoBuf.ProtoEnum(Name=@"MAXMP", Value=8)]
      MAXMP = 8,
            
      [global::ProtoBuf.ProtoEnum(Name=@"HPREC", Value=9)]
      HPREC = 9,
            
      [global::ProtoBuf.ProtoEnum(Name=@"MPSPD", Value=10)]
      MPSPD = 10,
            
      [global::ProtoBuf.ProtoEnum(Name=@"MPINI", Value=11)]
      MPINI = 11,
            
      [global::ProtoBuf.ProtoEnum(Name=@"MPREC", Value=12)]
      MPREC = 12,
            
      [global::ProtoBuf.ProtoEnum(Name=@"PHYATK", Value=13)]
      PHYATK = 13,
            
      [global::ProtoBuf.ProtoEnum(Name=@"PHYDEF", Value=14)]
      PHYDEF = 14,
            
      [global::ProtoBuf.ProtoEnum(Name=@"MAGATK", Value=15)]
      MAGATK = 15,
            
      [global::ProtoBuf.ProtoEnum(Name=@"MAGDEF", Value=16)]
      MAGDEF = 16,
            
      [global::ProtoBuf.ProtoEnum(Name=@"PHYCRI", Value=17)]
      PHYCRI = 17,
            
      [global::ProtoBuf.ProtoEnum(Name=@"MAGCRI", Value=18)]
      MAGCRI = 18,
            
      [global::ProtoBuf.ProtoEnum(Name=@"PHYPIERCE", Value=19)]
      PHYPIERCE = 19,
            
      [global::ProtoBuf.ProtoEnum(Name=@"MAGPIERCE", Value=20)]
      MAGPIERCE = 20,
            
      [global::ProtoBuf.ProtoEnum(Name=@"HPSTEAL", Value=21)]
      HPSTEAL = 21,
            
      [global::ProtoBuf.ProtoEnum(Name=@"HIT", Value=22)]
      HIT = 22,
            
      [global::ProtoBuf.ProtoEnum(Name=@"DODGE", Value=23)]
      DODGE = 23,
            
      [global::ProtoBuf.ProtoEnum(Name=@"EXSKILLDAM", Value=25)]
      EXSKILLDAM = 25,
            
      [global::ProtoBuf.ProtoEnum(Name=@"EXSKILLDEF", Value=26)]
      EXSKILLDEF = 26,
            
      /// <summary>
      /// Each value in this block is 1000 plus the value of an entry above, for example 1007 and
      /// MAXHP = 7, or 1013 and PHYATK = 13.
      /// </summary>
      [global::ProtoBuf.ProtoEnum(Name=@"MaxHp_Ratio", Value=1007)]
      MaxHp_Ratio = 1007,
            
      [global::ProtoBuf.ProtoEnum(Name=@"PhyAtk_Ratio", Value=1013)]
      PhyAtk_Ratio = 1013,
            
      [global::ProtoBuf.ProtoEnum(Name=@"PhyDef_Ratio", Value=1014)]
      PhyDef_Ratio = 1014,
            
      [global::ProtoBuf.ProtoEnum(Name=@"MagAtk_Ratio", Value=1015)]
      MagAtk_Ratio = 1015,
            
      [global::ProtoBuf.ProtoEnum(Name=@"MagDef_Ratio", Value=1016)]
      MagDef_Ratio = 1016,
            
      /// <summary>
      /// The entries from here to the end run from 2001 to 2015 without gaps, and none of them is
      /// 2000 plus an earlier value.
      /// </summary>
      [global::ProtoBuf.ProtoEnum(Name=@"AtkSpd", Value=2001)]
      AtkSpd = 2001,
            
      [global::ProtoBuf.ProtoEnum(Name=@"DmgDownFromPhy", Value=2002)]
      DmgDownFromPhy = 2002,
            
      [global::ProtoBuf.ProtoEnum(Name=@"DmgDownFromMag", Value=2003)]
      DmgDownFromMag = 2003,
            
      [global::ProtoBuf.ProtoEnum(Name=@"DmgUpToWei", Value=2004)]
      DmgUpToWei = 2004,
            
      [global::ProtoBuf.ProtoEnum(Name=@"DmgUpToShu", Value=2005)]
      DmgUpToShu = 2005,
            
      [global::ProtoBuf.ProtoEnum(Name=@"DmgUpToWu", Value=2006)]
      DmgUpToWu = 2006,
            
      [global::ProtoBuf.ProtoEnum(Name=@"DmgUpToQun", Value=2007)]
      DmgUpToQun = 2007,
            
      [global::ProtoBuf.ProtoEnum(Name=@"DmgDownFromWei", Value=2008)]
      DmgDownFromWei = 2008,
            
      [global::ProtoBuf.ProtoEnum(Name=@"DmgDownFromShu", Value=2009)]
      DmgDownFromShu = 2009,
            
      [global::ProtoBuf.ProtoEnum(Name=@"DmgDownFromWu", Value=2010)]
      DmgDownFromWu = 2010,
            
      [global::ProtoBuf.ProtoEnum(Name=@"DmgDownFromQun", Value=2011)]
      DmgDownFromQun = 2011,
            
      [global::ProtoBuf.ProtoEnum(Name=@"DmgUpToMan", Value=2012)]
      DmgUpToMan = 2012,
            
      [global::ProtoBuf.ProtoEnum(Name=@"DmgUpToWoman", Value=2013)]
      DmgUpToWoman = 2013,
            
      [global::ProtoBuf.ProtoEnum(Name=@"DmgUpToEunuch", Value=2014)]
      DmgUpToEunuch = 2014,
            
      [global::ProtoBuf.ProtoEnum(Name=@"MoveSpd", Value=2015)]
      MoveSpd = 2015
    }
  
  }
  
}
