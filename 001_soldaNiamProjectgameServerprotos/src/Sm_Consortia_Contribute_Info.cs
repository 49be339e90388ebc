/*
 * Reports a guild contribution id, a count and a list of log lines, all under tags 1 to 3. The log
 * lines are raw byte strings, written as length-prefixed fields. This class applies no text
 * encoding to them, so sender and reader must agree on how the bytes become text.
 */
namespace soldaNia.mProject.gameServer.protos
{
  /// <summary>
  /// Guild reply block; SData_League reads it.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Sm_Consortia_Contribute_Info")]
  public class Sm_Consortia_Contribute_Info : global::ProtoBuf.IExtensible
  {
    public Sm_Consortia_Contribute_Info() {}
    
    /// <summary>
    /// This field starts at -1 rather than 0, and DefaultValue(-1) matches it. A contributeId of -1
    /// is left off the wire and an absent tag reads back as -1, while 0 is written out. If only one
    /// of the two is changed, a missing field reads differently from what was sent.
    /// </summary>
    private int _contributeId = -1;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"contributeId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(-1)]
    public int contributeId
    {
      get { return _contributeId; }
      set { _contributeId = value; }
    }
    private int _contributeNum = default(int);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"contributeNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int contributeNum
    {
      get { return _contributeNum; }
      set { _contributeNum = value; }
    }
    private readonly global::System.Collections.Generic.List<byte[]> _logs = new global::System.Collections.Generic.List<byte[]>();
    [global::ProtoBuf.ProtoMember(3, Name=@"logs", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<byte[]> logs
    {
      get { return _logs; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
