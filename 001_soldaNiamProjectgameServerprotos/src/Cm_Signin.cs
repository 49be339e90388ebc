/*
 * Client request for the sign-in feature. The action is its only payload, so SYNC, SINGIN and
 * RECEIVE carry no further arguments.
 */
using ProtoBuf;

namespace soldaNia.mProject.gameServer.protos
{
    [System.Serializable]
    [ProtoContract(Name = @"Cm_Signin")]
    public partial class Cm_Signin : IExtensible
    {
        [ProtoContract(Name = @"Action")]
        public enum Action
        {
            [ProtoEnum(Name = @"SYNC", Value = 1)]
            SYNC = 1,
            [ProtoEnum(Name = @"SINGIN", Value = 2)]
            SINGIN = 2,
            [ProtoEnum(Name = @"RECEIVE", Value = 3)]
            RECEIVE = 3,
        }

        private Cm_Signin.Action _action;
        /// <summary>
        /// Required tag 1, written as a plain varint. Peers match on the numbers 1 to 3, not on the
        /// names, so renumbering a member breaks them.
        /// </summary>
        [ProtoMember(1, IsRequired = true, Name = @"action", DataFormat = DataFormat.TwosComplement)]
        public Cm_Signin.Action action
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
