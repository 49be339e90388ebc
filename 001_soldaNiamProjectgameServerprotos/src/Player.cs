/*
 * Contracts for player messages. Cm_Player carries an action with optional playerId, newName and
 * newIcon. Sm_Player returns a required resultCode plus optional profile fields. Sm_PlayerUpgrade
 * reports a before and after level pair. Text-like profile values such as name, country and
 * createAt travel as raw bytes, leaving their encoding and format to each end. Non-required
 * members equal to their default are left off the wire and read back as that default, so a
 * receiver cannot tell 0, false or null apart from absent.
 */
namespace soldaNia.mProject.gameServer.protos {
  /// <summary>
  /// The contract does not tie playerId, newName or newIcon to any action. All three are optional
  /// and independent of each other.
  /// </summary>
  [global::ProtoBuf.ProtoContract()]
  [global::System.Serializable()]
  public class Cm_Player : global::ProtoBuf.IExtensible {
    [global::ProtoBuf.ProtoContract(
      Name="Action")]
    public enum Action {
      
      /// <summary>
      /// Wire values 1 to 4. No member is 0, so action must be assigned before the message is
      /// meaningful.
      /// </summary>
      [global::ProtoBuf.ProtoEnum(Name="QUERY")]
      QUERY = 0x0001,
      [global::ProtoBuf.ProtoEnum(Name="RENAME")]
      RENAME = 0x0002,
      [global::ProtoBuf.ProtoEnum(Name="REICON")]
      REICON = 0x0003,
      [global::ProtoBuf.ProtoEnum(Name="OPENGOOGLEPLAY")]
      OPENGOOGLEPLAY = 0x0004,
    }
    
    
    private Cm_Player.Action _action;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"action", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public Cm_Player.Action action {
      get { return _action; }
      set { _action = value; }
    }
    
    /// <summary>
    /// _playerId and _newName have no initializer but still start as null, which matches their
    /// DefaultValue(null), so an unassigned value is simply not written.
    /// </summary>
    private byte[] _playerId;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"playerId", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public byte[] playerId {
      get { return _playerId; }
      set { _playerId = value; }
    }
    
    private byte[] _newName;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"newName", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public byte[] newName {
      get { return _newName; }
      set { _newName = value; }
    }
    
    /// <summary>
    /// A newIcon of 0 is omitted and reads back as 0, so 0 cannot be sent as a distinct icon value.
    /// </summary>
    private int _newIcon = default(int);
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"newIcon", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int newIcon {
      get { return _newIcon; }
      set { _newIcon = value; }
    }
    
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// The reply carries a required action and resultCode. The remaining eleven members are all
  /// optional and are written only when they differ from their defaults.
  /// </summary>
  [global::ProtoBuf.ProtoContract()]
  [global::System.Serializable()]
  public class Sm_Player : global::ProtoBuf.IExtensible {
    /// <summary>
    /// Four actions numbered 1 to 4. Only the numbers go on the binary wire, so the differing
    /// naming of the fourth member has no effect on encoding.
    /// </summary>
    [global::ProtoBuf.ProtoContract(
      Name="Action")]
    public enum Action {
      
      [global::ProtoBuf.ProtoEnum(Name="SYNC")]
      SYNC = 0x0001,
      [global::ProtoBuf.ProtoEnum(Name="RSEP_RENAME")]
      RSEP_RENAME = 0x0002,
      [global::ProtoBuf.ProtoEnum(Name="RSEP_REICON")]
      RSEP_REICON = 0x0003,
      [global::ProtoBuf.ProtoEnum(Name="Action_ResetPlayerInfo")]
      Action_ResetPlayerInfo = 0x0004,
    }
    
    private Sm_Player.Action _action;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"action", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public Sm_Player.Action action {
      get { return _action; }
      set { _action = value; }
    }
    
    private int _resultCode;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"resultCode", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int resultCode {
      get { return _resultCode; }
      set { _resultCode = value; }
    }
    
