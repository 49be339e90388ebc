/*
 * A protobuf-net message holding one battle request in nine numbered fields: two repeated hero
 * lists, fixed-size floats for the time limit, time scale and each side's CP, a varint scene id,
 * repeated name-and-text table entries and an optional string. Every property is a plain getter or
 * setter with no checks, so ranges and meanings are left to the code that fills and reads it. The
 * explicit IExtensible implementation keeps fields this contract does not name.
 */
namespace AlleFen.BattleScriptMaker
{
  /// <summary>
  /// One battle to make into a script: both sides' heroes, its time, scene, starting CP (below 0: the config's) and, for the server's maker, its tables as text.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Sm_BEX_Data")]
  public class Sm_BEX_Data : global::ProtoBuf.IExtensible
  {
    public Sm_BEX_Data() {}
    
    /// <summary>
    /// Field 1; entries are the game server's shared battle hero message. The list is read-only, so
    /// deserializing appends to it and it is never null.
    /// </summary>
    private readonly global::System.Collections.Generic.List<global::soldaNia.mProject.gameServer.protos.Sm_Common_Battle_Hero> _teamAHeroList = new global::System.Collections.Generic.List<global::soldaNia.mProject.gameServer.protos.Sm_Common_Battle_Hero>();
    [global::ProtoBuf.ProtoMember(1, Name=@"teamAHeroList", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<global::soldaNia.mProject.gameServer.protos.Sm_Common_Battle_Hero> teamAHeroList
    {
      get { return _teamAHeroList; }
    }
  
    /// <summary>
    /// Field 2, the other side, built the same way as teamAHeroList.
    /// </summary>
    private readonly global::System.Collections.Generic.List<global::soldaNia.mProject.gameServer.protos.Sm_Common_Battle_Hero> _teamBHeroList = new global::System.Collections.Generic.List<global::soldaNia.mProject.gameServer.protos.Sm_Common_Battle_Hero>();
    [global::ProtoBuf.ProtoMember(2, Name=@"teamBHeroList", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<global::soldaNia.mProject.gameServer.protos.Sm_Common_Battle_Hero> teamBHeroList
    {
      get { return _teamBHeroList; }
    }
  
    /// <summary>
    /// Floats use protobuf's fixed 32-bit encoding; with IsRequired false and a DefaultValue of 0,
    /// protobuf-net skips writing a 0.
    /// </summary>
    private float _timeLimit = default(float);
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"timeLimit", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    [global::System.ComponentModel.DefaultValue(default(float))]
    public float timeLimit
    {
      get { return _timeLimit; }
      set { _timeLimit = value; }
    }
    private float _timeScale = default(float);
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"timeScale", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    [global::System.ComponentModel.DefaultValue(default(float))]
    public float timeScale
    {
      get { return _timeScale; }
      set { _timeScale = value; }
    }
    /// <summary>
    /// TwosComplement is a plain varint, so a negative id costs ten bytes on the wire.
    /// </summary>
    private int _sceneId = default(int);
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"sceneId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int sceneId
    {
      get { return _sceneId; }
      set { _sceneId = value; }
    }
    private float _cpA = default(float);
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"cpA", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    [global::System.ComponentModel.DefaultValue(default(float))]
    public float cpA
    {
      get { return _cpA; }
      set { _cpA = value; }
    }
    private float _cpB = default(float);
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"cpB", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    [global::System.ComponentModel.DefaultValue(default(float))]
    public float cpB
    {
      get { return _cpB; }
      set { _cpB = value; }
    }
    /// <summary>
    /// Each entry pairs a table name with its text; list order is the order on the wire.
    /// </summary>
    private readonly global::System.Collections.Generic.List<Sm_BEX_TableData> _tableData = new global::System.Collections.Generic.List<Sm_BEX_TableData>();
    [global::ProtoBuf.ProtoMember(8, Name=@"tableData", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<Sm_BEX_TableData> tableData
    {
      get { return _tableData; }
    }
  
    /// <summary>
    /// Null by default, and a null string is left out when serialized.
    /// </summary>
    private string _extendField = null;
    [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"extendField", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public string extendField
    {
      get { return _extendField; }
      set { _extendField = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
