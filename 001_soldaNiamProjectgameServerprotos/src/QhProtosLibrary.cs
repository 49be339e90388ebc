/*
 * Declares protobuf-net data contracts. Every member is a plain value, a byte array, a nested
 * message or a list of nested messages, tied to a numbered wire field. Nesting forms chains such
 * as Sm_Pve holding chapters that hold stages, and Sm_Pve_OnePveRewards holding item and count
 * pairs. No member runs logic beyond property accessors and the extension hook, so all encoding
 * behaviour comes from the serializer reading the attributes. The tag number in each ProtoMember,
 * not declaration order or property name, identifies a field on the wire, so renumbering a tag
 * breaks any peer using these numbers.
 */
namespace soldaNia.mProject.gameServer.protos {
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Sm_Present_IdAndCount")]
  public partial class Sm_Present_IdAndCount : global::ProtoBuf.IExtensible {
    /// <summary>
    /// The serializer needs this parameterless constructor to create an instance before filling it;
    /// members absent from the input keep the values their fields start with, here 0.
    /// </summary>
    public Sm_Present_IdAndCount() {}
    
    private int _id;
    /// <summary>
    /// Optional int whose DefaultValue is 0: protobuf-net skips writing it when it equals 0, and a
    /// reader that finds no tag 1 keeps the constructor's 0, so 0 and "not sent" look the same.
    /// TwosComplement writes a plain varint, so an id of -1 costs ten bytes where ZigZag would use
    /// one.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int id {
      get { return _id; }
      set { _id = value; }
    }
    private int _count;
    /// <summary>
    /// Tag 2 follows id's tag 1 with the same format; Sm_Pve_IdAndCount declares the same two tags
    /// and formats, so bytes written from one class decode as the other, with id landing in itemId.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"count", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int count {
      get { return _count; }
      set { _count = value; }
    }
    /// <summary>
    /// Store for wire fields whose tags this class does not declare; protobuf-net keeps them here
    /// on read and writes them back when serializing, so such fields survive a read and rewrite.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    /// <summary>
    /// Explicit interface member the serializer calls; with createIfMissing false it hands back
    /// null while no unknown field has been seen, with true it allocates the store through the ref
    /// on first use.
    /// </summary>
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Cm_Pve")]
  public partial class Cm_Pve : global::ProtoBuf.IExtensible {
    /// <summary>
    /// One action value plus whichever optional fields that action uses; unused fields stay at
    /// their defaults and are therefore not written at all.
    /// </summary>
    public Cm_Pve() {}
    
    /// <summary>
    /// Starts as 0, which matches no Action member, so a sender sets action before serializing.
    /// </summary>
    private Action _action;
    /// <summary>
    /// IsRequired makes protobuf-net write tag 1 every time, even for a value it would otherwise
    /// treat as default, so a reader always finds an action.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"action", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public Action action {
      get { return _action; }
      set { _action = value; }
    }
    private int _stageId;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"stageId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int stageId {
      get { return _stageId; }
      set { _stageId = value; }
    }
    private bool _pveResult;
    /// <summary>
    /// Optional bool with DefaultValue false: only true is written, so false and an omitted field
    /// read back identically.
    /// </summary>
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"pveResult", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(bool))]
    public bool pveResult {
      get { return _pveResult; }
      set { _pveResult = value; }
    }
    private int _heroDieNum;
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"heroDieNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int heroDieNum {
      get { return _heroDieNum; }
      set { _heroDieNum = value; }
    }
    private byte[] _battleDetails;
    /// <summary>
    /// A null array is skipped on write; the content is opaque to this class and its layout is up
    /// to whoever fills and reads it.
    /// </summary>
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"battleDetails", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public byte[] battleDetails {
      get { return _battleDetails; }
      set { _battleDetails = value; }
    }
      
    /// <summary>
    /// Getter-only list that always exists: protobuf-net adds decoded ids into it rather than
    /// replacing it, so merging into an instance that already holds ids appends to them. Without
    /// IsPacked each element carries its own key; three small ids cost six bytes.
    /// </summary>
    private readonly global::System.Collections.Generic.List<int> _heroIds = new global::System.Collections.Generic.List<int>();
    /// <summary>
    /// Tag 8 is declared before tags 6 and 7; the number, not the position in the class, fixes the
    /// field, so reordering declarations leaves the wire format unchanged.
    /// </summary>
    [global::ProtoBuf.ProtoMember(8, Name=@"heroIds", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public global::System.Collections.Generic.List<int> heroIds {
      get { return _heroIds; }
    }
  
    private int _chapterId;
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"chapterId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int chapterId {
      get { return _chapterId; }
      set { _chapterId = value; }
    }
    private int _rewardsIdx;
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"rewardsIdx", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int rewardsIdx {
      get { return _rewardsIdx; }
      set { _rewardsIdx = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  
    /// <summary>
    /// Nested enum, so Cm_Pve.Action is a separate type from Sm_Pve.Action and Cm_Pvp.Action. Each
    /// ProtoEnum Value is the number written; here they run 1 to 7 with nothing at 0.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name=@"Action")]
    public enum Action
    {
            
      [global::ProtoBuf.ProtoEnum(Name=@"SYNC", Value=1)]
      SYNC = 1,
            
      [global::ProtoBuf.ProtoEnum(Name=@"BEGIN_PVE", Value=2)]
      BEGIN_PVE = 2,
            
      [global::ProtoBuf.ProtoEnum(Name=@"END_PVE", Value=3)]
      END_PVE = 3,
            
      [global::ProtoBuf.ProtoEnum(Name=@"GET_REWARDS", Value=4)]
      GET_REWARDS = 4,
            
      /// <summary>
      /// MOPUP_ONETIME_PVE is 5 here while Sm_Pve's RSEP_MOPUP_ONETIME_PVE is 4, and GET_REWARDS is
      /// 4 here against RSEP_GET_REWARDS at 6, so translating between the two enums must go by
      /// member, not by casting the integer.
      /// </summary>
      [global::ProtoBuf.ProtoEnum(Name=@"MOPUP_ONETIME_PVE", Value=5)]
      MOPUP_ONETIME_PVE = 5,
            
      [global::ProtoBuf.ProtoEnum(Name=@"MOPUP_TENTIMES_PVE", Value=6)]
      MOPUP_TENTIMES_PVE = 6,
            
      [global::ProtoBuf.ProtoEnum(Name=@"RESET_ATTACK_TIMES", Value=7)]
      RESET_ATTACK_TIMES = 7
    }
  
  }
  
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Sm_Pve")]
  public partial class Sm_Pve : global::ProtoBuf.IExtensible {
    public Sm_Pve() {}
    
    private Action _action;
    /// <summary>
    /// Required like Cm_Pve's action and likewise 0 until set, which matches no member of this
    /// enum.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"action", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public Action action {
      get { return _action; }
      set { _action = value; }
    }
    private int _resultCode;
    /// <summary>
    /// Required, so written even when 0; this class gives no meaning to particular codes.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"resultCode", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int resultCode {
      get { return _resultCode; }
      set { _resultCode = value; }
    }
    /// <summary>
    /// The explicit default(int) initializer gives 0, the same as no initializer, and agrees with
    /// DefaultValue, so an unset stage id is omitted on write and reads back as 0.
    /// </summary>
    private int _currentStageId = default(int);
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"currentStageId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int currentStageId {
      get { return _currentStageId; }
      set { _currentStageId = value; }
    }
    private bool _pveTrueResult;
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"pveTrueResult", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(bool))]
    public bool pveTrueResult {
      get { return _pveTrueResult; }
      set { _pveTrueResult = value; }
    }
      
    /// <summary>
    /// Repeated nested messages under tag 5, each written as its own length-delimited entry in list
    /// order. An empty list writes nothing and reads back as an empty list, never null, because the
    /// initializer always creates it.
    /// </summary>
    private readonly global::System.Collections.Generic.List<Sm_Pve_Chapter> _chapterLis = new global::System.Collections.Generic.List<Sm_Pve_Chapter>();
    [global::ProtoBuf.ProtoMember(5, Name=@"chapterLis", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<Sm_Pve_Chapter> chapterLis {
      get { return _chapterLis; }
    }
  
    /// <summary>
    /// Same repeated pattern as chapterLis; each entry bundles its own item list with a sequence
    /// number, and entries keep the order they were added.
    /// </summary>
    private readonly global::System.Collections.Generic.List<Sm_Pve_OnePveRewards> _pveRewards = new global::System.Collections.Generic.List<Sm_Pve_OnePveRewards>();
    [global::ProtoBuf.ProtoMember(6, Name=@"pveRewards", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<Sm_Pve_OnePveRewards> pveRewards {
      get { return _pveRewards; }
    }
  
    private int _pveSuccessStarLevel;
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"pveSuccessStarLevel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int pveSuccessStarLevel {
      get { return _pveSuccessStarLevel; }
      set { _pveSuccessStarLevel = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  
    /// <summary>
    /// Values 1 to 3 line up with SYNC, BEGIN_PVE and END_PVE in Cm_Pve.Action; from 4 onward the
    /// numbering diverges, and 8 to 10 have no counterpart there at all.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name=@"Action")]
    public enum Action
    {
            
      [global::ProtoBuf.ProtoEnum(Name=@"RSEP_SYNC", Value=1)]
      RSEP_SYNC = 1,
            
      [global::ProtoBuf.ProtoEnum(Name=@"RSEP_BEGIN_PVE", Value=2)]
      RSEP_BEGIN_PVE = 2,
            
      [global::ProtoBuf.ProtoEnum(Name=@"RSEP_END_PVE", Value=3)]
      RSEP_END_PVE = 3,
            
      [global::ProtoBuf.ProtoEnum(Name=@"RSEP_MOPUP_ONETIME_PVE", Value=4)]
      RSEP_MOPUP_ONETIME_PVE = 4,
            
      [global::ProtoBuf.ProtoEnum(Name=@"RSEP_RESET_ATTACK_TIMES", Value=5)]
      RSEP_RESET_ATTACK_TIMES = 5,
            
      [global::ProtoBuf.ProtoEnum(Name=@"RSEP_GET_REWARDS", Value=6)]
      RSEP_GET_REWARDS = 6,
            
      [global::ProtoBuf.ProtoEnum(Name=@"RSEP_MOPUP_TENTIMES_PVE", Value=7)]
      RSEP_MOPUP_TENTIMES_PVE = 7,
            
      [global::ProtoBuf.ProtoEnum(Name=@"NOTIFY_PASS_STAGE", Value=8)]
      NOTIFY_PASS_STAGE = 8,
            
      [global::ProtoBuf.ProtoEnum(Name=@"SWEEP_STAGE", Value=9)]
      SWEEP_STAGE = 9,
            
      [global::ProtoBuf.ProtoEnum(Name=@"PVE_NEXT_SYNC_INFO", Value=10)]
      PVE_NEXT_SYNC_INFO = 10
    }
  
  }
  
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Sm_Pve_Chapter")]
  public partial class Sm_Pve_Chapter : global::ProtoBuf.IExtensible {
    /// <summary>
    /// Element type of Sm_Pve.chapterLis; it in turn carries stages in stageLis, so one Sm_Pve can
    /// encode a whole chapter and stage tree.
    /// </summary>
    public Sm_Pve_Chapter() {}
    
    private int _id;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int id {
      get { return _id; }
      set { _id = value; }
    }
      
    /// <summary>
    /// Unpacked repeated ints under tag 2; order on the wire is the list order, and decoded values
    /// are appended to whatever the list holds.
    /// </summary>
    private readonly global::System.Collections.Generic.List<int> _starLevelGetRewards = new global::System.Collections.Generic.List<int>();
    [global::ProtoBuf.ProtoMember(2, Name=@"starLevelGetRewards", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public global::System.Collections.Generic.List<int> starLevelGetRewards {
      get { return _starLevelGetRewards; }
    }
  
    /// <summary>
    /// Optional int, 0 by default and omitted when 0; the property name can change freely since
    /// only tag 3 reaches the wire.
    /// </summary>
    private int _sumStarLevl = default(int);
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"sumStarLevl", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int sumStarLevl {
      get { return _sumStarLevl; }
      set { _sumStarLevl = value; }
    }
      
    /// <summary>
    /// Stages nest one level deeper; each is encoded inside this chapter's bytes, which in turn sit
    /// inside the Sm_Pve message.
    /// </summary>
    private readonly global::System.Collections.Generic.List<Sm_Pve_Stage> _stageLis = new global::System.Collections.Generic.List<Sm_Pve_Stage>();
    [global::ProtoBuf.ProtoMember(4, Name=@"stageLis", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<Sm_Pve_Stage> stageLis {
      get { return _stageLis; }
    }
  
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Sm_Pve_Stage")]
  public partial class Sm_Pve_Stage : global::ProtoBuf.IExtensible {
    /// <summary>
    /// All four members are optional ints defaulting to 0 and skipped when 0, so a stage with only
    /// id 12 set encodes as the two bytes 0x08 0x0C.
    /// </summary>
    public Sm_Pve_Stage() {}
    
    private int _id = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int id {
      get { return _id; }
      set { _id = value; }
    }
    private int _attackTimes = default(int);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"attackTimes", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int attackTimes {
      get { return _attackTimes; }
      set { _attackTimes = value; }
    }
    private int _resetTimes = default(int);
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"resetTimes", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int resetTimes {
      get { return _resetTimes; }
      set { _resetTimes = value; }
    }
    private int _maxStarLevel = default(int);
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"maxStarLevel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int maxStarLevel {
      get { return _maxStarLevel; }
      set { _maxStarLevel = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Sm_Pve_OnePveRewards")]
  public partial class Sm_Pve_OnePveRewards : global::ProtoBuf.IExtensible {
    public Sm_Pve_OnePveRewards() {}
    
    /// <summary>
    /// Item and count pairs under tag 1; an empty list adds no bytes, and decoding appends into the
    /// existing list.
    /// </summary>
    private readonly global::System.Collections.Generic.List<Sm_Pve_IdAndCount> _idAndCountLis = new global::System.Collections.Generic.List<Sm_Pve_IdAndCount>();
    [global::ProtoBuf.ProtoMember(1, Name=@"idAndCountLis", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<Sm_Pve_IdAndCount> idAndCountLis {
      get { return _idAndCountLis; }
    }
  
    /// <summary>
    /// Optional int; a sequence of 0 is not written and cannot be told apart from an absent one.
    /// </summary>
    private int _sequence = default(int);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"sequence", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int sequence {
      get { return _sequence; }
      set { _sequence = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Sm_Pve_IdAndCount")]
  public partial class Sm_Pve_IdAndCount : global::ProtoBuf.IExtensible {
    /// <summary>
    /// Same wire shape as Sm_Present_IdAndCount: two optional varint ints on tags 1 and 2.
    /// </summary>
    public Sm_Pve_IdAndCount() {}
    
    private int _itemId = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"itemId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int itemId {
      get { return _itemId; }
      set { _itemId = value; }
    }
    private int _count = default(int);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"count", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int count {
      get { return _count; }
      set { _count = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Cm_Pvp")]
  public partial class Cm_Pvp : global::ProtoBuf.IExtensible {
    public Cm_Pvp() {}
    
    private Action _action;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"action", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public Action action {
      get { return _action; }
      set { _action = value; }
    }
    /// <summary>
    /// Optional byte array; null is not written and the bytes carry no structure this class
    /// interprets.
    /// </summary>
    private byte[] _bePlunderId;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"bePlunderId", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public byte[] bePlunderId {
      get { return _bePlunderId; }
      set { _bePlunderId = value; }
    }
      
    /// <summary>
    /// Repeated nested messages under tag 3; plunderHeros below uses the same element type under
    /// tag 6, so the tag alone decides which list a decoded element joins.
    /// </summary>
    private readonly global::System.Collections.Generic.List<Sm_Pvp_HeroIdAndLoc> _defendHeros = new global::System.Collections.Generic.List<Sm_Pvp_HeroIdAndLoc>();
    [global::ProtoBuf.ProtoMember(3, Name=@"defendHeros", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<Sm_Pvp_HeroIdAndLoc> defendHeros {
      get { return _defendHeros; }
    }
  
    private byte[] _recordId = null;
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"recordId", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public byte[] recordId {
      get { return _recordId; }
      set { _recordId = value; }
    }
    /// <summary>
    /// Single nested message: null is skipped, otherwise written length-delimited under tag 5, and
    /// a reader finding no tag 5 leaves it null.
    /// </summary>
    private Sm_Pvp_Goods _buyGood = null;
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"buyGood", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public Sm_Pvp_Goods buyGood {
      get { return _buyGood; }
      set { _buyGood = value; }
    }
      
    private readonly global::System.Collections.Generic.List<Sm_Pvp_HeroIdAndLoc> _plunderHeros = new global::System.Collections.Generic.List<Sm_Pvp_HeroIdAndLoc>();
    [global::ProtoBuf.ProtoMember(6, Name=@"plunderHeros", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<Sm_Pvp_HeroIdAndLoc> plunderHeros {
      get { return _plunderHeros; }
    }
  
    /// <summary>
    /// Initializer and DefaultValue agree on TO_PLUNDER, so a new instance and a message without
    /// tag 7 both hold TO_PLUNDER and TO_PLUNDER itself is never written. TO_REVENGE goes out as
    /// key 0x38 then value 0x02. If the two ever differed, a value equal to DefaultValue would be
    /// skipped on write and come back as the initializer's value.
    /// </summary>
    private BattleType _battleType = BattleType.TO_PLUNDER;
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"battleType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(BattleType.TO_PLUNDER)]
    public BattleType battleType {
      get { return _battleType; }
      set { _battleType = value; }
    }
    private bool _battleResult;
    /// <summary>
    /// Tags above 15 need a two-byte key; true under tag 20 encodes as 0xA0 0x01 0x01, while false
    /// is not written.
    /// </summary>
    [global::ProtoBuf.ProtoMember(20, IsRequired = false, Name=@"battleResult", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(bool))]
    public bool battleResult {
      get { return _battleResult; }
      set { _battleResult = value; }
    }
    /// <summary>
    /// A long written as a plain varint: small positive values take few bytes, negative ones always
    /// ten.
    /// </summary>
    private long _battleSeq;
    [global::ProtoBuf.ProtoMember(21, IsRequired = false, Name=@"battleSeq", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long battleSeq {
      get { return _battleSeq; }
      set { _battleSeq = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  
    /// <summary>
    /// Values 1 to 13 are contiguous, then the numbering jumps to 20 and 21; no member uses 14 to
    /// 19 or 0.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name=@"Action")]
    public enum Action
    {
            
      [global::ProtoBuf.ProtoEnum(Name=@"SYNC", Value=1)]
      SYNC = 1,
            
      [global::ProtoBuf.ProtoEnum(Name=@"REFRESH", Value=2)]
      REFRESH = 2,
            
      [global::ProtoBuf.ProtoEnum(Name=@"BUY", Value=3)]
      BUY = 3,
            
      [global::ProtoBuf.ProtoEnum(Name=@"PLUNDER", Value=4)]
      PLUNDER = 4,
            
      [global::ProtoBuf.ProtoEnum(Name=@"REVENGE", Value=5)]
      REVENGE = 5,
            
      [global::ProtoBuf.ProtoEnum(Name=@"GO_TO_BATTLE_2", Value=6)]
      GO_TO_BATTLE_2 = 6,
            
      [global::ProtoBuf.ProtoEnum(Name=@"STOREDEFEND", Value=7)]
      STOREDEFEND = 7,
            
      [global::ProtoBuf.ProtoEnum(Name=@"BATTLE_PLAY_BACK", Value=8)]
      BATTLE_PLAY_BACK = 8,
            
      [global::ProtoBuf.ProtoEnum(Name=@"SYNC_GOODS", Value=9)]
      SYNC_GOODS = 9,
            
      [global::ProtoBuf.ProtoEnum(Name=@"POINTEXCHANGE", Value=10)]
      POINTEXCHANGE = 10,
            
      [global::ProtoBuf.ProtoEnum(Name=@"REFRESH_GOODS", Value=11)]
      REFRESH_GOODS = 11,
            
      [global::ProtoBuf.ProtoEnum(Name=@"GET_REWARDS_MAIL", Value=12)]
      GET_REWARDS_MAIL = 12,
            
      [global::ProtoBuf.ProtoEnum(Name=@"BATTLE_RECORD_SYNC", Value=13)]
      BATTLE_RECORD_SYNC = 13,
            
      [global::ProtoBuf.ProtoEnum(Name=@"CLIENT_BATTLE_RESULT", Value=20)]
      CLIENT_BATTLE_RESULT = 20,
            
      [global::ProtoBuf.ProtoEnum(Name=@"SYNC_RANK_INFO", Value=21)]
      SYNC_RANK_INFO = 21
    }
  
    /// <summary>
    /// Three battle kinds; TO_PLUNDER is both the field initializer and the DefaultValue in
    /// battleType, so it is the value a reader gets when tag 7 is missing.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name=@"BattleType")]
    public enum BattleType
    {
            
      [global::ProtoBuf.ProtoEnum(Name=@"TO_PLUNDER", Value=1)]
      TO_PLUNDER = 1,
            
      [global::ProtoBuf.ProtoEnum(Name=@"TO_REVENGE", Value=2)]
      TO_REVENGE = 2,
            
      [global::ProtoBuf.ProtoEnum(Name=@"BT_CHALLENGE", Value=3)]
      BT_CHALLENGE = 3
    }
  
  }
}
