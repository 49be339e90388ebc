/*
 * Carries one entry of a city battle feed: an id, raw content bytes, a type that is either chat or
 * battle report, the sender's side, a list of member base records, and battle and city ids as
 * bytes. The side enum is shared with the battling member class. The member records reuse the base
 * type that battling members nest. Each optional field left at its default is skipped when
 * written, and the extension object keeps unknown fields across a round trip.
 */
namespace soldaNia.mProject.gameServer.protos
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Sm_CountryWar_City_Info_In_Battle_Message")]
  public class Sm_CountryWar_City_Info_In_Battle_Message : global::ProtoBuf.IExtensible
  {
    public Sm_CountryWar_City_Info_In_Battle_Message() {}
    
    private int _msgId = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"msgId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int msgId
    {
      get { return _msgId; }
      set { _msgId = value; }
    }
    /// <summary>
    /// Opaque bytes with no encoding applied. Null is the default and writes nothing, while an
    /// empty array is not equal to null and is written as a zero-length field.
    /// </summary>
    private byte[] _content = null;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"content", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public byte[] content
    {
      get { return _content; }
      set { _content = value; }
    }
    /// <summary>
    /// CHAT is both the initial and the declared default, so a chat entry writes no type field and
    /// only BATTLE_REPORT appears on the wire.
    /// </summary>
    private soldaNia.mProject.gameServer.protos.Sm_CountryWar_City_Info_In_Battle_Message.MessageType _msgType = soldaNia.mProject.gameServer.protos.Sm_CountryWar_City_Info_In_Battle_Message.MessageType.CHAT;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"msgType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(soldaNia.mProject.gameServer.protos.Sm_CountryWar_City_Info_In_Battle_Message.MessageType.CHAT)]
    public soldaNia.mProject.gameServer.protos.Sm_CountryWar_City_Info_In_Battle_Message.MessageType msgType
    {
      get { return _msgType; }
      set { _msgType = value; }
    }
    /// <summary>
    /// DEFEND is the default, as in the battling member class, and is not written.
    /// </summary>
    private soldaNia.mProject.gameServer.protos.Sm_CountryWar_City_Info_In_Battle_Member_Page.MemberSide _memberSide = soldaNia.mProject.gameServer.protos.Sm_CountryWar_City_Info_In_Battle_Member_Page.MemberSide.DEFEND;
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"memberSide", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(soldaNia.mProject.gameServer.protos.Sm_CountryWar_City_Info_In_Battle_Member_Page.MemberSide.DEFEND)]
    public soldaNia.mProject.gameServer.protos.Sm_CountryWar_City_Info_In_Battle_Member_Page.MemberSide memberSide
    {
      get { return _memberSide; }
      set { _memberSide = value; }
    }
    /// <summary>
    /// Repeated tag 5 of base records. An empty list writes nothing, and decoding appends to the
    /// existing list.
    /// </summary>
    private readonly global::System.Collections.Generic.List<global::soldaNia.mProject.gameServer.protos.Sm_CountryWar_City_Info_In_Battle_Battling_Member_Base> _memberBaseInfo = new global::System.Collections.Generic.List<global::soldaNia.mProject.gameServer.protos.Sm_CountryWar_City_Info_In_Battle_Battling_Member_Base>();
    [global::ProtoBuf.ProtoMember(5, Name=@"memberBaseInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<global::soldaNia.mProject.gameServer.protos.Sm_CountryWar_City_Info_In_Battle_Battling_Member_Base> memberBaseInfo
    {
      get { return _memberBaseInfo; }
    }
  
    /// <summary>
    /// Raw bytes, null by default and then omitted.
    /// </summary>
    private byte[] _battleId = null;
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"battleId", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public byte[] battleId
    {
      get { return _battleId; }
      set { _battleId = value; }
    }
    /// <summary>
    /// Here the city id is a byte array, whereas curCityId in the battle base is an int.
    /// </summary>
    private byte[] _cityId = null;
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"cityId", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public byte[] cityId
    {
      get { return _cityId; }
      set { _cityId = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    /// <summary>
    /// Codes 1 and 2 are the values exchanged, so changing them breaks agreement with the peer.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name=@"MessageType")]
    public enum MessageType
    {
            
      [global::ProtoBuf.ProtoEnum(Name=@"CHAT", Value=1)]
      CHAT = 1,
            
      [global::ProtoBuf.ProtoEnum(Name=@"BATTLE_REPORT", Value=2)]
      BATTLE_REPORT = 2
    }
  
  }
  
}
