/*
 * Pairs an item id with a count for the goods list of the city rewards message. Both fields are
 * optional ints defaulting to 0, and a zero value is not written.
 */
namespace soldaNia.mProject.gameServer.protos
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Sm_CountryWar_CityRewards_Goods")]
  public class Sm_CountryWar_CityRewards_Goods : global::ProtoBuf.IExtensible
  {
    public Sm_CountryWar_CityRewards_Goods() {}
    
    private int _id = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int id
    {
      get { return _id; }
      set { _id = value; }
    }
    /// <summary>
    /// Varint-encoded, so any count from 0 to 127 takes one byte after the tag.
    /// </summary>
    private int _count = default(int);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"count", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int count
    {
      get { return _count; }
      set { _count = value; }
    }
    /// <summary>
    /// Holds unknown fields met while decoding, so they are written back out again.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
