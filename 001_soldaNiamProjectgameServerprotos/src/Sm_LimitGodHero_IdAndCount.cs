/*
 * Pairs an integer id with a count and a fragment flag as protobuf fields 1 to 3. protobuf-net
 * reads and writes the class through its attributes. Fields it has no member for stay in the
 * extension object, so they survive a read and rewrite.
 */
namespace soldaNia.mProject.gameServer.protos
{
  /// <summary>
  /// An item id and its count.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Sm_LimitGodHero_IdAndCount")]
  public class Sm_LimitGodHero_IdAndCount : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// protobuf-net creates instances through this parameterless constructor before it sets any
    /// fields.
    /// </summary>
    public Sm_LimitGodHero_IdAndCount() {}
    
    private int _id = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int id
    {
      get { return _id; }
      set { _id = value; }
    }
    private int _count = default(int);
    /// <summary>
    /// Written as a plain varint, so a negative count takes ten bytes on the wire.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"count", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int count
    {
      get { return _count; }
      set { _count = value; }
    }
    /// <summary>
    /// Only true is written, since false is the default. An absent field 3 reads back as false.
    /// </summary>
    private bool _isFragment = default(bool);
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"isFragment", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(bool))]
    public bool isFragment
    {
      get { return _isFragment; }
      set { _isFragment = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
