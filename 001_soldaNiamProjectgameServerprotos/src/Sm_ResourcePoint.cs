/*
 * Server message that lists resource amounts as Sm_ResourcePointItem rows. It is tagged either
 * QUERY, matching Cm_ResourcePoint's value 1, or SM_ACTION_UPDATE, which no client action shares.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace soldaNia.mProject.gameServer.protos
{
    [System.Serializable]
    [ProtoContract(Name = @"Sm_ResourcePoint")]
    public partial class Sm_ResourcePoint : IExtensible
    {
        [ProtoContract(Name = @"Action")]
        public enum Action
        {
            [ProtoEnum(Name = @"QUERY", Value = 1)]
            QUERY = 1,
            [ProtoEnum(Name = @"SM_ACTION_UPDATE", Value = 2)]
            SM_ACTION_UPDATE = 2,
        }

        private Sm_ResourcePoint.Action _action;
        [ProtoMember(1, IsRequired = true, Name = @"action", DataFormat = DataFormat.TwosComplement)]
        public Sm_ResourcePoint.Action action
        {
            get { return _action; }
            set { _action = value; }
        }

        /// <summary>
        /// Get-only and never null, and decoded rows are appended. Each entry is written under its
        /// own tag 2, and an empty list writes nothing, so an empty reply carries only the action.
        /// </summary>
        private readonly List<Sm_ResourcePointItem> _items = new List<Sm_ResourcePointItem>();
        [ProtoMember(2, Name = @"items", DataFormat = DataFormat.Default)]
        public List<Sm_ResourcePointItem> items
        {
            get { return _items; }
        }

        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
