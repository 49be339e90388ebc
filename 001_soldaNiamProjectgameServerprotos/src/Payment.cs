/*
 * Declares the protobuf-net contracts for payment messages. Cm_Payment sends an action and a
 * required cardId. Sm_Payment replies with an action, a required resultCode, a result flag, vip
 * values and two repeated lists: Sm_Payment_CardInfo entries and payedId integers. Each list entry
 * is written under its own repeated tag, and unrecognized fields are kept in extensionObject for
 * round-tripping.
 */
namespace soldaNia.mProject.gameServer.protos {
  [global::ProtoBuf.ProtoContract()]
  [global::System.Serializable()]
  public class Cm_Payment : global::ProtoBuf.IExtensible {
    [global::ProtoBuf.ProtoContract(
      Name="Action")]
    public enum Action {
      
      [global::ProtoBuf.ProtoEnum(Name="SYNC")]
      SYNC = 0x0001,
      [global::ProtoBuf.ProtoEnum(Name="BUY_CARD")]
      BUY_CARD = 0x0002,
    }

    
    private Cm_Payment.Action _action;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"action", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public Cm_Payment.Action action {
      get { return _action; }
      set { _action = value; }
    }
    
    /// <summary>
    /// Unlike goodId in the order request, cardId is required here, so it is written even when it
    /// is 0.
    /// </summary>
    private int _cardId;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"cardId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int cardId {
      get { return _cardId; }
      set { _cardId = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  [global::ProtoBuf.ProtoContract()]
  [global::System.Serializable()]
  public class Sm_Payment : global::ProtoBuf.IExtensible {
    [global::ProtoBuf.ProtoContract(
      Name="Action")]
    public enum Action {
      
      [global::ProtoBuf.ProtoEnum(Name="RESP_SYNC")]
      RESP_SYNC = 0x0001,
      [global::ProtoBuf.ProtoEnum(Name="RESP_BUY_CARD")]
      RESP_BUY_CARD = 0x0002,
    }
    
    
    private Sm_Payment.Action _action;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"action", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public Sm_Payment.Action action {
      get { return _action; }
      set { _action = value; }
    }
    
    private int _resultCode;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"resultCode", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int resultCode {
      get { return _resultCode; }
      set { _resultCode = value; }
    }
    
    /// <summary>
    /// Optional with default false. A false result is never written, so the reader cannot tell it
    /// from an absent one.
    /// </summary>
    private bool _result = default(bool);
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"result", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(bool))]
    public bool result {
      get { return _result; }
      set { _result = value; }
    }
    /// <summary>
    /// The list is created once and has no setter, so protobuf-net fills it by appending.
    /// Deserializing into an instance that already has entries adds to them rather than replacing
    /// them, and an empty list writes nothing.
    /// </summary>
    private readonly global::System.Collections.Generic.List<Sm_Payment_CardInfo> _cardInfo = new global::System.Collections.Generic.List<Sm_Payment_CardInfo>();
    [global::ProtoBuf.ProtoMember(4, DataFormat = global::ProtoBuf.DataFormat.Default)] 
    public global::System.Collections.Generic.List<Sm_Payment_CardInfo> cardInfo {
      get { return _cardInfo; }
    }
  	
    /// <summary>
    /// Optional cardId in the reply, separate from the cardId values inside each cardInfo entry.
    /// </summary>
    private int _cardId = default(int);
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"cardId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int cardId {
      get { return _cardId; }
      set { _cardId = value; }
    }
    
    private int _vipLevel = default(int);
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"vipLevel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int vipLevel {
      get { return _vipLevel; }
      set { _vipLevel = value; }
    }
    
    private int _vipExp = default(int);
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"vipExp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int vipExp {
      get { return _vipExp; }
      set { _vipExp = value; }
    }

    /// <summary>
    /// Repeated ints without IsPacked, so each entry is written as its own tag 8 plus varint. For
    /// example, three ids produce three tag-value pairs, and appending on deserialize applies here
    /// as well.
    /// </summary>
    private readonly global::System.Collections.Generic.List<int> _payedId = new global::System.Collections.Generic.List<int>();
    [global::ProtoBuf.ProtoMember(8, DataFormat = global::ProtoBuf.DataFormat.TwosComplement)] 
    public global::System.Collections.Generic.List<int> payedId {
      get { return _payedId; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Element type of Sm_Payment.cardInfo. Both fields are optional, so an entry with cardId 0 and
  /// surplusDay 0 encodes as an empty sub-message but still counts as one list item.
  /// </summary>
  [global::ProtoBuf.ProtoContract()]
  [global::System.Serializable()]
  public class Sm_Payment_CardInfo : global::ProtoBuf.IExtensible {
    private int _cardId = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"cardId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int cardId {
      get { return _cardId; }
      set { _cardId = value; }
    }
    
    private int _surplusDay = default(int);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"surplusDay", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int surplusDay {
      get { return _surplusDay; }
      set { _surplusDay = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
