/*
 * Holds city reward data: two counters, a repeated list of goods entries (each an id and a count)
 * and a time value. Every scalar is optional with default 0. A zero is therefore omitted when
 * written, and a missing field decodes as 0.
 */
namespace soldaNia.mProject.gameServer.protos
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Sm_CountryWar_CityRewards")]
  public class Sm_CountryWar_CityRewards : global::ProtoBuf.IExtensible
  {
    public Sm_CountryWar_CityRewards() {}
    
    /// <summary>
    /// TwosComplement means a plain varint rather than zigzag encoding, so a negative value costs
    /// ten bytes on the wire while small positives take one.
    /// </summary>
    private int _canGetNum = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"canGetNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int canGetNum
    {
      get { return _canGetNum; }
      set { _canGetNum = value; }
    }
    private int _storeNum = default(int);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"storeNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int storeNum
    {
      get { return _storeNum; }
      set { _storeNum = value; }
    }
    /// <summary>
    /// Repeated tag 3 of nested messages. The getter returns the one list the serializer fills and
    /// there is no setter, so callers clear or add entries in place.
    /// </summary>
    private readonly global::System.Collections.Generic.List<global::soldaNia.mProject.gameServer.protos.Sm_CountryWar_CityRewards_Goods> _goods = new global::System.Collections.Generic.List<global::soldaNia.mProject.gameServer.protos.Sm_CountryWar_CityRewards_Goods>();
    [global::ProtoBuf.ProtoMember(3, Name=@"goods", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<global::soldaNia.mProject.gameServer.protos.Sm_CountryWar_CityRewards_Goods> goods
    {
      get { return _goods; }
    }
  
    /// <summary>
    /// A 32-bit int, unlike the long battleCd and lastRefreshTime in this namespace, so it cannot
    /// hold a value beyond int range.
    /// </summary>
    private int _time = default(int);
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int time
    {
      get { return _time; }
      set { _time = value; }
    }
    /// <summary>
    /// Keeps fields with unknown tags so they survive a decode and re-encode.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
