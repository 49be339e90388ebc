/*
 * Encodes a protobuf-net message that pairs a required Action code with an Action_Res selector, a
 * list of Sm_ResidencePojo entries and a success flag. Only action is always written. action_Res
 * is skipped when it equals REVENUE_1, the list writes one sub-message per item, and isSuccess is
 * skipped when false. Action and Action_Res are separate enums, so action_Res keeps its REVENUE_1
 * default whatever action holds.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace soldaNia.mProject.gameServer.protos{
[global::ProtoBuf.ProtoContract(Name=@"Sm_Residences")]
[global::System.Serializable]
public class Sm_Residences : global::ProtoBuf.IExtensible
{
    private soldaNia.mProject.gameServer.protos.Sm_Residences.Action _action;
    private readonly global::System.Collections.Generic.List<soldaNia.mProject.gameServer.protos.Sm_ResidencePojo> _residencePojo = new global::System.Collections.Generic.List<soldaNia.mProject.gameServer.protos.Sm_ResidencePojo>();
    /// <summary>
    /// No initializer is needed because false is both the field's natural start value and its
    /// DefaultValue, so an absent field decodes as false.
    /// </summary>
    private bool _isSuccess;
    /// <summary>
    /// The initializer and the DefaultValue attribute both say REVENUE_1, and they must agree.
    /// protobuf-net omits the field when it equals the attribute value, and the receiver then keeps
    /// the initializer's value. If the two differed, a sent REVENUE_1 would be dropped and read
    /// back as something else.
    /// </summary>
    private soldaNia.mProject.gameServer.protos.Sm_Residences.Action_Res _action_Res = soldaNia.mProject.gameServer.protos.Sm_Residences.Action_Res.REVENUE_1;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"action", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public soldaNia.mProject.gameServer.protos.Sm_Residences.Action action
    {
        get { return _action; }
        set { _action = value; }
    }

    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"action_Res", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(soldaNia.mProject.gameServer.protos.Sm_Residences.Action_Res.REVENUE_1)]
    public soldaNia.mProject.gameServer.protos.Sm_Residences.Action_Res action_Res
    {
        get { return _action_Res; }
        set { _action_Res = value; }
    }

    /// <summary>
    /// Read-only. Decoding appends to the existing list, and an empty list writes nothing, so empty
    /// and absent cannot be told apart.
    /// </summary>
    [global::ProtoBuf.ProtoMember(3, Name=@"residencePojo", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public List<soldaNia.mProject.gameServer.protos.Sm_ResidencePojo> residencePojo
    {
        get { return _residencePojo; }
    }
  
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
            
            [global::ProtoBuf.ProtoEnum(Name=@"SYNC", Value=1)]
            SYNC = 1,
            
            [global::ProtoBuf.ProtoEnum(Name=@"SYNC_ALL", Value=2)]
            SYNC_ALL = 2,
            
            [global::ProtoBuf.ProtoEnum(Name=@"REVENUE", Value=3)]
            REVENUE = 3,
            
            [global::ProtoBuf.ProtoEnum(Name=@"UPGRADE_REVENUE", Value=4)]
            UPGRADE_REVENUE = 4,
            
            /// <summary>
            /// Only the number 5 is encoded, so this lower-case member name has no effect on the
            /// wire.
            /// </summary>
            [global::ProtoBuf.ProtoEnum(Name=@"gainResourceSmall", Value=5)]
            gainResourceSmall = 5
        }

        [global::ProtoBuf.ProtoContract(Name=@"Action_Res")]
        public enum Action_Res
        {
            
            [global::ProtoBuf.ProtoEnum(Name=@"REVENUE_1", Value=1)]
            REVENUE_1 = 1,
            
            [global::ProtoBuf.ProtoEnum(Name=@"REVENUE_2", Value=2)]
            REVENUE_2 = 2,
            
            [global::ProtoBuf.ProtoEnum(Name=@"REVENUE_3", Value=3)]
            REVENUE_3 = 3,
            
            [global::ProtoBuf.ProtoEnum(Name=@"REVENUE_4", Value=4)]
            REVENUE_4 = 4
        }
  
    }
}
