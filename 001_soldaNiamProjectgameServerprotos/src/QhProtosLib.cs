/*
 * Declares protobuf-net message contracts, named with Cm_ or Sm_ prefixes, that are read and
 * written by field number. Several of them come in same-named pairs, and some are record types
 * nested inside other messages. Every type with a nested Action enum stores it as required field
 * 1. Sm_Consortia_Boss, Sm_EnergyRule and Sm_FuncionSwitch also put a required int resultCode at
 * field 2, and the other fields are optional or repeated. Optional members are left off the wire
 * when they equal their DefaultValue, so each backing field's initializer must match that
 * attribute for a value to survive a round trip. Repeated members are get-only lists filled in
 * place, and all twelve types keep an extension object so undeclared field numbers are carried
 * through a read and a write.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace soldaNia.mProject.gameServer.protos
{
    /// <summary>
    /// One shape serves every boss action. Nothing in the type ties any of fields 3 to 10 to a
    /// particular action value, so which of them are filled depends only on the code that builds
    /// the message. Fields 1 to 3 are written every time. The lists, curMyRank, myInfo, damageMoney
    /// and hintPoint go out only when non-empty, non-null or non-default.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"Sm_Consortia_Boss")]
    public class Sm_Consortia_Boss : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// An enum field starts at 0, and no Action member has the number 0, so a freshly
        /// constructed message holds an unnamed value until action is assigned.
        /// </summary>
        private Sm_Consortia_Boss.Action _action;
        /// <summary>
        /// A plain int rather than the nested ResultCode enum, so it accepts any integer; comparing
        /// it with a ResultCode member needs a cast.
        /// </summary>
        private int _resultCode;
        private int _bossLevelId;
        /// <summary>
        /// Readonly and created up front, so it is never null. The serializer adds decoded entries
        /// to this same instance, so merging into an existing object appends to what the list
        /// already holds.
        /// </summary>
        private readonly global::System.Collections.Generic.List<Sm_Consortia_Boss_BossInfo> _bossList = new global::System.Collections.Generic.List<Sm_Consortia_Boss_BossInfo>();
        /// <summary>
        /// Uses the same element type as weekRankList and curMyRank, so one RankInfo shape carries
        /// every ranking this message sends.
        /// </summary>
        private readonly global::System.Collections.Generic.List<Sm_Consortia_Boss_RankInfo> _curRankList = new global::System.Collections.Generic.List<Sm_Consortia_Boss_RankInfo>();
        /// <summary>
        /// Stays null unless assigned. A null value is not written, and reading a message without
        /// field 6 leaves it null, so users must check before dereferencing.
        /// </summary>
        private Sm_Consortia_Boss_RankInfo _curMyRank;
        private Sm_Consortia_Boss_MyInfo _myInfo;
        /// <summary>
        /// A separate list with its own field number (8), so entries for the two rankings never mix
        /// on the wire even though both share one element type.
        /// </summary>
        private readonly global::System.Collections.Generic.List<Sm_Consortia_Boss_RankInfo> _weekRankList = new global::System.Collections.Generic.List<Sm_Consortia_Boss_RankInfo>();
        /// <summary>
        /// Starts at 0 to match the DefaultValue on damageMoney. A 0 is not written, and an absent
        /// field reads back as this initializer, so the two values must stay equal.
        /// </summary>
        private int _damageMoney = default(int);
        /// <summary>
        /// Starts at false to match its DefaultValue, so a false hintPoint costs nothing on the
        /// wire and decodes as false.
        /// </summary>
        private bool _hintPoint = default(bool);
        /// <summary>
        /// Created lazily by Extensible.GetExtensionObject on the first request with
        /// createIfMissing true. It holds fields whose numbers this contract does not declare, so
        /// they are written back out unchanged.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        /// <summary>
        /// Each number from 40 to 48 has two names; for example, RSEP_SYNC_BOSS and SYNC are both
        /// 40. Either name writes the same wire value, and decoding 40 gives one value equal to
        /// both, so Enum.ToString may print either name. A switch cannot list both names of one
        /// number, because the compiler rejects duplicate case labels.
        /// </summary>
        [global::ProtoBuf.ProtoContract(Name = @"Action")]
        public enum Action
        {
            [global::ProtoBuf.ProtoEnum(Name = @"RSEP_SYNC_BOSS", Value = 40)]
            RSEP_SYNC_BOSS = 40,
            [global::ProtoBuf.ProtoEnum(Name = @"RSEP_BOSS_OPEN", Value = 41)]
            RSEP_BOSS_OPEN = 41,
            [global::ProtoBuf.ProtoEnum(Name = @"RSEP_BOSS_SYNC_WEEKRANK", Value = 42)]
            RSEP_BOSS_SYNC_WEEKRANK = 42,
            [global::ProtoBuf.ProtoEnum(Name = @"RSEP_BOSS_REVIVE", Value = 43)]
            RSEP_BOSS_REVIVE = 43,
            [global::ProtoBuf.ProtoEnum(Name = @"RSEP_BOSS_REVIVE_VIPMONEY", Value = 44)]
            RSEP_BOSS_REVIVE_VIPMONEY = 44,
            [global::ProtoBuf.ProtoEnum(Name = @"RSEP_BOSS_RECEIVE_BONUS", Value = 45)]
            RSEP_BOSS_RECEIVE_BONUS = 45,
            [global::ProtoBuf.ProtoEnum(Name = @"RSEP_BOSS_SEND_FIGHT_START", Value = 46)]
            RSEP_BOSS_SEND_FIGHT_START = 46,
            [global::ProtoBuf.ProtoEnum(Name = @"RSEP_BOSS_SEND_FIGHT_RESULT", Value = 47)]
            RSEP_BOSS_SEND_FIGHT_RESULT = 47,
            [global::ProtoBuf.ProtoEnum(Name = @"RESP_SYNC_BOSS_LIST", Value = 48)]
            RESP_SYNC_BOSS_LIST = 48,
            /// <summary>
            /// 49 has only this one name, unlike 40 to 48.
            /// </summary>
            [global::ProtoBuf.ProtoEnum(Name = @"SYNC_HINT_POINT", Value = 49)]
            SYNC_HINT_POINT = 49,
            /// <summary>
            /// The second run of names starts here, and each one repeats a number already declared
            /// above, from 40 through 48.
            /// </summary>
            [global::ProtoBuf.ProtoEnum(Name = @"SYNC", Value = 40)]
            SYNC = 40,
            [global::ProtoBuf.ProtoEnum(Name = @"OPEN", Value = 41)]
            OPEN = 41,
            [global::ProtoBuf.ProtoEnum(Name = @"SYNC_WEEK_RANK", Value = 42)]
            SYNC_WEEK_RANK = 42,
            [global::ProtoBuf.ProtoEnum(Name = @"REVIVE", Value = 43)]
            REVIVE = 43,
            [global::ProtoBuf.ProtoEnum(Name = @"REVIVE_BY_VIP_MONEY", Value = 44)]
            REVIVE_BY_VIP_MONEY = 44,
            [global::ProtoBuf.ProtoEnum(Name = @"RECEIVE_BONUS", Value = 45)]
            RECEIVE_BONUS = 45,
            [global::ProtoBuf.ProtoEnum(Name = @"FIGHT_START", Value = 46)]
            FIGHT_START = 46,
            [global::ProtoBuf.ProtoEnum(Name = @"FIGHT_RESULT", Value = 47)]
            FIGHT_RESULT = 47,
            [global::ProtoBuf.ProtoEnum(Name = @"SYNC_BOSS_LIST", Value = 48)]
            SYNC_BOSS_LIST = 48,
            /// <summary>
            /// 50 to 52 each have a single name and no RSEP_ counterpart.
            /// </summary>
            [global::ProtoBuf.ProtoEnum(Name = @"recruit", Value = 50)]
            recruit = 50,
            [global::ProtoBuf.ProtoEnum(Name = @"cancelrecruit", Value = 51)]
            cancelrecruit = 51,
            [global::ProtoBuf.ProtoEnum(Name = @"CaptainBoss", Value = 52)]
            CaptainBoss = 52
        }

        /// <summary>
        /// Numbered 1 to 8. resultCode is typed as int, so codes outside that range, 0 included,
        /// have no name in this enum.
        /// </summary>
        [global::ProtoBuf.ProtoContract(Name = @"ResultCode")]
        public enum ResultCode
        {
            [global::ProtoBuf.ProtoEnum(Name = @"ERR_IS_NOT_PRESIDENT", Value = 1)]
            ERR_IS_NOT_PRESIDENT = 1,
            [global::ProtoBuf.ProtoEnum(Name = @"ERR_POINT_IS_NOT_ENOUGH", Value = 2)]
            ERR_POINT_IS_NOT_ENOUGH = 2,
            [global::ProtoBuf.ProtoEnum(Name = @"ERR_BOSS_IS_NOT_OPEN", Value = 3)]
            ERR_BOSS_IS_NOT_OPEN = 3,
            [global::ProtoBuf.ProtoEnum(Name = @"ERR_BOSS_IS_DEAD", Value = 4)]
            ERR_BOSS_IS_DEAD = 4,
            [global::ProtoBuf.ProtoEnum(Name = @"ERR_BOSS_IS_NOT_DEAD", Value = 5)]
            ERR_BOSS_IS_NOT_DEAD = 5,
            [global::ProtoBuf.ProtoEnum(Name = @"ERR_BONUS_ALREADY_RECEIVED", Value = 6)]
            ERR_BONUS_ALREADY_RECEIVED = 6,
            [global::ProtoBuf.ProtoEnum(Name = @"ERR_REVIVE_TIMES_IS_NOT_ENOUGH", Value = 7)]
            ERR_REVIVE_TIMES_IS_NOT_ENOUGH = 7,
            [global::ProtoBuf.ProtoEnum(Name = @"ERR_VIPMONEY_IS_NOT_ENOUGH", Value = 8)]
            ERR_VIPMONEY_IS_NOT_ENOUGH = 8
        }

        /// <summary>
        /// IsRequired means field 1 is written on every serialize, even at the enum's default.
        /// TwosComplement sends the enum's number as a plain varint; 40 fits in one byte after the
        /// tag.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"action", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public Sm_Consortia_Boss.Action action
        {
            get { return _action; }
            set { _action = value; }
        }
        /// <summary>
        /// Required, so a 0 is still written. As a TwosComplement varint, a negative code is
        /// sign-extended to 64 bits and takes ten bytes; -1, for example, costs eleven bytes with
        /// its tag.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"resultCode", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int resultCode
        {
            get { return _resultCode; }
            set { _resultCode = value; }
        }
        /// <summary>
        /// Required like action and resultCode, so it is sent even when no boss data follows.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name = @"bossLevelId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int bossLevelId
        {
            get { return _bossLevelId; }
            set { _bossLevelId = value; }
        }
        /// <summary>
        /// Has no setter, because the serializer fills the existing list. An empty list writes
        /// nothing, and a missing field 4 leaves the list empty, so empty and absent cannot be told
        /// apart.
        /// </summary>
        [global::ProtoBuf.ProtoMember(4, Name = @"bossList", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<Sm_Consortia_Boss_BossInfo> bossList
        {
            get { return _bossList; }
        }

        /// <summary>
        /// Each entry is written as its own length-prefixed field-5 record, and decoding keeps them
        /// in wire order.
        /// </summary>
        [global::ProtoBuf.ProtoMember(5, Name = @"curRankList", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<Sm_Consortia_Boss_RankInfo> curRankList
        {
            get { return _curRankList; }
        }

        /// <summary>
        /// DefaultValue(null) means the nested record is written only when non-null.
        /// </summary>
        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name = @"curMyRank", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public Sm_Consortia_Boss_RankInfo curMyRank
        {
            get { return _curMyRank; }
            set { _curMyRank = value; }
        }
        /// <summary>
        /// Like curMyRank, this is written only when non-null and comes back null when field 7 is
        /// missing.
        /// </summary>
        [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name = @"myInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public Sm_Consortia_Boss_MyInfo myInfo
        {
            get { return _myInfo; }
            set { _myInfo = value; }
        }
        /// <summary>
        /// Same element type as curRankList, but field 8; entries keep their wire order.
        /// </summary>
        [global::ProtoBuf.ProtoMember(8, Name = @"weekRankList", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<Sm_Consortia_Boss_RankInfo> weekRankList
        {
            get { return _weekRankList; }
        }

        /// <summary>
        /// Skipped when 0, so a zero amount and an absent field decode the same way.
        /// </summary>
        [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name = @"damageMoney", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int damageMoney
        {
            get { return _damageMoney; }
            set { _damageMoney = value; }
        }
        /// <summary>
        /// Only true goes on the wire; false is both the default and the value an absent field
        /// gives.
        /// </summary>
        [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name = @"hintPoint", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(default(bool))]
        public bool hintPoint
        {
            get { return _hintPoint; }
            set { _hintPoint = value; }
        }
        /// <summary>
        /// An explicit interface implementation, so it is reachable only through IExtensible. The
        /// field is passed by ref so the helper can create and store the extension the first time
        /// createIfMissing is true.
        /// </summary>
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Element of Sm_Consortia_Boss.bossList. Both fields are required, so bossHp is written even
    /// when it is 0.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"Sm_Consortia_Boss_BossInfo")]
    public class Sm_Consortia_Boss_BossInfo : global::ProtoBuf.IExtensible
    {
        private int _bossId;
        private int _bossHp;
        private global::ProtoBuf.IExtension extensionObject;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"bossId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int bossId
        {
            get { return _bossId; }
            set { _bossId = value; }
        }
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"bossHp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int bossHp
        {
            get { return _bossHp; }
            set { _bossHp = value; }
        }
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// One ranking row, used by curRankList, weekRankList and curMyRank. Both fields are required,
    /// so a row with damage 0 still writes it.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"Sm_Consortia_Boss_RankInfo")]
    public class Sm_Consortia_Boss_RankInfo : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Raw bytes with no text encoding applied in this type, so turning playerName into a
        /// string is left to whoever reads the message.
        /// </summary>
        private byte[] _playerName;
        /// <summary>
        /// 64-bit, unlike the int fields elsewhere, so totals above int.MaxValue (2,147,483,647)
        /// still fit.
        /// </summary>
        private long _damage;
        private global::ProtoBuf.IExtension extensionObject;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"playerName", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public byte[] playerName
        {
            get { return _playerName; }
            set { _playerName = value; }
        }
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"damage", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long damage
        {
            get { return _damage; }
            set { _damage = value; }
        }
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Carried in Sm_Consortia_Boss.myInfo. The two lists are repeated but not packed, so each
    /// element is written as its own field entry. For example, deadHeroIdList [3, 7] writes two
    /// field-2 varints of two bytes each, four bytes in all.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"Sm_Consortia_Boss_MyInfo")]
    public class Sm_Consortia_Boss_MyInfo : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Required, so a count of 0 is still sent.
        /// </summary>
        private int _remainReviveTimes;
        /// <summary>
        /// Readonly and never null. Decoding appends ids in wire order and does not remove
        /// duplicates.
        /// </summary>
        private readonly global::System.Collections.Generic.List<int> _deadHeroIdList = new global::System.Collections.Generic.List<int>();
        /// <summary>
        /// Duplicate ids are kept as they arrive; nothing in this type enforces uniqueness.
        /// </summary>
        private readonly global::System.Collections.Generic.List<int> _receivedBonusIdList = new global::System.Collections.Generic.List<int>();
        private global::ProtoBuf.IExtension extensionObject;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"remainReviveTimes", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int remainReviveTimes
        {
            get { return _remainReviveTimes; }
            set { _remainReviveTimes = value; }
        }

        /// <summary>
        /// Has no setter, so callers add ids through the returned list. An empty list writes
        /// nothing.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, Name = @"deadHeroIdList", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public global::System.Collections.Generic.List<int> deadHeroIdList
        {
            get { return _deadHeroIdList; }
        }

        [global::ProtoBuf.ProtoMember(3, Name = @"receivedBonusIdList", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public global::System.Collections.Generic.List<int> receivedBonusIdList
        {
            get { return _receivedBonusIdList; }
        }

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Holds only a required action. Its numbers 1 and 2 equal those of Sm_EnergyRule's RSEP_SYNC
    /// and RSEP_BUY.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"Cm_EnergyRule")]
    public class Cm_EnergyRule : global::ProtoBuf.IExtensible
    {
        private Cm_EnergyRule.Action _action;
        private global::ProtoBuf.IExtension extensionObject;
        [global::ProtoBuf.ProtoContract(Name = @"Action")]
        public enum Action
        {
            [global::ProtoBuf.ProtoEnum(Name = @"SYNC", Value = 1)]
            SYNC = 1,
            [global::ProtoBuf.ProtoEnum(Name = @"BUY", Value = 2)]
            BUY = 2
        }

        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"action", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public Cm_EnergyRule.Action action
        {
            get { return _action; }
            set { _action = value; }
        }
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Required action and resultCode, plus two optional counters that are sent only when non-zero.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"Sm_EnergyRule")]
    public class Sm_EnergyRule : global::ProtoBuf.IExtensible
    {
        private Sm_EnergyRule.Action _action;
        private int _resultCode;
        /// <summary>
        /// Starts at 0 to match its DefaultValue, so an unsent value reads back as 0.
        /// </summary>
        private int _remainderTime = default(int);
        /// <summary>
        /// Same rule as remainderTime: the 0 initializer and DefaultValue(0) must agree for a
        /// skipped value to round-trip.
        /// </summary>
        private int _dailyHasBuyTimes = default(int);
        private global::ProtoBuf.IExtension extensionObject;
        [global::ProtoBuf.ProtoContract(Name = @"Action")]
        public enum Action
        {
            [global::ProtoBuf.ProtoEnum(Name = @"RSEP_SYNC", Value = 1)]
            RSEP_SYNC = 1,
            [global::ProtoBuf.ProtoEnum(Name = @"RSEP_BUY", Value = 2)]
            RSEP_BUY = 2
        }

        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"action", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public Sm_EnergyRule.Action action
        {
            get { return _action; }
            set { _action = value; }
        }
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"resultCode", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int resultCode
        {
            get { return _resultCode; }
            set { _resultCode = value; }
        }
        /// <summary>
        /// Skipped when 0, so an absent field and an explicit 0 look the same to a reader.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"remainderTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int remainderTime
        {
            get { return _remainderTime; }
            set { _remainderTime = value; }
        }
        /// <summary>
        /// Skipped when 0. Because the encoding is TwosComplement, a negative count would take ten
        /// bytes.
        /// </summary>
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"dailyHasBuyTimes", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int dailyHasBuyTimes
        {
            get { return _dailyHasBuyTimes; }
            set { _dailyHasBuyTimes = value; }
        }
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// A required action with three numbered values, plus an optional int and an optional byte
    /// array, both of which are omitted when left at their defaults.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"Cm_Example")]
    public class Cm_Example : global::ProtoBuf.IExtensible
    {
        private Cm_Example.Action _action;
        private int _field_1 = default(int);
        /// <summary>
        /// default(byte[]) is null, which matches DefaultValue(null) on field_2, so an unset array
        /// is not written and reads back as null.
        /// </summary>
        private byte[] _field_2 = default(byte[]);
        private global::ProtoBuf.IExtension extensionObject;
        [global::ProtoBuf.ProtoContract(Name = @"Action")]
        public enum Action
        {
            [global::ProtoBuf.ProtoEnum(Name = @"SYNC_ALL", Value = 1)]
            SYNC_ALL = 1,
            [global::ProtoBuf.ProtoEnum(Name = @"OPERATION_1", Value = 2)]
            OPERATION_1 = 2,
            [global::ProtoBuf.ProtoEnum(Name = @"OPERATION_2", Value = 3)]
            OPERATION_2 = 3
        }

        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"action", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public Cm_Example.Action action
        {
            get { return _action; }
            set { _action = value; }
        }
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"field_1", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int field_1
        {
            get { return _field_1; }
            set { _field_1 = value; }
        }
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"field_2", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public byte[] field_2
        {
            get { return _field_2; }
            set { _field_2 = value; }
        }
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Its only Action member, SYNC_ALL = 1, has the same number as Cm_Example.SYNC_ALL. Unlike the
    /// other Sm_ messages with Action, it has no resultCode.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"Sm_Example")]
    public class Sm_Example : global::ProtoBuf.IExtensible
    {
        private Sm_Example.Action _action;
        private int _field_a = default(int);
        /// <summary>
        /// Readonly and never null. Decoding appends each field-3 value in wire order.
        /// </summary>
        private readonly global::System.Collections.Generic.List<int> _field_b = new global::System.Collections.Generic.List<int>();
        private bool _field_c = default(bool);
        private byte[] _field_d = default(byte[]);
        private global::ProtoBuf.IExtension extensionObject;
        [global::ProtoBuf.ProtoContract(Name = @"Action")]
        public enum Action
        {
            [global::ProtoBuf.ProtoEnum(Name = @"SYNC_ALL", Value = 1)]
            SYNC_ALL = 1
        }

        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"action", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public Sm_Example.Action action
        {
            get { return _action; }
            set { _action = value; }
        }
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"field_a", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int field_a
        {
            get { return _field_a; }
            set { _field_a = value; }
        }
        /// <summary>
        /// Not packed, so each int carries its own tag; three elements mean three separate field-3
        /// entries.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, Name = @"field_b", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public global::System.Collections.Generic.List<int> field_b
        {
            get { return _field_b; }
        }

        /// <summary>
        /// Only true is written; false and absence decode the same way.
        /// </summary>
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"field_c", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(default(bool))]
        public bool field_c
        {
            get { return _field_c; }
            set { _field_c = value; }
        }
        /// <summary>
        /// Null by default and skipped when null, like Cm_Example.field_2.
        /// </summary>
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name = @"field_d", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public byte[] field_d
        {
            get { return _field_d; }
            set { _field_d = value; }
        }
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Carries only the required action, whose sole value SWITCH = 1 has the same number as
    /// Sm_FuncionSwitch.RSEP_SWITCH.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"Cm_FuncionSwitch")]
    public class Cm_FuncionSwitch : global::ProtoBuf.IExtensible
    {
        private Cm_FuncionSwitch.Action _action;
        private global::ProtoBuf.IExtension extensionObject;
        [global::ProtoBuf.ProtoContract(Name = @"Action")]
        public enum Action
        {
            [global::ProtoBuf.ProtoEnum(Name = @"SWITCH", Value = 1)]
            SWITCH = 1
        }

        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"action", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public Cm_FuncionSwitch.Action action
        {
            get { return _action; }
            set { _action = value; }
        }
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Required action and resultCode, followed by zero or more Sm_FuncionStatus records in field
    /// 3.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"Sm_FuncionSwitch")]
    public class Sm_FuncionSwitch : global::ProtoBuf.IExtensible
    {
        private Sm_FuncionSwitch.Action _action;
        private int _resultCode;
        /// <summary>
        /// Readonly and never null. Decoding appends one Sm_FuncionStatus per field-3 record.
        /// </summary>
        private readonly global::System.Collections.Generic.List<Sm_FuncionStatus> _funcionStatus = new global::System.Collections.Generic.List<Sm_FuncionStatus>();
        private global::ProtoBuf.IExtension extensionObject;
        [global::ProtoBuf.ProtoContract(Name = @"Action")]
        public enum Action
        {
            [global::ProtoBuf.ProtoEnum(Name = @"RSEP_SWITCH", Value = 1)]
            RSEP_SWITCH = 1
        }

        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"action", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public Sm_FuncionSwitch.Action action
        {
            get { return _action; }
            set { _action = value; }
        }
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"resultCode", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int resultCode
        {
            get { return _resultCode; }
            set { _resultCode = value; }
        }
        /// <summary>
        /// Has no setter, so entries are added through the returned list. Nothing here limits the
        /// list to one entry per FuncionName.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, Name = @"funcionStatus", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<Sm_FuncionStatus> funcionStatus
        {
            get { return _funcionStatus; }
        }

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Both fields are optional, and their defaults (MONTH_CARD and OPEN) are set both in the
    /// initializers and in DefaultValue. For example, a MONTH_CARD entry that is OPEN writes no
    /// fields and decodes back to MONTH_CARD and OPEN, while a VIP entry that is CLOSE writes both
    /// fields.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"Sm_FuncionStatus")]
    public class Sm_FuncionStatus : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Must stay equal to the DefaultValue on funcionName, because a MONTH_CARD value is
        /// skipped on write and then restored only from this initializer.
        /// </summary>
        private Sm_FuncionStatus.FuncionName _funcionName = Sm_FuncionStatus.FuncionName.MONTH_CARD;
        /// <summary>
        /// Must stay equal to the DefaultValue on status for the same reason: OPEN is never sent
        /// and comes back only through this initializer.
        /// </summary>
        private Sm_FuncionStatus.Status _status = Sm_FuncionStatus.Status.OPEN;
        private global::ProtoBuf.IExtension extensionObject;
        [global::ProtoBuf.ProtoContract(Name = @"FuncionName")]
        public enum FuncionName
        {
            [global::ProtoBuf.ProtoEnum(Name = @"MONTH_CARD", Value = 1)]
            MONTH_CARD = 1,
            [global::ProtoBuf.ProtoEnum(Name = @"VIP", Value = 2)]
            VIP = 2,
            [global::ProtoBuf.ProtoEnum(Name = @"CHARGE", Value = 3)]
            CHARGE = 3,
            [global::ProtoBuf.ProtoEnum(Name = @"PRESENT", Value = 4)]
            PRESENT = 4
        }

        /// <summary>
        /// Open repeats OPEN's number 1, so the two compare equal and write the same wire value;
        /// CLOSE (2) is the only other value.
        /// </summary>
        [global::ProtoBuf.ProtoContract(Name = @"Status")]
        public enum Status
        {
            [global::ProtoBuf.ProtoEnum(Name = @"OPEN", Value = 1)]
            OPEN = 1,
            [global::ProtoBuf.ProtoEnum(Name = @"CLOSE", Value = 2)]
            CLOSE = 2,
            [global::ProtoBuf.ProtoEnum(Name = @"Open", Value = 1)]
            Open = 1
        }

        /// <summary>
        /// Skipped when the value is MONTH_CARD.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"funcionName", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(Sm_FuncionStatus.FuncionName.MONTH_CARD)]
        public Sm_FuncionStatus.FuncionName funcionName
        {
            get { return _funcionName; }
            set { _funcionName = value; }
        }
        /// <summary>
        /// Skipped when OPEN, or Open, since both are 1; only CLOSE is actually sent.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"status", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(Sm_FuncionStatus.Status.OPEN)]
        public Sm_FuncionStatus.Status status
        {
            get { return _status; }
            set { _status = value; }
        }
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// A required action plus five optional members: chipId and treasureId (skipped when 0),
    /// enemyId (skipped when null), isRobot (skipped when false) and a repeated heroInfo list.
    /// Nothing in the type ties any of them to a particular action.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"Cm_Grab")]
    public class Cm_Grab : global::ProtoBuf.IExtensible
    {
        private Cm_Grab.Action _action;
        private int _chipId = default(int);
        private int _treasureId = default(int);
        /// <summary>
        /// Null by default to match DefaultValue(null), so an unset enemyId is not written and
        /// reads back as null.
        /// </summary>
        private byte[] _enemyId = default(byte[]);
        /// <summary>
        /// Starts at false to match its DefaultValue, so only a true value is sent.
        /// </summary>
        private bool _isRobot = default(bool);
        /// <summary>
        /// Readonly and never null. Decoding appends each Cm_Grab_myHeroInfo record in wire order.
        /// </summary>
        private readonly global::System.Collections.Generic.List<Cm_Grab_myHeroInfo> _heroInfo = new global::System.Collections.Generic.List<Cm_Grab_myHeroInfo>();
        private global::ProtoBuf.IExtension extensionObject;
        [global::ProtoBuf.ProtoContract(Name = @"Action")]
        public enum Action
        {
            [global::ProtoBuf.ProtoEnum(Name = @"SYNC", Value = 1)]
            SYNC = 1,
            [global::ProtoBuf.ProtoEnum(Name = @"SEARCH_PLAYER", Value = 2)]
            SEARCH_PLAYER = 2,
            [global::ProtoBuf.ProtoEnum(Name = @"GO_TO_BATTLE", Value = 3)]
            GO_TO_BATTLE = 3,
            [global::ProtoBuf.ProtoEnum(Name = @"SYNTHESIS", Value = 4)]
            SYNTHESIS = 4,
            [global::ProtoBuf.ProtoEnum(Name = @"MOPUP", Value = 5)]
            MOPUP = 5,
            [global::ProtoBuf.ProtoEnum(Name = @"BUY_GARRISON", Value = 6)]
            BUY_GARRISON = 6,
            [global::ProtoBuf.ProtoEnum(Name = @"BUY_GRAB_TIMES", Value = 7)]
            BUY_GRAB_TIMES = 7,
            [global::ProtoBuf.ProtoEnum(Name = @"SEARCH_AGAIN", Value = 8)]
            SEARCH_AGAIN = 8
        }

        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"action", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public Cm_Grab.Action action
        {
            get { return _action; }
            set { _action = value; }
        }
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"chipId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int chipId
        {
            get { return _chipId; }
            set { _chipId = value; }
        }
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"treasureId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int treasureId
        {
            get { return _treasureId; }
            set { _treasureId = value; }
        }
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"enemyId", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public byte[] enemyId
        {
            get { return _enemyId; }
            set { _enemyId = value; }
        }
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name = @"isRobot", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(default(bool))]
        public bool isRobot
        {
            get { return _isRobot; }
            set { _isRobot = value; }
        }
        /// <summary>
        /// Has no setter, so callers add entries to the existing list. An empty list writes
        /// nothing, and a missing field 6 leaves the list empty.
        /// </summary>
        [global::ProtoBuf.ProtoMember(6, Name = @"heroInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<Cm_Grab_myHeroInfo> heroInfo
        {
            get { return _heroInfo; }
        }

        /// <summary>
        /// The same ref-based lazy helper as in the other types, letting undeclared fields on a
        /// Cm_Grab message round-trip.
        /// </summary>
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

}
