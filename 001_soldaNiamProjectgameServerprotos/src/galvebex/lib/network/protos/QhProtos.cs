/*
 * Declares protobuf-net message contracts: a Header that describes a following body by a type
 * number, a length and a compression flag, an empty heartbeat, a reconnect request and reply, and
 * sample messages that nest one another. The classes only hold values. The ProtoBuf attributes set
 * how a serializer writes them, and each field's identity on the wire is its tag number, not its
 * property name or its position in the source. Most optional members carry a DefaultValue that
 * matches their initializer, so a field left at that value is not written, and a reader gets the
 * same value back from the initializer. Every class keeps an extension object, so fields with tags
 * it does not declare survive a read and a later write.
 */
namespace galvebex.lib.network.protos
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Header")]
  public class Header : global::ProtoBuf.IExtensible
  {
    public Header() {}
    
    private int _bodyType;
    /// <summary>
    /// Required, so it is written even when it is 0. TwosComplement writes a plain varint, so a
    /// negative number costs ten bytes.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"bodyType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int bodyType
    {
      get { return _bodyType; }
      set { _bodyType = value; }
    }
    private int _bodyLength = default(int);
    /// <summary>
    /// Optional and left off the wire at 0. For example, a bodyType of 701 and a bodyLength of 300
    /// each take one tag byte plus two varint bytes, six bytes in all. bodyCompressed is also
    /// omitted while it is false.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"bodyLength", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int bodyLength
    {
      get { return _bodyLength; }
      set { _bodyLength = value; }
    }
    private bool _bodyCompressed = default(bool);
    /// <summary>
    /// Only true is written. False matches the default and is skipped, so a reader cannot tell
    /// false from an absent flag.
    /// </summary>
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"bodyCompressed", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(bool))]
    public bool bodyCompressed
    {
      get { return _bodyCompressed; }
      set { _bodyCompressed = value; }
    }
    /// <summary>
    /// Holds any fields whose tags this class does not declare. The explicit GetExtensionObject
    /// passes this slot to the serializer and creates the object only when createIfMissing is true.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Declares no members, so a serialized heartbeat is zero bytes long unless extension data was
  /// kept.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CM_HeartBeat")]
  public class CM_HeartBeat : global::ProtoBuf.IExtensible
  {
    public CM_HeartBeat() {}
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Cm_Reconnect")]
  public class Cm_Reconnect : global::ProtoBuf.IExtensible
  {
    public Cm_Reconnect() {}
    
    private Cm_Reconnect.Action _action;
    /// <summary>
    /// Required and written on every send. RECONNECT, with value 1, is the only named value. The
    /// backing field starts at 0 until it is assigned.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"action", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public Cm_Reconnect.Action action
    {
      get { return _action; }
      set { _action = value; }
    }
    private byte[] _playerId;
    /// <summary>
    /// Required raw bytes. The contract leaves the text encoding of the id to the code on each
    /// side.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"playerId", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public byte[] playerId
    {
      get { return _playerId; }
      set { _playerId = value; }
    }
    private byte[] _securityCode = default(byte[]);
    /// <summary>
    /// This and centerServerAddress are optional bytes. A null value is not written, so a reader
    /// sees null when the field was not sent.
    /// </summary>
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"securityCode", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(byte[]))]
    public byte[] securityCode
    {
      get { return _securityCode; }
      set { _securityCode = value; }
    }
    private byte[] _centerServerAddress = default(byte[]);
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"centerServerAddress", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(byte[]))]
    public byte[] centerServerAddress
    {
      get { return _centerServerAddress; }
      set { _centerServerAddress = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
      
    [global::ProtoBuf.ProtoContract(Name=@"Action")]
    public enum Action
    {
            
      [global::ProtoBuf.ProtoEnum(Name=@"RECONNECT", Value=1)]
      RECONNECT = 1
    }
  
  }
  
  /// <summary>
  /// Carries a required action and result code, plus an optional result and an optional new host
  /// and port.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Sm_Reconnect")]
  public class Sm_Reconnect : global::ProtoBuf.IExtensible
  {
    public Sm_Reconnect() {}
    
    private Sm_Reconnect.Action _action;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"action", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public Sm_Reconnect.Action action
    {
      get { return _action; }
      set { _action = value; }
    }
    private int _resultCode;
    /// <summary>
    /// Required int, written even at 0. A negative code takes ten varint bytes, while 0 to 127 take
    /// one.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"resultCode", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int resultCode
    {
      get { return _resultCode; }
      set { _resultCode = value; }
    }
    /// <summary>
    /// The initializer and the DefaultValue agree. When result holds
    /// SERVER_CHANGED_NEED_RERECONNECT, the enum's only member, it is not written, and a reader
    /// that finds no tag 4 gets the same value from the initializer.
    /// </summary>
    private Sm_Reconnect.Result _result = Sm_Reconnect.Result.SERVER_CHANGED_NEED_RERECONNECT;
    /// <summary>
    /// Tags jump from 2 to 4. Tag numbers need not be contiguous.
    /// </summary>
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"result", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(Sm_Reconnect.Result.SERVER_CHANGED_NEED_RERECONNECT)]
    public Sm_Reconnect.Result result
    {
      get { return _result; }
      set { _result = value; }
    }
    private byte[] _newHost = default(byte[]);
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"newHost", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(byte[]))]
    public byte[] newHost
    {
      get { return _newHost; }
      set { _newHost = value; }
    }
    private int _newPort = default(int);
    /// <summary>
    /// A port of 0 is omitted, so a reader sees 0 both when no port was sent and when 0 was sent. A
    /// port of 8080 takes two varint bytes.
    /// </summary>
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"newPort", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int newPort
    {
      get { return _newPort; }
      set { _newPort = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
      
    [global::ProtoBuf.ProtoContract(Name=@"Action")]
    public enum Action
    {
            
      [global::ProtoBuf.ProtoEnum(Name=@"RSEP_RECONNECT", Value=1)]
      RSEP_RECONNECT = 1
    }
    
    [global::ProtoBuf.ProtoContract(Name=@"Result")]
    public enum Result
    {
            
      [global::ProtoBuf.ProtoEnum(Name=@"SERVER_CHANGED_NEED_RERECONNECT", Value=1)]
      SERVER_CHANGED_NEED_RERECONNECT = 1
    }
  
  }
  
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"HelloWorldMessage")]
  public class HelloWorldMessage : global::ProtoBuf.IExtensible
  {
    public HelloWorldMessage() {}
    
    private int _id;
    /// <summary>
    /// The only field, and it is required, so it is written even when it is 0.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int id
    {
      get { return _id; }
      set { _id = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SimpleMessage")]
  public class SimpleMessage : global::ProtoBuf.IExtensible
  {
    public SimpleMessage() {}
    
    private int _id = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int id
    {
      get { return _id; }
      set { _id = value; }
    }
    private bool _flag = default(bool);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"flag", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(bool))]
    public bool flag
    {
      get { return _flag; }
      set { _flag = value; }
    }
    /// <summary>
    /// The empty string is both the initializer and the DefaultValue, so an empty name is skipped,
    /// and a reader with no tag 3 gets an empty string rather than null.
    /// </summary>
    private string _name = string.Empty;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string name
    {
      get { return _name; }
      set { _name = value; }
    }
    /// <summary>
    /// Read-only list. The serializer adds decoded items to this same instance, so deserializing
    /// into an object that already has entries appends to them. Each byte[] is written as its own
    /// repeated entry under tag 4.
    /// </summary>
    private readonly global::System.Collections.Generic.List<byte[]> _alias = new global::System.Collections.Generic.List<byte[]>();
    [global::ProtoBuf.ProtoMember(4, Name=@"alias", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<byte[]> alias
    {
      get { return _alias; }
    }
  
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ComplexMessage")]
  public class ComplexMessage : global::ProtoBuf.IExtensible
  {
    public ComplexMessage() {}
    
    private int _id = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int id
    {
      get { return _id; }
      set { _id = value; }
    }
    private readonly global::System.Collections.Generic.List<SimpleMessage> _simpleMessage = new global::System.Collections.Generic.List<SimpleMessage>();
    /// <summary>
    /// Uses tag 3 although it is declared before the tag 2 member. The serializer goes by tag
    /// numbers, not by position in the source. Like alias, items are appended to the existing list.
    /// </summary>
    [global::ProtoBuf.ProtoMember(3, Name=@"simpleMessage", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<SimpleMessage> simpleMessage
    {
      get { return _simpleMessage; }
    }
  
    /// <summary>
    /// A nested message that is null by default. When null it is not written, so readers must check
    /// it for null.
    /// </summary>
    private HelloWorldMessage _helloWorldMessage = default(HelloWorldMessage);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"helloWorldMessage", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(HelloWorldMessage))]
    public HelloWorldMessage helloWorldMessage
    {
      get { return _helloWorldMessage; }
      set { _helloWorldMessage = value; }
    }
    /// <summary>
    /// ADD is both the initializer and the DefaultValue, so ADD is never written, and a reader that
    /// gets no tag 7 keeps ADD.
    /// </summary>
    private Type _type = Type.ADD;
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(Type.ADD)]
    public Type type
    {
      get { return _type; }
      set { _type = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
