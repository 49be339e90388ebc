/*
 * Declares the protobuf-net message for one character placed at the start of a battle, carried in
 * six optional fields. Values equal to their default are not written, so a reader gets 0, null or
 * the zero side back for them. Unknown fields are kept in the extension object.
 */
namespace AlleFen.BattleScriptMaker
{
  /// <summary>
  /// One character placed at the start of a battle: type 1 is a hero, 0 a soldier; centerP is its grid cell.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Cm_BEX_TeamInit")]
  public class Cm_BEX_TeamInit : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// This is the only constructor, so every property is set afterwards.
    /// </summary>
    public Cm_BEX_TeamInit() {}
    
    private int _charId = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"charId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int charId
    {
      get { return _charId; }
      set { _charId = value; }
    }
    /// <summary>
    /// The cell arrives as text rather than as numbers, and is null when it was never set.
    /// </summary>
    private string _centerP = null;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"centerP", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public string centerP
    {
      get { return _centerP; }
      set { _centerP = value; }
    }
    private int _tableId = default(int);
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"tableId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int tableId
    {
      get { return _tableId; }
      set { _tableId = value; }
    }
    /// <summary>
    /// An unset side reads back as BATTLE_SIDE's zero member.
    /// </summary>
    private BATTLE_SIDE _side = default(BATTLE_SIDE);
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"side", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(BATTLE_SIDE))]
    public BATTLE_SIDE side
    {
      get { return _side; }
      set { _side = value; }
    }
    /// <summary>
    /// The value 1 matches CHARACTERTYPE.PLAYER. Because the default 0 is never written, a
    /// soldier's type is absent on the wire.
    /// </summary>
    private int _type = default(int);
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int type
    {
      get { return _type; }
      set { _type = value; }
    }
    /// <summary>
    /// Level 0 is both the default and the absent value, so the two cannot be told apart.
    /// </summary>
    private int _level = default(int);
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int level
    {
      get { return _level; }
      set { _level = value; }
    }
    /// <summary>
    /// Keeps fields unknown to this class across a read followed by a write.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
