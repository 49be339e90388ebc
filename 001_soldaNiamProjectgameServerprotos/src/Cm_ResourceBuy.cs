/*
 * Client request to sync resource-purchase state or to buy money, carrying only the action.
 * Sm_RANK-style pairing applies here too: the RSEP_ members of Sm_ResourceBuy reuse the values 1
 * and 2.
 */
using ProtoBuf;

namespace soldaNia.mProject.gameServer.protos
{
    [System.Serializable]
    [ProtoContract(Name = @"Cm_ResourceBuy")]
    public partial class Cm_ResourceBuy : IExtensible
    {
        [ProtoContract(Name = @"Action")]
        public enum Action
        {
            [ProtoEnum(Name = @"SYNC", Value = 1)]
            SYNC = 1,
            [ProtoEnum(Name = @"BUY_MONEY", Value = 2)]
            BUY_MONEY = 2,
        }

        /// <summary>
        /// Required tag 1. Since 0 is not a member, set SYNC or BUY_MONEY before sending.
        /// </summary>
        private Cm_ResourceBuy.Action _action;
        [ProtoMember(1, IsRequired = true, Name = @"action", DataFormat = DataFormat.TwosComplement)]
        public Cm_ResourceBuy.Action action
        {
            get { return _action; }
            set { _action = value; }
        }

        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
