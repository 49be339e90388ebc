/*
 * Holds one player's standing as four protobuf fields: an id, a total, a rank and a long next free
 * time. Any value equal to its zero default is left off the wire. A reader therefore cannot tell a
 * zero from a field the sender never set.
 */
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
    private int _totals = default(int);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"totals", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int totals
    {
      get { return _totals; }
      set { _totals = value; }
    }
    /// <summary>
    /// A rank of 0 sends nothing, so a zero rank and an unset rank read back the same.
    /// </summary>
    private int _rank = default(int);
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"rank", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int rank
    {
      get { return _rank; }
      set { _rank = value; }
    }
    /// <summary>
    /// Held as a long, so a value such as 1,700,000,000,000 fits even though it is far past int
    /// range.
    /// </summary>
    private long _nextFreeTime = default(long);
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"nextFreeTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long nextFreeTime
    {
      get { return _nextFreeTime; }
      set { _nextFreeTime = value; }
    }
    /// <summary>
    /// Keeps fields from a sender that this class has no member for, so they survive a read and
    /// rewrite.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
