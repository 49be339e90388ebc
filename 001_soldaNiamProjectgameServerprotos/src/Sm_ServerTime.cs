/*
 * Server reply to Cm_ServerTime, carrying the current time as a long with SYNC as its only action.
 */
using ProtoBuf;
namespace soldaNia.mProject.gameServer.protos
{
    [System.Serializable]
    [ProtoContract(Name = @"Sm_ServerTime")]
    public partial class Sm_ServerTime : IExtensible
    {
        [ProtoContract(Name = @"Action")]
        public enum Action
        {
            [ProtoEnum(Name = @"SYNC", Value = 1)]
            SYNC = 1,
        }

        private Sm_ServerTime.Action _action;
        /// <summary>
        /// action uses tag 2 though it is declared first, and currentTimeMillis uses tag 1. Tags,
        /// not declaration order, define the wire layout, so keep both numbers as they are.
        /// </summary>
        [ProtoMember(2, IsRequired = true, Name = @"action", DataFormat = DataFormat.TwosComplement)]
        public Sm_ServerTime.Action action
        {
            get { return _action; }
            set { _action = value; }
        }

        private long _currentTimeMillis;
        /// <summary>
        /// A long and required, so it is written even when 0.
        /// </summary>
        [ProtoMember(1, IsRequired = true, Name = @"currentTimeMillis", DataFormat = DataFormat.TwosComplement)]
        public long currentTimeMillis
        {
            get { return _currentTimeMillis; }
            set { _currentTimeMillis = value; }
        }
  
        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
