/*
 * Defines one protobuf-net message for the cavern feature. It holds an action code plus optional
 * fields for a stage, a fight outcome, two hero id lists, a timestamp and a check value. The type
 * holds no logic and does not tie any field to a particular action, so which fields matter is up
 * to the code that fills and reads it.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
namespace soldaNia.mProject.gameServer.protos
{
  [Serializable, ProtoContract(Name=@"Cm_MysteryCavern")]
  public partial class Cm_MysteryCavern : IExtensible
  {
    public Cm_MysteryCavern() {}
    
    private Cm_MysteryCavern.Action _action;
    /// <summary>
    /// Required field 1, written even when unset. An unset instance holds 0, which is not an Action
    /// member because the enum starts at 1.
    /// </summary>
    [ProtoMember(1, IsRequired = true, Name=@"action", DataFormat = DataFormat.TwosComplement)]
    public Cm_MysteryCavern.Action action
    {
      get { return _action; }
      set { _action = value; }
    }
    private int _stageId;
    [ProtoMember(2, IsRequired = false, Name=@"stageId", DataFormat = DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int stageId
    {
      get { return _stageId; }
      set { _stageId = value; }
    }
    private bool _isWin;
    /// <summary>
    /// Optional bool with default false, so only a true isWin is written. A false value and an
    /// omitted field look the same to the reader.
    /// </summary>
    [ProtoMember(3, IsRequired = false, Name=@"isWin", DataFormat = DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(bool))]
    public bool isWin
    {
      get { return _isWin; }
      set { _isWin = value; }
    }
    private int _dieNumber;
    /// <summary>
    /// dieNumber and usedTime are optional ints dropped when zero. As plain varints, a negative
    /// value costs ten bytes.
    /// </summary>
    [ProtoMember(4, IsRequired = false, Name=@"dieNumber", DataFormat = DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int dieNumber
    {
      get { return _dieNumber; }
      set { _dieNumber = value; }
    }
    private int _usedTime;
    [ProtoMember(5, IsRequired = false, Name=@"usedTime", DataFormat = DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int usedTime
    {
      get { return _usedTime; }
      set { _usedTime = value; }
    }
    private readonly List<int> _deadHeroesId = new List<int>();
    /// <summary>
    /// Unpacked repeated ints: each dead hero id gets its own tag 6 entry, and this read-only list
    /// is appended to on read.
    /// </summary>
    [ProtoMember(6, Name=@"deadHeroesId", DataFormat = DataFormat.TwosComplement)]
    public List<int> deadHeroesId
    {
      get { return _deadHeroesId; }
    }
  
    private readonly List<int> _heroId = new List<int>();
    /// <summary>
    /// Same encoding as deadHeroesId but under tag 7. The two lists are independent, and nothing
    /// here checks one against the other.
    /// </summary>
    [ProtoMember(7, Name=@"heroId", DataFormat = DataFormat.TwosComplement)]
    public List<int> heroId
    {
      get { return _heroId; }
    }
  
    private long _timestamp;
    /// <summary>
    /// A long, so values past int.MaxValue fit. Zero is the default and is not sent.
    /// </summary>
    [ProtoMember(8, IsRequired = false, Name=@"timestamp", DataFormat = DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long timestamp
    {
      get { return _timestamp; }
      set { _timestamp = value; }
    }
    private int _checkCode;
    /// <summary>
    /// Optional int: a check value of 0 is not written, so the reader sees 0 either way.
    /// </summary>
    [ProtoMember(9, IsRequired = false, Name=@"checkCode", DataFormat = DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int checkCode
    {
      get { return _checkCode; }
      set { _checkCode = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    
    /// <summary>
    /// Wire values run from 1 to 10. No member has 0, so the field's default value lies outside
    /// this list.
    /// </summary>
    [ProtoContract(Name=@"Action")]
    public enum Action
    {
            
      [ProtoEnum(Name=@"SYNC", Value=1)]
      SYNC = 1,
            
      [ProtoEnum(Name=@"START_FIGHT", Value=2)]
      START_FIGHT = 2,
            
      [ProtoEnum(Name=@"END_FIGHT", Value=3)]
      END_FIGHT = 3,
            
      [ProtoEnum(Name=@"BUY_REST_TIMES", Value=4)]
      BUY_REST_TIMES = 4,
            
      [ProtoEnum(Name=@"SWEEP", Value=5)]
      SWEEP = 5,
            
      [ProtoEnum(Name=@"FINISH_SWEEP", Value=6)]
      FINISH_SWEEP = 6,
            
      [ProtoEnum(Name=@"STOP_SWEEP", Value=7)]
      STOP_SWEEP = 7,
            
      [ProtoEnum(Name=@"TOTALS", Value=8)]
      TOTALS = 8,
            
      [ProtoEnum(Name=@"BUY_CHALLENGE_TIMES", Value=9)]
      BUY_CHALLENGE_TIMES = 9,
            
      [ProtoEnum(Name=@"RESET", Value=10)]
      RESET = 10
    }
  
  }
}
