/*
 * A protobuf-net message for one side's final state: a 32-bit float CP as field 1 and a repeated
 * hero list as field 2.
 */
namespace AlleFen.BattleScriptMaker
{
  /// <summary>
  /// One side at the end of a battle: its CP and its heroes.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Cm_BEX_TeamState")]
  public class Cm_BEX_TeamState : global::ProtoBuf.IExtensible
  {
    public Cm_BEX_TeamState() {}
    
    private float _cp = default(float);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"cp", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    [global::System.ComponentModel.DefaultValue(default(float))]
    public float cp
    {
      get { return _cp; }
      set { _cp = value; }
    }
    /// <summary>
    /// Created with the object and never reassigned, so heros is never null and deserializing adds
    /// to this list.
    /// </summary>
    private readonly global::System.Collections.Generic.List<Cm_BEX_HeroState> _heros = new global::System.Collections.Generic.List<Cm_BEX_HeroState>();
    [global::ProtoBuf.ProtoMember(2, Name=@"heros", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<Cm_BEX_HeroState> heros
    {
      get { return _heros; }
    }
  
    /// <summary>
    /// Storage for fields the contract does not declare, created on demand when createIfMissing is
    /// true.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
