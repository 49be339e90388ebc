/*
 * Wraps a protobuf-net message with a required Action code, a required integer resultCode, a list
 * of Sm_SawmillPojo entries and an optional isSuccess flag. Its actions are the RESP_ counterparts
 * of Cm_Sawmills.Action, with matching numbers for sync (1) and revenue (2), plus
 * RESP_UPGRADE_REVENUE = 3, which has no Cm_Sawmills member.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace soldaNia.mProject.gameServer.protos
{ 
    [global::ProtoBuf.ProtoContract(Name=@"Sm_Sawmills")]
[global::System.Serializable]
public class Sm_Sawmills : global::ProtoBuf.IExtensible
{
    private soldaNia.mProject.gameServer.protos.Sm_Sawmills.Action _action;
    /// <summary>
    /// Decoding appends to this existing list. An empty list writes nothing, so the receiver sees
    /// the same result for an empty list and a missing one.
    /// </summary>
    private readonly global::System.Collections.Generic.List<soldaNia.mProject.gameServer.protos.Sm_SawmillPojo> _sawmillPojo = new global::System.Collections.Generic.List<soldaNia.mProject.gameServer.protos.Sm_SawmillPojo>();
    /// <summary>
    /// Required, so it is encoded even when it is 0. It is a plain int with no enum of codes
    /// declared in this class, unlike Sm_Tavern.ResultCode.
    /// </summary>
    private int _resultCode;
    private bool _isSuccess;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"action", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public soldaNia.mProject.gameServer.protos.Sm_Sawmills.Action action
    {
        get { return _action; }
        set { _action = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"resultCode", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int resultCode
    {
        get { return _resultCode; }
        set { _resultCode = value; }
    }

    [global::ProtoBuf.ProtoMember(3, Name=@"sawmillPojo", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public List<soldaNia.mProject.gameServer.protos.Sm_SawmillPojo> sawmillPojo
    {
        get { return _sawmillPojo; }
    }
  
    /// <summary>
    /// Kept separately from resultCode; nothing in this class ties one value to the other.
    /// </summary>
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"isSuccess", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(bool))]
    public bool isSuccess
    {
        get { return _isSuccess; }
        set { _isSuccess = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    [global::ProtoBuf.ProtoContract(Name=@"Action")]
        public enum Action
        {
            
            [global::ProtoBuf.ProtoEnum(Name=@"RESP_SYNC", Value=1)]
            RESP_SYNC = 1,
            
            [global::ProtoBuf.ProtoEnum(Name=@"RESP_REVENUE", Value=2)]
            RESP_REVENUE = 2,
            
            [global::ProtoBuf.ProtoEnum(Name=@"RESP_UPGRADE_REVENUE", Value=3)]
            RESP_UPGRADE_REVENUE = 3
        }
  
}
}
