/*
 * Wraps a list of Sm_Consortia_PlayerInfo records under tag 1 so that a set of players can be sent
 * as one message.
 */
namespace soldaNia.mProject.gameServer.protos
{
  /// <summary>
  /// Guild reply block; SData_League reads it.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Sm_Consortia_JoinPlayer_List")]
  public class Sm_Consortia_JoinPlayer_List : global::ProtoBuf.IExtensible
  {
    public Sm_Consortia_JoinPlayer_List() {}
    
    /// <summary>
    /// Each player is written as a nested length-delimited message under tag 1 and is read back in
    /// the same order. The list object itself is never replaced, so code holding a reference to it
    /// sees the decoded items.
    /// </summary>
    private readonly global::System.Collections.Generic.List<Sm_Consortia_PlayerInfo> _players = new global::System.Collections.Generic.List<Sm_Consortia_PlayerInfo>();
    [global::ProtoBuf.ProtoMember(1, Name=@"players", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<Sm_Consortia_PlayerInfo> players
    {
      get { return _players; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
