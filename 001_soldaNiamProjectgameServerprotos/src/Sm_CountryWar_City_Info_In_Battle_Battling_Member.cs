/*
 * Describes one member in a city battle: the side it fights on, its kill count, a health
 * percentage and a nested block of base details. The side enum belongs to
 * Sm_CountryWar_City_Info_In_Battle_Member_Page and is shared with the battle message. The tags
 * used are 1, 3, 4 and 5. A peer field under tag 2 is kept in the extension object rather than
 * read into a property.
 */
namespace soldaNia.mProject.gameServer.protos
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Sm_CountryWar_City_Info_In_Battle_Battling_Member")]
  public class Sm_CountryWar_City_Info_In_Battle_Battling_Member : global::ProtoBuf.IExtensible
  {
    public Sm_CountryWar_City_Info_In_Battle_Battling_Member() {}
    
    /// <summary>
    /// Starts at DEFEND, which is also the declared default. A member on that side writes no field,
    /// and a reader without the field gets DEFEND.
    /// </summary>
    private soldaNia.mProject.gameServer.protos.Sm_CountryWar_City_Info_In_Battle_Member_Page.MemberSide _memberSide = soldaNia.mProject.gameServer.protos.Sm_CountryWar_City_Info_In_Battle_Member_Page.MemberSide.DEFEND;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"memberSide", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(soldaNia.mProject.gameServer.protos.Sm_CountryWar_City_Info_In_Battle_Member_Page.MemberSide.DEFEND)]
    public soldaNia.mProject.gameServer.protos.Sm_CountryWar_City_Info_In_Battle_Member_Page.MemberSide memberSide
    {
      get { return _memberSide; }
      set { _memberSide = value; }
    }
    private int _hasKilledNum = default(int);
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"hasKilledNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int hasKilledNum
    {
      get { return _hasKilledNum; }
      set { _hasKilledNum = value; }
    }
    /// <summary>
    /// The setter takes any int. Any bound, such as 0 to 100, is left to the code that fills it.
    /// </summary>
    private int _hpPercent = default(int);
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"hpPercent", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int hpPercent
    {
      get { return _hpPercent; }
      set { _hpPercent = value; }
    }
    /// <summary>
    /// Null by default and then omitted. When set, the nested message is serialized in full under
    /// tag 5.
    /// </summary>
    private soldaNia.mProject.gameServer.protos.Sm_CountryWar_City_Info_In_Battle_Battling_Member_Base _memberBaseInfo = null;
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"memberBaseInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public soldaNia.mProject.gameServer.protos.Sm_CountryWar_City_Info_In_Battle_Battling_Member_Base memberBaseInfo
    {
      get { return _memberBaseInfo; }
      set { _memberBaseInfo = value; }
    }
    /// <summary>
    /// Stores unknown fields so they survive a round trip.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
