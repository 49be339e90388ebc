/*
 * Declares a protobuf-net message with a required action code from the nested Action enum,
 * numbered 1 to 6, and two optional int fields under tags 2 and 3. Only the tags and the enum
 * Value numbers reach the wire, while the Name strings label them for schema output. Renaming a C#
 * member therefore leaves the bytes unchanged, but renumbering breaks readers on the other side.
 */
#pragma warning disable CS1591, CS0612, CS3021
namespace soldaNia.mProject.gameServer.protos
{

    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"Cm_NewCityHallAffairs")]
    public class Cm_NewCityHallAffairs : global::ProtoBuf.IExtensible
    {
        private global::soldaNia.mProject.gameServer.protos.Cm_NewCityHallAffairs.Action _action;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"action", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public global::soldaNia.mProject.gameServer.protos.Cm_NewCityHallAffairs.Action action
        {
            get { return _action; }
            set { _action = value; }
        }
        private int _questionId;
        /// <summary>
        /// The field is optional with a default of 0, so a questionId of 0 is not written and reads
        /// back as 0. TwosComplement encodes the int as a plain varint, so a negative id such as -1
        /// takes ten bytes.
        /// </summary>
        [global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = false, Name = @"questionId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int questionId
        {
            get { return _questionId; }
            set { _questionId = value; }
        }
        private int _rewardsId;
        [global::ProtoBuf.ProtoMemberAttribute(3, IsRequired = false, Name = @"rewardsId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int rewardsId
        {
            get { return _rewardsId; }
            set { _rewardsId = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        /// <summary>
        /// Fields with unknown tags that are met during reading are stored here, created on first
        /// need when createIfMissing is true, so they are written back unchanged.
        /// </summary>
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);

        [global::ProtoBuf.ProtoContract(Name = @"Action")]
        public enum Action
        {
            [global::ProtoBuf.ProtoEnum(Name = @"SYNC_ALL", Value = 1)]
            SYNC_ALL = 1,

            [global::ProtoBuf.ProtoEnum(Name = @"REFRESH", Value = 2)]
            REFRESH = 2,

            [global::ProtoBuf.ProtoEnum(Name = @"ANSWER", Value = 3)]
            ANSWER = 3,

            [global::ProtoBuf.ProtoEnum(Name = @"REFRESH_REWARDS", Value = 4)]
            REFRESH_REWARDS = 4,

            [global::ProtoBuf.ProtoEnum(Name = @"GET_ONE_REWARDS", Value = 5)]
            GET_ONE_REWARDS = 5,

            [global::ProtoBuf.ProtoEnum(Name = @"GET_ALL_CAN_GET_REWARDS", Value = 6)]
            GET_ALL_CAN_GET_REWARDS = 6,
        }
    }
}

#pragma warning restore CS1591, CS0612, CS3021
