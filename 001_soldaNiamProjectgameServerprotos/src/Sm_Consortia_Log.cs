/*
 * Pairs a log action (tag 1, an Sm_Consortia enum written as a varint) with an optional byte
 * string of text (tag 2).
 */
namespace soldaNia.mProject.gameServer.protos
{
  /// <summary>
  /// One line of the guild log: what happened and its text.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Sm_Consortia_Log")]
  public class Sm_Consortia_Log : global::ProtoBuf.IExtensible
  {
    public Sm_Consortia_Log() {}
    
    /// <summary>
    /// JOIN is both the starting value and the DefaultValue. So a JOIN entry sends no action tag,
    /// and any entry that arrives without one is read as JOIN.
    /// </summary>
    private Sm_Consortia.LogAction _action = Sm_Consortia.LogAction.JOIN;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"action", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(Sm_Consortia.LogAction.JOIN)]
    public Sm_Consortia.LogAction action
    {
      get { return _action; }
      set { _action = value; }
    }
    /// <summary>
    /// A null text is not written, and an entry read without tag 2 keeps text as null. Readers must
    /// therefore check for null before decoding the bytes.
    /// </summary>
    private byte[] _text = null;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"text", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public byte[] text
    {
      get { return _text; }
      set { _text = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
