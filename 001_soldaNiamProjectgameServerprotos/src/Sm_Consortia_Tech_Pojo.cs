namespace soldaNia.mProject.gameServer.protos
{
  /// <summary>
  /// Guild reply block. No member of it is read or set by the client; its fields travel as unknown fields.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Sm_Consortia_Tech_Pojo")]
  public class Sm_Consortia_Tech_Pojo : global::ProtoBuf.IExtensible
  {
    public Sm_Consortia_Tech_Pojo() {}
    
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
