/*
 * Defines a protobuf-net message with a required Action (only SYNC = 1), an optional buildingId
 * and an optional nested Sm_StorehousePojo. The nested object is written as a length-prefixed
 * sub-message under field 3 and is left out entirely while the reference is null.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace soldaNia.mProject.gameServer.protos{
    [global::ProtoBuf.ProtoContract(Name=@"Sm_Storehouse")]
[global::System.Serializable]
public class Sm_Storehouse : global::ProtoBuf.IExtensible
{
    private soldaNia.mProject.gameServer.protos.Sm_Storehouse.Action _action;
    private int _buildingId = default(int);
    /// <summary>
    /// Stays null by default and after decoding a message that lacks field 3, so readers check for
    /// null before reading money, stone or wood.
    /// </summary>
    private soldaNia.mProject.gameServer.protos.Sm_StorehousePojo _storehousePojo = null;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"action", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public soldaNia.mProject.gameServer.protos.Sm_Storehouse.Action action
    {
        get { return _action; }
        set { _action = value; }
    }
    /// <summary>
    /// Omitted while it is 0, and uses the same field number 2 as Cm_Storehouse.buildingId.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"buildingId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int buildingId
    {
        get { return _buildingId; }
        set { _buildingId = value; }
    }
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"storehousePojo", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public soldaNia.mProject.gameServer.protos.Sm_StorehousePojo storehousePojo
    {
        get { return _storehousePojo; }
        set { _storehousePojo = value; }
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
