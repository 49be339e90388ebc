/*
 * Client request for a ranking list. The action chooses one of three rank kinds, and cnt is sent
 * with it. Sm_RANK's RESP_ members use the same values 1 to 3.
 */
using System;
using ProtoBuf;

namespace soldaNia.mProject.gameServer.protos
{
    [Serializable, ProtoContract(Name = @"Cm_RANK")]
    public partial class Cm_RANK : IExtensible
    {
        [ProtoContract(Name = @"Action")]
        public enum Action
        {
            [ProtoEnum(Name = @"MYSTERYCAVERN", Value = 1)] MYSTERYCAVERN=1,
            [ProtoEnum(Name = @"PVP", Value = 2)] PVP=2,
            [ProtoEnum(Name = @"MILITARYRANK", Value = 3)] MILITARYRANK=3,
        }

        private Cm_RANK.Action _action;
        [ProtoMember(1, IsRequired = true, Name = @"action", DataFormat = DataFormat.TwosComplement)]
        public Cm_RANK.Action action
        {
            get { return _action; }
            set { _action = value; }
        }

        private int _cnt;
        /// <summary>
        /// Required, so cnt is written even when it is 0. The optional ints in the sibling messages
        /// are left out at their default.
        /// </summary>
        [ProtoMember(2, IsRequired = true, Name = @"cnt", DataFormat = DataFormat.TwosComplement)]
        public int cnt
        {
            get { return _cnt; }
            set { _cnt = value; }
        }

        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
