/*
 * Defines a protobuf-net message that carries an action code and a result code, both written even
 * at zero. It also carries an optional hero number, a point count and a 64-bit time value, which
 * are dropped when they are zero. Its Action values 1 to 4 equal those of Cm_NewBarracks.Action,
 * so an integer cast maps one onto the other. Reading a message with an optional field absent
 * leaves that property at zero.
 */
using System;
using soldaNia.mProject.gameServer.protos;
using ProtoBuf;

namespace soldaNia.mProject.gameServer.protos {
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Sm_NewBarracks")]
  public partial class Sm_NewBarracks : global::ProtoBuf.IExtensible
  {
    private Sm_NewBarracks.Action _action;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"action", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public Sm_NewBarracks.Action action
    {
      get { return _action; }
      set { _action = value; }
    }
    private int _resultCode;
    /// <summary>
    /// Required, so a zero result code is still written: one key byte and one value byte, two bytes
    /// in all. A negative code would take ten value bytes.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"resultCode", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int resultCode
    {
      get { return _resultCode; }
      set { _resultCode = value; }
    }
    private int _heroId = default(int);
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"heroId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int heroId
    {
      get { return _heroId; }
      set { _heroId = value; }
    }
    private int _skillPoint = default(int);
    /// <summary>
    /// Optional with a default of zero, so a zero point count is not sent and reads back as zero.
    /// </summary>
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"skillPoint", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int skillPoint
    {
      get { return _skillPoint; }
      set { _skillPoint = value; }
    }
    private long _nextAddSkillPointTime = default(long);
    /// <summary>
    /// A long varint. Zero counts as absent on the wire, so a receiver cannot tell an unset time
    /// from a time of zero.
    /// </summary>
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"nextAddSkillPointTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long nextAddSkillPointTime
    {
      get { return _nextAddSkillPointTime; }
      set { _nextAddSkillPointTime = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  
    /// <summary>
    /// Response numbers 1 to 4, each written as one varint byte.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name=@"Action")]
    public enum Action
    {
      
      [global::ProtoBuf.ProtoEnum(Name=@"RESP_SYNC_ALL", Value=1)]
      RESP_SYNC_ALL = 1,
            
      [global::ProtoBuf.ProtoEnum(Name=@"RESP_UP_SOLDIER_LEVEL", Value=2)]
      RESP_UP_SOLDIER_LEVEL = 2,
            
      [global::ProtoBuf.ProtoEnum(Name=@"RESP_ADD_SOLDIER", Value=3)]
      RESP_ADD_SOLDIER = 3,
            
      [global::ProtoBuf.ProtoEnum(Name=@"RESP_BUY_TIMES", Value=4)]
      RESP_BUY_TIMES = 4
    }
  
  }
  
}
