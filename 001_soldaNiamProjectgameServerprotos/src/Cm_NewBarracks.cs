/*
 * Defines a protobuf-net message that carries a required action code and an optional hero number,
 * written as field numbers 1 and 2. The action field is written even at its default. heroId is
 * left off the wire when it is zero, and reading a message without it leaves zero. The Action
 * values 1 to 4 equal the numbers in Sm_NewBarracks.Action, so an integer cast maps one enum onto
 * the other.
 */
using System;
using soldaNia.mProject.gameServer.protos;
using ProtoBuf;

namespace soldaNia.mProject.gameServer.protos {
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Cm_NewBarracks")]
  public partial class Cm_NewBarracks : global::ProtoBuf.IExtensible
  {
    private Cm_NewBarracks.Action _action;
    /// <summary>
    /// IsRequired makes the serializer write this field even at its default, as a varint of the
    /// enum's integer value.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"action", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public Cm_NewBarracks.Action action
    {
      get { return _action; }
      set { _action = value; }
    }
    private int _heroId = default(int);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"heroId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int heroId
    {
      get { return _heroId; }
      set { _heroId = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  
    [global::ProtoBuf.ProtoContract(Name=@"Action")]
    public enum Action
    {
      
      [global::ProtoBuf.ProtoEnum(Name=@"SYNC_ALL", Value=1)]
      SYNC_ALL = 1,
            
      [global::ProtoBuf.ProtoEnum(Name=@"UP_SOLDIER_LEVEL", Value=2)]
      UP_SOLDIER_LEVEL = 2,
            
      [global::ProtoBuf.ProtoEnum(Name=@"ADD_SOLDIER", Value=3)]
      ADD_SOLDIER = 3,
            
      [global::ProtoBuf.ProtoEnum(Name=@"BUY_TIMES", Value=4)]
      BUY_TIMES = 4
    }
  
  }
  
}
