/*
 * Protobuf-net message with two optional int fields, a hero id and a loc. Each is written as a
 * varint only when non-zero and reads back as 0 when absent.
 */
namespace soldaNia.mProject.gameServer.protos
{
  /// <summary>
  /// Pairs a hero id with its place in the team.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Kingdom_Hero_And_Loc")]
  public class Kingdom_Hero_And_Loc : global::ProtoBuf.IExtensible
  {
    public Kingdom_Hero_And_Loc() {}
    
    private int _heroId = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"heroId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int heroId
    {
      get { return _heroId; }
      set { _heroId = value; }
    }
    /// <summary>
    /// A loc of 0 is never sent, so it cannot be told from a missing one. Loc 3 with hero 12
    /// encodes as 0x08 0x0C 0x10 0x03.
    /// </summary>
    private int _loc = default(int);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"loc", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int loc
    {
      get { return _loc; }
      set { _loc = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
