/*
 * Defines the protobuf-net message contracts for a trial tower battle result, activity groups,
 * discount and limited-purchase offers, and a limited god hero event. Each class maps to one wire
 * message by its ProtoContract name, and each property maps to one field by its ProtoMember tag.
 * The Cm_ classes carry only an action enum and one id. The Sm_ classes carry their own action
 * enum, a required resultCode and nested lists of the helper messages that follow them; for
 * example, Sm_Activities holds groups, each group holds per-activity entries, and each entry holds
 * progress pairs. No class holds logic: a caller fills properties and lists, the serializer writes
 * fields in tag order, and a reader gets fresh instances back. Every class keeps an extension
 * object, so fields that this code does not declare survive a read followed by a write.
 */
namespace soldaNia.mProject.gameServer.protos
{
  /// <summary>
  /// Three optional fields, each left off the wire when it equals its default, so an all-default
  /// instance serializes to zero bytes. Worked case: battleResult true, battleRlayerNum 5 and
  /// layerHasPass false give the bytes 08 01 10 05, where 08 is the key for tag 1 as a varint and
  /// 10 is the key for tag 2. layerHasPass produces no bytes, and a reader sees false either way.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Sm_TrialTower_BattleResult")]
  public class Sm_TrialTower_BattleResult : global::ProtoBuf.IExtensible
  {
    public Sm_TrialTower_BattleResult() {}
    
