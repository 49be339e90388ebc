namespace soldaNia.mProject.gameServer.protos
{
  /// <summary>
  /// The player's summary in the limited god hero event.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Sm_LimitGodHero_PlayerTotalInfo")]
  public class Sm_LimitGodHero_PlayerTotalInfo : global::ProtoBuf.IExtensible
  {
    public Sm_LimitGodHero_PlayerTotalInfo() {}
    
    private int _limitGodHeroId = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"limitGodHeroId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int limitGodHeroId
    {
      get { return _limitGodHeroId; }
      set { _limitGodHeroId = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
