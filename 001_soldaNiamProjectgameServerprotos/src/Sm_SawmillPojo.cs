/*
 * Holds one building's resource snapshot as a protobuf-net message under field numbers 1 to 5. Its
 * contract has the same numbers, names and types as Sm_ResidencePojo, so bytes encoded from one
 * decode into the other, although they remain separate C# types. Sm_Sawmills holds a list of
 * these. Every field is optional, so an entry at its defaults encodes as zero bytes.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace soldaNia.mProject.gameServer.protos
{
    [global::ProtoBuf.ProtoContract(Name=@"Sm_SawmillPojo")]
[global::System.Serializable]
public class Sm_SawmillPojo : global::ProtoBuf.IExtensible
{
    private int _buildingId = default(int);
    private int _unrevenueResourceNum = default(int);
    private bool _isStopProduce = default(bool);
    private int _revenueResourceNum = default(int);
    /// <summary>
    /// Counts use TwosComplement varints: a value of 300 is written in two bytes, and any negative
    /// count in ten.
    /// </summary>
    private int _unrevenueTimes = default(int);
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
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"unrevenueTimes", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int unrevenueTimes
    {
        get { return _unrevenueTimes; }
        set { _unrevenueTimes = value; }
    }
    /// <summary>
    /// Stores fields with tags other than 1 to 5 that arrive in a payload, so re-encoding this
    /// object keeps them. The store is allocated only on demand.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
}
}