    /// <summary>
    /// The initial value matches the DefaultValue attribute, so a new instance and a decoded
    /// message that lacked this field look the same to callers.
    /// </summary>
    private bool _battleResult = default(bool);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"battleResult", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(bool))]
    public bool battleResult
    {
      get { return _battleResult; }
      set { _battleResult = value; }
    }
    private int _battleRlayerNum = default(int);
    /// <summary>
    /// TwosComplement is a plain varint: small non-negative values take one or two bytes, but any
    /// negative value takes ten bytes on the wire.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"battleRlayerNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int battleRlayerNum
    {
      get { return _battleRlayerNum; }
      set { _battleRlayerNum = value; }
    }
    private bool _layerHasPass = default(bool);
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"layerHasPass", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(bool))]
    public bool layerHasPass
    {
      get { return _layerHasPass; }
      set { _layerHasPass = value; }
    }
    /// <summary>
    /// Stays null until the serializer meets a field with no matching property; from then on it
    /// holds that field's raw bytes so they are written back out unchanged.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    /// <summary>
    /// With createIfMissing false this only reports the current storage, which may be null; with
    /// true the first call allocates storage into extensionObject through the ref and later calls
    /// reuse it.
    /// </summary>
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Request shape shared by activity calls: a required action picks the operation and an optional
  /// activityId names its target.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Cm_Activities")]
  public class Cm_Activities : global::ProtoBuf.IExtensible
  {
    public Cm_Activities() {}
    
    private Cm_Activities.Action _action;
    /// <summary>
    /// IsRequired makes the serializer write this field even when it holds its default, which is
    /// why it has no DefaultValue attribute. Set it before serializing: a new instance holds 0, and
    /// 0 matches no member of Action.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"action", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public Cm_Activities.Action action
    {
      get { return _action; }
      set { _action = value; }
    }
    private int _activityId = default(int);
    /// <summary>
    /// A value of 0 is omitted on the wire, so a receiver cannot tell an explicit 0 from an unset
    /// id.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"activityId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int activityId
    {
      get { return _activityId; }
      set { _activityId = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    /// <summary>
    /// The wire value of each member comes from Value in its ProtoEnum attribute, not from
    /// declaration order. Renaming a member leaves the bytes unchanged, while changing a Value
    /// breaks agreement with the other side. Each class nests its own Action type, so
    /// Cm_Activities.Action.SYNC and Sm_Activities.Action.RESP_SYNC both encode as 1 but need a
    /// cast to move between types.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name=@"Action")]
    public enum Action
    {
      [global::ProtoBuf.ProtoEnum(Name=@"SYNC", Value=1)]
      SYNC = 1,
      [global::ProtoBuf.ProtoEnum(Name=@"GET_REWARDS", Value=2)]
      GET_REWARDS = 2,
      [global::ProtoBuf.ProtoEnum(Name=@"SYNC_PART", Value=3)]
      SYNC_PART = 3
    }
  
  }

  /// <summary>
  /// Reply shape for activities, and the deepest tree in this code: groups contain
  /// Sm_Activities_OnePojoOfGroup entries, and those contain Sm_Activities_PojoHasDone progress
  /// pairs. completePojos, delGroups and idAndCounts travel alongside the groups. action and
  /// resultCode are always written; every other member is left off when empty or null.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Sm_Activities")]
  public class Sm_Activities : global::ProtoBuf.IExtensible
  {
    public Sm_Activities() {}
    
    private Sm_Activities.Action _action;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"action", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public Sm_Activities.Action action
    {
      get { return _action; }
      set { _action = value; }
    }
    private int _resultCode;
    /// <summary>
    /// Required, so a resultCode of 0 is still sent: it encodes as the two bytes 10 00.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"resultCode", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int resultCode
    {
      get { return _resultCode; }
      set { _resultCode = value; }
    }
    /// <summary>
    /// The list is readonly with only a getter, so callers change its contents with Add or Clear
    /// rather than replacing it. Deserializing into an existing instance appends to whatever the
    /// list already holds. An empty list writes nothing; otherwise each group is written as its own
    /// length-delimited field with key byte 1A.
    /// </summary>
    private readonly global::System.Collections.Generic.List<Sm_Activities_Group> _groups = new global::System.Collections.Generic.List<Sm_Activities_Group>();
    [global::ProtoBuf.ProtoMember(3, Name=@"groups", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<Sm_Activities_Group> groups
    {
      get { return _groups; }
    }

    /// <summary>
    /// Defaults to null and is then omitted; a message read without field 4 leaves this null, so
    /// readers need a null check before touching groupId.
    /// </summary>
    private Sm_Activities_CompletePojos _completePojos = null;
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"completePojos", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public Sm_Activities_CompletePojos completePojos
    {
      get { return _completePojos; }
      set { _completePojos = value; }
    }
    /// <summary>
    /// Not packed: each id is written as its own key byte 28 followed by a varint. Three ids 7, 8
    /// and 9 therefore give 28 07 28 08 28 09.
    /// </summary>
    private readonly global::System.Collections.Generic.List<int> _delGroups = new global::System.Collections.Generic.List<int>();
    [global::ProtoBuf.ProtoMember(5, Name=@"delGroups", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public global::System.Collections.Generic.List<int> delGroups
    {
      get { return _delGroups; }
    }

    /// <summary>
    /// Uses Sm_Activities_IdAndCount, which is a different type from the DiscountAndLimitBuy
    /// variant even though the two share tags 1 and 2.
    /// </summary>
    private readonly global::System.Collections.Generic.List<Sm_Activities_IdAndCount> _idAndCounts = new global::System.Collections.Generic.List<Sm_Activities_IdAndCount>();
    [global::ProtoBuf.ProtoMember(6, Name=@"idAndCounts", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<Sm_Activities_IdAndCount> idAndCounts
    {
      get { return _idAndCounts; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    /// <summary>
    /// Ten members. Values 1 to 3 line up numerically with Cm_Activities.Action 1 to 3 under RESP_
    /// names, and values 4 to 10 have no counterpart in the request enum.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name=@"Action")]
    public enum Action
    {
      [global::ProtoBuf.ProtoEnum(Name=@"RESP_SYNC", Value=1)]
      RESP_SYNC = 1,
      [global::ProtoBuf.ProtoEnum(Name=@"RESP_GET_REWARDS", Value=2)]
      RESP_GET_REWARDS = 2,
      [global::ProtoBuf.ProtoEnum(Name=@"RESP_SYNC_PART", Value=3)]
      RESP_SYNC_PART = 3,
      [global::ProtoBuf.ProtoEnum(Name=@"TELL_HAS_CHANGE", Value=4)]
      TELL_HAS_CHANGE = 4,
      [global::ProtoBuf.ProtoEnum(Name=@"TELL_HAS_Complete", Value=5)]
      TELL_HAS_Complete = 5,
      [global::ProtoBuf.ProtoEnum(Name=@"NEED_SYNC", Value=6)]
      NEED_SYNC = 6,
      [global::ProtoBuf.ProtoEnum(Name=@"NotReach", Value=7)]
      NotReach = 7,
      [global::ProtoBuf.ProtoEnum(Name=@"Rewards", Value=8)]
      Rewards = 8,
      [global::ProtoBuf.ProtoEnum(Name=@"updataAward", Value=9)]
      updataAward = 9,
      [global::ProtoBuf.ProtoEnum(Name=@"updataInfo", Value=10)]
      updataInfo = 10
    }
  
  }

  /// <summary>
  /// One group inside Sm_Activities: an id, an effective flag, a remaining-time value and the
  /// per-activity entries that belong to the group.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Sm_Activities_Group")]
  public class Sm_Activities_Group : global::ProtoBuf.IExtensible
  {
    public Sm_Activities_Group() {}
    
    private int _groupId = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"groupId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int groupId
    {
      get { return _groupId; }
      set { _groupId = value; }
    }
    private bool _isEffective = default(bool);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"isEffective", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(bool))]
    public bool isEffective
    {
      get { return _isEffective; }
      set { _isEffective = value; }
    }
    /// <summary>
    /// Declared before remainTime but numbered 4 while remainTime is 3. Wire identity comes only
    /// from the tag, so reordering declarations changes nothing, whereas renumbering changes the
    /// bytes.
    /// </summary>
    private readonly global::System.Collections.Generic.List<Sm_Activities_OnePojoOfGroup> _pojos = new global::System.Collections.Generic.List<Sm_Activities_OnePojoOfGroup>();
    [global::ProtoBuf.ProtoMember(4, Name=@"pojos", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<Sm_Activities_OnePojoOfGroup> pojos
    {
      get { return _pojos; }
    }

    /// <summary>
    /// Uses a signed 64-bit varint; this code applies no unit or range to the value.
    /// </summary>
    private long _remainTime = default(long);
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"remainTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long remainTime
    {
      get { return _remainTime; }
      set { _remainTime = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// One activity's state within a group: its id, a list of progress pairs and two flags. All four
  /// members are optional, so an entry with id 0, no progress and both flags false encodes as zero
  /// bytes.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Sm_Activities_OnePojoOfGroup")]
  public class Sm_Activities_OnePojoOfGroup : global::ProtoBuf.IExtensible
  {
    public Sm_Activities_OnePojoOfGroup() {}
    
    private int _activityId = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"activityId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int activityId
    {
      get { return _activityId; }
      set { _activityId = value; }
    }
    /// <summary>
    /// Getter-only list that follows the same append-on-read and skip-when-empty rules as the other
    /// repeated fields; elements are Sm_Activities_PojoHasDone.
    /// </summary>
    private readonly global::System.Collections.Generic.List<Sm_Activities_PojoHasDone> _hasDone = new global::System.Collections.Generic.List<Sm_Activities_PojoHasDone>();
    [global::ProtoBuf.ProtoMember(2, Name=@"hasDone", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<Sm_Activities_PojoHasDone> hasDone
    {
      get { return _hasDone; }
    }

    private bool _hasComplete = default(bool);
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"hasComplete", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(bool))]
    public bool hasComplete
    {
      get { return _hasComplete; }
      set { _hasComplete = value; }
    }
    private bool _canGetOrExchange = default(bool);
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"canGetOrExchange", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(bool))]
    public bool canGetOrExchange
    {
      get { return _canGetOrExchange; }
      set { _canGetOrExchange = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Wraps a single int list so that Sm_Activities can tell "no field" apart from "empty list". A
  /// null completePojos is omitted, but a non-null wrapper with no ids is still written as 22 00, a
  /// tag 4 key with length zero, and a reader then gets a non-null wrapper whose list is empty.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Sm_Activities_CompletePojos")]
  public class Sm_Activities_CompletePojos : global::ProtoBuf.IExtensible
  {
    public Sm_Activities_CompletePojos() {}
    
    /// <summary>
    /// Repeated and unpacked like delGroups; each id is written under key byte 08 in the wrapper's
    /// own field space.
    /// </summary>
    private readonly global::System.Collections.Generic.List<int> _groupId = new global::System.Collections.Generic.List<int>();
    [global::ProtoBuf.ProtoMember(1, Name=@"groupId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public global::System.Collections.Generic.List<int> groupId
    {
      get { return _groupId; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// A pair of 64-bit counters. Nothing here ties hasDoneValue to allNeedValue: either may be 0 or
  /// negative, and any ratio a caller derives from them must cope with allNeedValue being 0.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Sm_Activities_PojoHasDone")]
  public class Sm_Activities_PojoHasDone : global::ProtoBuf.IExtensible
  {
    public Sm_Activities_PojoHasDone() {}
    
    private long _hasDoneValue = default(long);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"hasDoneValue", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long hasDoneValue
    {
      get { return _hasDoneValue; }
      set { _hasDoneValue = value; }
    }
    private long _allNeedValue = default(long);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"allNeedValue", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long allNeedValue
    {
      get { return _allNeedValue; }
      set { _allNeedValue = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// id and count match tags 1 and 2 of Sm_DiscountAndLimitBuy_IdAndCount, and this type adds
  /// isConvert at tag 3. Bytes of this type read as the other type therefore keep id and count,
  /// while isConvert lands in the extension object.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Sm_Activities_IdAndCount")]
  public class Sm_Activities_IdAndCount : global::ProtoBuf.IExtensible
  {
    public Sm_Activities_IdAndCount() {}
    
    private int _id = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int id
    {
      get { return _id; }
      set { _id = value; }
    }
    private int _count = default(int);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"count", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int count
    {
      get { return _count; }
      set { _count = value; }
    }
    private bool _isConvert = default(bool);
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"isConvert", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(bool))]
    public bool isConvert
    {
      get { return _isConvert; }
      set { _isConvert = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Request shape for the offer screen: a required action, SYNC or BUY, and an optional activityId
  /// that is omitted when 0.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Cm_DiscountAndLimitBuy")]
  public class Cm_DiscountAndLimitBuy : global::ProtoBuf.IExtensible
  {
    public Cm_DiscountAndLimitBuy() {}
    
    /// <summary>
    /// Must be set before sending, because 0 is not one of this Action's values 1 and 2.
    /// </summary>
    private Cm_DiscountAndLimitBuy.Action _action;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"action", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public Cm_DiscountAndLimitBuy.Action action
    {
      get { return _action; }
      set { _action = value; }
    }
    private int _activityId = default(int);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"activityId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int activityId
    {
      get { return _activityId; }
      set { _activityId = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    [global::ProtoBuf.ProtoContract(Name=@"Action")]
    public enum Action
    {
      [global::ProtoBuf.ProtoEnum(Name=@"SYNC", Value=1)]
      SYNC = 1,
      [global::ProtoBuf.ProtoEnum(Name=@"BUY", Value=2)]
      BUY = 2
    }
  
  }

  /// <summary>
  /// Reply shape for offers. It holds a list of offers, a top-level item list, and a remaining-time
  /// value at tag 5. Both item lists, this one and each offer's own, use
  /// Sm_DiscountAndLimitBuy_IdAndCount.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Sm_DiscountAndLimitBuy")]
  public class Sm_DiscountAndLimitBuy : global::ProtoBuf.IExtensible
  {
    public Sm_DiscountAndLimitBuy() {}
    
    private Sm_DiscountAndLimitBuy.Action _action;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"action", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public Sm_DiscountAndLimitBuy.Action action
    {
      get { return _action; }
      set { _action = value; }
    }
    private int _resultCode;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"resultCode", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int resultCode
    {
      get { return _resultCode; }
      set { _resultCode = value; }
    }
    /// <summary>
    /// Each offer is written as a separate length-delimited field with key byte 1A; an empty list
    /// adds no bytes.
    /// </summary>
    private readonly global::System.Collections.Generic.List<Sm_DiscountAndLimitBuy_OnePojo> _pojos = new global::System.Collections.Generic.List<Sm_DiscountAndLimitBuy_OnePojo>();
    [global::ProtoBuf.ProtoMember(3, Name=@"pojos", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<Sm_DiscountAndLimitBuy_OnePojo> pojos
    {
      get { return _pojos; }
    }
  
    /// <summary>
    /// Separate from every Sm_DiscountAndLimitBuy_OnePojo.idAndCounts list; adding to one never
    /// changes the others.
    /// </summary>
    private readonly global::System.Collections.Generic.List<Sm_DiscountAndLimitBuy_IdAndCount> _idAndCounts = new global::System.Collections.Generic.List<Sm_DiscountAndLimitBuy_IdAndCount>();
    [global::ProtoBuf.ProtoMember(4, Name=@"idAndCounts", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<Sm_DiscountAndLimitBuy_IdAndCount> idAndCounts
    {
      get { return _idAndCounts; }
    }

    /// <summary>
    /// Tag 5 at this level; the int values in the offers below use their own tag numbers inside
    /// each offer.
    /// </summary>
    private long _remainTime = default(long);
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"remainTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long remainTime
    {
      get { return _remainTime; }
      set { _remainTime = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    [global::ProtoBuf.ProtoContract(Name=@"Action")]
    public enum Action
    {
      [global::ProtoBuf.ProtoEnum(Name=@"RESP_SYNC", Value=1)]
      RESP_SYNC = 1,
      [global::ProtoBuf.ProtoEnum(Name=@"RESP_BUY", Value=2)]
      RESP_BUY = 2
    }
  
  }

  /// <summary>
  /// One offer: its id, three plain int values and its own item list. None of the values is checked
  /// against the others here, so remainNum may exceed canBuyTimes or go negative without any error.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Sm_DiscountAndLimitBuy_OnePojo")]
  public class Sm_DiscountAndLimitBuy_OnePojo : global::ProtoBuf.IExtensible
  {
    public Sm_DiscountAndLimitBuy_OnePojo() {}
    
    private int _activityId = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"activityId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int activityId
    {
      get { return _activityId; }
      set { _activityId = value; }
    }
    /// <summary>
    /// Any negative price would cost ten bytes on the wire because of the two's-complement varint.
    /// </summary>
    private int _price = default(int);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"price", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int price
    {
      get { return _price; }
      set { _price = value; }
    }
    private int _canBuyTimes = default(int);
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"canBuyTimes", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int canBuyTimes
    {
      get { return _canBuyTimes; }
      set { _canBuyTimes = value; }
    }
    private int _remainNum = default(int);
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"remainNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int remainNum
    {
      get { return _remainNum; }
      set { _remainNum = value; }
    }
  
    /// <summary>
    /// Per-offer item list, written inside this offer's bytes under key 2A for each element.
    /// </summary>
    private readonly global::System.Collections.Generic.List<Sm_DiscountAndLimitBuy_IdAndCount> _idAndCounts = new global::System.Collections.Generic.List<Sm_DiscountAndLimitBuy_IdAndCount>();
    [global::ProtoBuf.ProtoMember(5, Name=@"idAndCounts", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<Sm_DiscountAndLimitBuy_IdAndCount> idAndCounts
    {
      get { return _idAndCounts; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Sm_DiscountAndLimitBuy_IdAndCount")]
  public class Sm_DiscountAndLimitBuy_IdAndCount : global::ProtoBuf.IExtensible
  {
    public Sm_DiscountAndLimitBuy_IdAndCount() {}
    
    private int _id = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int id
    {
      get { return _id; }
      set { _id = value; }
    }
    private int _count = default(int);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"count", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int count
    {
      get { return _count; }
      set { _count = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Request shape for the god hero event: a required action from seven values and an optional
  /// awardsId that is omitted when 0.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Cm_LimitGodHero")]
  public class Cm_LimitGodHero : global::ProtoBuf.IExtensible
  {
    public Cm_LimitGodHero() {}
    
    private Cm_LimitGodHero.Action _action;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"action", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public Cm_LimitGodHero.Action action
    {
      get { return _action; }
      set { _action = value; }
    }
    private int _awardsId = default(int);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"awardsId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int awardsId
    {
      get { return _awardsId; }
      set { _awardsId = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    /// <summary>
    /// Values 1 to 7 line up one-to-one with Sm_LimitGodHero.Action, where the same numbers carry
    /// RESP_ names.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name=@"Action")]
    public enum Action
    {
      [global::ProtoBuf.ProtoEnum(Name=@"SYNC_ALL", Value=1)]
      SYNC_ALL = 1,
      [global::ProtoBuf.ProtoEnum(Name=@"DROP", Value=2)]
      DROP = 2,
      [global::ProtoBuf.ProtoEnum(Name=@"TEN_LOTTERY_DROP", Value=3)]
      TEN_LOTTERY_DROP = 3,
      [global::ProtoBuf.ProtoEnum(Name=@"IN_GOD_HERO", Value=4)]
      IN_GOD_HERO = 4,
      [global::ProtoBuf.ProtoEnum(Name=@"EXIT_GOD_HERO", Value=5)]
      EXIT_GOD_HERO = 5,
      [global::ProtoBuf.ProtoEnum(Name=@"RANK_INFO", Value=6)]
      RANK_INFO = 6,
      [global::ProtoBuf.ProtoEnum(Name=@"GET_AWARDS", Value=7)]
      GET_AWARDS = 7
    }
  
  }

  /// <summary>
  /// Reply shape for the god hero event: action and resultCode are always written, and an id, an
  /// item list, rank rows, a nested total record, an awards id, a list of ids already taken and an
  /// end time are all optional.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Sm_LimitGodHero")]
  public class Sm_LimitGodHero : global::ProtoBuf.IExtensible
  {
    public Sm_LimitGodHero() {}
    
    private Sm_LimitGodHero.Action _action;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"action", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public Sm_LimitGodHero.Action action
    {
      get { return _action; }
      set { _action = value; }
    }
    private int _resultCode;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"resultCode", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int resultCode
    {
      get { return _resultCode; }
      set { _resultCode = value; }
    }
    /// <summary>
    /// Numbering in this class skips 3, so an incoming field 3 binds to no property and is kept
    /// only through the extension object.
    /// </summary>
    private int _limitGodHeroId = default(int);
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"limitGodHeroId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int limitGodHeroId
    {
      get { return _limitGodHeroId; }
      set { _limitGodHeroId = value; }
    }
    private readonly global::System.Collections.Generic.List<Sm_LimitGodHero_IdAndCount> _idAndCounts = new global::System.Collections.Generic.List<Sm_LimitGodHero_IdAndCount>();
    [global::ProtoBuf.ProtoMember(5, Name=@"idAndCounts", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<Sm_LimitGodHero_IdAndCount> idAndCounts
    {
      get { return _idAndCounts; }
    }
  
    private readonly global::System.Collections.Generic.List<Sm_LimitGodHero_RankInfo> _ranksInfo = new global::System.Collections.Generic.List<Sm_LimitGodHero_RankInfo>();
    [global::ProtoBuf.ProtoMember(6, Name=@"ranksInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<Sm_LimitGodHero_RankInfo> ranksInfo
    {
      get { return _ranksInfo; }
    }

    /// <summary>
    /// Null by default and then omitted; readers must check for null, because a reply without field
    /// 7 leaves it unset.
    /// </summary>
    private Sm_LimitGodHero_PlayerTotalInfo _playerTotalInfo = null;
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"playerTotalInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public Sm_LimitGodHero_PlayerTotalInfo playerTotalInfo
    {
      get { return _playerTotalInfo; }
      set { _playerTotalInfo = value; }
    }
    /// <summary>
    /// Tag 8 here but tag 2 in Cm_LimitGodHero: tag numbers only have meaning inside their own
    /// message.
    /// </summary>
    private int _awardsId = default(int);
    [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"awardsId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int awardsId
    {
      get { return _awardsId; }
      set { _awardsId = value; }
    }
    /// <summary>
    /// Unpacked repeated ints under key byte 48 each, so the ids 1 and 2 encode as 48 01 48 02.
    /// </summary>
    private readonly global::System.Collections.Generic.List<int> _hasGetAwardsId = new global::System.Collections.Generic.List<int>();
    [global::ProtoBuf.ProtoMember(9, Name=@"hasGetAwardsId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public global::System.Collections.Generic.List<int> hasGetAwardsId
    {
      get { return _hasGetAwardsId; }
    }

    /// <summary>
    /// Signed 64-bit varint with no unit set by this code; it is omitted when 0.
    /// </summary>
    private long _endTimes = default(long);
    [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"endTimes", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long endTimes
    {
      get { return _endTimes; }
      set { _endTimes = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    [global::ProtoBuf.ProtoContract(Name=@"Action")]
    public enum Action
    {
      [global::ProtoBuf.ProtoEnum(Name=@"RESP_SYNC_ALL", Value=1)]
      RESP_SYNC_ALL = 1,
      [global::ProtoBuf.ProtoEnum(Name=@"RESP_DROP", Value=2)]
      RESP_DROP = 2,
      [global::ProtoBuf.ProtoEnum(Name=@"RESP_TEN_LOTTERY_DROP", Value=3)]
      RESP_TEN_LOTTERY_DROP = 3,
      [global::ProtoBuf.ProtoEnum(Name=@"RESP_IN_GOD_HERO", Value=4)]
      RESP_IN_GOD_HERO = 4,
      [global::ProtoBuf.ProtoEnum(Name=@"RESP_EXIT_GOD_HERO", Value=5)]
      RESP_EXIT_GOD_HERO = 5,
      [global::ProtoBuf.ProtoEnum(Name=@"RESP_RANK_INFO", Value=6)]
      RESP_RANK_INFO = 6,
      [global::ProtoBuf.ProtoEnum(Name=@"RESP_GET_AWARDS", Value=7)]
      RESP_GET_AWARDS = 7
    }
  
  }

  /// <summary>
  /// One row of a ranking list, holding a position, a name as raw bytes and a total.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Sm_LimitGodHero_RankInfo")]
  public class Sm_LimitGodHero_RankInfo : global::ProtoBuf.IExtensible
  {
    public Sm_LimitGodHero_RankInfo() {}
    
    private int _rank = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"rank", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int rank
    {
      get { return _rank; }
      set { _rank = value; }
    }
    /// <summary>
    /// Kept as bytes rather than a string, so callers choose the text decoding themselves. A null
    /// value is omitted, but an empty array is not equal to the null default and is written as 12
    /// 00; a reader then gets an empty array rather than null.
    /// </summary>
    private byte[] _playerName = null;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"playerName", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public byte[] playerName
    {
      get { return _playerName; }
      set { _playerName = value; }
    }
    /// <summary>
    /// Plain int; the same varint rules apply as for rank, so negative totals cost ten bytes.
    /// </summary>
    private int _totals = default(int);
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"totals", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int totals
    {
      get { return _totals; }
      set { _totals = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
