/*
 * Gathers country war counters (kills and occupied cities), the reward entry list wrapper and the
 * city rewards block. Tags here start at 2. The two nested messages default to null and are then
 * omitted, so a reader must check for null before reading their lists or counters.
 */
namespace soldaNia.mProject.gameServer.protos
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Sm_CountryWar_Self_Base_Info")]
  public class Sm_CountryWar_Self_Base_Info : global::ProtoBuf.IExtensible
  {
    public Sm_CountryWar_Self_Base_Info() {}
    
    private int _hasKilledNum = default(int);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"hasKilledNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int hasKilledNum
    {
      get { return _hasKilledNum; }
      set { _hasKilledNum = value; }
    }
    private int _hasOccupiedCityNum = default(int);
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"hasOccupiedCityNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int hasOccupiedCityNum
    {
      get { return _hasOccupiedCityNum; }
      set { _hasOccupiedCityNum = value; }
    }
    /// <summary>
    /// A nested wrapper rather than a direct list. Null (no field) and an empty wrapper (a field
    /// with no entries) can therefore be sent as different states.
    /// </summary>
    private soldaNia.mProject.gameServer.protos.Sm_CountryWar_KillPlayerAndOccupiedCity_Info _rewardsInfo = null;
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"rewardsInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public soldaNia.mProject.gameServer.protos.Sm_CountryWar_KillPlayerAndOccupiedCity_Info rewardsInfo
    {
      get { return _rewardsInfo; }
      set { _rewardsInfo = value; }
    }
    /// <summary>
    /// Null unless set. When present it carries canGetNum, storeNum, goods and time.
    /// </summary>
    private soldaNia.mProject.gameServer.protos.Sm_CountryWar_CityRewards _cityRewards = null;
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"cityRewards", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public soldaNia.mProject.gameServer.protos.Sm_CountryWar_CityRewards cityRewards
    {
      get { return _cityRewards; }
      set { _cityRewards = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
