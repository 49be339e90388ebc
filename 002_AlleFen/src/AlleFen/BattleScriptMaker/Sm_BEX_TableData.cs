/*
 * A protobuf-net message pairing a table's name (field 1) with its full text (field 2); both
 * strings start null and are left out when serialized while null.
 */
namespace AlleFen.BattleScriptMaker
{
  /// <summary>
  /// One table of a battle request: its name and its text.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Sm_BEX_TableData")]
  public class Sm_BEX_TableData : global::ProtoBuf.IExtensible
  {
    public Sm_BEX_TableData() {}
    
    private string _name = null;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public string name
    {
      get { return _name; }
      set { _name = value; }
    }
    private string _data = null;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"data", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public string data
    {
      get { return _data; }
      set { _data = value; }
    }
    /// <summary>
    /// Holds fields outside this contract, created only when createIfMissing is true.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
