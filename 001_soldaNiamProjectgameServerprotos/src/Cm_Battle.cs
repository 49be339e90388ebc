/*
 * Protobuf-net message contracts for a battle exchange, with no logic beyond storing fields. A
 * Cm_Battle carries an In_BattleScriptCreateRequest_BT, which holds attacking and defending
 * HeroInstance_BT lists. A Sm_BATTLE carries an In_BattleScriptCreateResponse_BT, whose
 * Cm_BEX_Data_BT holds the result code, winning side, the two final Cm_BEX_TeamState_BT snapshots
 * and a script byte payload. Each type keeps an extension object so fields it does not know
 * survive a decode and re-encode. On the wire only the ProtoMember tag numbers identify a field,
 * so property names can change but tag numbers cannot without breaking peers.
 */
using System;
using ProtoBuf;
using System.Collections.Generic;
using System.ComponentModel;

namespace soldaNia.mProject.gameServer.protos
{
    /// <summary>
    /// Outgoing battle message. Fields tagged IsRequired are always written, even when they hold 0.
    /// Optional fields are skipped when they equal their DefaultValue, and the receiver then falls
    /// back to the same field initializer.
    /// </summary>
    [Serializable, ProtoContract(Name=@"Cm_Battle")]
  public class Cm_Battle : IExtensible
  {
    public Cm_Battle() {}
    
