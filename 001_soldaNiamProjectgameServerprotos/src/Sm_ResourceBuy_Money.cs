/*
 * Figures carried in Sm_ResourceBuy.buyMoney: dayHasBuyTimes, moneyGet and times, all optional
 * ints that are dropped from the wire at 0.
 */
using ProtoBuf;

namespace soldaNia.mProject.gameServer.protos
{
    [System.Serializable]
    [ProtoContract(Name = @"Sm_ResourceBuy_Money")]
    public partial class Sm_ResourceBuy_Money : IExtensible
    {
        private int _dayHasBuyTimes;
        /// <summary>
        /// A receiver cannot tell 0 from absent, because both decode as 0.
        /// </summary>
        [ProtoMember(1, IsRequired = false, Name = @"dayHasBuyTimes", DataFormat = DataFormat.TwosComplement)]
        [System.ComponentModel.DefaultValue(default(int))]
        public int dayHasBuyTimes
        {
            get { return _dayHasBuyTimes; }
            set { _dayHasBuyTimes = value; }
        }

        private int _moneyGet;
        [ProtoMember(2, IsRequired = false, Name = @"moneyGet", DataFormat = DataFormat.TwosComplement)]
        [System.ComponentModel.DefaultValue(default(int))]
        public int moneyGet
        {
            get { return _moneyGet; }
            set { _moneyGet = value; }
        }

        private int _times;
        /// <summary>
        /// A separate field from dayHasBuyTimes, under tag 3 against tag 1. Nothing in this class
        /// relates the two.
        /// </summary>
        [ProtoMember(3, IsRequired = false, Name = @"times", DataFormat = DataFormat.TwosComplement)]
        [System.ComponentModel.DefaultValue(default(int))]
        public int times
        {
            get { return _times; }
            set { _times = value; }
        }

        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
