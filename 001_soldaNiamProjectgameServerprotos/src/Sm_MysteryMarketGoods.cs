/*
 * One goods slot of the mystery market, used both in Sm_MysteryMarket.goods and as
 * Cm_MysteryMarket.buyGood. All four ints are required, so each is written even when 0, unlike the
 * optional fields of the neighbouring messages.
 */
using System;
using ProtoBuf;

namespace soldaNia.mProject.gameServer.protos
{
    [Serializable, ProtoContract(Name = @"Sm_MysteryMarketGoods")]
    public partial class Sm_MysteryMarketGoods : IExtensible
    {
        private int _id;
        [ProtoMember(1, IsRequired = true, Name = @"id", DataFormat = DataFormat.TwosComplement)]
        public int id
        {
            get { return _id; }
            set { _id = value; }
        }

        private int _count;
        [ProtoMember(2, IsRequired = true, Name = @"count", DataFormat = DataFormat.TwosComplement)]
        public int count
        {
            get { return _count; }
            set { _count = value; }
        }

        private int _status;
        /// <summary>
        /// A plain int with no enum here, so its values are whatever the sender defines.
        /// </summary>
        [ProtoMember(3, IsRequired = true, Name = @"status", DataFormat = DataFormat.TwosComplement)]
        public int status
        {
            get { return _status; }
            set { _status = value; }
        }

        private int _idx;
        /// <summary>
        /// A separate number from id. This class does not tie it to Cm_MysteryMarket.buyGoodsIndex.
        /// </summary>
        [ProtoMember(4, IsRequired = true, Name = @"idx", DataFormat = DataFormat.TwosComplement)]
        public int idx
        {
            get { return _idx; }
            set { _idx = value; }
        }

        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
