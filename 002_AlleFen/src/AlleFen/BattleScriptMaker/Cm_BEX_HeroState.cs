/*
 * Declares the protobuf-net message for one hero's numbers at the end of a battle. All five
 * members are optional scalars keyed by field numbers 1 to 5 and are omitted when zero. Unknown
 * fields are kept in the extension object.
 */
namespace AlleFen.BattleScriptMaker
{
  /// <summary>
  /// One hero at the end of a battle.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Cm_BEX_HeroState")]
  public class Cm_BEX_HeroState : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// The serializer uses this constructor when reading.
    /// </summary>
    public Cm_BEX_HeroState() {}
    /// <summary>
    /// Sets only the two ids. hp, maxHp and soldierCount stay 0 until assigned, and 0 is also what
    /// a reader sees for a field that was never written.
    /// </summary>
    public Cm_BEX_HeroState(int charId, int tableId)
    {
      _charId = charId;
      _tableId = tableId;
    }
    
    /// <summary>
    /// Field numbers fix the wire layout; renumbering makes earlier data read into the wrong
    /// members.
    /// </summary>
    private int _charId = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"charId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int charId
    {
      get { return _charId; }
      set { _charId = value; }
    }
    private int _tableId = default(int);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"tableId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int tableId
    {
      get { return _tableId; }
      set { _tableId = value; }
    }
    private int _hp = default(int);
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"hp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int hp
    {
      get { return _hp; }
      set { _hp = value; }
    }
    private int _maxHp = default(int);
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"maxHp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int maxHp
    {
      get { return _maxHp; }
      set { _maxHp = value; }
    }
    /// <summary>
    /// Written as a varint under TwosComplement, so a small count takes one byte.
    /// </summary>
    private int _soldierCount = default(int);
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"soldierCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int soldierCount
    {
      get { return _soldierCount; }
      set { _soldierCount = value; }
    }
    /// <summary>
    /// Holds fields from newer writers, so a read followed by a write keeps them.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
