/*
 * Describes one market slot by position, count and status, all as varint ints under tags 1 to 3.
 * Any field equal to 0 is omitted when written and comes back as 0 when absent.
 */
namespace soldaNia.mProject.gameServer.protos
{
  /// <summary>
  /// One guild market slot; the client sends it back to buy that slot.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Sm_Consortia_Goods")]
  public class Sm_Consortia_Goods : global::ProtoBuf.IExtensible
  {
    public Sm_Consortia_Goods() {}
    
    /// <summary>
    /// Every field, idx included, has 0 as both its initializer and its DefaultValue. So slot 0
    /// with count 0 and status 0 produces no bytes at all, yet it deserializes back to the same
    /// values.
    /// </summary>
    private int _idx = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"idx", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int idx
    {
      get { return _idx; }
      set { _idx = value; }
    }
    private int _count = default(int);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"count", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int count
    {
      get { return _count; }
      set { _count = value; }
    }
    /// <summary>
    /// Only the int value travels here, and this class gives no meaning to any particular status
    /// number.
    /// </summary>
    private int _status = default(int);
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"status", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int status
    {
      get { return _status; }
      set { _status = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
