/*
 * Declares a protobuf-net message with a required action code and result code, two optional nested
 * messages, and an optional questionId under tag 5. The nested messages are
 * Sm_NewCityHallAffairsInfo under tag 3 and Sm_NewCityHallAffairsRewardsInfo under tag 4. The
 * nested Action enum names codes 1 to 6, which line up by number with
 * Cm_NewCityHallAffairs.Action. Either nested message may be null, in which case its tag is left
 * out and a reader sees null.
 */
#pragma warning disable CS1591, CS0612, CS3021
namespace soldaNia.mProject.gameServer.protos
{

    [global::System.Serializable, global::ProtoBuf.ProtoContractAttribute(Name = @"Sm_NewCityHallAffairs")]
    public class Sm_NewCityHallAffairs : global::ProtoBuf.IExtensible
    {
        private global::soldaNia.mProject.gameServer.protos.Sm_NewCityHallAffairs.Action _action;
        /// <summary>
        /// Required, so tag 1 is written on every serialization whatever its value.
        /// </summary>
        [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = true, Name = @"action", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public global::soldaNia.mProject.gameServer.protos.Sm_NewCityHallAffairs.Action action
        {
            get { return _action; }
            set { _action = value; }
        }

        private int _resultCode;
        /// <summary>
        /// Also required: a resultCode of 0 is still written, so unlike the optional fields below
        /// it is present in every message.
        /// </summary>
        [global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = true, Name = @"resultCode", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int resultCode
        {
            get { return _resultCode; }
            set { _resultCode = value; }
        }
        private global::soldaNia.mProject.gameServer.protos.Sm_NewCityHallAffairsInfo _affairsInfo = null;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"affairsInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public global::soldaNia.mProject.gameServer.protos.Sm_NewCityHallAffairsInfo affairsInfo
        {
            get { return _affairsInfo; }
            set { _affairsInfo = value; }
        }
        private global::soldaNia.mProject.gameServer.protos.Sm_NewCityHallAffairsRewardsInfo _rewardsInfo = null;
        /// <summary>
        /// Null by default like affairsInfo, so a message can carry one, both or neither of the two
        /// nested parts.
        /// </summary>
        [global::ProtoBuf.ProtoMemberAttribute(4, IsRequired = false, Name = @"rewardsInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public global::soldaNia.mProject.gameServer.protos.Sm_NewCityHallAffairsRewardsInfo rewardsInfo
        {
            get { return _rewardsInfo; }
            set { _rewardsInfo = value; }
        }

        private int _questionId;
        /// <summary>
        /// An optional int whose default 0 is not written, so questionId 0 and an absent field look
        /// the same to a reader.
        /// </summary>
        [global::ProtoBuf.ProtoMemberAttribute(5, IsRequired = false, Name = @"questionId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int questionId
        {
            get { return _questionId; }
            set { _questionId = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);

        /// <summary>
        /// Each value carries the same number as the Cm_NewCityHallAffairs.Action member whose name
        /// matches once the RESP_ prefix is dropped; for example, ANSWER and RESP_ANSWER are both
        /// 3.
        /// </summary>
        [global::ProtoBuf.ProtoContractAttribute(Name = @"Action")]
        public enum Action
        {
            [global::ProtoBuf.ProtoEnumAttribute(Name = @"RESP_SYNC_ALL", Value = 1)]
            RESP_SYNC_ALL = 1,

            [global::ProtoBuf.ProtoEnumAttribute(Name = @"RESP_REFRESH", Value = 2)]
            RESP_REFRESH = 2,

            [global::ProtoBuf.ProtoEnumAttribute(Name = @"RESP_ANSWER", Value = 3)]
            RESP_ANSWER = 3,

            [global::ProtoBuf.ProtoEnumAttribute(Name = @"RESP_REFRESH_REWARDS", Value = 4)]
            RESP_REFRESH_REWARDS = 4,

            [global::ProtoBuf.ProtoEnumAttribute(Name = @"RESP_GET_ONE_REWARDS", Value = 5)]
            RESP_GET_ONE_REWARDS = 5,

            [global::ProtoBuf.ProtoEnumAttribute(Name = @"RESP_GET_ALL_CAN_GET_REWARDS", Value = 6)]
            RESP_GET_ALL_CAN_GET_REWARDS = 6,
        }
    }
}

#pragma warning restore CS1591, CS0612, CS3021
