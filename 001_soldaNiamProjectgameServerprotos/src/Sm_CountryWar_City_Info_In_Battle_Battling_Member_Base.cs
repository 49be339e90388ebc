/*
 * Identifies a battle participant: its country, its id and name as raw bytes, an army id, an icon
 * number, and whether it is a non-player character along with an NPC id. The same type serves as
 * the nested base block of a battling member and as the repeated list in the battle message, so a
 * change here affects both. All fields are optional and are skipped on the wire when they equal
 * their defaults.
 */
namespace soldaNia.mProject.gameServer.protos
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Sm_CountryWar_City_Info_In_Battle_Battling_Member_Base")]
  public class Sm_CountryWar_City_Info_In_Battle_Battling_Member_Base : global::ProtoBuf.IExtensible
  {
    public Sm_CountryWar_City_Info_In_Battle_Battling_Member_Base() {}
    
    /// <summary>
    /// The country enum is defined in Member_Page. WEI is both the starting and the declared
    /// default, so WEI is never written and decodes back as WEI.
    /// </summary>
    private soldaNia.mProject.gameServer.protos.Sm_CountryWar_City_Info_In_Battle_Member_Page.Country _country = soldaNia.mProject.gameServer.protos.Sm_CountryWar_City_Info_In_Battle_Member_Page.Country.WEI;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"country", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(soldaNia.mProject.gameServer.protos.Sm_CountryWar_City_Info_In_Battle_Member_Page.Country.WEI)]
    public soldaNia.mProject.gameServer.protos.Sm_CountryWar_City_Info_In_Battle_Member_Page.Country country
    {
      get { return _country; }
      set { _country = value; }
    }
    /// <summary>
    /// The setter stores the given array itself with no copy, so changing that array afterwards
    /// changes what is sent.
    /// </summary>
    private byte[] _memberId = null;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"memberId", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public byte[] memberId
    {
      get { return _memberId; }
      set { _memberId = value; }
    }
    /// <summary>
    /// The name is bytes too, so text encoding is set by whoever fills and reads it.
    /// </summary>
    private byte[] _memberName = null;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"memberName", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public byte[] memberName
    {
      get { return _memberName; }
      set { _memberName = value; }
    }
    private int _armyId = default(int);
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"armyId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int armyId
    {
      get { return _armyId; }
      set { _armyId = value; }
    }
    private int _memberIcon = default(int);
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"memberIcon", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int memberIcon
    {
      get { return _memberIcon; }
      set { _memberIcon = value; }
    }
    /// <summary>
    /// npc and npcId are separate fields and nothing in this class links them. For example, npc
    /// false with npcId 7 still serializes npcId.
    /// </summary>
    private bool _npc = default(bool);
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"npc", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(bool))]
    public bool npc
    {
      get { return _npc; }
      set { _npc = value; }
    }
    /// <summary>
    /// At 0, the default, it is omitted.
    /// </summary>
    private int _npcId = default(int);
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"npcId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int npcId
    {
      get { return _npcId; }
      set { _npcId = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
