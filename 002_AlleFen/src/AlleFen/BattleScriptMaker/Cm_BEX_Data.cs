/*
 * Declares the protobuf-net message that carries a made battle out of the script maker. Each
 * property maps to a fixed field number, and scalars are written only when they differ from their
 * DefaultValue. The three lists are read-only and are filled in place when reading. The extension
 * object keeps fields this class does not know, so they survive a read followed by a write.
 */
namespace AlleFen.BattleScriptMaker
{
  /// <summary>
  /// A made battle: its compressed action list, outcome, both sides at the start and at the end; resultCode other than 0 is a failure told in errorMessage.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Cm_BEX_Data")]
  public class Cm_BEX_Data : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// The serializer creates instances through this parameterless constructor before filling in
    /// the fields.
    /// </summary>
    public Cm_BEX_Data() {}
    
    /// <summary>
    /// Zero means success and is also the default, so a successful result writes no field 1 at all.
    /// </summary>
    private int _resultCode = default(int);
    /// <summary>
    /// Field numbers, not names, identify members on the wire; changing one breaks reading of data
    /// written before the change.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"resultCode", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int resultCode
    {
      get { return _resultCode; }
      set { _resultCode = value; }
    }
    /// <summary>
    /// Strings are written as length-prefixed UTF-8, and a null string is left out of the output
    /// entirely.
    /// </summary>
    private string _errorMessage = null;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"errorMessage", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public string errorMessage
    {
      get { return _errorMessage; }
      set { _errorMessage = value; }
    }
    private string _actionList = null;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"actionList", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public string actionList
    {
      get { return _actionList; }
      set { _actionList = value; }
    }
    private int _sceneId = default(int);
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"sceneId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int sceneId
    {
      get { return _sceneId; }
      set { _sceneId = value; }
    }
    /// <summary>
    /// FixedSize stores each float in four bytes, unlike the ints here, which are variable-length
    /// varints under TwosComplement.
    /// </summary>
    private float _timeLeft = default(float);
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"timeLeft", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    [global::System.ComponentModel.DefaultValue(default(float))]
    public float timeLeft
    {
      get { return _timeLeft; }
      set { _timeLeft = value; }
    }
    private float _timeLimit = default(float);
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"timeLimit", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    [global::System.ComponentModel.DefaultValue(default(float))]
    public float timeLimit
    {
      get { return _timeLimit; }
      set { _timeLimit = value; }
    }
    private float _timeScale = default(float);
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"timeScale", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    [global::System.ComponentModel.DefaultValue(default(float))]
    public float timeScale
    {
      get { return _timeScale; }
      set { _timeScale = value; }
    }
    /// <summary>
    /// The enum goes on the wire as its int value; its zero member is the default and is not
    /// written.
    /// </summary>
    private BATTLE_SIDE _winSide = default(BATTLE_SIDE);
    [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"winSide", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(BATTLE_SIDE))]
    public BATTLE_SIDE winSide
    {
      get { return _winSide; }
      set { _winSide = value; }
    }
    /// <summary>
    /// TwosComplement is a plain varint, so a negative count would take ten bytes.
    /// </summary>
    private int _actionTimeCount = default(int);
    [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"actionTimeCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int actionTimeCount
    {
      get { return _actionTimeCount; }
      set { _actionTimeCount = value; }
    }
    private string _extendField = null;
    [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"extendField", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public string extendField
    {
      get { return _extendField; }
      set { _extendField = value; }
    }
    private float _cpInitA = default(float);
    [global::ProtoBuf.ProtoMember(11, IsRequired = false, Name=@"cpInitA", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    [global::System.ComponentModel.DefaultValue(default(float))]
    public float cpInitA
    {
      get { return _cpInitA; }
      set { _cpInitA = value; }
    }
    private float _cpInitB = default(float);
    [global::ProtoBuf.ProtoMember(12, IsRequired = false, Name=@"cpInitB", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    [global::System.ComponentModel.DefaultValue(default(float))]
    public float cpInitB
    {
      get { return _cpInitB; }
      set { _cpInitB = value; }
    }
    /// <summary>
    /// Nested messages are written length-prefixed and left out when null, so a reader gets null
    /// for a team that was never set.
    /// </summary>
    private Cm_BEX_TeamState _finalTeamA = null;
    [global::ProtoBuf.ProtoMember(13, IsRequired = false, Name=@"finalTeamA", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public Cm_BEX_TeamState finalTeamA
    {
      get { return _finalTeamA; }
      set { _finalTeamA = value; }
    }
    private Cm_BEX_TeamState _finalTeamB = null;
    [global::ProtoBuf.ProtoMember(14, IsRequired = false, Name=@"finalTeamB", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public Cm_BEX_TeamState finalTeamB
    {
      get { return _finalTeamB; }
      set { _finalTeamB = value; }
    }
    /// <summary>
    /// The list has no setter and is readonly, so it is never null; reading appends into it rather
    /// than replacing it.
    /// </summary>
    private readonly global::System.Collections.Generic.List<global::soldaNia.mProject.gameServer.protos.Sm_Common_Battle_Hero> _heroAInit = new global::System.Collections.Generic.List<global::soldaNia.mProject.gameServer.protos.Sm_Common_Battle_Hero>();
    /// <summary>
    /// An empty list writes nothing for field 15.
    /// </summary>
    [global::ProtoBuf.ProtoMember(15, Name=@"heroAInit", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<global::soldaNia.mProject.gameServer.protos.Sm_Common_Battle_Hero> heroAInit
    {
      get { return _heroAInit; }
    }
  
    private readonly global::System.Collections.Generic.List<global::soldaNia.mProject.gameServer.protos.Sm_Common_Battle_Hero> _heroBInit = new global::System.Collections.Generic.List<global::soldaNia.mProject.gameServer.protos.Sm_Common_Battle_Hero>();
    [global::ProtoBuf.ProtoMember(16, Name=@"heroBInit", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<global::soldaNia.mProject.gameServer.protos.Sm_Common_Battle_Hero> heroBInit
    {
      get { return _heroBInit; }
    }
  
    /// <summary>
    /// Starting placements, one Cm_BEX_TeamInit per character, are appended in the order they
    /// appear on the wire.
    /// </summary>
    private readonly global::System.Collections.Generic.List<Cm_BEX_TeamInit> _teamInit = new global::System.Collections.Generic.List<Cm_BEX_TeamInit>();
    [global::ProtoBuf.ProtoMember(17, Name=@"teamInit", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<Cm_BEX_TeamInit> teamInit
    {
      get { return _teamInit; }
    }
  
    /// <summary>
    /// Store for unknown fields, created only when needed and null until then.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    /// <summary>
    /// This is an explicit interface implementation, so the extension object can be reached only
    /// through IExtensible.
    /// </summary>
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
