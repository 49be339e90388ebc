/*
 * Client query for resource points, carrying only an action whose single member is QUERY.
 * Sm_ResourcePoint uses QUERY = 1 as well and adds a second member, SM_ACTION_UPDATE.
 */
using ProtoBuf;

namespace soldaNia.mProject.gameServer.protos
{
    [System.Serializable]
    [ProtoContract(Name = @"Cm_ResourcePoint")]
    public partial class Cm_ResourcePoint : IExtensible
    {
        [ProtoContract(Name = @"Action")]
        public enum Action
        {
            [ProtoEnum(Name = @"QUERY", Value = 1)]
            QUERY = 1,
        }

        private Cm_ResourcePoint.Action _action;
        [ProtoMember(1, IsRequired = true, Name = @"action", DataFormat = DataFormat.TwosComplement)]
        public Cm_ResourcePoint.Action action
        {
            get { return _action; }
            set { _action = value; }
        }

        /// <summary>
        /// Holds fields this contract does not know. It is created on the first call with
        /// createIfMissing true, so those fields survive a read followed by a re-write.
        /// </summary>
        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
