/*
 * Groups a repeated list of Sm_NewCityHallAffairsQuestion under tag 1 with five optional scalar
 * fields under tags 2 to 6 in one protobuf-net message. The message is carried in
 * Sm_NewCityHallAffairs.affairsInfo. All scalars default to 0 and are sent only when non-zero, and
 * protobuf-net fills the readonly list in place during reading.
 */
#pragma warning disable CS1591, CS0612, CS3021
namespace soldaNia.mProject.gameServer.protos
{

    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"Sm_NewCityHallAffairsInfo")]
    public class Sm_NewCityHallAffairsInfo : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Each question is a separate tag-1 entry, so four questions produce four tag-1
        /// submessages, and an empty list adds nothing.
        /// </summary>
        private readonly global::System.Collections.Generic.List<global::soldaNia.mProject.gameServer.protos.Sm_NewCityHallAffairsQuestion> _questionLis = new global::System.Collections.Generic.List<global::soldaNia.mProject.gameServer.protos.Sm_NewCityHallAffairsQuestion>();
        [global::ProtoBuf.ProtoMemberAttribute(1, Name = @"questionLis", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<global::soldaNia.mProject.gameServer.protos.Sm_NewCityHallAffairsQuestion> questionLis
        {
            get { return _questionLis; }
        }

        /// <summary>
        /// The explicit default(int) initializers on this and the following fields equal the
        /// DefaultValue attributes, so a fresh instance already holds the values that are skipped
        /// on write.
        /// </summary>
        private int _freeTimes = default(int);
        [global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = false, Name = @"freeTimes", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int freeTimes
        {
            get { return _freeTimes; }
            set { _freeTimes = value; }
        }
        /// <summary>
        /// A long, so values past int range fit; as a varint, its byte count grows with the value
        /// rather than being fixed at eight.
        /// </summary>
        private long _nextRefreshTime = default(long);
        [global::ProtoBuf.ProtoMemberAttribute(3, IsRequired = false, Name = @"nextRefreshTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long nextRefreshTime
        {
            get { return _nextRefreshTime; }
            set { _nextRefreshTime = value; }
        }
        private int _remainAnswerTimes = default(int);
        [global::ProtoBuf.ProtoMemberAttribute(4, IsRequired = false, Name = @"remainAnswerTimes", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int remainAnswerTimes
        {
            get { return _remainAnswerTimes; }
            set { _remainAnswerTimes = value; }
        }
        private int _curAchievements = default(int);
        [global::ProtoBuf.ProtoMemberAttribute(5, IsRequired = false, Name = @"curAchievements", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int curAchievements
        {
            get { return _curAchievements; }
            set { _curAchievements = value; }
        }
        /// <summary>
        /// Like the other counters, 0 is not sent, so a reader of a message without tag 6 gets 0.
        /// </summary>
        private int _hasRefreshQuestionTimes = default(int);
        [global::ProtoBuf.ProtoMemberAttribute(6, IsRequired = false, Name = @"hasRefreshQuestionTimes", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int hasRefreshQuestionTimes
        {
            get { return _hasRefreshQuestionTimes; }
            set { _hasRefreshQuestionTimes = value; }
        }
        /// <summary>
        /// Fields with tags other than 1 to 6 are kept here after reading so that rewriting the
        /// message preserves them.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
}

#pragma warning restore CS1591, CS0612, CS3021
