/*
 * Defines the protobuf-net wire messages for the mission feature. Cm_Mission carries an action
 * code and an optional mission type and id. Sm_Mission carries an action, a result code and nested
 * lists of Sm_Mission_Pojos, Sm_Mission_Complete and SM_Mission_Rewards, and each Sm_Mission_Pojos
 * holds its own list of Sm_Mission_Pojo progress entries. The classes hold no logic. The numbers
 * in the ProtoMember attributes, not the property names, fix the binary layout, so changing a
 * number breaks compatibility with whatever reads or writes these messages. Each class keeps an
 * extension object, so fields it does not know survive a read and rewrite.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
namespace soldaNia.mProject.gameServer.protos
{
  [Serializable, ProtoContract(Name=@"Cm_Mission")]
  public partial class Cm_Mission : IExtensible
  {
    public Cm_Mission() {}
    
    /// <summary>
    /// A new instance holds 0 here, and 0 matches no member of Action because the enum starts at 1.
    /// </summary>
    private Cm_Mission.Action _action;
    /// <summary>
    /// Required, so protobuf-net writes field 1 on every serialize, even when it still holds 0.
    /// </summary>
    [ProtoMember(1, IsRequired = true, Name=@"action", DataFormat = DataFormat.TwosComplement)]
    public Cm_Mission.Action action
    {
      get { return _action; }
      set { _action = value; }
    }
    private int _missionType;
    /// <summary>
    /// Optional with a zero default. protobuf-net skips the field when it is 0, so a sent 0 and an
    /// absent field read back the same. TwosComplement encodes it as a plain varint, so a negative
    /// value takes ten bytes.
    /// </summary>
    [ProtoMember(2, IsRequired = false, Name=@"missionType", DataFormat = DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int missionType
    {
      get { return _missionType; }
      set { _missionType = value; }
    }
    private int _missionId;
    /// <summary>
    /// Same optional rule as missionType: a missionId of 0 is never written and cannot be told
    /// apart from no id at all.
    /// </summary>
    [ProtoMember(3, IsRequired = false, Name=@"missionId", DataFormat = DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int missionId
    {
      get { return _missionId; }
      set { _missionId = value; }
    }
    /// <summary>
    /// Holds unknown fields met while reading. Extensible.GetExtensionObject creates it lazily only
    /// when createIfMissing is true, and keeping it lets a message that is read and written again
    /// pass those fields on.
    /// </summary>
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    
    /// <summary>
    /// These numbers are the wire values. The same names carry different numbers in
    /// Sm_Mission.Action, so map between the two enums by name, not by cast.
    /// </summary>
    [ProtoContract(Name=@"Action")]
    public enum Action
    {
            
      [ProtoEnum(Name=@"SYNC", Value=1)]
      SYNC = 1,
            
      [ProtoEnum(Name=@"GET_MISSION_REWARDS", Value=2)]
      GET_MISSION_REWARDS = 2,
            
      [ProtoEnum(Name=@"SYNC_PART", Value=3)]
      SYNC_PART = 3,
            
      [ProtoEnum(Name=@"RANDOM_FRESH", Value=4)]
      RANDOM_FRESH = 4,
            
      [ProtoEnum(Name=@"RANDOM_SYNC", Value=5)]
      RANDOM_SYNC = 5,
            
      [ProtoEnum(Name=@"RANDOM_REWARDS", Value=6)]
      RANDOM_REWARDS = 6,
            
      [ProtoEnum(Name=@"RANDOM_FINAL_REWARDS", Value=7)]
      RANDOM_FINAL_REWARDS = 7
    }
  
  }
  
  [Serializable, ProtoContract(Name=@"Sm_Mission")]
  public partial class Sm_Mission : IExtensible
  {
    public Sm_Mission() {}
    
    private Sm_Mission.Action _action;
    /// <summary>
    /// Required field 1, written even when 0. A new instance holds 0, which no Action member uses.
    /// </summary>
    [ProtoMember(1, IsRequired = true, Name=@"action", DataFormat = DataFormat.TwosComplement)]
    public Sm_Mission.Action action
    {
      get { return _action; }
      set { _action = value; }
    }
    private int _resultCode;
    /// <summary>
    /// Required, so a result code of 0 is still written as field 2.
    /// </summary>
    [ProtoMember(2, IsRequired = true, Name=@"resultCode", DataFormat = DataFormat.TwosComplement)]
    public int resultCode
    {
      get { return _resultCode; }
      set { _resultCode = value; }
    }
    /// <summary>
    /// Read-only list. On read the serializer appends decoded items to this existing instance. An
    /// empty list writes nothing, so empty and absent look the same.
    /// </summary>
    private readonly List<Sm_Mission_Pojos> _missionPojosLis = new List<Sm_Mission_Pojos>();
    [ProtoMember(3, Name=@"missionPojosLis", DataFormat = DataFormat.Default)]
    public List<Sm_Mission_Pojos> missionPojosLis
    {
      get { return _missionPojosLis; }
    }
  
    /// <summary>
    /// Repeated ints without IsPacked, so each id is written with its own tag and varint. Three ids
    /// cost three tags plus three values.
    /// </summary>
    private readonly List<int> _delIds = new List<int>();
    [ProtoMember(4, Name=@"delIds", DataFormat = DataFormat.TwosComplement)]
    public List<int> delIds
    {
      get { return _delIds; }
    }
  
    /// <summary>
    /// Each entry is a nested message written length-prefixed under tag 5, and list order is kept
    /// on the wire.
    /// </summary>
    private readonly List<Sm_Mission_Complete> _complete = new List<Sm_Mission_Complete>();
    [ProtoMember(5, Name=@"complete", DataFormat = DataFormat.Default)]
    public List<Sm_Mission_Complete> complete
    {
      get { return _complete; }
    }
  
    /// <summary>
    /// Optional int, dropped on write when zero like the other defaulted fields.
    /// </summary>
    private int _randomMissionFreshTimes;
    [ProtoMember(6, IsRequired = false, Name=@"randomMissionFreshTimes", DataFormat = DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int randomMissionFreshTimes
    {
      get { return _randomMissionFreshTimes; }
      set { _randomMissionFreshTimes = value; }
    }
    /// <summary>
    /// Optional bool with default false: only true is written, so false and missing read the same.
    /// </summary>
    private bool _isFinalReward;
    [ProtoMember(7, IsRequired = false, Name=@"isFinalReward", DataFormat = DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(bool))]
    public bool isFinalReward
    {
      get { return _isFinalReward; }
      set { _isFinalReward = value; }
    }
    /// <summary>
    /// Both fields of SM_Mission_Rewards are required, so every reward entry carries a type and a
    /// count even when either is 0.
    /// </summary>
    private readonly List<SM_Mission_Rewards> _rewards = new List<SM_Mission_Rewards>();
    [ProtoMember(8, Name=@"rewards", DataFormat = DataFormat.Default)]
    public List<SM_Mission_Rewards> rewards
    {
      get { return _rewards; }
    }
  
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    
    /// <summary>
    /// Separate numbering from Cm_Mission.Action. TELL_HAS_CHANGE has no partner there, which
    /// shifts every later member up by one. For example, SYNC_PART is 3 in Cm_Mission and 4 here,
    /// and RANDOM_FRESH 4 pairs by name with RESP_RANDOM_FRESH 5.
    /// </summary>
    [ProtoContract(Name=@"Action")]
    public enum Action
    {
            
      [ProtoEnum(Name=@"SYNC", Value=1)]
      SYNC = 1,
            
      [ProtoEnum(Name=@"GET_MISSION_REWARDS", Value=2)]
      GET_MISSION_REWARDS = 2,
            
      [ProtoEnum(Name=@"TELL_HAS_CHANGE", Value=3)]
      TELL_HAS_CHANGE = 3,
            
      [ProtoEnum(Name=@"SYNC_PART", Value=4)]
      SYNC_PART = 4,
            
      [ProtoEnum(Name=@"RESP_RANDOM_FRESH", Value=5)]
      RESP_RANDOM_FRESH = 5,
            
      [ProtoEnum(Name=@"RESP_RANDOM_SYNC", Value=6)]
      RESP_RANDOM_SYNC = 6,
            
      [ProtoEnum(Name=@"RESP_RANDOM_REWADS", Value=7)]
      RESP_RANDOM_REWADS = 7,
            
      [ProtoEnum(Name=@"RESP_FINAL_REWADS", Value=8)]
      RESP_FINAL_REWADS = 8
    }
  
  }
  
  [Serializable, ProtoContract(Name=@"Sm_Mission_Pojos")]
  public partial class Sm_Mission_Pojos : IExtensible
  {
    public Sm_Mission_Pojos() {}
    
    private int _id;
    /// <summary>
    /// Optional, so a zero id is left off the wire and reads back as unset. The same holds for
    /// type.
    /// </summary>
    [ProtoMember(1, IsRequired = false, Name=@"id", DataFormat = DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int id
    {
      get { return _id; }
      set { _id = value; }
    }
    private int _type;
    [ProtoMember(2, IsRequired = false, Name=@"type", DataFormat = DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int type
    {
      get { return _type; }
      set { _type = value; }
    }
    private bool _isComplete;
    /// <summary>
    /// Optional bool: only true is written.
    /// </summary>
    [ProtoMember(3, IsRequired = false, Name=@"isComplete", DataFormat = DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(bool))]
    public bool isComplete
    {
      get { return _isComplete; }
      set { _isComplete = value; }
    }
    /// <summary>
    /// Nested list of progress entries, appended to in place on read like the other repeated
    /// fields.
    /// </summary>
    private readonly List<Sm_Mission_Pojo> _missionPojoLis = new List<Sm_Mission_Pojo>();
    [ProtoMember(4, Name=@"missionPojoLis", DataFormat = DataFormat.Default)]
    public List<Sm_Mission_Pojo> missionPojoLis
    {
      get { return _missionPojoLis; }
    }
  
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  [Serializable, ProtoContract(Name=@"SM_Mission_Rewards")]
  public partial class SM_Mission_Rewards : IExtensible
  {
    public SM_Mission_Rewards() {}
    
    private int _type;
    /// <summary>
    /// Required, so type and count are both written even when 0.
    /// </summary>
    [ProtoMember(1, IsRequired = true, Name=@"type", DataFormat = DataFormat.TwosComplement)]
    public int type
    {
      get { return _type; }
      set { _type = value; }
    }
    private int _count;
    [ProtoMember(2, IsRequired = true, Name=@"count", DataFormat = DataFormat.TwosComplement)]
    public int count
    {
      get { return _count; }
      set { _count = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  [Serializable, ProtoContract(Name=@"Sm_Mission_Pojo")]
  public partial class Sm_Mission_Pojo : IExtensible
  {
    public Sm_Mission_Pojo() {}
    
    private int _hasDoneValue;
    /// <summary>
    /// Optional counter, left off the wire when zero.
    /// </summary>
    [ProtoMember(1, IsRequired = false, Name=@"hasDoneValue", DataFormat = DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int hasDoneValue
    {
      get { return _hasDoneValue; }
      set { _hasDoneValue = value; }
    }
    private int _allNeedValue;
    /// <summary>
    /// Optional like hasDoneValue. An entry with both values at 0 has an empty body, though the
    /// list holding it still writes a tag and a zero length for it.
    /// </summary>
    [ProtoMember(2, IsRequired = false, Name=@"allNeedValue", DataFormat = DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int allNeedValue
    {
      get { return _allNeedValue; }
      set { _allNeedValue = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  [Serializable, ProtoContract(Name=@"Sm_Mission_Complete")]
  public partial class Sm_Mission_Complete : IExtensible
  {
    public Sm_Mission_Complete() {}
    
    private int _ctype;
    /// <summary>
    /// Both fields are optional. An entry with ctype 0 and hasComplete false is sent as an empty
    /// nested message.
    /// </summary>
    [ProtoMember(1, IsRequired = false, Name=@"ctype", DataFormat = DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int ctype
    {
      get { return _ctype; }
      set { _ctype = value; }
    }
    private bool _hasComplete;
    [ProtoMember(2, IsRequired = false, Name=@"hasComplete", DataFormat = DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(bool))]
    public bool hasComplete
    {
      get { return _hasComplete; }
      set { _hasComplete = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
