/*
 * Holds one guild tech entry as a pair of varint ints: techId under tag 1 and level under tag 2.
 */
namespace soldaNia.mProject.gameServer.protos
{
  /// <summary>
  /// Guild reply block; SData_League reads it.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Sm_Consortia_Tech_Pojo")]
  public class Sm_Consortia_Tech_Pojo : global::ProtoBuf.IExtensible
  {
    public Sm_Consortia_Tech_Pojo() {}
    
    /// <summary>
    /// Both fields default to 0, so a tech with id 0 at level 0 is written as an empty nested
    /// message. Inside the techs list of Sm_Consortia_Base1_Info it still counts as one entry,
    /// because list items are written whether or not their fields are set.
    /// </summary>
    private int _techId = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"techId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int techId
    {
      get { return _techId; }
      set { _techId = value; }
    }
    private int _level = default(int);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int level
    {
      get { return _level; }
      set { _level = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
