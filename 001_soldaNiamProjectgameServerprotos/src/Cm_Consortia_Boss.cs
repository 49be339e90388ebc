/*
 * Protobuf-net message with a required action code in the 40 to 48 range, optional level, bonus,
 * boss, damage and hit-point integers, and a repeated list of hero ids. Only the action is written
 * unconditionally. Every other scalar is dropped from the output when it is 0, so a zero value and
 * an absent one read back the same.
 */
namespace soldaNia.mProject.gameServer.protos
{
  /// <summary>
  /// Guild boss request, carried in Cm_Consortia.boss. Action numbers equal those of the Sm_Consortia_Boss replies.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Cm_Consortia_Boss")]
  public class Cm_Consortia_Boss : global::ProtoBuf.IExtensible
  {
    public Cm_Consortia_Boss() {}
    
    /// <summary>
    /// There is no initializer, so the field starts at 0, which none of the members below carry.
    /// Because the field is required, it is serialized whatever it holds.
    /// </summary>
    private Cm_Consortia_Boss.Action _action;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"action", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public Cm_Consortia_Boss.Action action
    {
      get { return _action; }
      set { _action = value; }
    }
    private int _bossLevelId = default(int);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"bossLevelId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int bossLevelId
    {
      get { return _bossLevelId; }
      set { _bossLevelId = value; }
    }
    private int _bossBonusId = default(int);
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"bossBonusId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int bossBonusId
    {
      get { return _bossBonusId; }
      set { _bossBonusId = value; }
    }
    private int _bossId = default(int);
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"bossId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int bossId
    {
      get { return _bossId; }
      set { _bossId = value; }
    }
    /// <summary>
    /// Created once and never replaced, so it is never null. Each hero id is written as its own
    /// unpacked field-5 varint, so ids 7 and 9 produce 0x28 0x07 and 0x28 0x09. Deserializing into
    /// an existing instance appends to the list.
    /// </summary>
    private readonly global::System.Collections.Generic.List<int> _deadHeroesId = new global::System.Collections.Generic.List<int>();
    [global::ProtoBuf.ProtoMember(5, Name=@"deadHeroesId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public global::System.Collections.Generic.List<int> deadHeroesId
    {
      get { return _deadHeroesId; }
    }
  
    /// <summary>
    /// A plain int varint, so a negative damage value costs ten bytes on the wire, while 0 is not
    /// sent at all.
    /// </summary>
    private int _bossDamage = default(int);
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"bossDamage", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int bossDamage
    {
      get { return _bossDamage; }
      set { _bossDamage = value; }
    }
    private int _bossHp = default(int);
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"bossHp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int bossHp
    {
      get { return _bossHp; }
      set { _bossHp = value; }
    }
    /// <summary>
    /// The numbers start at 40 rather than 1. Protobuf-net maps each member to its listed wire
    /// value, so renumbering a member changes what the peer decodes.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name=@"Action")]
    public enum Action
    {
      [global::ProtoBuf.ProtoEnum(Name=@"SYNC", Value=40)]
      SYNC = 40,
      [global::ProtoBuf.ProtoEnum(Name=@"OPEN", Value=41)]
      OPEN = 41,
      [global::ProtoBuf.ProtoEnum(Name=@"SYNC_WEEK_RANK", Value=42)]
      SYNC_WEEK_RANK = 42,
      [global::ProtoBuf.ProtoEnum(Name=@"REVIVE", Value=43)]
      REVIVE = 43,
      [global::ProtoBuf.ProtoEnum(Name=@"REVIVE_BY_VIP_MONEY", Value=44)]
      REVIVE_BY_VIP_MONEY = 44,
      [global::ProtoBuf.ProtoEnum(Name=@"RECEIVE_BONUS", Value=45)]
      RECEIVE_BONUS = 45,
      [global::ProtoBuf.ProtoEnum(Name=@"FIGHT_START", Value=46)]
      FIGHT_START = 46,
      [global::ProtoBuf.ProtoEnum(Name=@"FIGHT_RESULT", Value=47)]
      FIGHT_RESULT = 47,
      [global::ProtoBuf.ProtoEnum(Name=@"SYNC_BOSS_LIST", Value=48)]
      SYNC_BOSS_LIST = 48
    }
  
    /// <summary>
    /// Filled lazily by Extensible.GetExtensionObject when createIfMissing is true. It holds fields
    /// whose numbers this class does not declare, so they survive a read followed by a write.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
