/*
 * Defines a protobuf-net message holding a required action code, an optional int id and an
 * optional nested Sm_Goods, with the nested Action enum naming codes 1 to 3. Serialization goes by
 * the ProtoMember tags rather than the C# names, so tags 1 to 3 fix the wire layout. The extension
 * object keeps any fields with other tags, so they survive a read followed by a rewrite.
 */
#pragma warning disable CS1591, CS0612, CS3021
namespace soldaNia.mProject.gameServer.protos
{

    [global::System.Serializable, global::ProtoBuf.ProtoContractAttribute(Name = @"Cm_Market")]
    public class Cm_Market : global::ProtoBuf.IExtensible
    {
        private global::soldaNia.mProject.gameServer.protos.Cm_Market.Action _action;
        /// <summary>
        /// IsRequired makes protobuf-net write this field even when it holds its default; the enum
        /// declares no member for 0, which is the value the field has until it is set.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"action", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public global::soldaNia.mProject.gameServer.protos.Cm_Market.Action action
        {
            get { return _action; }
            set { _action = value; }
        }
        private int _businessmanId;
        /// <summary>
        /// When the value is 0 the field is left off the wire and a reader gets 0 back, so 0 and
        /// absent look the same.
        /// </summary>
        [global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = false, Name = @"businessmanId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int businessmanId
        {
            get { return _businessmanId; }
            set { _businessmanId = value; }
        }

        private global::soldaNia.mProject.gameServer.protos.Sm_Goods _goods = null;
        /// <summary>
        /// Null leaves tag 3 out; a set Sm_Goods is written as a length-prefixed submessage.
        /// </summary>
        [global::ProtoBuf.ProtoMemberAttribute(3, IsRequired = false, Name = @"goods", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public global::soldaNia.mProject.gameServer.protos.Sm_Goods goods
        {
            get { return _goods; }
            set { _goods = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);

        [global::ProtoBuf.ProtoContractAttribute(Name = @"Action")]
        public enum Action
        {
            [global::ProtoBuf.ProtoEnumAttribute(Name = @"SYNC_ALL", Value = 1)]
            SYNC_ALL = 1,
            [global::ProtoBuf.ProtoEnumAttribute(Name = @"BUY", Value = 2)]
            BUY = 2,
            [global::ProtoBuf.ProtoEnumAttribute(Name = @"RESTOCK", Value = 3)]
            RESTOCK = 3,
        }
    }
}

#pragma warning restore CS1591, CS0612, CS3021
