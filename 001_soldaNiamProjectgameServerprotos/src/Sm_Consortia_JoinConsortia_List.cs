/*
 * Wraps a single repeated bytes field, tag 1, that lists guild ids as raw byte arrays.
 */
namespace soldaNia.mProject.gameServer.protos
{
  /// <summary>
  /// Guild reply block; SData_League reads it.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Sm_Consortia_JoinConsortia_List")]
  public class Sm_Consortia_JoinConsortia_List : global::ProtoBuf.IExtensible
  {
    public Sm_Consortia_JoinConsortia_List() {}
    
    /// <summary>
    /// Each id is written as its own length-prefixed entry under tag 1, in list order. When
    /// reading, entries are appended to this list, so an empty list and a message without tag 1
    /// look the same.
    /// </summary>
    private readonly global::System.Collections.Generic.List<byte[]> _consortiaIds = new global::System.Collections.Generic.List<byte[]>();
    [global::ProtoBuf.ProtoMember(1, Name=@"consortiaIds", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<byte[]> consortiaIds
    {
      get { return _consortiaIds; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
