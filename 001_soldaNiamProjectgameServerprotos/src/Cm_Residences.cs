/*
 * Declares a protobuf-net message carrying a required action code and an optional building id,
 * with the nested Action enum naming codes 1 to 3.
 */
#pragma warning disable CS1591, CS0612, CS3021
namespace soldaNia.mProject.gameServer.protos
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"Cm_Residences")]
    public class Cm_Residences : global::ProtoBuf.IExtensible
    {
        private global::soldaNia.mProject.gameServer.protos.Cm_Residences.Action _action;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"action", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public global::soldaNia.mProject.gameServer.protos.Cm_Residences.Action action
        {
            get { return _action; }
            set { _action = value; }
        }
        /// <summary>
        /// The explicit default(int) initializer matches the DefaultValue attribute, so a
        /// buildingId of 0 is skipped when writing and a message without tag 2 reads back as 0.
        /// </summary>
        private int _buildingId = default(int);
        [global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = false, Name = @"buildingId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int buildingId
        {
            get { return _buildingId; }
            set { _buildingId = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);

        /// <summary>
        /// The enum numbers are the wire values: SYNC is 1 and SYNC_ALL is 2, so swapping them or
        /// reusing a number changes what every reader decodes.
        /// </summary>
        [global::ProtoBuf.ProtoContract(Name = @"Action")]
        public enum Action
        {
            [global::ProtoBuf.ProtoEnum(Name = @"SYNC", Value = 1)]
            SYNC = 1,

            [global::ProtoBuf.ProtoEnum(Name = @"SYNC_ALL", Value = 2)]
            SYNC_ALL = 2,

            [global::ProtoBuf.ProtoEnum(Name = @"REVENUE", Value = 3)]
            REVENUE = 3,
        }
    }
}

#pragma warning restore CS1591, CS0612, CS3021
