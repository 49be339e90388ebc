/*
 * Carries a guild's level, build point total and a list of tech entries as a protobuf-net
 * contract, in which each ProtoMember number is that field's tag on the wire. The two ints are
 * written as varints. The tech list is written as one nested message per entry.
 */
namespace soldaNia.mProject.gameServer.protos
{
  /// <summary>
  /// Guild reply block; SData_League reads it.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Sm_Consortia_Base1_Info")]
  public class Sm_Consortia_Base1_Info : global::ProtoBuf.IExtensible
  {
    public Sm_Consortia_Base1_Info() {}
    
    /// <summary>
    /// level and buildPoint both start at 0 and have a DefaultValue of 0. A value of 0 is therefore
    /// left off the wire, and a message without tag 1 or tag 2 reads back as 0.
    /// </summary>
    private int _level = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int level
    {
      get { return _level; }
      set { _level = value; }
    }
    private int _buildPoint = default(int);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"buildPoint", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int buildPoint
    {
      get { return _buildPoint; }
      set { _buildPoint = value; }
    }
    /// <summary>
    /// The list is readonly and has only a getter, so callers fill it with Add and deserialization
    /// appends into this same list. An empty list writes nothing and reads back empty.
    /// </summary>
    private readonly global::System.Collections.Generic.List<Sm_Consortia_Tech_Pojo> _techs = new global::System.Collections.Generic.List<Sm_Consortia_Tech_Pojo>();
    [global::ProtoBuf.ProtoMember(3, Name=@"techs", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<Sm_Consortia_Tech_Pojo> techs
    {
      get { return _techs; }
    }
    /// <summary>
    /// Holds fields whose tags this class does not know, so they survive being read and written
    /// again.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
