/*
 * Describes the state of a guild market: a goodsBzId int, a refresh counter, a last refresh time
 * as a 64-bit value, and the list of Sm_Consortia_Goods slots, under tags 1 to 4. Scalars equal to
 * 0 are left off the wire. The slots are sent as nested messages in list order.
 */
namespace soldaNia.mProject.gameServer.protos
{
  /// <summary>
  /// Guild reply block; SData_League reads it.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Sm_Consortia_Market")]
  public class Sm_Consortia_Market : global::ProtoBuf.IExtensible
  {
    public Sm_Consortia_Market() {}
    
    private int _goodsBzId = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"goodsBzId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int goodsBzId
    {
      get { return _goodsBzId; }
      set { _goodsBzId = value; }
    }
    /// <summary>
    /// An explicit 0 and a missing tag 2 read back the same, so a receiver cannot tell them apart.
    /// </summary>
    private int _hasRefreshTimes = default(int);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"hasRefreshTimes", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int hasRefreshTimes
    {
      get { return _hasRefreshTimes; }
      set { _hasRefreshTimes = value; }
    }
    /// <summary>
    /// This long uses the TwosComplement format, so it goes out as a plain varint. This class fixes
    /// no unit or epoch for it, and 0 serves both as the unset value and as the value that is not
    /// written.
    /// </summary>
    private long _lastRefreshTime = default(long);
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"lastRefreshTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long lastRefreshTime
    {
      get { return _lastRefreshTime; }
      set { _lastRefreshTime = value; }
    }
    /// <summary>
    /// A slot's position in this list and its own idx field are separate values, and nothing in
    /// this class keeps them in step.
    /// </summary>
    private readonly global::System.Collections.Generic.List<Sm_Consortia_Goods> _goods = new global::System.Collections.Generic.List<Sm_Consortia_Goods>();
    [global::ProtoBuf.ProtoMember(4, Name=@"goods", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<Sm_Consortia_Goods> goods
    {
      get { return _goods; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