    /// <summary>
    /// id is raw bytes under tag 3, while simleId is a separate int under tag 4. Neither is derived
    /// from the other here.
    /// </summary>
    private byte[] _id = null;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public byte[] id {
      get { return _id; }
      set { _id = value; }
    }
    
    private int _simleId = default(int);
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"simleId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int simleId {
      get { return _simleId; }
      set { _simleId = value; }
    }
    
    private byte[] _name = null;
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public byte[] name {
      get { return _name; }
      set { _name = value; }
    }
    
    private int _iconId = default(int);
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"iconId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int iconId {
      get { return _iconId; }
      set { _iconId = value; }
    }
    
    private int _level = default(int);
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int level {
      get { return _level; }
      set { _level = value; }
    }
    
    /// <summary>
    /// A 64-bit varint, so a value such as 5,000,000,000 fits here, whereas it would exceed
    /// int.MaxValue (2,147,483,647) in the int fields around it.
    /// </summary>
    private long _exp = default(long);
    [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"exp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long exp {
      get { return _exp; }
      set { _exp = value; }
    }
  
    private int _vipLevel = default(int);
    [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"vipLevel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int vipLevel {
      get { return _vipLevel; }
      set { _vipLevel = value; }
    }
    
    /// <summary>
    /// vipTotalExp is a 32-bit int, unlike exp. Values above 2,147,483,647 cannot be held.
    /// </summary>
    private int _vipTotalExp = default(int);
    [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"vipTotalExp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int vipTotalExp {
      get { return _vipTotalExp; }
      set { _vipTotalExp = value; }
    }
    
    /// <summary>
    /// false is the default and is never written. A reader sees false both when false was sent and
    /// when tag 11 was absent.
    /// </summary>
    private bool _isFirstReName = default(bool);
    [global::ProtoBuf.ProtoMember(11, IsRequired = false, Name=@"isFirstReName", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(bool))]
    public bool isFirstReName {
      get { return _isFirstReName; }
      set { _isFirstReName = value; }
    }
    
    private byte[] _country = null;
    [global::ProtoBuf.ProtoMember(12, IsRequired = false, Name=@"country", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public byte[] country {
      get { return _country; }
      set { _country = value; }
    }
    
    /// <summary>
    /// Raw bytes under tag 13. Any date or time format inside them is not defined by this contract.
    /// </summary>
    private byte[] _createAt = null;
    [global::ProtoBuf.ProtoMember(13, IsRequired = false, Name=@"createAt", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public byte[] createAt {
      get { return _createAt; }
      set { _createAt = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  

  /// <summary>
  /// Standalone response with one action value, RSEP_UPGRADE = 1. It has its own required
  /// resultCode and two optional level ints.
  /// </summary>
  [global::ProtoBuf.ProtoContract()]
  [global::System.Serializable()]
  public class Sm_PlayerUpgrade : global::ProtoBuf.IExtensible {
    [global::ProtoBuf.ProtoContract(
      Name="Action")]
    public enum Action {
      
      [global::ProtoBuf.ProtoEnum(Name="RSEP_UPGRADE")]
      RSEP_UPGRADE = 0x0001,
    }
    
    private Sm_PlayerUpgrade.Action _action;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"action", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public Sm_PlayerUpgrade.Action action {
      get { return _action; }
      set { _action = value; }
    }
    
    private int _resultCode;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"resultCode", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int resultCode {
      get { return _resultCode; }
      set { _resultCode = value; }
    }
    
    /// <summary>
    /// befLevel and aftLevel both default to 0. An upgrade from level 0 therefore omits befLevel
    /// entirely, and the reader still gets 0 from the initializer.
    /// </summary>
    private int _befLevel = default(int);
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"befLevel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int befLevel {
      get { return _befLevel; }
      set { _befLevel = value; }
    }
    
    private int _aftLevel = default(int);
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"aftLevel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int aftLevel {
      get { return _aftLevel; }
      set { _aftLevel = value; }
    }
    
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
