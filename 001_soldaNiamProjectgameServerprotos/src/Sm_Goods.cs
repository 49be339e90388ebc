/*
 * Holds three optional ints as a protobuf-net message. It is the type of Cm_Market.goods and of
 * the elements of Sm_Businessman.goods.
 */
#pragma warning disable CS1591, CS0612, CS3021
namespace soldaNia.mProject.gameServer.protos
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"Sm_Goods")]
    public class Sm_Goods : global::ProtoBuf.IExtensible
    {
        private int _itemTemplateId;
        /// <summary>
        /// Tags 1 to 3 fix the layout that both containing messages share, so changing a tag here
        /// changes it for both.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"itemTemplateId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int itemTemplateId
        {
            get { return _itemTemplateId; }
            set { _itemTemplateId = value; }
        }
        private int _count;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"count", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int count
        {
            get { return _count; }
            set { _count = value; }
        }
        private int _idx;
        /// <summary>
        /// idx also defaults to 0 and is left out when 0, so an idx of 0 is sent without tag 3 and
        /// a reader sees 0 either way.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"idx", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int idx
        {
            get { return _idx; }
            set { _idx = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
}

#pragma warning restore CS1591, CS0612, CS3021
