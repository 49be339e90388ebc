/*
 * Declares the protobuf-net contracts for order messages. Cm_Order carries an action, a goodId, an
 * optional Cm_Order_Details sub-message and opaque args. Sm_Order answers with an action, a
 * required resultCode and optional Sm_Order_Details or Sm_Order_NewOrder sub-messages. Each nested
 * detail type is its own contract embedded under a tag, so its field numbers start again at 1.
 * Every class keeps fields it does not recognize in extensionObject, so they survive a read
 * followed by a write. Ids, names and receipts travel as raw byte arrays, which leaves the text
 * encoding to the code on each end.
 */
namespace soldaNia.mProject.gameServer.protos {
  /// <summary>
  /// Nothing in this contract ties goodId, uncompletedOrderDetails or args to a given action. All
  /// three are optional and independent, so any mix of them may arrive with any action.
  /// </summary>
  [global::ProtoBuf.ProtoContract]
  [global::System.Serializable()]
  public class Cm_Order : global::ProtoBuf.IExtensible {
    /// <summary>
    /// Wire values are the explicit numbers 1 to 3. The binary encoding carries only the number, so
    /// renumbering a member changes what peers receive, while renaming it does not.
    /// </summary>
    [global::ProtoBuf.ProtoContract(
      Name="Action")]
    public enum Action {
      
      [global::ProtoBuf.ProtoEnum(Name="SYNC_ORDER")]
      SYNC_ORDER = 0x0001,
      [global::ProtoBuf.ProtoEnum(Name="CREATE_INNER_ORDER_ID")]
      CREATE_INNER_ORDER_ID = 0x0002,
      [global::ProtoBuf.ProtoEnum(Name="APPSTORE_RECEIPT")]
      APPSTORE_RECEIPT = 0x0003,
    }
    
    
    /// <summary>
    /// There is no initializer and no member equals 0, so a new Cm_Order holds (Action)0, which
    /// matches no listed action until one is assigned.
    /// </summary>
    private Cm_Order.Action _action;
    /// <summary>
    /// Because IsRequired is true, protobuf-net writes tag 1 on every serialization. Fields are
    /// identified on the wire by tag number, not by name, so changing a tag breaks compatibility
    /// with existing peers.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"action", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public Cm_Order.Action action {
      get { return _action; }
      set { _action = value; }
    }
    
