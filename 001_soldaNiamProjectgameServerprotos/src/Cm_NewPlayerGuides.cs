/*
 * Defines a protobuf-net message with a required action code and an optional guide number, written
 * as field numbers 1 and 2. A guideId of zero equals the declared default, so it is left off the
 * wire and reads back as zero. The Action numbers match Sm_NewPlayerGuides.Action.
 */
using System;
using soldaNia.mProject.gameServer.protos;
using ProtoBuf;

namespace soldaNia.mProject.gameServer.protos {
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Cm_NewPlayerGuides")]
  public partial class Cm_NewPlayerGuides : global::ProtoBuf.IExtensible
  {
    private Cm_NewPlayerGuides.Action _action;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"action", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public Cm_NewPlayerGuides.Action action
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
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  
    [global::ProtoBuf.ProtoContract(Name=@"Action")]
    public enum Action
    {
      
      [global::ProtoBuf.ProtoEnum(Name=@"SYNC_ALL", Value=1)]
      SYNC_ALL = 1,
            
      /// <summary>
      /// No member has value 2, so COMPLETE goes on the wire as 3; only the number is encoded, not
      /// the member name or its position.
      /// </summary>
      [global::ProtoBuf.ProtoEnum(Name=@"COMPLETE", Value=3)]
      COMPLETE = 3
    }
  
  }
  
}
