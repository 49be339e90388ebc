/*
 * Defines the protobuf-net messages for buying cards. Cm_PayMent carries an action and a card id.
 * Sm_PayMent carries an action, a result code, a success flag, an optional card id and a list of
 * Sm_PayMent_CardInfo entries, each pairing a card id with a surplusDay count. The classes only
 * hold data, and the field numbers fix the binary layout.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
namespace soldaNia.mProject.gameServer.protos
{
  [Serializable, ProtoContract(Name=@"Cm_PayMent")]
  public partial class Cm_PayMent : IExtensible
  {
    public Cm_PayMent() {}
    
    private Cm_PayMent.Action _action;
    [ProtoMember(1, IsRequired = true, Name=@"action", DataFormat = DataFormat.TwosComplement)]
    public Cm_PayMent.Action action
    {
      get { return _action; }
      set { _action = value; }
    }
    private int _CardId;
    /// <summary>
    /// Required, so field 2 is written for every action, SYNC included, even when it holds 0.
    /// </summary>
    [ProtoMember(2, IsRequired = true, Name=@"CardId", DataFormat = DataFormat.TwosComplement)]
    public int CardId
    {
      get { return _CardId; }
      set { _CardId = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    
    [ProtoContract(Name=@"Action")]
    public enum Action
    {
            
      [ProtoEnum(Name=@"SYNC", Value=1)]
      SYNC = 1,
            
      [ProtoEnum(Name=@"BUY_CARD", Value=2)]
      BUY_CARD = 2
    }
  
  }
  
  [Serializable, ProtoContract(Name=@"Sm_PayMent")]
  public partial class Sm_PayMent : IExtensible
  {
    public Sm_PayMent() {}
    
    private Sm_PayMent.Action _action;
    /// <summary>
    /// Required field 1. Its enum numbers match Cm_PayMent.Action by position, but the two are
    /// distinct types.
    /// </summary>
    [ProtoMember(1, IsRequired = true, Name=@"action", DataFormat = DataFormat.TwosComplement)]
    public Sm_PayMent.Action action
    {
      get { return _action; }
      set { _action = value; }
    }
    private int _resultCode;
    /// <summary>
    /// Required, so the code is written even when 0. The result flag below is a separate optional
    /// field.
    /// </summary>
    [ProtoMember(2, IsRequired = true, Name=@"resultCode", DataFormat = DataFormat.TwosComplement)]
    public int resultCode
    {
      get { return _resultCode; }
      set { _resultCode = value; }
    }
    private bool _result;
    /// <summary>
    /// Optional bool defaulting to false: only true reaches the wire.
    /// </summary>
    [ProtoMember(3, IsRequired = false, Name=@"result", DataFormat = DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(bool))]
    public bool result
    {
      get { return _result; }
      set { _result = value; }
    }
    private readonly List<Sm_PayMent_CardInfo> _cardInfo = new List<Sm_PayMent_CardInfo>();
    /// <summary>
    /// Read-only list of nested messages under tag 4, filled in place while reading. An empty list
    /// writes nothing.
    /// </summary>
    [ProtoMember(4, Name=@"cardInfo", DataFormat = DataFormat.Default)]
    public List<Sm_PayMent_CardInfo> cardInfo
    {
      get { return _cardInfo; }
    }
  
    private int _cardId;
    /// <summary>
    /// Optional here, so it is omitted when 0, unlike the required CardId in Cm_PayMent. The wire
    /// matches by field number, so the different casing does not affect decoding.
    /// </summary>
    [ProtoMember(5, IsRequired = false, Name=@"cardId", DataFormat = DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int cardId
    {
      get { return _cardId; }
      set { _cardId = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    
    /// <summary>
    /// Wire values 1 and 2 line up by number with SYNC and BUY_CARD in Cm_PayMent.Action. Moving
    /// between the two enums still needs a cast or a mapping.
    /// </summary>
    [ProtoContract(Name=@"Action")]
    public enum Action
    {
            
      [ProtoEnum(Name=@"RESP_SYNC", Value=1)]
      RESP_SYNC = 1,
            
      [ProtoEnum(Name=@"RESP_BUY_CARD", Value=2)]
      RESP_BUY_CARD = 2
    }
  
  }
  
  [Serializable, ProtoContract(Name=@"Sm_PayMent_CardInfo")]
  public partial class Sm_PayMent_CardInfo : IExtensible
  {
    public Sm_PayMent_CardInfo() {}
    
    private int _cardId;
    /// <summary>
    /// Optional: a cardId of 0 is not written.
    /// </summary>
    [ProtoMember(1, IsRequired = false, Name=@"cardId", DataFormat = DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int cardId
    {
      get { return _cardId; }
      set { _cardId = value; }
    }
    private int _surplusDay;
    /// <summary>
    /// Optional: a surplusDay of 0 is not written, so an entry with 0 days reads back identical to
    /// one where the field was never set.
    /// </summary>
    [ProtoMember(2, IsRequired = false, Name=@"surplusDay", DataFormat = DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int surplusDay
    {
      get { return _surplusDay; }
      set { _surplusDay = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
