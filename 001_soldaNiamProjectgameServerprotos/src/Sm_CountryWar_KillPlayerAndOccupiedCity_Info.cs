/*
 * Wraps a repeated list of reward entries under tag 1, so the whole list travels as one nested
 * field of Sm_CountryWar_Self_Base_Info.
 */
namespace soldaNia.mProject.gameServer.protos
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Sm_CountryWar_KillPlayerAndOccupiedCity_Info")]
  public class Sm_CountryWar_KillPlayerAndOccupiedCity_Info : global::ProtoBuf.IExtensible
  {
    public Sm_CountryWar_KillPlayerAndOccupiedCity_Info() {}
    
    /// <summary>
    /// The read-only list is filled in place and decoding appends to it. An empty list produces a
    /// nested message with no fields.
    /// </summary>
    private readonly global::System.Collections.Generic.List<global::soldaNia.mProject.gameServer.protos.Sm_CountryWar_KillPlayerAndOccupiedCity> _rewardsInfo = new global::System.Collections.Generic.List<global::soldaNia.mProject.gameServer.protos.Sm_CountryWar_KillPlayerAndOccupiedCity>();
    [global::ProtoBuf.ProtoMember(1, Name=@"rewardsInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<global::soldaNia.mProject.gameServer.protos.Sm_CountryWar_KillPlayerAndOccupiedCity> rewardsInfo
    {
      get { return _rewardsInfo; }
    }
  
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
