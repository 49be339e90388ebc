/*
 * Server reply to Cm_ResourceBuy. RSEP_SYNC and RSEP_BUY_MONEY match the values of SYNC and
 * BUY_MONEY. It carries a required resultCode and an optional Sm_ResourceBuy_Money block.
 */
using ProtoBuf;

namespace soldaNia.mProject.gameServer.protos
{
    [System.Serializable]
    [ProtoContract(Name = @"Sm_ResourceBuy")]
    public partial class Sm_ResourceBuy : IExtensible
    {
        [ProtoContract(Name = @"Action")]
        public enum Action
        {
            [ProtoEnum(Name = @"RSEP_SYNC", Value = 1)]
            RSEP_SYNC = 1,
            [ProtoEnum(Name = @"RSEP_BUY_MONEY", Value = 2)]
            RSEP_BUY_MONEY = 2,
        }

        private Sm_ResourceBuy.Action _action;
        [ProtoMember(1, IsRequired = true, Name = @"action", DataFormat = DataFormat.TwosComplement)]
        public Sm_ResourceBuy.Action action
        {
            get { return _action; }
            set { _action = value; }
        }

        private int _resultCode;
        /// <summary>
        /// Required, so it is written even at 0. It is an int with no enum here.
        /// </summary>
        [ProtoMember(2, IsRequired = true, Name = @"resultCode", DataFormat = DataFormat.TwosComplement)]
        public int resultCode
        {
            get { return _resultCode; }
            set { _resultCode = value; }
        }

        private Sm_ResourceBuy_Money _buyMoney;
        /// <summary>
        /// DefaultValue(null) means a null block is skipped on write and a reader gets null back.
        /// Check it before reading dayHasBuyTimes, moneyGet or times.
        /// </summary>
        [ProtoMember(3, IsRequired = false, Name = @"buyMoney", DataFormat = DataFormat.Default)]
        [System.ComponentModel.DefaultValue(null)]
        public Sm_ResourceBuy_Money buyMoney
        {
            get { return _buyMoney; }
            set { _buyMoney = value; }
        }

        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
