/*
 * Client request for the mystery market. The action picks sync, refresh or buy, and two optional
 * fields describe a purchase. The goods entry is a Sm_MysteryMarketGoods, the same type the server
 * reply lists in Sm_MysteryMarket.goods. protobuf-net reads and writes the class by the
 * ProtoMember tags, not by member order.
 */
using System;
using ProtoBuf;

namespace soldaNia.mProject.gameServer.protos
{
    [Serializable, ProtoContract(Name = @"Cm_MysteryMarket")]
    public partial class Cm_MysteryMarket : IExtensible
    {
        [ProtoContract(Name = @"Action")]
        public enum Action
        {
            [ProtoEnum(Name = @"SYNC", Value = 1)] SYNC=1,
            [ProtoEnum(Name = @"REFRESH", Value = 2)] REFRESH=2,
            [ProtoEnum(Name = @"BUY", Value = 3)] BUY=3,
        
        }

        /// <summary>
        /// Required tag 1. A new instance holds 0, which matches no Action member, so assign SYNC,
        /// REFRESH or BUY before serializing.
        /// </summary>
        private Cm_MysteryMarket.Action _action;
        [ProtoMember(1, IsRequired = true, Name = @"action", DataFormat = DataFormat.TwosComplement)]
        public Cm_MysteryMarket.Action action
        {
            get { return _action; }
            set { _action = value; }
        }

        private int _buyGoodsIndex;
        /// <summary>
        /// Optional with default 0, so protobuf-net does not write an index of 0. The receiver then
        /// reads 0, the same as when the field is absent.
        /// </summary>
        [ProtoMember(2, IsRequired = false, Name = @"buyGoodsIndex", DataFormat = DataFormat.TwosComplement)]
        [System.ComponentModel.DefaultValue(default(int))]
        public int buyGoodsIndex
        {
            get { return _buyGoodsIndex; }
            set { _buyGoodsIndex = value; }
        }

        private Sm_MysteryMarketGoods _buyGood;
        [ProtoMember(3, IsRequired = false, Name = @"buyGood", DataFormat = DataFormat.Default)]
        [System.ComponentModel.DefaultValue(default(Sm_MysteryMarketGoods))]
        public Sm_MysteryMarketGoods buyGood
        {
            get { return _buyGood; }
            set { _buyGood = value; }
        }

        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
