/*
 * Protobuf-net message carrying one guild's details in ten optional fields. Five are byte arrays
 * (id, name, president name, notice, inner notice) and five are ints (consortia id, head id,
 * level, member count, build points). Byte arrays are written length-prefixed only when non-null
 * and ints as varints only when non-zero, so a freshly built instance serializes to zero bytes.
 * Field numbers 1 to 10 follow declaration order.
 */
namespace soldaNia.mProject.gameServer.protos
{
  /// <summary>
  /// Guild reply block; SData_League reads it.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Sm_Consortia_Base")]
  public class Sm_Consortia_Base : global::ProtoBuf.IExtensible
  {
    public Sm_Consortia_Base() {}
    
    /// <summary>
    /// Kept separate from the int consortiaId in field 2. Both are optional, so either may be
    /// absent and arrive as null or 0.
    /// </summary>
    private byte[] _id = null;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public byte[] id
    {
      get { return _id; }
      set { _id = value; }
    }
    private int _consortiaId = default(int);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"consortiaId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int consortiaId
    {
      get { return _consortiaId; }
      set { _consortiaId = value; }
    }
    /// <summary>
    /// Raw bytes with no text encoding applied here. An empty array is not null and is still
    /// written, as 0x1A 0x00.
    /// </summary>
    private byte[] _name = null;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public byte[] name
    {
      get { return _name; }
      set { _name = value; }
    }
    private int _headId = default(int);
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"headId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int headId
    {
      get { return _headId; }
      set { _headId = value; }
    }
    /// <summary>
    /// Zero is the default, so a level-0 guild sends no field 5 and reads back as 0. Level 12
    /// encodes as 0x28 0x0C.
    /// </summary>
    private int _level = default(int);
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int level
    {
      get { return _level; }
      set { _level = value; }
    }
    private byte[] _presidentName = null;
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"presidentName", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public byte[] presidentName
    {
      get { return _presidentName; }
      set { _presidentName = value; }
    }
    private int _memberNum = default(int);
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"memberNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int memberNum
    {
      get { return _memberNum; }
      set { _memberNum = value; }
    }
    private byte[] _notice = null;
    [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"notice", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public byte[] notice
    {
      get { return _notice; }
      set { _notice = value; }
    }
    private byte[] _innerNotice = null;
    [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"innerNotice", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public byte[] innerNotice
    {
      get { return _innerNotice; }
      set { _innerNotice = value; }
    }
    /// <summary>
    /// Field 10 gets the single-byte tag 0x50, so a value of 150 is written as 0x50 0x96 0x01.
    /// </summary>
    private int _buildPoint = default(int);
    [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"buildPoint", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int buildPoint
    {
      get { return _buildPoint; }
      set { _buildPoint = value; }
    }
    /// <summary>
    /// Holds fields whose numbers this class does not declare. It is created on demand by
    /// Extensible.GetExtensionObject, so those fields are carried through a read and a later write.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
