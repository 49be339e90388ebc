/*
 * One resource amount: an item id and its count, both optional and left out at 0.
 */
using ProtoBuf;

namespace soldaNia.mProject.gameServer.protos
{
    [System.Serializable]
    [ProtoContract(Name = @"Sm_ResourcePointItem")]
    public partial class Sm_ResourcePointItem : IExtensible
    {
        private int _itemId;
        [ProtoMember(1, IsRequired = false, Name = @"itemId", DataFormat = DataFormat.TwosComplement)]
        [System.ComponentModel.DefaultValue(default(int))]
        public int itemId
        {
            get { return _itemId; }
            set { _itemId = value; }
        }

        private long _count;
        /// <summary>
        /// count is a long while itemId is an int, so amounts above 2,147,483,647 fit. As a varint,
        /// 3,000,000,000 takes five bytes.
        /// </summary>
        [ProtoMember(2, IsRequired = false, Name = @"count", DataFormat = DataFormat.TwosComplement)]
        [System.ComponentModel.DefaultValue(default(long))]
        public long count
        {
            get { return _count; }
            set { _count = value; }
        }

        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
