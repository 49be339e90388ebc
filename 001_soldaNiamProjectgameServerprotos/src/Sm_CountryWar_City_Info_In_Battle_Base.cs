/*
 * Describes a city's battle state: the current city id, a battle result flag, a 64-bit battle
 * cooldown, the list of fighting members, the winner's player id as raw bytes and a list of id and
 * value pairs. Members and pairs are nested messages from this namespace, written as
 * length-delimited entries under tags 4 and 6. Scalars at their defaults (0, false, null) are left
 * out of the output. A reader therefore sees the same values whether or not those fields were
 * sent.
 */
namespace soldaNia.mProject.gameServer.protos
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Sm_CountryWar_City_Info_In_Battle_Base")]
  public class Sm_CountryWar_City_Info_In_Battle_Base : global::ProtoBuf.IExtensible
  {
    public Sm_CountryWar_City_Info_In_Battle_Base() {}
    
    private int _curCityId = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"curCityId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int curCityId
    {
      get { return _curCityId; }
      set { _curCityId = value; }
    }
    /// <summary>
    /// False is the default and is not written, so a decoded false covers both a false result and
    /// an absent field.
    /// </summary>
    private bool _curBattleRs = default(bool);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"curBattleRs", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(bool))]
    public bool curBattleRs
    {
      get { return _curBattleRs; }
      set { _curBattleRs = value; }
    }
    /// <summary>
    /// Uses long, so the value can exceed int range. The varint size grows with magnitude: 1000,
    /// for example, takes two bytes.
    /// </summary>
    private long _battleCd = default(long);
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"battleCd", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long battleCd
    {
      get { return _battleCd; }
      set { _battleCd = value; }
    }
    /// <summary>
    /// Each battling member is written as its own length-prefixed entry under the same tag, and
    /// decoding appends to this list.
    /// </summary>
    private readonly global::System.Collections.Generic.List<global::soldaNia.mProject.gameServer.protos.Sm_CountryWar_City_Info_In_Battle_Battling_Member> _battlingMember = new global::System.Collections.Generic.List<global::soldaNia.mProject.gameServer.protos.Sm_CountryWar_City_Info_In_Battle_Battling_Member>();
    [global::ProtoBuf.ProtoMember(4, Name=@"battlingMember", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<global::soldaNia.mProject.gameServer.protos.Sm_CountryWar_City_Info_In_Battle_Battling_Member> battlingMember
    {
      get { return _battlingMember; }
    }
  
    /// <summary>
    /// Raw bytes rather than a string, so the serializer applies no text encoding and the reader
    /// decides how to interpret them. Null, the default, is omitted.
    /// </summary>
    private byte[] _winnerMemberPlayerId = null;
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"winnerMemberPlayerId", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public byte[] winnerMemberPlayerId
    {
      get { return _winnerMemberPlayerId; }
      set { _winnerMemberPlayerId = value; }
    }
    /// <summary>
    /// Repeated id and value pairs under tag 6. Order in the list is kept on the wire.
    /// </summary>
    private readonly global::System.Collections.Generic.List<global::soldaNia.mProject.gameServer.protos.Sm_CountryWar_IdAndCount> _idAndCount = new global::System.Collections.Generic.List<global::soldaNia.mProject.gameServer.protos.Sm_CountryWar_IdAndCount>();
    [global::ProtoBuf.ProtoMember(6, Name=@"idAndCount", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<global::soldaNia.mProject.gameServer.protos.Sm_CountryWar_IdAndCount> idAndCount
    {
      get { return _idAndCount; }
    }
  
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
