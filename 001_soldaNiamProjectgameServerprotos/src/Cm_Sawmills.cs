/*
 * A protobuf-net message with a required Action code and an optional buildingId, which is left out
 * of the encoded bytes while it is 0. Its Action numbers line up with Sm_Sawmills.Action: SYNC and
 * RESP_SYNC are both 1, and REVENUE and RESP_REVENUE are both 2.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace soldaNia.mProject.gameServer.protos
{
  [global::ProtoBuf.ProtoContract(Name=@"Cm_Sawmills")]
[global::System.Serializable]
public class Cm_Sawmills : global::ProtoBuf.IExtensible
{
    private soldaNia.mProject.gameServer.protos.Cm_Sawmills.Action _action;
    private int _buildingId = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"action", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public soldaNia.mProject.gameServer.protos.Cm_Sawmills.Action action
    {
        get { return _action; }
        set { _action = value; }
    }
    /// <summary>
    /// TwosComplement here means a plain varint. A small positive id such as 12 takes one byte,
    /// while any negative id would take ten.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"buildingId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int buildingId
    {
        get { return _buildingId; }
        set { _buildingId = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    [global::ProtoBuf.ProtoContract(Name=@"Action")]
        public enum Action
        {
            
            [global::ProtoBuf.ProtoEnum(Name=@"SYNC", Value=1)]
            SYNC = 1,
            
            [global::ProtoBuf.ProtoEnum(Name=@"REVENUE", Value=2)]
            REVENUE = 2
        }
  
}
}
