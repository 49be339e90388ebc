/*
 * Describes one entry as a protobuf-net message: an id, a daily counter, a repeated list of
 * Sm_Goods, and an hour and minute pair, all optional. The list has no setter, so protobuf-net
 * fills the instance created at construction, and an empty list adds no bytes to the output.
 * Sm_Market holds a list of these messages.
 */
#pragma warning disable CS1591, CS0612, CS3021
namespace soldaNia.mProject.gameServer.protos
{

    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"Sm_Businessman")]
    public class Sm_Businessman : global::ProtoBuf.IExtensible
    {
        private int _businessmanId;
        [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = false, Name = @"businessmanId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int businessmanId
        {
            get { return _businessmanId; }
            set { _businessmanId = value; }
        }
        private int _restockCountToday;
        [global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = false, Name = @"restockCountToday", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int restockCountToday
        {
            get { return _restockCountToday; }
            set { _restockCountToday = value; }
        }
        /// <summary>
        /// The list is readonly and created here, so goods is never null. Each Sm_Goods is written
        /// as its own tag-3 entry, so three goods give three entries, and reading appends them in
        /// wire order.
        /// </summary>
        private readonly global::System.Collections.Generic.List<global::soldaNia.mProject.gameServer.protos.Sm_Goods> _goods = new global::System.Collections.Generic.List<global::soldaNia.mProject.gameServer.protos.Sm_Goods>();
        [global::ProtoBuf.ProtoMember(3, Name = @"goods", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<global::soldaNia.mProject.gameServer.protos.Sm_Goods> goods
        {
            get { return _goods; }
        }
        private int _nextRestoreNatureHour;
        /// <summary>
        /// Hour and minute travel as two separate ints under tags 4 and 5. Each is dropped from the
        /// wire when it is 0, so a time of 0:00 sends neither field and a reader sees both as 0.
        /// </summary>
        [global::ProtoBuf.ProtoMemberAttribute(4, IsRequired = false, Name = @"nextRestoreNatureHour", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int nextRestoreNatureHour
        {
            get { return _nextRestoreNatureHour; }
            set { _nextRestoreNatureHour = value; }
        }
        private int _nextRestoreNatureMinute;
        [global::ProtoBuf.ProtoMemberAttribute(5, IsRequired = false, Name = @"nextRestoreNatureMinute", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int nextRestoreNatureMinute
        {
            get { return _nextRestoreNatureMinute; }
            set { _nextRestoreNatureMinute = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
}

#pragma warning restore CS1591, CS0612, CS3021
