/*
 * Combines a list of names as byte strings (tag 1), a player count (tag 2) and one nested
 * Sm_Consortia_Worship_Resource (tag 3).
 */
namespace soldaNia.mProject.gameServer.protos
{
  /// <summary>
  /// Guild reply block; SData_League reads it.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Sm_Consortia_Worship_NameAndResource")]
  public class Sm_Consortia_Worship_NameAndResource : global::ProtoBuf.IExtensible
  {
    public Sm_Consortia_Worship_NameAndResource() {}
    
    /// <summary>
    /// This list is not tied to playerNum. The count is sent as its own field and is not derived
    /// from names.Count, so the two can differ.
    /// </summary>
    private readonly global::System.Collections.Generic.List<byte[]> _names = new global::System.Collections.Generic.List<byte[]>();
    [global::ProtoBuf.ProtoMember(1, Name=@"names", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<byte[]> names
    {
      get { return _names; }
    }
    private int _playerNum = default(int);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"playerNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int playerNum
    {
      get { return _playerNum; }
      set { _playerNum = value; }
    }
    /// <summary>
    /// resource is null by default and is not written while null, and a message without tag 3 reads
    /// back with resource still null. A resource whose type and num are both 0 is still written as
    /// an empty nested message, and it reads back as non-null.
    /// </summary>
    private Sm_Consortia_Worship_Resource _resource = null;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"resource", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public Sm_Consortia_Worship_Resource resource
    {
      get { return _resource; }
      set { _resource = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