    /// <summary>
    /// Declared required, so it is always encoded. A new instance starts at 0, which no member of
    /// Action names; BATTLE (1) is the only named value.
    /// </summary>
    private Cm_Battle.Action _action;
    [ProtoMember(1, IsRequired = true, Name=@"action", DataFormat = DataFormat.TwosComplement)]
    public Cm_Battle.Action action
    {
      get { return _action; }
      set { _action = value; }
    }
    /// <summary>
    /// Raw bytes, sent as a length-prefixed field as-is; the contract applies no text encoding.
    /// </summary>
    private byte[] _playerId;
    [ProtoMember(2, IsRequired = true, Name=@"playerId", DataFormat = DataFormat.Default)]
    public byte[] playerId
    {
      get { return _playerId; }
      set { _playerId = value; }
    }
    /// <summary>
    /// Nested message written under tag 3. Its own optional and repeated fields follow the rules
    /// noted on In_BattleScriptCreateRequest_BT.
    /// </summary>
    private In_BattleScriptCreateRequest_BT _battleRequest;
    [ProtoMember(3, IsRequired = true, Name=@"battleRequest", DataFormat = DataFormat.Default)]
    public In_BattleScriptCreateRequest_BT battleRequest
    {
      get { return _battleRequest; }
      set { _battleRequest = value; }
    }
    /// <summary>
    /// Optional with a default of 0. A timeLimit of 0 is never put on the wire, and a receiver
    /// reading no tag 4 keeps 0 from this initializer, so 0 round-trips without costing any bytes.
    /// </summary>
    private int _timeLimit = default(int);
    [DefaultValue(default(int))]
    [ProtoMember(4, IsRequired = false, Name=@"timeLimit", DataFormat = DataFormat.TwosComplement)]
    public int timeLimit
    {
      get { return _timeLimit; }
      set { _timeLimit = value; }
    }
    /// <summary>
    /// FixedSize makes the float take exactly 4 bytes plus its tag whenever it is written. A value
    /// of 0.0 matches the default and is omitted.
    /// </summary>
    private float _timeScale = default(float);
    [DefaultValue(default(float))]
    [ProtoMember(5, IsRequired = false, Name=@"timeScale", DataFormat = DataFormat.FixedSize)]
    public float timeScale
    {
      get { return _timeScale; }
      set { _timeScale = value; }
    }
    /// <summary>
    /// TwosComplement is a plain varint. Small non-negative values take one or two bytes, but a
    /// negative int is sign-extended and takes 10 bytes.
    /// </summary>
    private int _fightType;
    [ProtoMember(6, IsRequired = true, Name=@"fightType", DataFormat = DataFormat.TwosComplement)]
    public int fightType
    {
      get { return _fightType; }
      set { _fightType = value; }
    }
    /// <summary>
    /// Required byte field under tag 7, separate from playerId under tag 2. Both are carried
    /// independently.
    /// </summary>
    private byte[] _playerIdBe;
    [ProtoMember(7, IsRequired = true, Name=@"playerIdBe", DataFormat = DataFormat.Default)]
    public byte[] playerIdBe
    {
      get { return _playerIdBe; }
      set { _playerIdBe = value; }
    }
    /// <summary>
    /// Required 64-bit varint, so it is written even when 0. Its unit is not fixed by this
    /// contract.
    /// </summary>
    private long _beginTime;
    [ProtoMember(8, IsRequired = true, Name=@"beginTime", DataFormat = DataFormat.TwosComplement)]
    public long beginTime
    {
      get { return _beginTime; }
      set { _beginTime = value; }
    }
    /// <summary>
    /// Optional int whose initializer and DefaultValue agree at 0. If one of them changed alone, a
    /// 0 sent by one side could come back as a different value on the other.
    /// </summary>
    private int _battleType = default(int);
    [DefaultValue(default(int))]
    [ProtoMember(9, IsRequired = false, Name=@"battleType", DataFormat = DataFormat.TwosComplement)]
    public int battleType
    {
      get { return _battleType; }
      set { _battleType = value; }
    }
    /// <summary>
    /// Optional nested message that defaults to null. A null reference is not written, and the
    /// property stays null on the receiver when tag 10 is absent.
    /// </summary>
    private PvpSimplePlayer_BT _pvpSimplePlayer_BT = default(PvpSimplePlayer_BT);
    [DefaultValue(default(PvpSimplePlayer_BT))]
    [ProtoMember(10, IsRequired = false, Name=@"pvpSimplePlayer_BT", DataFormat = DataFormat.Default)]
    public PvpSimplePlayer_BT pvpSimplePlayer_BT
    {
      get { return _pvpSimplePlayer_BT; }
      set { _pvpSimplePlayer_BT = value; }
    }
    /// <summary>
    /// Same null-when-absent rule as the field above, under tag 11.
    /// </summary>
    private EnemyInfo_BT _enemyInfo = default(EnemyInfo_BT);
    [DefaultValue(default(EnemyInfo_BT))]
    [ProtoMember(11, IsRequired = false, Name=@"enemyInfo", DataFormat = DataFormat.Default)]
    public EnemyInfo_BT enemyInfo
    {
      get { return _enemyInfo; }
      set { _enemyInfo = value; }
    }
    /// <summary>
    /// Optional int under tag 12. It is omitted at 0 and read back as 0 when absent.
    /// </summary>
    private int _chipId = default(int);
    [DefaultValue(default(int))]
    [ProtoMember(12, IsRequired = false, Name=@"chipId", DataFormat = DataFormat.TwosComplement)]
    public int chipId
    {
      get { return _chipId; }
      set { _chipId = value; }
    }
    /// <summary>
    /// Storage for fields that arrive with tag numbers this class does not declare. protobuf-net
    /// writes them out again on re-serialization, so an older build can relay newer data.
    /// </summary>
    private IExtension extensionObject;
    /// <summary>
    /// Explicit IExtensible implementation. Extensible.GetExtensionObject creates the store lazily
    /// in extensionObject when createIfMissing is true.
    /// </summary>
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  
      /// <summary>
      /// Nested enum serialized by its declared Value. Decoding a number with no matching member is
      /// not covered by this type.
      /// </summary>
      [ProtoContract(Name=@"Action")]
      public enum Action
      {
            
