/*
 * Wraps a single repeated bytes field, tag 1, that holds player ids as raw byte arrays.
 */
namespace soldaNia.mProject.gameServer.protos
{
  /// <summary>
  /// Guild reply block; SData_League reads it.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Sm_Consortia_WorshipPlayerId_List")]
  public class Sm_Consortia_WorshipPlayerId_List : global::ProtoBuf.IExtensible
  {
    public Sm_Consortia_WorshipPlayerId_List() {}
    
    /// <summary>
    /// Ids keep their list order on the wire, and duplicates are not removed. The same id added
    /// twice is sent and read back twice.
    /// </summary>
    private readonly global::System.Collections.Generic.List<byte[]> _playerIds = new global::System.Collections.Generic.List<byte[]>();
    [global::ProtoBuf.ProtoMember(1, Name=@"playerIds", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<byte[]> playerIds
    {
      get { return _playerIds; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
