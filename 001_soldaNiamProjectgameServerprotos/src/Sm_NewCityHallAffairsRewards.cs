/*
 * Describes one entry of Sm_NewCityHallAffairsRewardsInfo.rewardLis as a protobuf-net message:
 * three optional ints under tags 1 to 3 and an optional bool under tag 4.
 */
#pragma warning disable CS1591, CS0612, CS3021
namespace soldaNia.mProject.gameServer.protos
{

    [global::System.Serializable, global::ProtoBuf.ProtoContractAttribute(Name = @"Sm_NewCityHallAffairsRewards")]
    public class Sm_NewCityHallAffairsRewards : global::ProtoBuf.IExtensible
    {
        private int _needAchievements = default(int);
        /// <summary>
        /// needAchievements is an int of the same width as
        /// Sm_NewCityHallAffairsInfo.curAchievements, and like it is omitted from the wire when 0.
        /// </summary>
        [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = false, Name = @"needAchievements", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int needAchievements
        {
            get { return _needAchievements; }
            set { _needAchievements = value; }
        }
        private int _itemId = default(int);
        [global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = false, Name = @"itemId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int itemId
        {
            get { return _itemId; }
            set { _itemId = value; }
        }
        private int _count = default(int);
        /// <summary>
        /// itemId and count are separate fields under tags 2 and 3, so an entry with count 0 is
        /// sent without tag 3 and reads back with count 0.
        /// </summary>
        [global::ProtoBuf.ProtoMemberAttribute(3, IsRequired = false, Name = @"count", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int count
        {
            get { return _count; }
            set { _count = value; }
        }
        private bool _hasGet = default(bool);
        /// <summary>
        /// hasGet is sent only when true; false is the default, so a reader that finds no tag 4
        /// sees false.
        /// </summary>
        [global::ProtoBuf.ProtoMemberAttribute(4, IsRequired = false, Name = @"hasGet", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(default(bool))]
        public bool hasGet
        {
            get { return _hasGet; }
            set { _hasGet = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
}

#pragma warning restore CS1591, CS0612, CS3021
