/*
 * Pairs one optional int counter with a repeated list of Sm_NewCityHallAffairsRewards in a
 * protobuf-net message carried in Sm_NewCityHallAffairs.rewardsInfo.
 */
#pragma warning disable CS1591, CS0612, CS3021
namespace soldaNia.mProject.gameServer.protos
{

    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"Sm_NewCityHallAffairsRewardsInfo")]
    public class Sm_NewCityHallAffairsRewardsInfo : global::ProtoBuf.IExtensible
    {
        private int _hasRefreshRewardsTimes = default(int);
        /// <summary>
        /// An optional int under tag 1; 0 is left out, so the counter only appears on the wire once
        /// it is non-zero.
        /// </summary>
        [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = false, Name = @"hasRefreshRewardsTimes", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int hasRefreshRewardsTimes
        {
            get { return _hasRefreshRewardsTimes; }
            set { _hasRefreshRewardsTimes = value; }
        }

        private readonly global::System.Collections.Generic.List<global::soldaNia.mProject.gameServer.protos.Sm_NewCityHallAffairsRewards> _rewardLis = new global::System.Collections.Generic.List<global::soldaNia.mProject.gameServer.protos.Sm_NewCityHallAffairsRewards>();
        /// <summary>
        /// The list is readonly and never null. Each reward is its own tag-2 entry, reading appends
        /// them in wire order, and an empty list writes nothing.
        /// </summary>
        [global::ProtoBuf.ProtoMemberAttribute(2, Name = @"rewardLis", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<global::soldaNia.mProject.gameServer.protos.Sm_NewCityHallAffairsRewards> rewardLis
        {
            get { return _rewardLis; }
        }
        /// <summary>
        /// Fields with tags other than 1 and 2 are kept here after reading, so rewriting the
        /// message keeps them.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
}

#pragma warning restore CS1591, CS0612, CS3021
