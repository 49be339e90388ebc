/*
 * Describes one building's resource state as a protobuf-net message: an id, two resource counts, a
 * stop flag and a times counter. Every field is optional with a default of 0 or false, so an entry
 * at its defaults encodes to no bytes and decodes back to the same values. Field numbers, names
 * and types are identical to those of Sm_SawmillPojo. Sm_Residences carries a list of these.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace soldaNia.mProject.gameServer.protos
{
  [global::ProtoBuf.ProtoContract(Name=@"Sm_ResidencePojo")]
[global::System.Serializable]
public class Sm_ResidencePojo : global::ProtoBuf.IExtensible
{
    private int _buildingId = default(int);
    private int _unrevenueResourceNum = default(int);
    /// <summary>
    /// Encoded with DataFormat.Default, which for a bool is a varint 0 or 1. False is the default
    /// and is not written.
    /// </summary>
    private bool _isStopProduce = default(bool);
    private int _revenueResourceNum = default(int);
    private int _unrevenueTimes = default(int);
    /// <summary>
    /// Optional here, unlike the required action fields in the container messages, so an entry
    /// whose buildingId is 0 carries no id on the wire.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"buildingId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int buildingId
    {
        get { return _buildingId; }
        set { _buildingId = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"unrevenueResourceNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int unrevenueResourceNum
    {
        get { return _unrevenueResourceNum; }
        set { _unrevenueResourceNum = value; }
    }
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"isStopProduce", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(bool))]
    public bool isStopProduce
    {
        get { return _isStopProduce; }
        set { _isStopProduce = value; }
    }
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"revenueResourceNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int revenueResourceNum
    {
        get { return _revenueResourceNum; }
        set { _revenueResourceNum = value; }
    }
    /// <summary>
    /// A count of 300 is written as a two-byte varint. Any negative value would take ten bytes.
    /// </summary>
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"unrevenueTimes", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int unrevenueTimes
    {
        get { return _unrevenueTimes; }
        set { _unrevenueTimes = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
}
}
