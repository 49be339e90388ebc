/*
 * A protobuf-net message carrying a required Action and an optional feastId, which is left out of
 * the encoding while it is 0. Its Action numbers 1 to 3 match the RESP_ members of
 * Sm_Tavern.Action one for one.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace soldaNia.mProject.gameServer.protos{
    [global::ProtoBuf.ProtoContract(Name=@"Cm_Tavern")]
[global::System.Serializable]
public class Cm_Tavern : global::ProtoBuf.IExtensible
{
    private soldaNia.mProject.gameServer.protos.Cm_Tavern.Action _action;
    private int _feastId = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"action", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public soldaNia.mProject.gameServer.protos.Cm_Tavern.Action action
    {
        get { return _action; }
        set { _action = value; }
    }
    /// <summary>
    /// With DefaultValue 0 and IsRequired false, a receiver cannot tell a feastId of 0 from one
    /// that was never set. Both decode as 0, the same as Sm_Tavern.feastId and unlike the required
    /// Sm_Feast.feastId.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"feastId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int feastId
    {
        get { return _feastId; }
        set { _feastId = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    [global::ProtoBuf.ProtoContract(Name=@"Action")]
        public enum Action
        {
            
            [global::ProtoBuf.ProtoEnum(Name=@"SYNC_ALL", Value=1)]
            SYNC_ALL = 1,
            
            [global::ProtoBuf.ProtoEnum(Name=@"DROP", Value=2)]
            DROP = 2,
            
            [global::ProtoBuf.ProtoEnum(Name=@"TEN_LOTTERY_DROP", Value=3)]
            TEN_LOTTERY_DROP = 3
        }

}
}
