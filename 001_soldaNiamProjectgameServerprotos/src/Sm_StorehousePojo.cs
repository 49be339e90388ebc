/*
 * Holds three long amounts, money, stone and wood, as a protobuf-net message that Sm_Storehouse
 * carries as its field 3.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace soldaNia.mProject.gameServer.protos
{
    [global::ProtoBuf.ProtoContract(Name=@"Sm_StorehousePojo")]
[global::System.Serializable]
public class Sm_StorehousePojo : global::ProtoBuf.IExtensible
{
    private long _money = default(long);
    private long _stone = default(long);
    private long _wood = default(long);
    /// <summary>
    /// Field numbers start at 5. Only the tags 5, 6 and 7 matter on the wire. Each 64-bit value is
    /// a varint, so 1,000,000 takes three bytes, and a value of 0 is not written at all.
    /// </summary>
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"money", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long money
    {
        get { return _money; }
        set { _money = value; }
    }
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"stone", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long stone
    {
        get { return _stone; }
        set { _stone = value; }
    }
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"wood", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long wood
    {
        get { return _wood; }
        set { _wood = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
}

}
