/*
 * Declares a protobuf-net message with a required action code, a required result code and a
 * repeated list of Sm_Businessman, each of which carries its own Sm_Goods list. The nested Action
 * enum names codes 1 to 5, and the first three line up by number with Cm_Market.Action. The
 * extension object keeps undeclared tags so they survive a read and rewrite.
 */
#pragma warning disable CS1591, CS0612, CS3021
namespace soldaNia.mProject.gameServer.protos
{

    [global::System.Serializable, global::ProtoBuf.ProtoContractAttribute(Name = @"Sm_Market")]
    public class Sm_Market : global::ProtoBuf.IExtensible
    {
        private global::soldaNia.mProject.gameServer.protos.Sm_Market.Action _action;
        [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = true, Name = @"action", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public global::soldaNia.mProject.gameServer.protos.Sm_Market.Action action
        {
            get { return _action; }
            set { _action = value; }
        }
        private int _resultCode;
        /// <summary>
        /// Required, so a resultCode of 0 is still written and tag 2 is present in every message.
        /// </summary>
        [global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = true, Name = @"resultCode", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int resultCode
        {
            get { return _resultCode; }
            set { _resultCode = value; }
        }

        /// <summary>
        /// The list is readonly and never null. An empty list writes no tag-3 entries, so a reader
        /// of such a message also ends with an empty list rather than null.
        /// </summary>
        private readonly global::System.Collections.Generic.List<global::soldaNia.mProject.gameServer.protos.Sm_Businessman> _businessman = new global::System.Collections.Generic.List<global::soldaNia.mProject.gameServer.protos.Sm_Businessman>();
        [global::ProtoBuf.ProtoMemberAttribute(3, Name = @"businessman", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<global::soldaNia.mProject.gameServer.protos.Sm_Businessman> businessman
        {
            get { return _businessman; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);

        /// <summary>
        /// Only the Value numbers travel on the wire; the Name strings repeat the member names for
        /// schema output, so a rename changes the schema text but not the bytes.
        /// </summary>
        [global::ProtoBuf.ProtoContractAttribute(Name = @"Action")]
        public enum Action
        {
            [global::ProtoBuf.ProtoEnumAttribute(Name = @"RSEP_SYNC_ALL", Value = 1)]
            RSEP_SYNC_ALL = 1,
            [global::ProtoBuf.ProtoEnumAttribute(Name = @"RSEP_BUY", Value = 2)]
            RSEP_BUY = 2,
            [global::ProtoBuf.ProtoEnumAttribute(Name = @"RSEP_RESTOCK", Value = 3)]
            RSEP_RESTOCK = 3,
            [global::ProtoBuf.ProtoEnumAttribute(Name = @"RSEP_BASE_DATA_CHANGE_NEED_SYNC", Value = 4)]
            RSEP_BASE_DATA_CHANGE_NEED_SYNC = 4,
            [global::ProtoBuf.ProtoEnumAttribute(Name = @"RSEP_ITEM_CHANGED_NEED_SYNC", Value = 5)]
            RSEP_ITEM_CHANGED_NEED_SYNC = 5,
        }
    }
}

#pragma warning restore CS1591, CS0612, CS3021
