/*
 * Groups the state fields carried by Sm_CityHallAffairs.affairsInfo as a protobuf-net message:
 * ints under tags 1, 3, 4 and 5, longs under tags 2 and 6, and a repeated list of
 * Sm_CityHallAffairs_IdAndCount under tag 7. Every scalar is optional with a default of 0, so only
 * non-zero values reach the wire and any missing one reads back as 0. The list is readonly and is
 * filled in place during reading.
 */
#pragma warning disable CS1591, CS0612, CS3021
namespace soldaNia.mProject.gameServer.protos
{

    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"Sm_CityHallAffairsInfo")]
    public class Sm_CityHallAffairsInfo : global::ProtoBuf.IExtensible
    {
        private int _questionId;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"questionId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int questionId
        {
            get { return _questionId; }
            set { _questionId = value; }
        }
        private long _nextAddQuestionTime;
        /// <summary>
        /// Declared as long, so the value is 64-bit and values beyond int range survive. As a
        /// TwosComplement varint it needs about one byte per seven bits, so 1,000,000 takes three
        /// bytes.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"nextAddQuestionTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long nextAddQuestionTime
        {
            get { return _nextAddQuestionTime; }
            set { _nextAddQuestionTime = value; }
        }
        private int _cityHallLevel;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"cityHallLevel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int cityHallLevel
        {
            get { return _cityHallLevel; }
            set { _cityHallLevel = value; }
        }

        private int _loyaltyNum;
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"loyaltyNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int loyaltyNum
        {
            get { return _loyaltyNum; }
            set { _loyaltyNum = value; }
        }
        private int _remainQuestionNum;
        /// <summary>
        /// A count of 0 is not sent, so a receiver cannot tell a zero remainder from a field the
        /// sender never set.
        /// </summary>
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name = @"remainQuestionNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int remainQuestionNum
        {
            get { return _remainQuestionNum; }
            set { _remainQuestionNum = value; }
        }
        private long _lastAddQuestionTime;
        /// <summary>
        /// Tag 6 sits apart from the other long under tag 2. The tag numbers, not the field order
        /// in this class, decide the layout, so the two can be moved in the source without changing
        /// the bytes.
        /// </summary>
        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name = @"lastAddQuestionTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long lastAddQuestionTime
        {
            get { return _lastAddQuestionTime; }
            set { _lastAddQuestionTime = value; }
        }
        private readonly global::System.Collections.Generic.List<global::soldaNia.mProject.gameServer.protos.Sm_CityHallAffairs_IdAndCount> _idAndCounts = new global::System.Collections.Generic.List<global::soldaNia.mProject.gameServer.protos.Sm_CityHallAffairs_IdAndCount>();
        /// <summary>
        /// Each element is written as a separate tag-7 entry in list order, and reading appends
        /// entries in the order met, so order is kept across a round trip.
        /// </summary>
        [global::ProtoBuf.ProtoMember(7, Name = @"idAndCounts", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<global::soldaNia.mProject.gameServer.protos.Sm_CityHallAffairs_IdAndCount> idAndCounts
        {
            get { return _idAndCounts; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
}

#pragma warning restore CS1591, CS0612, CS3021
