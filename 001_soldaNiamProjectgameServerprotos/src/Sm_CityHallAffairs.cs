/*
 * Declares a protobuf-net message with a required action code, a required int result code and an
 * optional nested Sm_CityHallAffairsInfo. The nested Action enum names codes 1 to 3. The extension
 * object keeps fields with undeclared tags so they survive a round trip.
 */
#pragma warning disable CS1591, CS0612, CS3021
namespace soldaNia.mProject.gameServer.protos
{
    [global::System.Serializable, global::ProtoBuf.ProtoContractAttribute(Name = @"Sm_CityHallAffairs")]
    public class Sm_CityHallAffairs : global::ProtoBuf.IExtensible
    {
        private global::soldaNia.mProject.gameServer.protos.Sm_CityHallAffairs.Action _action;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"action", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public global::soldaNia.mProject.gameServer.protos.Sm_CityHallAffairs.Action action
        {
            get { return _action; }
            set { _action = value; }
        }
        private int _resultCode;
        /// <summary>
        /// Because it is required, resultCode is written even when it is 0, unlike the optional
        /// ints in this namespace, so a receiver always finds tag 2 in the bytes from this type.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"resultCode", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int resultCode
        {
            get { return _resultCode; }
            set { _resultCode = value; }
        }
        private global::soldaNia.mProject.gameServer.protos.Sm_CityHallAffairsInfo _affairsInfo = null;
        /// <summary>
        /// Null leaves tag 3 out, and a reader that meets no tag 3 keeps affairsInfo at null, so
        /// code reading it has to allow for null.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"affairsInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public global::soldaNia.mProject.gameServer.protos.Sm_CityHallAffairsInfo affairsInfo
        {
            get { return _affairsInfo; }
            set { _affairsInfo = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);

        /// <summary>
        /// Codes start at 1, so no named member matches the 0 that action holds before it is set.
        /// </summary>
        [global::ProtoBuf.ProtoContract(Name = @"Action")]
        public enum Action
        {
            [global::ProtoBuf.ProtoEnum(Name = @"RESP_SYNC_ALL", Value = 1)]
            RESP_SYNC_ALL = 1,
            [global::ProtoBuf.ProtoEnum(Name = @"RESP_QUESTION_REWARDS", Value = 2)]
            RESP_QUESTION_REWARDS = 2,
            [global::ProtoBuf.ProtoEnum(Name = @"RESP_LOYALTY_REWARDS", Value = 3)]
            RESP_LOYALTY_REWARDS = 3,
        }
    }
}

#pragma warning restore CS1591, CS0612, CS3021
