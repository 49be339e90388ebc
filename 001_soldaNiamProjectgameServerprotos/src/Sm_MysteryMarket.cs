/*
 * Server reply for the mystery market. action echoes the request kind and resultCode reports the
 * outcome. It may also carry a refresh time, a refresh count, a goods id and a list of goods, and
 * the code sets no rule on which of these go with a given action. Each goods entry is a
 * Sm_MysteryMarketGoods, the same type a Cm_MysteryMarket buy request sends as buyGood.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace soldaNia.mProject.gameServer.protos
{
    [Serializable, ProtoContract(Name = @"Sm_MysteryMarket")]
    public partial class Sm_MysteryMarket : IExtensible
    {
        /// <summary>
        /// Values 1 to 3 line up with SYNC, REFRESH and BUY in Cm_MysteryMarket.Action.
        /// </summary>
        [ProtoContract(Name = @"Action")]
        public enum Action
        {
            [ProtoEnum(Name = @"RSEP_SYNC", Value = 1)] RSEP_SYNC=1,
            [ProtoEnum(Name = @"RSEP_REFRESH", Value = 2)] RSEP_REFRESH=2,
            [ProtoEnum(Name = @"RSEP_BUY", Value = 3)] RSEP_BUY=3,
        
        }

        /// <summary>
        /// The values jump from 3 to 11, keeping the refresh errors apart from the purchase errors.
        /// No field in this class is typed with this enum.
        /// </summary>
        [ProtoContract(Name = @"ResultCode")]
        public enum ResultCode
        {
            [ProtoEnum(Name = @"ERR_REFRESH_TIME_NOT_ENOUGH", Value = 1)] ERR_REFRESH_TIME_NOT_ENOUGH=1,
            [ProtoEnum(Name = @"ERR_REFRESH_COST_NOT_ENOUGH", Value = 2)] ERR_REFRESH_COST_NOT_ENOUGH=2,
            [ProtoEnum(Name = @"ERR_CANNOT_REFRESH_MORE", Value = 3)] ERR_CANNOT_REFRESH_MORE=3,
            [ProtoEnum(Name = @"ERR_GOODS_NOT_FOUND", Value = 11)] ERR_GOODS_NOT_FOUND=11,
            [ProtoEnum(Name = @"ERR_GOODS_ALREADY_BUYED", Value = 12)] ERR_GOODS_ALREADY_BUYED=12,
            [ProtoEnum(Name = @"ERR_BUY_COST_NOT_ENOUGH", Value = 13)] ERR_BUY_COST_NOT_ENOUGH=13,
        }

        private Sm_MysteryMarket.Action _action;
        [ProtoMember(1, IsRequired = true, Name = @"action", DataFormat = DataFormat.TwosComplement)]
        public Sm_MysteryMarket.Action action
        {
            get { return _action; }
            set { _action = value; }
        }

        private int _resultCode;
        /// <summary>
        /// Declared as int, not ResultCode, so any number passes through. Cast it to compare: 12
        /// reads as ERR_GOODS_ALREADY_BUYED, while 0 names no member.
        /// </summary>
        [ProtoMember(2, IsRequired = true, Name = @"resultCode", DataFormat = DataFormat.TwosComplement)]
        public int resultCode
        {
            get { return _resultCode; }
            set { _resultCode = value; }
        }

        private long _lastRefreshTime;
        /// <summary>
        /// A long, optional with default 0. An unset time is not written and reads back as 0.
        /// </summary>
        [ProtoMember(3, IsRequired = false, Name = @"lastRefreshTime", DataFormat = DataFormat.TwosComplement)]
        [System.ComponentModel.DefaultValue(default(long))]
        public long lastRefreshTime
        {
            get { return _lastRefreshTime; }
            set { _lastRefreshTime = value; }
        }

        private int _goodBzId;
        [ProtoMember(4, IsRequired = false, Name = @"goodBzId", DataFormat = DataFormat.TwosComplement)]
        [System.ComponentModel.DefaultValue(default(int))]
        public int goodBzId
        {
            get { return _goodBzId; }
            set { _goodBzId = value; }
        }

        private int _hasRefreshTimes;
        /// <summary>
        /// Optional, so a count of 0 is not written and looks the same to the receiver as a missing
        /// field.
        /// </summary>
        [ProtoMember(5, IsRequired = false, Name = @"hasRefreshTimes", DataFormat = DataFormat.TwosComplement)]
        [System.ComponentModel.DefaultValue(default(int))]
        public int hasRefreshTimes
        {
            get { return _hasRefreshTimes; }
            set { _hasRefreshTimes = value; }
        }

        /// <summary>
        /// Get-only and never null. protobuf-net appends decoded entries to this existing list, so
        /// fill it with Add. An empty list writes no tag 6 at all.
        /// </summary>
        private readonly List<Sm_MysteryMarketGoods> _goods = new List<Sm_MysteryMarketGoods>();
        [ProtoMember(6, Name = @"goods", DataFormat = DataFormat.Default)]
        public List<Sm_MysteryMarketGoods> goods
        {
            get { return _goods; }
        }
  
        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
