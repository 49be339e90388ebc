/*
 * Wraps the guild log as a repeated list of Sm_Consortia_Log entries under tag 1.
 */
namespace soldaNia.mProject.gameServer.protos
{
  /// <summary>
  /// Guild reply block; SData_League reads it.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Sm_Consortia_Log_List")]
  public class Sm_Consortia_Log_List : global::ProtoBuf.IExtensible
  {
    public Sm_Consortia_Log_List() {}
    
    /// <summary>
    /// Entries keep their list order through serialization. Each entry is a nested message, so an
    /// entry whose action is JOIN and whose text is null is sent as an empty nested message but
    /// still counts as an item.
    /// </summary>
    private readonly global::System.Collections.Generic.List<Sm_Consortia_Log> _logs = new global::System.Collections.Generic.List<Sm_Consortia_Log>();
    [global::ProtoBuf.ProtoMember(1, Name=@"logs", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<Sm_Consortia_Log> logs
    {
      get { return _logs; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
