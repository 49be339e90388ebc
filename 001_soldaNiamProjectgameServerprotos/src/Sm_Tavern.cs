/*
 * Declares the protobuf-net messages for tavern results. Sm_Tavern carries a required Action and
 * resultCode, an optional feastId and two repeated lists, one of Sm_Feast entries and one of
 * Sm_Tavern_IdAndCount entries. The nested ResultCode enum names negative codes that can be
 * compared against the int resultCode. Action numbers 1 to 3 match those of Cm_Tavern.Action.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace soldaNia.mProject.gameServer.protos
{
    [global::ProtoBuf.ProtoContract(Name=@"Sm_Tavern")]
[global::System.Serializable]
public class Sm_Tavern : global::ProtoBuf.IExtensible
{
    private soldaNia.mProject.gameServer.protos.Sm_Tavern.Action _action;
    /// <summary>
    /// Both lists are read-only instances that protobuf-net appends into while decoding. Each
    /// element is written as its own field 3 or field 5 record, so a 10-element idAndCounts
    /// produces ten field-5 records.
    /// </summary>
    private readonly global::System.Collections.Generic.List<soldaNia.mProject.gameServer.protos.Sm_Feast> _feast = new global::System.Collections.Generic.List<soldaNia.mProject.gameServer.protos.Sm_Feast>();
    private readonly global::System.Collections.Generic.List<soldaNia.mProject.gameServer.protos.Sm_Tavern_IdAndCount> _idAndCounts = new global::System.Collections.Generic.List<soldaNia.mProject.gameServer.protos.Sm_Tavern_IdAndCount>();
    /// <summary>
    /// A required int rather than the ResultCode enum, so values outside the enum pass through
    /// unchanged; compare it with (int)ResultCode.ERR_BAG_FULL and the other members. A code such
    /// as -101 is TwosComplement-encoded and takes ten bytes.
    /// </summary>
    private int _resultCode;
    /// <summary>
    /// Omitted when it is 0. This single id sits beside the per-feast ids in the feast list, and
    /// nothing here checks that it matches one of them.
    /// </summary>
    private int _feastId = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"action", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public soldaNia.mProject.gameServer.protos.Sm_Tavern.Action action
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

    [global::ProtoBuf.ProtoMember(3, Name=@"feast", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public List<soldaNia.mProject.gameServer.protos.Sm_Feast> feast
    {
        get { return _feast; }
    }
  
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"feastId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int feastId
    {
        get { return _feastId; }
        set { _feastId = value; }
    }

    [global::ProtoBuf.ProtoMember(5, Name=@"idAndCounts", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public List<soldaNia.mProject.gameServer.protos.Sm_Tavern_IdAndCount> idAndCounts
    {
        get { return _idAndCounts; }
    }
  
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

    [global::ProtoBuf.ProtoContract(Name=@"Action")]
        public enum Action
        {
            
            [global::ProtoBuf.ProtoEnum(Name=@"RESP_SYNC_ALL", Value=1)]
            RESP_SYNC_ALL = 1,
            
            [global::ProtoBuf.ProtoEnum(Name=@"RESP_DROP", Value=2)]
            RESP_DROP = 2,
            
            [global::ProtoBuf.ProtoEnum(Name=@"RESP_TEN_LOTTERY_DROP", Value=3)]
            RESP_TEN_LOTTERY_DROP = 3
        }

        /// <summary>
        /// No field in this class uses this type, so it only names values for resultCode. The codes
        /// fall into two bands: -101 and -102, and -201 to -203.
        /// </summary>
        [global::ProtoBuf.ProtoContract(Name=@"ResultCode")]
        public enum ResultCode
        {
            
            [global::ProtoBuf.ProtoEnum(Name=@"ERR_BAG_FULL", Value=-101)]
            ERR_BAG_FULL = -101,
            
            [global::ProtoBuf.ProtoEnum(Name=@"ERR_COST_ENOUGH", Value=-102)]
            ERR_COST_ENOUGH = -102,
            
            [global::ProtoBuf.ProtoEnum(Name=@"ERR_LOCKED", Value=-201)]
            ERR_LOCKED = -201,
            
            [global::ProtoBuf.ProtoEnum(Name=@"ERR_FEAST_ID_INVALID", Value=-202)]
            ERR_FEAST_ID_INVALID = -202,
            
            [global::ProtoBuf.ProtoEnum(Name=@"ERR_CANNOT_DRAW", Value=-203)]
            ERR_CANNOT_DRAW = -203
        }
  
  
}

    /// <summary>
    /// Describes one feast entry. feastId is the only required member and is written even when it
    /// is 0, while the other three are skipped at their defaults. Tag 2 is not declared, so a
    /// payload carrying it lands in the extension store instead of a property.
    /// </summary>
    [Serializable(), ProtoBuf.ProtoContract(Name = @"Sm_Feast")]
    public class Sm_Feast : IExtensible
    {
        private int _feastId = default(int);
        /// <summary>
        /// Read as 0 when the sender omitted it, so 0 cannot be told apart from an absent value.
        /// </summary>
        private long _nextRefreshTimestamp = default(long);
        private bool _hasFirstCostDrop = default(bool);
        private int _sumDropNum = default(int);
        [ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"feastId", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
        public int feastId
        {
            get { return _feastId; }
            set { _feastId = value; }
        }
        [ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"nextRefreshTimestamp", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(long))]
        public long nextRefreshTimestamp
        {
            get { return _nextRefreshTimestamp; }
            set { _nextRefreshTimestamp = value; }
        }
        [ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"hasFirstCostDrop", DataFormat = ProtoBuf.DataFormat.Default)]
        [DefaultValue(default(bool))]
        public bool hasFirstCostDrop
        {
            get { return _hasFirstCostDrop; }
            set { _hasFirstCostDrop = value; }
        }
        [ProtoBuf.ProtoMember(5, IsRequired = false, Name = @"sumDropNum", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int sumDropNum
        {
            get { return _sumDropNum; }
            set { _sumDropNum = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Pairs an item id with a count and a flag, all optional. An entry whose fields are all at
    /// their defaults encodes to an empty sub-message that still adds one element to idAndCounts.
    /// </summary>
    [Serializable(), ProtoBuf.ProtoContract(Name = @"Sm_Tavern_IdAndCount")]
    public class Sm_Tavern_IdAndCount : IExtensible
    {
        private int _itemId = default(int);
        private int _count = default(int);
        /// <summary>
        /// Like the other bool fields, it is a varint 0 or 1 and is not written when false.
        /// </summary>
        private bool _covert = default(bool);
        [ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"itemId", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int itemId
        {
            get { return _itemId; }
            set { _itemId = value; }
        }
        [ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"count", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int count
        {
            get { return _count; }
            set { _count = value; }
        }
        [ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"covert", DataFormat = ProtoBuf.DataFormat.Default)]
        [DefaultValue(default(bool))]
        public bool covert
        {
            get { return _covert; }
            set { _covert = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
