/*
 * Defines a protobuf-net message with a required action, an optional guideId and a required
 * resultCode, numbered 1, 2 and 3. protobuf-net writes fields in number order, so resultCode goes
 * out last even though it is declared after guideId.
 */
using System;
using soldaNia.mProject.gameServer.protos;
using ProtoBuf;

namespace soldaNia.mProject.gameServer.protos {
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Sm_NewPlayerGuides")]
  public partial class Sm_NewPlayerGuides : global::ProtoBuf.IExtensible
  {
    private Sm_NewPlayerGuides.Action _action;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"action", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public Sm_NewPlayerGuides.Action action
    {
      get { return _action; }
      set { _action = value; }
    }
    private int _guideId = default(int);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"guideId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int guideId
    {
      get { return _guideId; }
      set { _guideId = value; }
    }
    private int _resultCode;
    /// <summary>
    /// Required, so it is written even when it is 0, unlike guideId, which is omitted at 0.
    /// </summary>
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"resultCode", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int resultCode
    {
      get { return _resultCode; }
      set { _resultCode = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  
    [global::ProtoBuf.ProtoContract(Name=@"Action")]
    public enum Action
    {
      
      [global::ProtoBuf.ProtoEnum(Name=@"RESP_SYNC_ALL", Value=1)]
      RESP_SYNC_ALL = 1,
            
      /// <summary>
      /// As in Cm_NewPlayerGuides.Action, value 2 is unused. The two enums' numbers 1 and 3 line
      /// up, so a cast between them keeps the meaning of each position.
      /// </summary>
      [global::ProtoBuf.ProtoEnum(Name=@"RESP_COMPLETE", Value=3)]
      RESP_COMPLETE = 3
    }
  
  }
  
}
