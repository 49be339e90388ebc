/*
 * Holds one pair of ints, itemId under tag 1 and count under tag 2, as a protobuf-net message used
 * for the entries of Sm_CityHallAffairsInfo.idAndCounts.
 */
#pragma warning disable CS1591, CS0612, CS3021
namespace soldaNia.mProject.gameServer.protos
{
    [global::System.Serializable, global::ProtoBuf.ProtoContractAttribute(Name = @"Sm_CityHallAffairs_IdAndCount")]
    public class Sm_CityHallAffairs_IdAndCount : global::ProtoBuf.IExtensible
    {
        private int _itemId;
        [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = false, Name = @"itemId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int itemId
        {
            get { return _itemId; }
            set { _itemId = value; }
        }
        private int _count;
        /// <summary>
        /// Both fields default to 0 and are omitted when 0, so an entry with itemId 5 and count 0
        /// is sent as tag 1 alone and read back with count 0.
        /// </summary>
        [global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = false, Name = @"count", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int count
        {
            get { return _count; }
            set { _count = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
}

#pragma warning restore CS1591, CS0612, CS3021
