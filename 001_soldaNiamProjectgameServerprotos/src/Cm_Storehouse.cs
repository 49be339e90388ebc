/*
 * Same shape as Cm_Sawmills: a required action plus an optional buildingId, encoded by
 * protobuf-net. Action has a single member, SYNC = 1, the same number that Sm_Storehouse.Action
 * uses.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace soldaNia.mProject.gameServer.protos
{
    [global::ProtoBuf.ProtoContract(Name=@"Cm_Storehouse")]
[global::System.Serializable]
public class Cm_Storehouse : global::ProtoBuf.IExtensible
{
    /// <summary>
    /// Defaults to 0, which is outside the single defined value 1, so it is set before sending.
    /// Because the field is required, it is written even at 0.
    /// </summary>
    private soldaNia.mProject.gameServer.protos.Cm_Storehouse.Action _action;
    private int _buildingId = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"action", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public soldaNia.mProject.gameServer.protos.Cm_Storehouse.Action action
    {
        get { return _action; }
        set { _action = value; }
    }
    /// <summary>
    /// Omitted while it is 0, so a receiver reads 0 both when it was sent as 0 and when it was
    /// never set.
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
            SYNC = 1
        }
  
}
}
