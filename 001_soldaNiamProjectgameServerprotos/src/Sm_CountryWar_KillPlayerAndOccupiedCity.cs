/*
 * Describes one reward entry: whether it comes from killing players or occupying cities, a reward
 * id and a flag named get. The info class wraps a list of these entries, and the self base info
 * message carries that wrapper. All three fields are optional and omitted at their defaults:
 * KILL_PLAYER, 0 and false.
 */
namespace soldaNia.mProject.gameServer.protos
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Sm_CountryWar_KillPlayerAndOccupiedCity")]
  public class Sm_CountryWar_KillPlayerAndOccupiedCity : global::ProtoBuf.IExtensible
  {
    public Sm_CountryWar_KillPlayerAndOccupiedCity() {}
    
    /// <summary>
    /// KILL_PLAYER (1) is both the initial and the declared default. Only OCCUPIED_CITY entries
    /// write this field, and a reader gets KILL_PLAYER whenever it is absent.
    /// </summary>
    private soldaNia.mProject.gameServer.protos.Sm_CountryWar_KillPlayerAndOccupiedCity.RewardsType _rewardsType = soldaNia.mProject.gameServer.protos.Sm_CountryWar_KillPlayerAndOccupiedCity.RewardsType.KILL_PLAYER;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"rewardsType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(soldaNia.mProject.gameServer.protos.Sm_CountryWar_KillPlayerAndOccupiedCity.RewardsType.KILL_PLAYER)]
    public soldaNia.mProject.gameServer.protos.Sm_CountryWar_KillPlayerAndOccupiedCity.RewardsType rewardsType
    {
      get { return _rewardsType; }
      set { _rewardsType = value; }
    }
    private int _rewardsId = default(int);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"rewardsId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int rewardsId
    {
      get { return _rewardsId; }
      set { _rewardsId = value; }
    }
    /// <summary>
    /// The property name get does not clash with its own get accessor, because get is a contextual
    /// keyword.
    /// </summary>
    private bool _get = default(bool);
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"get", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(bool))]
    public bool get
    {
      get { return _get; }
      set { _get = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    /// <summary>
    /// Wire codes 1 and 2 must match the peer's enum.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name=@"RewardsType")]
    public enum RewardsType
    {
            
      [global::ProtoBuf.ProtoEnum(Name=@"KILL_PLAYER", Value=1)]
      KILL_PLAYER = 1,
            
      [global::ProtoBuf.ProtoEnum(Name=@"OCCUPIED_CITY", Value=2)]
      OCCUPIED_CITY = 2
    }
  
  }
  
}
