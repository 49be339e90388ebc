/*
 * Contracts for present messages. Cm_Present sends the single USER_PRESENT action with a required
 * presentId in bytes. Sm_Present replies with a required resultCode and a repeated list of
 * Sm_Present_IdAndCount entries, and each class keeps unknown fields in extensionObject.
 */
namespace soldaNia.mProject.gameServer.protos {
  [global::ProtoBuf.ProtoContract()]
  [global::System.Serializable()]
  public class Cm_Present : global::ProtoBuf.IExtensible {
    [global::ProtoBuf.ProtoContract(
      Name="Action")]
    public enum Action {
      
      [global::ProtoBuf.ProtoEnum(Name="USER_PRESENT")]
      USER_PRESENT = 0x0001,
    }
    
    
    private Cm_Present.Action _action;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"action", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public Cm_Present.Action action {
      get { return _action; }
      set { _action = value; }
    }
    
    /// <summary>
    /// Required with no DefaultValue or initializer. The array starts as null, and protobuf-net
    /// writes tag 2 on every serialization once it is assigned.
    /// </summary>
    private byte[] _presentId;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"presentId", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public byte[] presentId {
      get { return _presentId; }
      set { _presentId = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  [global::ProtoBuf.ProtoContract()]
  [global::System.Serializable()]
  public class Sm_Present : global::ProtoBuf.IExtensible {
    [global::ProtoBuf.ProtoContract(
      Name="Action")]
    public enum Action {
      
      [global::ProtoBuf.ProtoEnum(Name="RESP_USER_PRESENT")]
      RESP_USER_PRESENT = 0x0001,
    }
    
    
    private Sm_Present.Action _action;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"action", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public Sm_Present.Action action {
      get { return _action; }
      set { _action = value; }
    }
    
    /// <summary>
    /// Required, so it is always written. A negative code costs ten bytes under TwosComplement.
    /// </summary>
    private int _resultCode;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"resultCode", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int resultCode {
      get { return _resultCode; }
      set { _resultCode = value; }
    }
    /// <summary>
    /// Getter-only list that protobuf-net fills by appending, so reusing an instance accumulates
    /// entries. When the list is empty nothing is written for tag 3, so an empty reply and one
    /// whose list was never sent decode alike.
    /// </summary>
    private readonly global::System.Collections.Generic.List<Sm_Present_IdAndCount> _idAndCount = new global::System.Collections.Generic.List<Sm_Present_IdAndCount>();
    [global::ProtoBuf.ProtoMember(3, DataFormat = global::ProtoBuf.DataFormat.Default)] 
    public global::System.Collections.Generic.List<Sm_Present_IdAndCount> idAndCount {
      get { return _idAndCount; }
    }
  	
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
