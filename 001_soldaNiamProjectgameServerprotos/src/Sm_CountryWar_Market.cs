/*
 * Holds a market state: a 64-bit last refresh time, a goods id, a list of goods entries and a
 * count of refreshes done. The goods list is declared before hasRefreshTimes yet has tag 4, while
 * the counter has tag 3. protobuf-net matches by tag, so declaration order does not change the
 * wire format.
 */
namespace soldaNia.mProject.gameServer.protos
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Sm_CountryWar_Market")]
  public class Sm_CountryWar_Market : global::ProtoBuf.IExtensible
  {
    public Sm_CountryWar_Market() {}
    
    /// <summary>
    /// A long; at its default 0 it is omitted, so 0 reads back the same as never set.
    /// </summary>
    private long _lastRefreshTime = default(long);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"lastRefreshTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long lastRefreshTime
    {
      get { return _lastRefreshTime; }
      set { _lastRefreshTime = value; }
    }
    private int _goodBzId = default(int);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"goodBzId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int goodBzId
    {
      get { return _goodBzId; }
      set { _goodBzId = value; }
    }
    private readonly global::System.Collections.Generic.List<global::soldaNia.mProject.gameServer.protos.Sm_CountryWar_Goods> _goods = new global::System.Collections.Generic.List<global::soldaNia.mProject.gameServer.protos.Sm_CountryWar_Goods>();
    /// <summary>
    /// Repeated goods entries, each written as its own length-delimited record. Decoding appends to
    /// this list.
    /// </summary>
    [global::ProtoBuf.ProtoMember(4, Name=@"goods", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<global::soldaNia.mProject.gameServer.protos.Sm_CountryWar_Goods> goods
    {
      get { return _goods; }
    }
  
    /// <summary>
    /// Tag 3, although it follows the tag 4 list in the class.
    /// </summary>
    private int _hasRefreshTimes = default(int);
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"hasRefreshTimes", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int hasRefreshTimes
    {
      get { return _hasRefreshTimes; }
      set { _hasRefreshTimes = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
