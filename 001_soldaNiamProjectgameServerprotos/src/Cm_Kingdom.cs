/*
 * Holds a kingdom message: an action code that picks the operation, a repeated list of
 * hero-and-location entries and an optional food id. protobuf-net reads and writes each property
 * by its tag number, not by its declaration order, so both ends agree only while tags 1 to 3 stay
 * as they are. Fields with tags this class does not know are kept in the extension object. A
 * decoded message can then be written back without losing them.
 */
namespace soldaNia.mProject.gameServer.protos
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Cm_Kingdom")]
  public class Cm_Kingdom : global::ProtoBuf.IExtensible
  {
    public Cm_Kingdom() {}
    
    /// <summary>
    /// Required, so it is written on every serialization, even at its initial value 0. That value
    /// matches none of the Action members, which run from 1 to 5.
    /// </summary>
    private soldaNia.mProject.gameServer.protos.Cm_Kingdom.Action _action;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"action", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public soldaNia.mProject.gameServer.protos.Cm_Kingdom.Action action
    {
      get { return _action; }
      set { _action = value; }
    }
    /// <summary>
    /// The list is read-only: on deserialization protobuf-net appends decoded entries to this same
    /// instance, so decoding into a reused object adds to what it already holds. An empty list
    /// writes nothing.
    /// </summary>
    private readonly global::System.Collections.Generic.List<soldaNia.mProject.gameServer.protos.Kingdom_Hero_And_Loc> _heroAndLocs = new global::System.Collections.Generic.List<soldaNia.mProject.gameServer.protos.Kingdom_Hero_And_Loc>();
    [global::ProtoBuf.ProtoMember(2, Name=@"heroAndLocs", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<soldaNia.mProject.gameServer.protos.Kingdom_Hero_And_Loc> heroAndLocs
    {
      get { return _heroAndLocs; }
    }
  
    /// <summary>
    /// Optional with default 0: a value of 0 is left out of the output, and an absent field reads
    /// back as 0, so a sent 0 and no field decode the same.
    /// </summary>
    private int _foodId = default(int);
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"foodId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int foodId
    {
      get { return _foodId; }
      set { _foodId = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    /// <summary>
    /// Creates the store for unknown fields lazily, only when createIfMissing is true.
    /// </summary>
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    /// <summary>
    /// Wire values 1 to 5 must match the peer's copy of this enum, because only the number is
    /// exchanged.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name=@"Action")]
    public enum Action
    {
            
      [global::ProtoBuf.ProtoEnum(Name=@"SYNC", Value=1)]
      SYNC = 1,
            
      [global::ProtoBuf.ProtoEnum(Name=@"STOREDEFEND", Value=2)]
      STOREDEFEND = 2,
            
      [global::ProtoBuf.ProtoEnum(Name=@"BUY_FOOD", Value=3)]
      BUY_FOOD = 3,
            
      [global::ProtoBuf.ProtoEnum(Name=@"REWARD", Value=4)]
      REWARD = 4,
            
      [global::ProtoBuf.ProtoEnum(Name=@"REWARD_COUNTRY", Value=5)]
      REWARD_COUNTRY = 5
    }
  
  }
  
}
