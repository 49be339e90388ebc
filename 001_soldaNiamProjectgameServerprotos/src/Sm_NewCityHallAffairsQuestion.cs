/*
 * Describes one entry of Sm_NewCityHallAffairsInfo.questionLis as a protobuf-net message with two
 * optional ints and an optional bool.
 */
#pragma warning disable CS1591, CS0612, CS3021
namespace soldaNia.mProject.gameServer.protos
{

    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"Sm_NewCityHallAffairsQuestion")]
    public class Sm_NewCityHallAffairsQuestion : global::ProtoBuf.IExtensible
    {
        private int _questionId = default(int);
        [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = false, Name = @"questionId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int questionId
        {
            get { return _questionId; }
            set { _questionId = value; }
        }
        private int _questionGrade = default(int);
        /// <summary>
        /// questionGrade is a plain int with no range limit here, and a negative value takes ten
        /// bytes as a TwosComplement varint.
        /// </summary>
        [global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = false, Name = @"questionGrade", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int questionGrade
        {
            get { return _questionGrade; }
            set { _questionGrade = value; }
        }
        private bool _hasAnswer = default(bool);
        /// <summary>
        /// With DataFormat.Default the bool is written as a varint of 0 or 1. False equals the
        /// default and is not sent, so only true puts tag 3 on the wire, and a missing tag reads
        /// back as false.
        /// </summary>
        [global::ProtoBuf.ProtoMemberAttribute(3, IsRequired = false, Name = @"hasAnswer", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(default(bool))]
        public bool hasAnswer
        {
            get { return _hasAnswer; }
            set { _hasAnswer = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
}

#pragma warning restore CS1591, CS0612, CS3021
