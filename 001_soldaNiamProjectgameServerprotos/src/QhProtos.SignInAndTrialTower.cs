/*
 * Declares the protobuf-net message contracts for two features: a sign-in response with counters
 * and a list of id and count pairs, and a tower mode with one request class, one response class
 * and the nested messages they embed for layers, enemies, rewards, heroes, a points shop and
 * battle data. Each class only holds fields; protobuf-net uses the tag numbers in the ProtoMember
 * attributes to encode and decode them. Those tags, not the property names or their declaration
 * order, decide compatibility with the peer. Every class keeps unknown fields through an extension
 * object. The request and response Action enums share the values 1 through 9, and the response
 * side adds 10.
 */
namespace soldaNia.mProject.gameServer.protos {
    using System;
    using ProtoBuf;
    using System.Collections.Generic;
    
    
    /// <summary>
    ///  签到信息返回
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Sm_Sigin")]
    public class Sm_Sigin : global::ProtoBuf.IExtensible {
        
        /// <summary>
        /// protobuf-net creates the instance through this parameterless constructor and then fills
        /// fields from the stream. If a constructor with parameters is added, this one must stay,
        /// or default deserialization of the type stops working.
        /// </summary>
        public Sm_Sigin() {}
        
        /// <summary>
        /// _action has no initializer, so a new message holds 0, which matches no Action member.
        /// Because the member is required, that 0 is still written, so set action before sending.
        /// </summary>
        private Sm_Sigin.Action _action;
        /// <summary>
        /// 请求类型
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"action", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public Sm_Sigin.Action action {
            get { return _action; }
            set { _action = value; }
        }
        /// <summary>
        /// resultCode is required and uses TwosComplement, so it is written even when it is 0. As a
        /// varint, 0 takes one byte, but a negative value such as -1 takes ten, because negative
        /// int32 values are sign-extended to 64 bits on the wire.
        /// </summary>
        private int _resultCode;
        /// <summary>
        ///0正常
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"resultCode", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int resultCode {
            get { return _resultCode; }
            set { _resultCode = value; }
        }
        /// <summary>
        /// The list is readonly and has no setter. protobuf-net appends decoded entries to this
        /// existing instance, so the property is never null, and an empty list writes nothing for
        /// tag 9. Tag 9 is declared ahead of tags 3 to 8, but only the number matters on the wire.
        /// </summary>
        private readonly List<Sm_Sigin_IdAndCount> _idAndCount = new List<Sm_Sigin_IdAndCount>();
        /// <summary>
        /// 返回的数据
        /// </summary>
        [global::ProtoBuf.ProtoMember(9, Name=@"idAndCount", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<Sm_Sigin_IdAndCount> idAndCount {
            get { return _idAndCount; }
        }
        
        /// <summary>
        /// Each optional field has a DefaultValue equal to its initializer, which tells
        /// protobuf-net to omit the field when it holds that value. A reader therefore sees
        /// isSignin as false both when false was sent and when nothing was sent.
        /// </summary>
        private bool _isSignin = default(bool);
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"isSignin", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(default(bool))]
        public bool isSignin {
            get { return _isSignin; }
            set { _isSignin = value; }
        }
        /// <summary>
        /// allSignCount, cumulativeCount, monthSignCount, month and year follow the same rule. A
        /// value of 0 is left off the wire and decodes back to 0, so 0 cannot mean anything
        /// different from absence.
        /// </summary>
        private int _allSignCount = default(int);
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"allSignCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int allSignCount {
            get { return _allSignCount; }
            set { _allSignCount = value; }
        }
        private int _cumulativeCount = default(int);
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"cumulativeCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int cumulativeCount {
            get { return _cumulativeCount; }
            set { _cumulativeCount = value; }
        }
        private int _monthSignCount = default(int);
        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"monthSignCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int monthSignCount {
            get { return _monthSignCount; }
            set { _monthSignCount = value; }
        }
        private int _month = default(int);
        [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"month", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int month {
            get { return _month; }
            set { _month = value; }
        }
        private int _year = default(int);
        [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"year", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int year {
            get { return _year; }
            set { _year = value; }
        }
        /// <summary>
        /// extensionObject starts null. protobuf-net stores fields whose tags this class does not
        /// declare in it, so data from a peer with extra tags survives when this object is read and
        /// later written.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        /// <summary>
        /// This is an explicit interface implementation, reachable only through IExtensible. With
        /// createIfMissing false it returns whatever is stored, which stays null until an unknown
        /// field or an extension write creates the store; with true it creates the store on first
        /// use.
        /// </summary>
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
        
        /// <summary>
        /// 同步签到信息请求
        /// </summary>
        [global::ProtoBuf.ProtoContract(Name=@"Action")]
        public enum Action {
            
            /// <summary>
            /// 同步签到信息返回
            /// </summary>
            [global::ProtoBuf.ProtoEnum(Name=@"RESP_SYNC", Value=1)]
            RESP_SYNC = 1,
            
            /// <summary>
            /// 签到返回
            /// </summary>
            [global::ProtoBuf.ProtoEnum(Name=@"RESP_SIGINRESULT", Value=2)]
            RESP_SIGINRESULT = 2,
            
            /// <summary>
            /// 领取
            /// </summary>
            [global::ProtoBuf.ProtoEnum(Name=@"RESP_RECEIVE", Value=3)]
            RESP_RECEIVE = 3,
            /// <summary>
            /// SIGIN_NORMAL_BACKUP, value 4, has no summary. As with the other members, the number
            /// in ProtoEnum is what goes on the wire, so renaming a member does not affect peers
            /// but renumbering it breaks them.
            /// </summary>
            [global::ProtoBuf.ProtoEnum(Name=@"SIGIN_NORMAL_BACKUP", Value=4)]
            SIGIN_NORMAL_BACKUP = 4,
        }
        
    }
    
    /// <summary>
    /// 给客户端返回的数据
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Sm_Sigin_IdAndCount")]
    public class Sm_Sigin_IdAndCount : global::ProtoBuf.IExtensible {
        
        public Sm_Sigin_IdAndCount() {}
        
        /// <summary>
        /// Every field in this class is optional with a default of 0 or false. An entry such as id
        /// 5 with count 0 therefore encodes only tag 1, and the reader gets count 0 back.
        /// </summary>
        private int _id = default(int);
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int id {
            get { return _id; }
            set { _id = value; }
        }
        private int _count = default(int);
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"count", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int count {
            get { return _count; }
            set { _count = value; }
        }
        /// <summary>
        /// isConvert is omitted when false. Only a true value adds bytes: two in total, one for the
        /// tag 3 key and one for the value 1.
        /// </summary>
        private bool _isConvert = default(bool);
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"isConvert", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(default(bool))]
        public bool isConvert {
            get { return _isConvert; }
            set { _isConvert = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
    
    /// <summary>
    ///  试练塔内容
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Cm_TrialTower")]
    public class Cm_TrialTower : global::ProtoBuf.IExtensible {
        
        public Cm_TrialTower() {}
        
        /// <summary>
        /// _action is required and has no initializer, as in Sm_Sigin. Each of its values 1 to 9
        /// has a member with the same number in Sm_TrialTower.Action, for example GO_TO_BATTLE 4
        /// and RSEP_GO_TO_BATTLE 4.
        /// </summary>
        private Cm_TrialTower.Action _action;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"action", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public Cm_TrialTower.Action action {
            get { return _action; }
            set { _action = value; }
        }
        /// <summary>
        /// enemyId is carried as raw bytes and defaults to null. A null array is not written, so an
        /// absent enemyId reads back as null and must be checked before use.
        /// </summary>
        private byte[] _enemyId = default(byte[]);
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"enemyId", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(default(byte[]))]
        public byte[] enemyId {
            get { return _enemyId; }
            set { _enemyId = value; }
        }
        /// <summary>
        /// This battleResult is a plain bool, unlike the battleResult message on Sm_TrialTower. A
        /// false value is omitted on the wire and read back as false.
        /// </summary>
        private bool _battleResult = default(bool);
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"battleResult", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(default(bool))]
        public bool battleResult {
            get { return _battleResult; }
            set { _battleResult = value; }
        }
        /// <summary>
        /// layerNum and layerEnemyIdx are optional ints, so layer 0 or index 0 cannot be told apart
        /// from an unset field. Any meaning given to 0 has to hold for both cases.
        /// </summary>
        private int _layerNum = default(int);
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"layerNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int layerNum {
            get { return _layerNum; }
            set { _layerNum = value; }
        }
        /// <summary>
        /// heroId is a repeated int list without IsPacked, so each element is written as its own
        /// tag 9 entry; three ids cost three one-byte keys plus their varints. Entries are appended
        /// on read, so the list keeps its order and any duplicates.
        /// </summary>
        private readonly List<int> _heroId = new List<int>();
        [global::ProtoBuf.ProtoMember(9, Name=@"heroId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public List<int> heroId {
            get { return _heroId; }
        }
        
        /// <summary>
        /// buyGood reuses the Sm_TrialTower_Goods shape inside this request. It stays null unless
        /// it is set, and a null value sends no tag 5.
        /// </summary>
        private Sm_TrialTower_Goods _buyGood = null;
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"buyGood", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public Sm_TrialTower_Goods buyGood {
            get { return _buyGood; }
            set { _buyGood = value; }
        }
        private int _layerEnemyIdx = default(int);
        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"layerEnemyIdx", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int layerEnemyIdx {
            get { return _layerEnemyIdx; }
            set { _layerEnemyIdx = value; }
        }
        /// <summary>
        /// battleSeq is a 64-bit varint. A value of 300 takes two bytes, and values toward the top
        /// of the long range take up to ten.
        /// </summary>
        private long _battleSeq = default(long);
        [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"battleSeq", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long battleSeq {
            get { return _battleSeq; }
            set { _battleSeq = value; }
        }
        /// <summary>
        /// layerFlag, tag 8, is sent only when it is true; false and absent decode the same way.
        /// </summary>
        private bool _layerFlag = default(bool);
        [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"layerFlag", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(default(bool))]
        public bool layerFlag {
            get { return _layerFlag; }
            set { _layerFlag = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
        
        /// <summary>
        /// 请求操作
        /// </summary>
        [global::ProtoBuf.ProtoContract(Name=@"Action")]
        public enum Action {
            
            /// <summary>
            /// 数据同步
            /// </summary>
            [global::ProtoBuf.ProtoEnum(Name=@"SYNC", Value=1)]
            SYNC = 1,
            
            /// <summary>
            /// 重置
            /// </summary>
            [global::ProtoBuf.ProtoEnum(Name=@"RESET", Value=2)]
            RESET = 2,
            
            /// <summary>
            /// 请求当前层敌人信息
            /// </summary>
            [global::ProtoBuf.ProtoEnum(Name=@"GET_ENEMY_INFO", Value=3)]
            GET_ENEMY_INFO = 3,
            
            /// <summary>
            /// 请求进入战斗
            /// </summary>
            [global::ProtoBuf.ProtoEnum(Name=@"GO_TO_BATTLE", Value=4)]
            GO_TO_BATTLE = 4,
            
            /// <summary>
            /// 发送战斗结果
            /// </summary>
            [global::ProtoBuf.ProtoEnum(Name=@"CLIENT_BATTLE_RESULT", Value=5)]
            CLIENT_BATTLE_RESULT = 5,
            
            /// <summary>
            /// 请求领取奖励
            /// </summary>
            [global::ProtoBuf.ProtoEnum(Name=@"GET_REWARDS", Value=6)]
            GET_REWARDS = 6,
            
            /// <summary>
            /// 同步积分商店
            /// </summary>
            [global::ProtoBuf.ProtoEnum(Name=@"SYNC_GOODS", Value=7)]
            SYNC_GOODS = 7,
            
            /// <summary>
            /// 积分兑换
            /// </summary>
            [global::ProtoBuf.ProtoEnum(Name=@"POINTEXCHANGE", Value=8)]
            POINTEXCHANGE = 8,
            
            /// <summary>
            /// 刷新积分商店
            /// </summary>
            [global::ProtoBuf.ProtoEnum(Name=@"REFRESH_GOODS", Value=9)]
            REFRESH_GOODS = 9,
        }
        
    }
    
    /// <summary>
    /// Every field other than action and resultCode is optional, so any subset of them can be
    /// present in a given response message.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Sm_TrialTower")]
    public class Sm_TrialTower : global::ProtoBuf.IExtensible {
        
        public Sm_TrialTower() {}
        
        private Sm_TrialTower.Action _action;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"action", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public Sm_TrialTower.Action action {
            get { return _action; }
            set { _action = value; }
        }
        /// <summary>
        /// resultCode has no initializer and is required, so an unset response encodes 0 under tag
        /// 2. This class places no limit on which codes are valid.
        /// </summary>
        private int _resultCode;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"resultCode", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int resultCode {
            get { return _resultCode; }
            set { _resultCode = value; }
        }
        /// <summary>
        /// allLayersInfo holds Sm_TrialTower_LayerInfo entries in the order they arrive. Each entry
        /// carries its own layerNum, so an entry's position in the list and its layer number are
        /// separate values.
        /// </summary>
        private readonly List<Sm_TrialTower_LayerInfo> _allLayersInfo = new List<Sm_TrialTower_LayerInfo>();
        [global::ProtoBuf.ProtoMember(3, Name=@"allLayersInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<Sm_TrialTower_LayerInfo> allLayersInfo {
            get { return _allLayersInfo; }
        }
        
        /// <summary>
        /// hasResetTimes and maxResetTimes, tag 12 below, are plain ints with no relation checked
        /// in this class. Absent values read as 0, so a message carrying neither reads as 0 of 0.
        /// </summary>
        private int _hasResetTimes = default(int);
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"hasResetTimes", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int hasResetTimes {
            get { return _hasResetTimes; }
            set { _hasResetTimes = value; }
        }
        /// <summary>
        /// enemyHeros is repeated under tag 5. Each Sm_TrialTower_Hero is written as a
        /// length-delimited sub-message, and a reader keeps fields it does not know in that hero's
        /// extension object.
        /// </summary>
        private readonly List<Sm_TrialTower_Hero> _enemyHeros = new List<Sm_TrialTower_Hero>();
        [global::ProtoBuf.ProtoMember(5, Name=@"enemyHeros", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<Sm_TrialTower_Hero> enemyHeros {
            get { return _enemyHeros; }
        }
        
        /// <summary>
        /// battleData and battleResult are sub-messages that stay null unless they are set, so a
        /// reader must null-check them before use.
        /// </summary>
        private Sm_TrialTower_Battle_Data _battleData = null;
        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"battleData", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public Sm_TrialTower_Battle_Data battleData {
            get { return _battleData; }
            set { _battleData = value; }
        }
        private Sm_TrialTower_BattleResult _battleResult = null;
        [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"battleResult", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public Sm_TrialTower_BattleResult battleResult {
            get { return _battleResult; }
            set { _battleResult = value; }
        }
        private int _layerNum = default(int);
        [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"layerNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int layerNum {
            get { return _layerNum; }
            set { _layerNum = value; }
        }
        private int _layerEnemyIdx = default(int);
        [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"layerEnemyIdx", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int layerEnemyIdx {
            get { return _layerEnemyIdx; }
            set { _layerEnemyIdx = value; }
        }
        /// <summary>
        /// getRewardsResult is sent only when it is true, so a false outcome and an omitted field
        /// decode the same way.
        /// </summary>
        private bool _getRewardsResult = default(bool);
        [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"getRewardsResult", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(default(bool))]
        public bool getRewardsResult {
            get { return _getRewardsResult; }
            set { _getRewardsResult = value; }
        }
        /// <summary>
        /// marketInfo, tag 11, is a nested message. Its key still fits in one byte, because tags 1
        /// to 15 encode their key in a single byte.
        /// </summary>
        private Sm_TrialTower_Market _marketInfo = null;
        [global::ProtoBuf.ProtoMember(11, IsRequired = false, Name=@"marketInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public Sm_TrialTower_Market marketInfo {
            get { return _marketInfo; }
            set { _marketInfo = value; }
        }
        private int _maxResetTimes = default(int);
        [global::ProtoBuf.ProtoMember(12, IsRequired = false, Name=@"maxResetTimes", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int maxResetTimes {
            get { return _maxResetTimes; }
            set { _maxResetTimes = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
        
        /// <summary>
        /// 返回操作
        /// </summary>
        [global::ProtoBuf.ProtoContract(Name=@"Action")]
        public enum Action {
            
            /// <summary>
            /// The RSEP_ members have no summaries. Their numbers mirror Cm_TrialTower.Action, so
            /// keep the two enums in step when adding or renumbering members.
            /// </summary>
            [global::ProtoBuf.ProtoEnum(Name=@"RSEP_SYNC", Value=1)]
            RSEP_SYNC = 1,
            
            [global::ProtoBuf.ProtoEnum(Name=@"RSEP_RESET", Value=2)]
            RSEP_RESET = 2,
            
            [global::ProtoBuf.ProtoEnum(Name=@"RSEP_GET_ENEMY_INFO", Value=3)]
            RSEP_GET_ENEMY_INFO = 3,
            
            [global::ProtoBuf.ProtoEnum(Name=@"RSEP_GO_TO_BATTLE", Value=4)]
            RSEP_GO_TO_BATTLE = 4,
            
            [global::ProtoBuf.ProtoEnum(Name=@"RSEP_CLIENT_BATTLE_RESULT", Value=5)]
            RSEP_CLIENT_BATTLE_RESULT = 5,
            
            [global::ProtoBuf.ProtoEnum(Name=@"RSEP_GET_REWARDS", Value=6)]
            RSEP_GET_REWARDS = 6,
            
            /// <summary>
            /// 同步积分商店
            /// </summary>
            [global::ProtoBuf.ProtoEnum(Name=@"RSEP_SYNC_GOODS", Value=7)]
            RSEP_SYNC_GOODS = 7,
            
            /// <summary>
            /// 积分兑换
            /// </summary>
            [global::ProtoBuf.ProtoEnum(Name=@"RSEP_POINTEXCHANGE", Value=8)]
            RSEP_POINTEXCHANGE = 8,
            
            /// <summary>
            /// 刷新积分商店
            /// </summary>
            [global::ProtoBuf.ProtoEnum(Name=@"RSEP_REFRESH_GOODS", Value=9)]
            RSEP_REFRESH_GOODS = 9,
            /// <summary>
            /// ON_BUY_TIMES, value 10, is the only member without a same-numbered twin in
            /// Cm_TrialTower.Action, whose values stop at 9.
            /// </summary>
            [global::ProtoBuf.ProtoEnum(Name=@"ON_BUY_TIMES", Value=10)]
            ON_BUY_TIMES = 10,
        }
        
    }
    
    /// <summary>
    /// Describes one layer's state as sent inside allLayersInfo: a number, two flags and an
    /// optional details message.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Sm_TrialTower_LayerInfo")]
    public class Sm_TrialTower_LayerInfo : global::ProtoBuf.IExtensible {
        
        public Sm_TrialTower_LayerInfo() {}
        
        /// <summary>
        /// layerNum identifies the layer inside the entry itself. Layer 0 would be omitted and read
        /// back as 0, like any default.
        /// </summary>
        private int _layerNum = default(int);
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"layerNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int layerNum {
            get { return _layerNum; }
            set { _layerNum = value; }
        }
        /// <summary>
        /// hasPass and hasGetRewards are independent bools; this class does not tie one to the
        /// other. Each is written only when it is true.
        /// </summary>
        private bool _hasPass = default(bool);
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"hasPass", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(default(bool))]
        public bool hasPass {
            get { return _hasPass; }
            set { _hasPass = value; }
        }
        private bool _hasGetRewards = default(bool);
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"hasGetRewards", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(default(bool))]
        public bool hasGetRewards {
            get { return _hasGetRewards; }
            set { _hasGetRewards = value; }
        }
        /// <summary>
        /// details stays null unless it is set, so readers of a layer entry need a null check
        /// before touching its enemies or rewards.
        /// </summary>
        private Sm_TrialTower_LayerInfoDetails _details = null;
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"details", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public Sm_TrialTower_LayerInfoDetails details {
            get { return _details; }
            set { _details = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
    
    /// <summary>
    /// Wraps two repeated lists, enemies and rewards, and has no scalar fields of its own.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Sm_TrialTower_LayerInfoDetails")]
    public class Sm_TrialTower_LayerInfoDetails : global::ProtoBuf.IExtensible {
        
        public Sm_TrialTower_LayerInfoDetails() {}
        
        /// <summary>
        /// enemies and rewards are readonly lists filled in place on read, so neither is ever null.
        /// If both are empty, the details message encodes to zero bytes. It still arrives in its
        /// parent as a present but empty sub-message under tag 4.
        /// </summary>
        private readonly List<Sm_TrialTower_Enemy> _enemies = new List<Sm_TrialTower_Enemy>();
        [global::ProtoBuf.ProtoMember(1, Name=@"enemies", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<Sm_TrialTower_Enemy> enemies {
            get { return _enemies; }
        }
        
        private readonly List<Sm_TrialTower_Item> _rewards = new List<Sm_TrialTower_Item>();
        [global::ProtoBuf.ProtoMember(2, Name=@"rewards", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<Sm_TrialTower_Item> rewards {
            get { return _rewards; }
        }
        
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
    
    /// <summary>
    /// Describes one enemy entry with two byte-array fields and an int.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Sm_TrialTower_Enemy")]
    public class Sm_TrialTower_Enemy : global::ProtoBuf.IExtensible {
        
        public Sm_TrialTower_Enemy() {}
        
        /// <summary>
        /// enemyId and enemyName travel as raw byte arrays, and this class applies no text
        /// encoding, so any conversion to a string happens where they are read. Null arrays are
        /// omitted.
        /// </summary>
        private byte[] _enemyId = default(byte[]);
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"enemyId", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(default(byte[]))]
        public byte[] enemyId {
            get { return _enemyId; }
            set { _enemyId = value; }
        }
        private byte[] _enemyName = default(byte[]);
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"enemyName", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(default(byte[]))]
        public byte[] enemyName {
            get { return _enemyName; }
            set { _enemyName = value; }
        }
        /// <summary>
        /// headId is an optional int and is omitted when 0.
        /// </summary>
        private int _headId = default(int);
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"headId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int headId {
            get { return _headId; }
            set { _headId = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
    
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Sm_TrialTower_Item")]
    public class Sm_TrialTower_Item : global::ProtoBuf.IExtensible {
        
        public Sm_TrialTower_Item() {}
        
        /// <summary>
        /// The id and count pair has the same tags and encoding as in Sm_Sigin_IdAndCount, but
        /// without isConvert. The two are separate types, so one cannot be passed where the other
        /// is expected.
        /// </summary>
        private int _id = default(int);
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int id {
            get { return _id; }
            set { _id = value; }
        }
        private int _count = default(int);
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"count", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int count {
            get { return _count; }
            set { _count = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
    
    /// <summary>
    /// Describes one hero with several ints and an optional nested message.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Sm_TrialTower_Hero")]
    public class Sm_TrialTower_Hero : global::ProtoBuf.IExtensible {
        
        public Sm_TrialTower_Hero() {}
        
        /// <summary>
        /// Hero fields 1 to 5 and 7 are plain ints. For an entry with heroId 12, level 30 and
        /// starLevel 0, only tags 1 and 2 are sent, and starLevel reads back as 0.
        /// </summary>
        private int _heroId = default(int);
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"heroId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int heroId {
            get { return _heroId; }
            set { _heroId = value; }
        }
        private int _level = default(int);
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int level {
            get { return _level; }
            set { _level = value; }
        }
        private int _starLevel = default(int);
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"starLevel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int starLevel {
            get { return _starLevel; }
            set { _starLevel = value; }
        }
        private int _battleValue = default(int);
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"battleValue", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int battleValue {
            get { return _battleValue; }
            set { _battleValue = value; }
        }
        /// <summary>
        /// idx is another optional int. After decoding, a hero at index 0 looks the same as one
        /// with no idx set.
        /// </summary>
        private int _idx = default(int);
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"idx", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int idx {
            get { return _idx; }
            set { _idx = value; }
        }
        /// <summary>
        /// solider is a nested message and stays null unless it is assigned, so readers must check
        /// it before use.
        /// </summary>
        private Sm_Common_Battle_NewSolider _solider = null;
        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"solider", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public Sm_Common_Battle_NewSolider solider {
            get { return _solider; }
            set { _solider = value; }
        }
        /// <summary>
        /// calssLevel uses tag 7, the highest in this class. A new field needs a tag that is not
        /// already used here, such as 8, to avoid clashing on the wire.
        /// </summary>
        private int _calssLevel = default(int);
        [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"calssLevel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int calssLevel {
            get { return _calssLevel; }
            set { _calssLevel = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
    
    /// <summary>
    /// Holds the shop state: a refresh time, an int named goodBzId, a refresh counter and the list
    /// of goods.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Sm_TrialTower_Market")]
    public class Sm_TrialTower_Market : global::ProtoBuf.IExtensible {
        
        public Sm_TrialTower_Market() {}
        
        /// <summary>
        /// lastRefreshTime is a long varint that is omitted when 0, so an unset time and a time of
        /// 0 decode to the same value.
        /// </summary>
        private long _lastRefreshTime = default(long);
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"lastRefreshTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long lastRefreshTime {
            get { return _lastRefreshTime; }
            set { _lastRefreshTime = value; }
        }
        private int _goodBzId = default(int);
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"goodBzId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int goodBzId {
            get { return _goodBzId; }
            set { _goodBzId = value; }
        }
        /// <summary>
        /// goods is declared before hasRefreshTimes but carries tag 4, while hasRefreshTimes has
        /// tag 3. Only the tag numbers matter for encoding, so reordering these declarations is
        /// harmless, but changing the numbers is not.
        /// </summary>
        private readonly List<Sm_TrialTower_Goods> _goods = new List<Sm_TrialTower_Goods>();
        [global::ProtoBuf.ProtoMember(4, Name=@"goods", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<Sm_TrialTower_Goods> goods {
            get { return _goods; }
        }
        
        private int _hasRefreshTimes = default(int);
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"hasRefreshTimes", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int hasRefreshTimes {
            get { return _hasRefreshTimes; }
            set { _hasRefreshTimes = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
    
    /// <summary>
    /// 积分商店商品信息
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Sm_TrialTower_Goods")]
    public class Sm_TrialTower_Goods : global::ProtoBuf.IExtensible {
        
        public Sm_TrialTower_Goods() {}
        
        private int _id = default(int);
        /// <summary>
        /// 物品business id
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int id {
            get { return _id; }
            set { _id = value; }
        }
        private int _count = default(int);
        /// <summary>
        /// 物品数量
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"count", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int count {
            get { return _count; }
            set { _count = value; }
        }
        /// <summary>
        /// Because 0 is the default, an item that has not been exchanged sends no status field. Any
        /// other int value still round-trips unchanged, since this class does not limit the range.
        /// </summary>
        private int _status = default(int);
        /// <summary>
        /// 是否兑换状态 0未兑换1已兑换
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"status", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int status {
            get { return _status; }
            set { _status = value; }
        }
        /// <summary>
        /// Index 0 omits the field and decodes as 0, the same as an unset index.
        /// </summary>
        private int _idx = default(int);
        /// <summary>
        /// 物品所在下表
        /// </summary>
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"idx", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int idx {
            get { return _idx; }
            set { _idx = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
    
    /// <summary>
    /// 战斗数据
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Sm_TrialTower_Battle_Data")]
    public class Sm_TrialTower_Battle_Data : global::ProtoBuf.IExtensible {
        
        public Sm_TrialTower_Battle_Data() {}
        
        /// <summary>
        /// This battleSeq has the same long type and varint encoding as the one on Cm_TrialTower,
        /// so a value copied between them keeps its full 64-bit range.
        /// </summary>
        private long _battleSeq = default(long);
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"battleSeq", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long battleSeq {
            get { return _battleSeq; }
            set { _battleSeq = value; }
        }
        /// <summary>
        /// heros is a readonly list of Sm_Common_Battle_Hero filled in place on read. It is never
        /// null, and its order on the wire is its order in the list.
        /// </summary>
        private readonly List<Sm_Common_Battle_Hero> _heros = new List<Sm_Common_Battle_Hero>();
        [global::ProtoBuf.ProtoMember(2, Name=@"heros", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<Sm_Common_Battle_Hero> heros {
            get { return _heros; }
        }
        
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