        [ProtoEnum(Name=@"BATTLE", Value=1)]
        BATTLE = 1
      }
  
  }

	
    /// <summary>
    /// Reply message that pairs with Cm_Battle. Its tag numbering is its own: fightType is tag 3
    /// here but tag 6 in Cm_Battle, so bytes of one type cannot be decoded as the other.
    /// </summary>
    [Serializable, ProtoContract(Name=@"Sm_BATTLE")]
  public class Sm_BATTLE : IExtensible
  {
    public Sm_BATTLE() {}
    
    /// <summary>
    /// Required, so always written. Like Cm_Battle.action, it starts at 0 while RSEP_BATTLE (1) is
    /// the only named value.
    /// </summary>
    private Sm_BATTLE.Action _action;
    [ProtoMember(1, IsRequired = true, Name=@"action", DataFormat = DataFormat.TwosComplement)]
    public Sm_BATTLE.Action action
    {
      get { return _action; }
      set { _action = value; }
    }
    private byte[] _playerId;
    [ProtoMember(2, IsRequired = true, Name=@"playerId", DataFormat = DataFormat.Default)]
    public byte[] playerId
    {
      get { return _playerId; }
      set { _playerId = value; }
    }
    /// <summary>
    /// Required varint under tag 3. A negative value still costs 10 bytes, because TwosComplement
    /// does not zigzag-encode.
    /// </summary>
    private int _fightType;
    [ProtoMember(3, IsRequired = true, Name=@"fightType", DataFormat = DataFormat.TwosComplement)]
    public int fightType
    {
      get { return _fightType; }
      set { _fightType = value; }
    }
    /// <summary>
    /// Required nested message under tag 4. It holds the battle result data described on
    /// Cm_BEX_Data_BT.
    /// </summary>
    private In_BattleScriptCreateResponse_BT _response;
    [ProtoMember(4, IsRequired = true, Name=@"response", DataFormat = DataFormat.Default)]
    public In_BattleScriptCreateResponse_BT response
    {
      get { return _response; }
      set { _response = value; }
    }
    /// <summary>
    /// Required byte field under tag 5. It is the counterpart of Cm_Battle's tag 7 field with the
    /// same name.
    /// </summary>
    private byte[] _playerIdBe;
    [ProtoMember(5, IsRequired = true, Name=@"playerIdBe", DataFormat = DataFormat.Default)]
    public byte[] playerIdBe
    {
      get { return _playerIdBe; }
      set { _playerIdBe = value; }
    }
    private long _beginTime;
    [ProtoMember(6, IsRequired = true, Name=@"beginTime", DataFormat = DataFormat.TwosComplement)]
    public long beginTime
    {
      get { return _beginTime; }
      set { _beginTime = value; }
    }
    /// <summary>
    /// Attribute order around a property has no effect. ProtoMember and DefaultValue together give
    /// the same skip-when-0 behaviour as in Cm_Battle.
    /// </summary>
    private int _battleType = default(int);
    [ProtoMember(7, IsRequired = false, Name=@"battleType", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int battleType
    {
      get { return _battleType; }
      set { _battleType = value; }
    }
    /// <summary>
    /// Optional nested message under tag 8, left null when the sender omits it.
    /// </summary>
    private PvpSimplePlayer_BT _pvpSimplePlayer_BT = default(PvpSimplePlayer_BT);
    [ProtoMember(8, IsRequired = false, Name=@"pvpSimplePlayer_BT", DataFormat = DataFormat.Default)]
    [DefaultValue(default(PvpSimplePlayer_BT))]
    public PvpSimplePlayer_BT pvpSimplePlayer_BT
    {
      get { return _pvpSimplePlayer_BT; }
      set { _pvpSimplePlayer_BT = value; }
    }
    private EnemyInfo_BT _enemyInfo = default(EnemyInfo_BT);
    [ProtoMember(9, IsRequired = false, Name=@"enemyInfo", DataFormat = DataFormat.Default)]
    [DefaultValue(default(EnemyInfo_BT))]
    public EnemyInfo_BT enemyInfo
    {
      get { return _enemyInfo; }
      set { _enemyInfo = value; }
    }
    /// <summary>
    /// Unlike the others, this field has no initializer, but an int field is 0 by default anyway,
    /// so it still matches the DefaultValue of 0.
    /// </summary>
    private int _chipId;
    [ProtoMember(10, IsRequired = false, Name=@"chipId", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int chipId
    {
      get { return _chipId; }
      set { _chipId = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  
      /// <summary>
      /// Separate enum type from Cm_Battle.Action, although both carry wire value 1.
      /// </summary>
      [ProtoContract(Name=@"Action")]
      public enum Action
      {
            
        [ProtoEnum(Name=@"RSEP_BATTLE", Value=1)]
        RSEP_BATTLE = 1
      }
  
  }

	
    /// <summary>
    /// Wrapper with a single optional member. An empty wrapper encodes to zero bytes, and
    /// cm_BEX_Data then reads back as null.
    /// </summary>
    [Serializable, ProtoContract(Name=@"In_BattleScriptCreateResponse_BT")]
  public class In_BattleScriptCreateResponse_BT : IExtensible
  {
    public In_BattleScriptCreateResponse_BT() {}
    
    /// <summary>
    /// Null when absent, so a reader has to check it before touching the result fields.
    /// </summary>
    private Cm_BEX_Data_BT _cm_BEX_Data = default(Cm_BEX_Data_BT);
    [DefaultValue(default(Cm_BEX_Data_BT))]
    [ProtoMember(1, IsRequired = false, Name=@"cm_BEX_Data", DataFormat = DataFormat.Default)]
    public Cm_BEX_Data_BT cm_BEX_Data
    {
      get { return _cm_BEX_Data; }
      set { _cm_BEX_Data = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

	
    /// <summary>
    /// Battle outcome. Every field is optional, so a message carrying only resultCode and
    /// errorMessage is valid and leaves the team snapshots null.
    /// </summary>
    [Serializable, ProtoContract(Name=@"Cm_BEX_Data_BT")]
  public class Cm_BEX_Data_BT : IExtensible
  {
    public Cm_BEX_Data_BT() {}
    
    /// <summary>
    /// A resultCode of 0 is the default and is omitted from the wire. A non-zero code such as 3
    /// costs one tag byte plus one value byte.
    /// </summary>
    private int _resultCode = default(int);
    [DefaultValue(default(int))]
    [ProtoMember(1, IsRequired = false, Name=@"resultCode", DataFormat = DataFormat.TwosComplement)]
    public int resultCode
    {
      get { return _resultCode; }
      set { _resultCode = value; }
    }
    /// <summary>
    /// Message text carried as raw bytes. The character encoding is left to the sender and the
    /// reader.
    /// </summary>
    private byte[] _errorMessage = default(byte[]);
    [DefaultValue(default(byte[]))]
    [ProtoMember(2, IsRequired = false, Name=@"errorMessage", DataFormat = DataFormat.Default)]
    public byte[] errorMessage
    {
      get { return _errorMessage; }
      set { _errorMessage = value; }
    }
    /// <summary>
    /// The initializer and DefaultValue are both NONE, so a NONE winner is never sent and a missing
    /// tag 3 reads back as NONE. Any other side is sent as its numeric enum value.
    /// </summary>
    private BATTLE_SIDE_BT _winSide = BATTLE_SIDE_BT.NONE;
    [DefaultValue(BATTLE_SIDE_BT.NONE)]
    [ProtoMember(3, IsRequired = false, Name=@"winSide", DataFormat = DataFormat.TwosComplement)]
    public BATTLE_SIDE_BT winSide
    {
      get { return _winSide; }
      set { _winSide = value; }
    }
    /// <summary>
    /// Final state of one team. The next field, tag 5, has the same type for the other team, and
    /// each is null when not sent.
    /// </summary>
    private Cm_BEX_TeamState_BT _finalTeamA = default(Cm_BEX_TeamState_BT);
    [DefaultValue(default(Cm_BEX_TeamState_BT))]
    [ProtoMember(4, IsRequired = false, Name=@"finalTeamA", DataFormat = DataFormat.Default)]
    public Cm_BEX_TeamState_BT finalTeamA
    {
      get { return _finalTeamA; }
      set { _finalTeamA = value; }
    }
    private Cm_BEX_TeamState_BT _finalTeamB = default(Cm_BEX_TeamState_BT);
    [DefaultValue(default(Cm_BEX_TeamState_BT))]
    [ProtoMember(5, IsRequired = false, Name=@"finalTeamB", DataFormat = DataFormat.Default)]
    public Cm_BEX_TeamState_BT finalTeamB
    {
      get { return _finalTeamB; }
      set { _finalTeamB = value; }
    }
    /// <summary>
    /// Opaque payload under tag 6. protobuf-net does not interpret its contents.
    /// </summary>
    private byte[] _battleScript = default(byte[]);
    [DefaultValue(default(byte[]))]
    [ProtoMember(6, IsRequired = false, Name=@"battleScript", DataFormat = DataFormat.Default)]
    public byte[] battleScript
    {
      get { return _battleScript; }
      set { _battleScript = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

	
    /// <summary>
    /// Battle setup data. The two hero lists are read-only references, so callers fill them with
    /// Add rather than assigning a new list.
    /// </summary>
    [Serializable, ProtoContract(Name=@"In_BattleScriptCreateRequest_BT")]
  public class In_BattleScriptCreateRequest_BT : IExtensible
  {
    public In_BattleScriptCreateRequest_BT() {}
    
    /// <summary>
    /// Optional scene number. 0 is omitted and read back as 0.
    /// </summary>
    private int _sceneId = default(int);
    [ProtoMember(1, IsRequired = false, Name=@"sceneId", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int sceneId
    {
      get { return _sceneId; }
      set { _sceneId = value; }
    }
    /// <summary>
    /// Reuses the Cm_BEX_TeamState_BT shape found in the result, so a team snapshot from one
    /// battle's output fits directly into the next request.
    /// </summary>
    private Cm_BEX_TeamState_BT _finalTeam_Last_winner = default(Cm_BEX_TeamState_BT);
    [DefaultValue(default(Cm_BEX_TeamState_BT))]
    [ProtoMember(2, IsRequired = false, Name=@"finalTeam_Last_winner", DataFormat = DataFormat.Default)]
    public Cm_BEX_TeamState_BT finalTeam_Last_winner
    {
      get { return _finalTeam_Last_winner; }
      set { _finalTeam_Last_winner = value; }
    }
    /// <summary>
    /// Follows the same NONE-default rule as winSide. When no previous winner is set, nothing is
    /// written for tag 3.
    /// </summary>
    private BATTLE_SIDE_BT _battleSide_Last_winner = BATTLE_SIDE_BT.NONE;
    [ProtoMember(3, IsRequired = false, Name=@"battleSide_Last_winner", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(BATTLE_SIDE_BT.NONE)]
    public BATTLE_SIDE_BT battleSide_Last_winner
    {
      get { return _battleSide_Last_winner; }
      set { _battleSide_Last_winner = value; }
    }
    /// <summary>
    /// Repeated field with one tag-4 entry per element, and an empty list writes nothing. On
    /// decode, protobuf-net adds items to this existing list, so decoding into an instance that
    /// already has heroes adds the new ones after the old.
    /// </summary>
    private readonly List<HeroInstance_BT> _heroInstance_Attack = new List<HeroInstance_BT>();
    [ProtoMember(4, Name=@"heroInstance_Attack", DataFormat = DataFormat.Default)]
    public List<HeroInstance_BT> heroInstance_Attack
    {
      get { return _heroInstance_Attack; }
    }
  
    /// <summary>
    /// Same repeated and append behaviour as the attack list, under tag 5.
    /// </summary>
    private readonly List<HeroInstance_BT> _heroInstance_Defend = new List<HeroInstance_BT>();
    [ProtoMember(5, Name=@"heroInstance_Defend", DataFormat = DataFormat.Default)]
    public List<HeroInstance_BT> heroInstance_Defend
    {
      get { return _heroInstance_Defend; }
    }
  
    /// <summary>
    /// Optional opaque bytes under tag 6. A null value is not written.
    /// </summary>
    private byte[] _extendField = default(byte[]);
    [DefaultValue(default(byte[]))]
    [ProtoMember(6, IsRequired = false, Name=@"extendField", DataFormat = DataFormat.Default)]
    public byte[] extendField
    {
      get { return _extendField; }
      set { _extendField = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

	
    /// <summary>
    /// One hero's full setup for the request: scalar stats, three repeated lists and an optional
    /// nested soldier block. Each scalar left at 0 costs no bytes.
    /// </summary>
    [Serializable, ProtoContract(Name=@"HeroInstance_BT")]
  public class HeroInstance_BT : IExtensible
  {
    public HeroInstance_BT() {}
    
    private int _id = default(int);
    [ProtoMember(1, IsRequired = false, Name=@"id", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int id
    {
      get { return _id; }
      set { _id = value; }
    }
    private int _level = default(int);
    [ProtoMember(2, IsRequired = false, Name=@"level", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int level
    {
      get { return _level; }
      set { _level = value; }
    }
    private int _starLevel = default(int);
    [DefaultValue(default(int))]
    [ProtoMember(3, IsRequired = false, Name=@"starLevel", DataFormat = DataFormat.TwosComplement)]
    public int starLevel
    {
      get { return _starLevel; }
      set { _starLevel = value; }
    }
    private int _heroClassLevel = default(int);
    [ProtoMember(4, IsRequired = false, Name=@"heroClassLevel", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int heroClassLevel
    {
      get { return _heroClassLevel; }
      set { _heroClassLevel = value; }
    }
    private int _battleValue = default(int);
    [DefaultValue(default(int))]
    [ProtoMember(5, IsRequired = false, Name=@"battleValue", DataFormat = DataFormat.TwosComplement)]
    public int battleValue
    {
      get { return _battleValue; }
      set { _battleValue = value; }
    }
    /// <summary>
    /// Repeated pairs of id and level, kept in the order they were added. Nothing here stops the
    /// same skill id from appearing twice.
    /// </summary>
    private readonly List<SkillIdMaptoLevel_BT> _skillIdMaptoLevel = new List<SkillIdMaptoLevel_BT>();
    [ProtoMember(6, Name=@"skillIdMaptoLevel", DataFormat = DataFormat.Default)]
    public List<SkillIdMaptoLevel_BT> skillIdMaptoLevel
    {
      get { return _skillIdMaptoLevel; }
    }
  
    /// <summary>
    /// Repeated attribute entries. As with the skill list, order is kept and duplicate attrType
    /// values are not merged.
    /// </summary>
    private readonly List<HeroAttrType_BT> _attrToValue = new List<HeroAttrType_BT>();
    [ProtoMember(7, Name=@"attrToValue", DataFormat = DataFormat.Default)]
    public List<HeroAttrType_BT> attrToValue
    {
      get { return _attrToValue; }
    }
  
    /// <summary>
    /// Optional nested soldier data. It is null when absent, and a present but empty instance
    /// encodes to a zero-length field.
    /// </summary>
    private SoliderInstance_BT _soliderInstance = default(SoliderInstance_BT);
    [DefaultValue(default(SoliderInstance_BT))]
    [ProtoMember(8, IsRequired = false, Name=@"soliderInstance", DataFormat = DataFormat.Default)]
    public SoliderInstance_BT soliderInstance
    {
      get { return _soliderInstance; }
      set { _soliderInstance = value; }
    }
    /// <summary>
    /// Optional int under tag 9, omitted when 0. A negative value would take 10 bytes as a varint.
    /// </summary>
    private int _loc = default(int);
    [ProtoMember(9, IsRequired = false, Name=@"loc", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int loc
    {
      get { return _loc; }
      set { _loc = value; }
    }
    /// <summary>
    /// Optional int under tag 10, omitted at 0.
    /// </summary>
    private int _activeYokeCount = default(int);
    [ProtoMember(10, IsRequired = false, Name=@"activeYokeCount", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int activeYokeCount
    {
      get { return _activeYokeCount; }
      set { _activeYokeCount = value; }
    }
    /// <summary>
    /// Repeated list of MagicEquipment_BT, under tag 11, filled by Add and appended to when
    /// decoded.
    /// </summary>
    private readonly List<MagicEquipment_BT> _magicEquipment = new List<MagicEquipment_BT>();
    [ProtoMember(11, Name=@"magicEquipment", DataFormat = DataFormat.Default)]
    public List<MagicEquipment_BT> magicEquipment
    {
      get { return _magicEquipment; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

	
    /// <summary>
    /// Element type for the skill list: two optional ints that are omitted when 0.
    /// </summary>
    [Serializable, ProtoContract(Name=@"SkillIdMaptoLevel_BT")]
  public class SkillIdMaptoLevel_BT : IExtensible
  {
    public SkillIdMaptoLevel_BT() {}
    
    private int _id = default(int);
    [ProtoMember(1, IsRequired = false, Name=@"id", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int id
    {
      get { return _id; }
      set { _id = value; }
    }
    private int _level = default(int);
    [ProtoMember(2, IsRequired = false, Name=@"level", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int level
    {
      get { return _level; }
      set { _level = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

	
    /// <summary>
    /// Element type for the attribute list: a type number and its value, each omitted when 0.
    /// </summary>
    [Serializable, ProtoContract(Name=@"HeroAttrType_BT")]
  public class HeroAttrType_BT : IExtensible
  {
    public HeroAttrType_BT() {}
    
    private int _attrType = default(int);
    [ProtoMember(1, IsRequired = false, Name=@"attrType", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int attrType
    {
      get { return _attrType; }
      set { _attrType = value; }
    }
    /// <summary>
    /// Inside the setter, value is the implicit setter parameter, so _value = value stores the
    /// incoming number. Other code inside this class must write this.value to reach the property.
    /// </summary>
    private int _value = default(int);
    [ProtoMember(2, IsRequired = false, Name=@"value", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int value
    {
      get { return _value; }
      set { _value = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

	
    /// <summary>
    /// Pairs a Solider_BT description with a count. The nested message is null when absent.
    /// </summary>
    [Serializable, ProtoContract(Name=@"SoliderInstance_BT")]
  public class SoliderInstance_BT : IExtensible
  {
    public SoliderInstance_BT() {}
    
    private Solider_BT _solider = default(Solider_BT);
    [DefaultValue(default(Solider_BT))]
    [ProtoMember(1, IsRequired = false, Name=@"solider", DataFormat = DataFormat.Default)]
    public Solider_BT solider
    {
      get { return _solider; }
      set { _solider = value; }
    }
    /// <summary>
    /// Optional count under tag 2, omitted when 0.
    /// </summary>
    private int _soliderCount = default(int);
    [ProtoMember(2, IsRequired = false, Name=@"soliderCount", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int soliderCount
    {
      get { return _soliderCount; }
      set { _soliderCount = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

	
    /// <summary>
    /// Innermost soldier description, with three optional ints under tags 1 to 3.
    /// </summary>
    [Serializable, ProtoContract(Name=@"Solider_BT")]
  public class Solider_BT : IExtensible
  {
    public Solider_BT() {}
    
    private int _soliderId = default(int);
    [ProtoMember(1, IsRequired = false, Name=@"soliderId", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int soliderId
    {
      get { return _soliderId; }
      set { _soliderId = value; }
    }
    private int _soliderLevel = default(int);
    [ProtoMember(2, IsRequired = false, Name=@"soliderLevel", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int soliderLevel
    {
      get { return _soliderLevel; }
      set { _soliderLevel = value; }
    }
    /// <summary>
    /// Optional int under tag 3, stored separately from SoliderInstance_BT.soliderCount.
    /// </summary>
    private int _addSoliderCount = default(int);
    [ProtoMember(3, IsRequired = false, Name=@"addSoliderCount", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int addSoliderCount
    {
      get { return _addSoliderCount; }
      set { _addSoliderCount = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

	
    /// <summary>
    /// Team snapshot used by both the result data and the next request: a float plus a list of
    /// per-hero states.
    /// </summary>
    [Serializable, ProtoContract(Name=@"Cm_BEX_TeamState_BT")]
  public class Cm_BEX_TeamState_BT : IExtensible
  {
    public Cm_BEX_TeamState_BT() {}
    
    /// <summary>
    /// FixedSize float, written as 4 bytes whenever it is not 0.0.
    /// </summary>
    private float _cp = default(float);
    [ProtoMember(1, IsRequired = false, Name=@"cp", DataFormat = DataFormat.FixedSize)]
    [DefaultValue(default(float))]
    public float cp
    {
      get { return _cp; }
      set { _cp = value; }
    }
    /// <summary>
    /// Repeated hero states, one tag-2 entry each. The order of the list is kept on the wire.
    /// </summary>
    private readonly List<Cm_BEX_HeroState_BT> _heros = new List<Cm_BEX_HeroState_BT>();
    [ProtoMember(2, Name=@"heros", DataFormat = DataFormat.Default)]
    public List<Cm_BEX_HeroState_BT> heros
    {
      get { return _heros; }
    }
  
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

	
    /// <summary>
    /// Per-hero state inside a team snapshot. Every field is an optional int that is omitted when
    /// 0.
    /// </summary>
    [Serializable, ProtoContract(Name=@"Cm_BEX_HeroState_BT")]
  public class Cm_BEX_HeroState_BT : IExtensible
  {
    public Cm_BEX_HeroState_BT() {}
    
    private int _tableId = default(int);
    [ProtoMember(1, IsRequired = false, Name=@"tableId", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int tableId
    {
      get { return _tableId; }
      set { _tableId = value; }
    }
    private int _charId = default(int);
    [ProtoMember(2, IsRequired = false, Name=@"charId", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int charId
    {
      get { return _charId; }
      set { _charId = value; }
    }
    /// <summary>
    /// An hp of 0 is the default and is not written. A reader therefore sees 0 both when the sender
    /// set 0 and when it left the field unset.
    /// </summary>
    private int _hp = default(int);
    [ProtoMember(3, IsRequired = false, Name=@"hp", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int hp
    {
      get { return _hp; }
      set { _hp = value; }
    }
    /// <summary>
    /// Optional int under tag 4. This contract does not tie its value to hp.
    /// </summary>
    private int _maxHp = default(int);
    [DefaultValue(default(int))]
    [ProtoMember(4, IsRequired = false, Name=@"maxHp", DataFormat = DataFormat.TwosComplement)]
    public int maxHp
    {
      get { return _maxHp; }
      set { _maxHp = value; }
    }
    /// <summary>
    /// Optional int under tag 5. Its name is spelled differently from the soliderCount fields
    /// above, and the two are unrelated on the wire.
    /// </summary>
    private int _soldierCount = default(int);
    [ProtoMember(5, IsRequired = false, Name=@"soldierCount", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int soldierCount
    {
      get { return _soldierCount; }
      set { _soldierCount = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

}