    /// <summary>
    /// The initializer and DefaultValue must agree. When goodId equals 0 it is omitted from the
    /// wire, and the reader gets 0 back from this initializer, so a goodId of 0 and an absent
    /// goodId decode the same.
    /// </summary>
    private int _goodId = default(int);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"goodId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int goodId {
      get { return _goodId; }
      set { _goodId = value; }
    }
    
    /// <summary>
    /// The sub-message is written length-delimited under tag 3. When the value is null nothing is
    /// written, and the reader leaves it null.
    /// </summary>
    private Cm_Order_Details _uncompletedOrderDetails = null;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"uncompletedOrderDetails", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public Cm_Order_Details uncompletedOrderDetails {
      get { return _uncompletedOrderDetails; }
      set { _uncompletedOrderDetails = value; }
    }
    
    /// <summary>
    /// Opaque bytes under tag 4. Their layout is not defined by this contract, and the getter and
    /// setter pass the array reference through without copying.
    /// </summary>
    private byte[] _args = null;
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"args", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public byte[] args {
      get { return _args; }
      set { _args = value; }
    }

    /// <summary>
    /// Protobuf-net stores unknown fields here. Extensible.GetExtensionObject creates the holder
    /// only when createIfMissing is true, so a message with no unknown fields carries none.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    /// <summary>
    /// Explicit interface implementation, so it can be reached only through an IExtensible
    /// reference.
    /// </summary>
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  /// <summary>
  /// Response contract in which resultCode is always written. orderDetails and newOrder are
  /// independent optional sub-messages, and nothing here requires exactly one of them to be set.
  /// </summary>
  [global::ProtoBuf.ProtoContract()]
  [global::System.Serializable()]
  public class Sm_Order : global::ProtoBuf.IExtensible {
    [global::ProtoBuf.ProtoContract(
      Name="Action")]
    public enum Action {
      
      /// <summary>
      /// Values 1 and 2 line up numerically with SYNC_ORDER and CREATE_INNER_ORDER_ID in
      /// Cm_Order.Action. This enum defines no value 3.
      /// </summary>
      [global::ProtoBuf.ProtoEnum(Name="RESP_SYNC_ORDER")]
      RESP_SYNC_ORDER = 0x0001,
      [global::ProtoBuf.ProtoEnum(Name="RESP_CREATE_INNER_ORDER_ID")]
      RESP_CREATE_INNER_ORDER_ID = 0x0002,
    }
    
    
    private Sm_Order.Action _action;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"action", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public Sm_Order.Action action {
      get { return _action; }
      set { _action = value; }
    }
    
    /// <summary>
    /// Required with no DefaultValue, so a code of 0 is still sent. Under TwosComplement a negative
    /// code, such as -1, is encoded as a ten-byte varint.
    /// </summary>
    private int _resultCode;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"resultCode", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int resultCode {
      get { return _resultCode; }
      set { _resultCode = value; }
    }
    
    private Sm_Order_Details _orderDetails = null;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"orderDetails", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public Sm_Order_Details orderDetails {
      get { return _orderDetails; }
      set { _orderDetails = value; }
    }
    
    /// <summary>
    /// Tag 4 sub-message, separate from orderDetails under tag 3. A reader can receive both, one or
    /// neither.
    /// </summary>
    private Sm_Order_NewOrder _newOrder = null;
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"newOrder", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public Sm_Order_NewOrder newOrder {
      get { return _newOrder; }
      set { _newOrder = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Embedded in Cm_Order under tag 3. All four members are optional with null or 0 defaults, so a
  /// fresh instance serializes to an empty sub-message.
  /// </summary>
  [global::ProtoBuf.ProtoContract()]
  [global::System.Serializable()]
  public class Cm_Order_Details : global::ProtoBuf.IExtensible {
    private byte[] _innerOrderId = null;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"innerOrderId", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public byte[] innerOrderId {
      get { return _innerOrderId; }
      set { _innerOrderId = value; }
    }
    
    /// <summary>
    /// Separate from Cm_Order.goodId. The two carry independent values, and here too 0 is omitted
    /// and reads back as 0.
    /// </summary>
    private int _goodId = default(int);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"goodId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int goodId {
      get { return _goodId; }
      set { _goodId = value; }
    }
    
    private byte[] _goodName = null;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"goodName", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public byte[] goodName {
      get { return _goodName; }
      set { _goodName = value; }
    }
    
    /// <summary>
    /// Raw bytes under tag 4, held and returned by reference. A caller that changes the array after
    /// assigning it also changes what is later serialized.
    /// </summary>
    private byte[] _receipt = null;
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"receipt", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public byte[] receipt {
      get { return _receipt; }
      set { _receipt = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  /// <summary>
  /// Embedded in Sm_Order under tag 3. It reports an order's innerOrderId, opaque args and a
  /// status.
  /// </summary>
  [global::ProtoBuf.ProtoContract()]
  [global::System.Serializable()]
  public class Sm_Order_Details : global::ProtoBuf.IExtensible {
    /// <summary>
    /// Five states with wire values 1 to 5. No member is 0.
    /// </summary>
    [global::ProtoBuf.ProtoContract(
      Name="Status")]
    public enum Status {
      
      [global::ProtoBuf.ProtoEnum(Name="NON_EXIST")]
      NON_EXIST = 0x0001,
      [global::ProtoBuf.ProtoEnum(Name="FAILED")]
      FAILED = 0x0002,
      [global::ProtoBuf.ProtoEnum(Name="UN_COMPLETED")]
      UN_COMPLETED = 0x0003,
      [global::ProtoBuf.ProtoEnum(Name="COMPLETED")]
      COMPLETED = 0x0004,
      [global::ProtoBuf.ProtoEnum(Name="HAS_DEAL")]
      HAS_DEAL = 0x0005,
    }
    
    private byte[] _innerOrderId = null;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"innerOrderId", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public byte[] innerOrderId {
      get { return _innerOrderId; }
      set { _innerOrderId = value; }
    }
    
    private byte[] _args = null;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"args", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public byte[] args {
      get { return _args; }
      set { _args = value; }
    }
    
    /// <summary>
    /// The initializer and DefaultValue are both NON_EXIST, so status NON_EXIST is never written
    /// and a missing tag 3 reads back as NON_EXIST. For example, a sub-message carrying only
    /// innerOrderId decodes with status NON_EXIST, not FAILED.
    /// </summary>
    private Sm_Order_Details.Status _status = Sm_Order_Details.Status.NON_EXIST;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"status", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(Sm_Order_Details.Status.NON_EXIST)]
    public Sm_Order_Details.Status status {
      get { return _status; }
      set { _status = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Embedded in Sm_Order under tag 4. It has seven optional members numbered 1 to 7, each omitted
  /// when it equals its null or 0 default.
  /// </summary>
  [global::ProtoBuf.ProtoContract()]
  [global::System.Serializable()]
  public class Sm_Order_NewOrder : global::ProtoBuf.IExtensible {
    private byte[] _innerOrderId = null;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"innerOrderId", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public byte[] innerOrderId {
      get { return _innerOrderId; }
      set { _innerOrderId = value; }
    }
    
    private int _goodId = default(int);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"goodId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int goodId {
      get { return _goodId; }
      set { _goodId = value; }
    }
    
    private byte[] _goodName = null;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"goodName", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public byte[] goodName {
      get { return _goodName; }
      set { _goodName = value; }
    }
    
    /// <summary>
    /// vipMoneyCount and platformMoney are plain ints with default 0. A value of 0 is left off the
    /// wire and reconstructed from the initializer on read.
    /// </summary>
    private int _vipMoneyCount = default(int);
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"vipMoneyCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int vipMoneyCount {
      get { return _vipMoneyCount; }
      set { _vipMoneyCount = value; }
    }
    
    private int _platformMoney = default(int);
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"platformMoney", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int platformMoney {
      get { return _platformMoney; }
      set { _platformMoney = value; }
    }
    
    /// <summary>
    /// Raw bytes under tag 6. The contract sets no format for them.
    /// </summary>
    private byte[] _platformType = null;
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"platformType", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public byte[] platformType {
      get { return _platformType; }
      set { _platformType = value; }
    }
    
    private byte[] _args = null;
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"args", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public byte[] args {
      get { return _args; }
      set { _args = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
