/*
 * One reward entry after a PvP battle, made of an id and a count. Both are optional ints that
 * protobuf-net leaves off the wire at 0, so an all-zero entry serializes to nothing and decodes as
 * zeros.
 */
using ProtoBuf;

namespace soldaNia.mProject.gameServer.protos
{
    [System.Serializable]
    [ProtoContract(Name = @"Sm_Pvp_AfterBattleGetRewards")]
    public partial class Sm_Pvp_AfterBattleGetRewards : IExtensible
    {
        private int _id;
        [ProtoMember(1, IsRequired = false, Name = @"id", DataFormat = DataFormat.TwosComplement)]
        [System.ComponentModel.DefaultValue(default(int))]
        public int id
        {
            get { return _id; }
            set { _id = value; }
        }

        private int _count;
        /// <summary>
        /// Plain varint under TwosComplement, so a negative count would take ten bytes on the wire.
        /// </summary>
        [ProtoMember(2, IsRequired = false, Name = @"count", DataFormat = DataFormat.TwosComplement)]
        [System.ComponentModel.DefaultValue(default(int))]
        public int count
        {
            get { return _count; }
            set { _count = value; }
        }

        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
