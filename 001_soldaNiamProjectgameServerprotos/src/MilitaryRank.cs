/*
 * Defines the protobuf-net wire contracts for the military rank activity. Cm_MilitaryRank is the
 * request: a required action, optional ids, indexes and rank type, and two hero lists.
 * Sm_MilitaryRank is the reply: a required action and resultCode, plus optional counters, times
 * and sub-messages. The reply nests the other classes here: Sm_MilitaryRank_PlayerInfo for myInfo,
 * targetInfo and rankInfo, Sm_MilitaryRankList for rankList, Sm_MilitaryRank_Enemy and
 * Sm_MilitaryRank_Market. Sm_MilitaryRank_HeroIdAndLoc is the hero list element in both
 * directions. The classes only hold data, and the tag numbers, not the property names, decide what
 * the peer reads.
 */
namespace soldaNia.mProject.gameServer.protos {
    
    
    /// <summary>
    /// cm_code = 13502  cs->bz
    /// sm_code = 13501
    /// *(cm)用于荣誉军阶活动
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Cm_MilitaryRank")]
    public class Cm_MilitaryRank : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Starts at 0, which matches no Action member, so a new request carries no meaningful
        /// action until one is assigned; the field is required, so it is never left out as a
        /// default.
        /// </summary>
        private soldaNia.mProject.gameServer.protos.Cm_MilitaryRank.Action _action;
        /// <summary>
        /// Null by default, matching DefaultValue(null), so a request with no plunder target sends
        /// no tag 3; the id travels as raw bytes, and no text encoding is applied in this class.
        /// </summary>
        private byte[] _bePlunderId = null;
        /// <summary>
        /// beginIndex, endIndex, goodsId and rankType all start at 0 and declare DefaultValue(0),
        /// so protobuf-net leaves out any of them whose value is 0. For example, beginIndex 0 sends
        /// no tag 5, and the receiver gets the same 0 from its initializer, so 0 and "not sent"
        /// look identical.
        /// </summary>
        private int _beginIndex = default(int);
        private int _endIndex = default(int);
        private int _goodsId = default(int);
        private int _rankType = default(int);
        /// <summary>
        /// Null until protobuf-net asks for it; it stores fields whose tags this class does not
        /// declare, so they survive a read followed by a re-write.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        
        public Cm_MilitaryRank() {}

        /// <summary>
        /// CM_ACTION_REQ_SYNC            = 1;     //主动请求同步（点击官达 进入活动）
        /// CM_ACTION_REQ_MATCH           = 2;     //主动申请匹配对手
        /// CM_ACTION_REQ_Plunder         = 3;      // 掠夺
        /// CM_ACTION_REQ_STOREDEFEND     =  4;       //储存防守基因小队
        /// 
        /// //掠夺功勋商店
        /// CM_ACTION_REQ_SYNC_GOODS      = 5;     //同步战功商店商品
        /// CM_ACTION_REQ_BUY             = 6;     // 请求兑换某个装备或者配方(beginIndex[0,2] endIndex = 125)
        /// CM_ACTION_REQ_RANK_LIST            = 7;  //挑战排行榜
        /// CM_ACTION_REQ_SYNC_MONEY         = 8;     //同步用军工令置换材料商品
        /// CM_ACTION_REQ_BUY_GOODS             = 9;   // 请求兑换某个装备或装备配方 或置换材料商品 （param[0,1,2] goodsId =  default(int) 
        /// 
        /// 策划修改：1、战功置换的商店商品仅在首次被访问时生成   ，无刷新按钮
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"action", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public soldaNia.mProject.gameServer.protos.Cm_MilitaryRank.Action action
        {
            get { return _action; }
            set { _action = value; }
        }

        /// <summary>
        /// Repeated field at tag 2. The initializer plus private setter means the list is never
        /// null and callers can only add to or clear it. An empty list writes nothing, and reading
        /// into an instance that already holds items appends to them.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, Name=@"defendHeros", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<soldaNia.mProject.gameServer.protos.Sm_MilitaryRank_HeroIdAndLoc> defendHeros { get; private set; } = new global::System.Collections.Generic.List<soldaNia.mProject.gameServer.protos.Sm_MilitaryRank_HeroIdAndLoc>();

        /// <summary>
        /// 掠夺对象
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"bePlunderId", DataFormat = global::ProtoBuf.DataFormat.Default), global::System.ComponentModel.DefaultValue(null)]
        public byte[] bePlunderId
        {
            get { return _bePlunderId; }
            set { _bePlunderId = value; }
        }

        /// <summary>
        /// Same element type as defendHeros but tag 4, so putting heroes in the wrong list still
        /// compiles and simply sends them under the other tag.
        /// </summary>
        [global::ProtoBuf.ProtoMember(4, Name=@"plunderHeros", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<soldaNia.mProject.gameServer.protos.Sm_MilitaryRank_HeroIdAndLoc> plunderHeros { get; private set; } = new global::System.Collections.Generic.List<soldaNia.mProject.gameServer.protos.Sm_MilitaryRank_HeroIdAndLoc>();

        /// <summary>
        /// 请求同步商品需要起始下标
        /// </summary>
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"beginIndex", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
        public int beginIndex
        {
            get { return _beginIndex; }
            set { _beginIndex = value; }
        }
        
        /// <summary>
        /// 同步商品请求结束下标
        /// </summary>
        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"endIndex", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
        public int endIndex
        {
            get { return _endIndex; }
            set { _endIndex = value; }
        }
        
        /// <summary>
        /// 请求购买某个商品的装备或者配方
        /// </summary>
        [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"goodsId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
        public int goodsId
        {
            get { return _goodsId; }
            set { _goodsId = value; }
        }
        
        /// <summary>
        /// 排行榜请求
        ///  如果rankType  ==1  战功   ==2  军衔
        /// </summary>
        [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"rankType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
        public int rankType
        {
            get { return _rankType; }
            set { _rankType = value; }
        }

        #region IExtensible member
        /// <summary>
        /// protobuf-net calls this explicit interface method; with createIfMissing false it returns
        /// the current store, which may be null, and with true it creates one in extensionObject on
        /// first use.
        /// </summary>
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        #endregion
        #region nested type Action
        /// <summary>
        /// Only the numbers 1 to 10 go on the wire, so renaming a member is harmless but changing a
        /// value breaks the peer. These numbers do not line up with Sm_MilitaryRank.Action:
        /// RANK_LIST is 7 here while the reply has RESP_RANK_LIST as 8, and MONEY is 8 here while
        /// RESP_MONEY is 9.
        /// </summary>
        [global::ProtoBuf.ProtoContract(Name=@"Action")]
        public enum Action
        {
            
            [global::ProtoBuf.ProtoEnum(Name=@"SYNC", Value=1)]
            SYNC = 1,
            
            [global::ProtoBuf.ProtoEnum(Name=@"MATCH", Value=2)]
            MATCH = 2,
            
            [global::ProtoBuf.ProtoEnum(Name=@"PLUNDER", Value=3)]
            PLUNDER = 3,
            
            [global::ProtoBuf.ProtoEnum(Name=@"STOREDEFEND", Value=4)]
            STOREDEFEND = 4,
            
            [global::ProtoBuf.ProtoEnum(Name=@"SYNC_GOODS", Value=5)]
            SYNC_GOODS = 5,
            
            [global::ProtoBuf.ProtoEnum(Name=@"BUY", Value=6)]
            BUY = 6,
            
            [global::ProtoBuf.ProtoEnum(Name=@"RANK_LIST", Value=7)]
            RANK_LIST = 7,
            
            [global::ProtoBuf.ProtoEnum(Name=@"MONEY", Value=8)]
            MONEY = 8,
            
            [global::ProtoBuf.ProtoEnum(Name=@"BUY_GOODS", Value=9)]
            BUY_GOODS = 9,
            /// <summary>
            /// Highest request value; the reply enum has a RESP_FRESH_SHOP member with value 11.
            /// </summary>
            [global::ProtoBuf.ProtoEnum(Name=@"FRESH_SHOP", Value=10)]
            FRESH_SHOP = 10
        }
        #endregion
    }

    #region sm 对应的协议

    /// <summary>
    /// The reply message. action and resultCode are required and so written on every reply even
    /// when 0. Every other scalar is left out when it equals its declared default, and nested
    /// messages are left out when null, so the receiver sees 0, false or null for anything not set.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Sm_MilitaryRank")]
    public class Sm_MilitaryRank : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Starts at 0, which is none of the reply Action members, so it needs an explicit value
        /// before the reply means anything.
        /// </summary>
        private soldaNia.mProject.gameServer.protos.Sm_MilitaryRank.Action _action;
        /// <summary>
        /// No initializer, so it starts at 0; being required, a 0 result code is still written
        /// rather than dropped. The meaning of each code is not defined in this class.
        /// </summary>
        private int _resultCode;
        /// <summary>
        /// myInfo, targetInfo, marketInfo, enemy and showDif default to null and are skipped when
        /// null, so a reader gets null for any that were not sent and has to check before using
        /// them.
        /// </summary>
        private soldaNia.mProject.gameServer.protos.Sm_MilitaryRank_PlayerInfo _myInfo = null;
        /// <summary>
        /// hasPlunderNum, remainPlunderNum, hasBuyTime and curDayStr are plain varint ints with
        /// default 0, so a count of 0 is not transmitted and reads back as 0 from the initializer.
        /// </summary>
        private int _hasPlunderNum = default(int);
        private int _remainPlunderNum = default(int);
        private int _hasBuyTime = default(int);
        private int _curDayStr = default(int);
        private soldaNia.mProject.gameServer.protos.Sm_MilitaryRank_PlayerInfo _targetInfo = null;
        /// <summary>
        /// Opaque byte payload at tag 10; null is not written, and nothing in this class interprets
        /// its contents.
        /// </summary>
        private byte[] _battleScript = null;
        private soldaNia.mProject.gameServer.protos.Sm_MilitaryRank_Market _marketInfo = null;
        /// <summary>
        /// beginTime and endTime are 64-bit varints with default 0, so an unset time is omitted. No
        /// unit or epoch is fixed by this code.
        /// </summary>
        private long _beginTime = default(long);
        private long _endTime = default(long);
        private soldaNia.mProject.gameServer.protos.Sm_MilitaryRank_Enemy _enemy = null;
        /// <summary>
        /// totalList and beginIndex default to 0 and are omitted at that value, so a reply whose
        /// beginIndex is 0 carries no tag 17.
        /// </summary>
        private int _totalList = default(int);
        private int _beginIndex = default(int);
        private int _rankType = default(int);
        private soldaNia.mProject.gameServer.protos.Sm_MilitaryRank_Show_Dif _showDif = null;
        /// <summary>
        /// Bool at tag 21, written as varint 1 when true and omitted when false because false is
        /// its declared default.
        /// </summary>
        private bool _isMoney = default(bool);
        private global::ProtoBuf.IExtension extensionObject;

        public Sm_MilitaryRank() {
        }
        
        /// <summary>
        /// 返回的protocode： 13501
        ///  // * SM_ACTION_RESP_SYNC            = 1;    回应请求同步 
        ///  * SM_ACTION_RESP_MATCH           = 2;    获取一个可挑战对手，如果无则返回errorCode；validEnemyId;
        ///  * SM_ACTION_RESP_PLUNDER         = 3;    掠夺结果传回
        ///  * response storeDefend result    STOREDEFEND     =  4;
        ///  *
        ///  *     //掠夺功勋商店
        ///  * SM_ACTION_RESP_SYNC_GOODS     = 5;  //回应同步商品
        ///  * SM_ACTION_RESP_BUY            = 6;  // 回应购买，失败则返回错误码
        ///  * response no convert rank info 
        ///  * SM_ACTION_RESP_RANK_LIST     = 8;  排行榜请求
        ///  * SM_ACTION_RESP_SYNC_MONEY          = 9;  //回应置换
        ///  * SM_ACTION_RESP_BUY_GOODS     = 10; // 回应兑换，失败则返回错误码
        ///  * 战功和功勋共用一个协议中转
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"action", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public soldaNia.mProject.gameServer.protos.Sm_MilitaryRank.Action action
        {
            get { return _action; }
            set { _action = value; }
        }

        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"resultCode", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int resultCode
        {
            get { return _resultCode; }
            set { _resultCode = value; }
        }

        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"myInfo", DataFormat = global::ProtoBuf.DataFormat.Default), global::System.ComponentModel.DefaultValue(null)]
        public soldaNia.mProject.gameServer.protos.Sm_MilitaryRank_PlayerInfo myInfo
        {
            get { return _myInfo; }
            set { _myInfo = value; }
        }

        /// <summary>
        /// Tag 4 list of full PlayerInfo entries. It is separate from rankList at tag 18, whose
        /// entries use the smaller Sm_MilitaryRankList shape. Both lists start empty, are never
        /// null, and an empty list sends nothing.
        /// </summary>
        [global::ProtoBuf.ProtoMember(4, Name=@"rankInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<soldaNia.mProject.gameServer.protos.Sm_MilitaryRank_PlayerInfo> rankInfo { get; private set; } = new global::System.Collections.Generic.List<soldaNia.mProject.gameServer.protos.Sm_MilitaryRank_PlayerInfo>();

        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"hasPlunderNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
        public int hasPlunderNum
        {
            get { return _hasPlunderNum; }
            set { _hasPlunderNum = value; }
        }

        /// <summary>
        /// 剩余次数
        /// </summary>
        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"remainPlunderNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
        public int remainPlunderNum
        {
            get { return _remainPlunderNum; }
            set { _remainPlunderNum = value; }
        }

        [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"hasBuyTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
        public int hasBuyTime
        {
            get { return _hasBuyTime; }
            set { _hasBuyTime = value; }
        }

        [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"curDayStr", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
        public int curDayStr
        {
            get { return _curDayStr; }
            set { _curDayStr = value; }
        }

        [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"targetInfo", DataFormat = global::ProtoBuf.DataFormat.Default), global::System.ComponentModel.DefaultValue(null)]
        public soldaNia.mProject.gameServer.protos.Sm_MilitaryRank_PlayerInfo targetInfo
        {
            get { return _targetInfo; }
            set { _targetInfo = value; }
        }

        [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"battleScript", DataFormat = global::ProtoBuf.DataFormat.Default), global::System.ComponentModel.DefaultValue(null)]
        public byte[] battleScript
        {
            get { return _battleScript; }
            set { _battleScript = value; }
        }

        /// <summary>
        /// Same element type as the request's defendHeros but at tag 11 instead of 2, so copying
        /// heroes between request and reply means copying list items, not reusing a tag.
        /// </summary>
        [global::ProtoBuf.ProtoMember(11, Name=@"defendHeros", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<soldaNia.mProject.gameServer.protos.Sm_MilitaryRank_HeroIdAndLoc> defendHeros { get; private set; } = new global::System.Collections.Generic.List<soldaNia.mProject.gameServer.protos.Sm_MilitaryRank_HeroIdAndLoc>();

        [global::ProtoBuf.ProtoMember(12, IsRequired = false, Name=@"marketInfo", DataFormat = global::ProtoBuf.DataFormat.Default), global::System.ComponentModel.DefaultValue(null)]
        public soldaNia.mProject.gameServer.protos.Sm_MilitaryRank_Market marketInfo
        {
            get { return _marketInfo; }
            set { _marketInfo = value; }
        }

        [global::ProtoBuf.ProtoMember(13, IsRequired = false, Name=@"beginTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(long))]
        public long beginTime
        {
            get { return _beginTime; }
            set { _beginTime = value; }
        }

        [global::ProtoBuf.ProtoMember(14, IsRequired = false, Name=@"endTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(long))]
        public long endTime
        {
            get { return _endTime; }
            set { _endTime = value; }
        }

        [global::ProtoBuf.ProtoMember(15, IsRequired = false, Name=@"enemy", DataFormat = global::ProtoBuf.DataFormat.Default), global::System.ComponentModel.DefaultValue(null)]
        public soldaNia.mProject.gameServer.protos.Sm_MilitaryRank_Enemy enemy
        {
            get { return _enemy; }
            set { _enemy = value; }
        }

        [global::ProtoBuf.ProtoMember(16, IsRequired = false, Name=@"totalList", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
        public int totalList
        {
            get { return _totalList; }
            set { _totalList = value; }
        }

        [global::ProtoBuf.ProtoMember(17, IsRequired = false, Name=@"beginIndex", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
        public int beginIndex
        {
            get { return _beginIndex; }
            set { _beginIndex = value; }
        }

        /// <summary>
        /// Repeated tag 18; like the other lists it is filled by Add during reading, so reading
        /// into a reused instance appends to entries already present.
        /// </summary>
        [global::ProtoBuf.ProtoMember(18, Name=@"rankList", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<soldaNia.mProject.gameServer.protos.Sm_MilitaryRankList> rankList { get; private set; } = new global::System.Collections.Generic.List<soldaNia.mProject.gameServer.protos.Sm_MilitaryRankList>();

        [global::ProtoBuf.ProtoMember(19, IsRequired = false, Name=@"rankType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
        public int rankType
        {
            get { return _rankType; }
            set { _rankType = value; }
        }

        [global::ProtoBuf.ProtoMember(20, IsRequired = false, Name=@"showDif", DataFormat = global::ProtoBuf.DataFormat.Default), global::System.ComponentModel.DefaultValue(null)]
        public soldaNia.mProject.gameServer.protos.Sm_MilitaryRank_Show_Dif showDif
        {
            get { return _showDif; }
            set { _showDif = value; }
        }

        [global::ProtoBuf.ProtoMember(21, IsRequired = false, Name=@"isMoney", DataFormat = global::ProtoBuf.DataFormat.Default), global::System.ComponentModel.DefaultValue(default(bool))]
        public bool isMoney
        {
            get { return _isMoney; }
            set { _isMoney = value; }
        }

        #region IExtensible member
        /// <summary>
        /// Same extension hook as in the request: created lazily in extensionObject only when
        /// protobuf-net passes createIfMissing true.
        /// </summary>
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        #endregion

        #region nested type Action
        /// <summary>
        /// Values 1 to 11 are the wire values for replies. RESP_BASE_INFO at 7 has no request
        /// member of that name, which pushes RESP_RANK_LIST, RESP_MONEY and RESP_BUY_GOODS one
        /// above their request counterparts.
        /// </summary>
        [global::ProtoBuf.ProtoContract(Name=@"Action")]
        public enum Action
        {
            
            [global::ProtoBuf.ProtoEnum(Name=@"RESP_SYNC", Value=1)]
            RESP_SYNC = 1,
            
            [global::ProtoBuf.ProtoEnum(Name=@"RESP_MATCH", Value=2)]
            RESP_MATCH = 2,
            
            [global::ProtoBuf.ProtoEnum(Name=@"RESP_PLUNDER", Value=3)]
            RESP_PLUNDER = 3,

            [global::ProtoBuf.ProtoEnum(Name = @"RESP_STOREDEFEND", Value = 4)]
            RESP_STOREDEFEND = 4,

            /// <summary>
            /// The binary format carries only the number 5, so the RSEP spelling in both the member
            /// and ProtoEnum Name affects code and schema text, not what is sent.
            /// </summary>
            [global::ProtoBuf.ProtoEnum(Name = @"RSEP_SYNC_GOODS", Value = 5)]
            RSEP_SYNC_GOODS = 5,

            [global::ProtoBuf.ProtoEnum(Name = @"RESP_BUY", Value = 6)]
            RESP_BUY = 6,

            [global::ProtoBuf.ProtoEnum(Name = @"RESP_BASE_INFO", Value = 7)]
            RESP_BASE_INFO = 7,

            [global::ProtoBuf.ProtoEnum(Name = @"RESP_RANK_LIST", Value = 8)]
            RESP_RANK_LIST = 8,

            [global::ProtoBuf.ProtoEnum(Name = @"RESP_MONEY", Value = 9)]
            RESP_MONEY = 9,

            [global::ProtoBuf.ProtoEnum(Name = @"RESP_BUY_GOODS", Value = 10)]
            RESP_BUY_GOODS = 10,

            [global::ProtoBuf.ProtoEnum(Name = @"RESP_FRESH_SHOP", Value = 11)]
            RESP_FRESH_SHOP = 11
        }
       #endregion
    }

    /// <summary>
    /// Player entry used for myInfo, targetInfo and rankInfo. id, name, rank, score, winTimes,
    /// militaryRank and maxWinTimes are required and written even at 0; headId, level and
    /// sumBattleValue are optional and dropped at 0.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Sm_MilitaryRank_PlayerInfo")]
    public class Sm_MilitaryRank_PlayerInfo : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// _id and _name have no initializer, so a new instance holds null in both until they are
        /// assigned; both are raw bytes with no encoding chosen here.
        /// </summary>
        private byte[] _id;
        private byte[] _name;
        private int _headId = default(int);
        private int _level = default(int);
        private int _sumBattleValue = default(int);
        /// <summary>
        /// _rank through _maxWinTimes start at 0 with no DefaultValue, and being required, a 0 is
        /// still written, unlike headId, level and sumBattleValue.
        /// </summary>
        private int _rank;
        private int _score;
        private int _winTimes;
        private int _militaryRank;
        private int _maxWinTimes;
        private global::ProtoBuf.IExtension extensionObject;

        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public byte[] id
        {
            get { return _id; }
            set { _id = value; }
        }

        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public byte[] name
        {
            get { return _name; }
            set { _name = value; }
        }

        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"headId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
        public int headId
        {
            get { return _headId; }
            set { _headId = value; }
        }

        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
        public int level
        {
            get { return _level; }
            set { _level = value; }
        }

        /// <summary>
        /// Tag 6; tag 5 is not declared in this class, so a peer that sends tag 5 has it kept in
        /// the extension object rather than mapped to a property.
        /// </summary>
        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"sumBattleValue", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
        public int sumBattleValue
        {
            get { return _sumBattleValue; }
            set { _sumBattleValue = value; }
        }

        [global::ProtoBuf.ProtoMember(7, IsRequired = true, Name=@"rank", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int rank
        {
            get { return _rank; }
            set { _rank = value; }
        }

        [global::ProtoBuf.ProtoMember(8, IsRequired = true, Name=@"score", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int score
        {
            get { return _score; }
            set { _score = value; }
        }

        [global::ProtoBuf.ProtoMember(9, IsRequired = true, Name=@"winTimes", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int winTimes
        {
            get { return _winTimes; }
            set { _winTimes = value; }
        }

        [global::ProtoBuf.ProtoMember(10, IsRequired = true, Name=@"militaryRank", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int militaryRank
        {
            get { return _militaryRank; }
            set { _militaryRank = value; }
        }

        [global::ProtoBuf.ProtoMember(11, IsRequired = true, Name=@"maxWinTimes", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int maxWinTimes
        {
            get { return _maxWinTimes; }
            set { _maxWinTimes = value; }
        }

        #region IExtensible member
        /// <summary>
        /// Extension hook; unknown tags such as 5 land in extensionObject when protobuf-net creates
        /// it.
        /// </summary>
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        #endregion
    }

    /// <summary>
    /// Leaderboard row at rankList. Tags 1 to 7 are required and always written; vipLv (8) and
    /// isLifeLong (9) are optional and omitted at 0 and false. Compared with PlayerInfo it adds
    /// iconId, vipLv and isLifeLong and has no headId, level, sumBattleValue or winTimes.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Sm_MilitaryRankList")]
    public class Sm_MilitaryRankList : global::ProtoBuf.IExtensible
    {
        private byte[] _id;
        private byte[] _name;
        private int _rank;
        private int _socre;
        private int _militaryRank;
        private int _maxWinTimes;
        private int _iconId;
        private int _vipLv = default(int);
        private bool _isLifeLong = default(bool);
        private global::ProtoBuf.IExtension extensionObject;

        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public byte[] id
        {
            get { return _id; }
            set { _id = value; }
        }

        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public byte[] name
        {
            get { return _name; }
            set { _name = value; }
        }

        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"rank", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int rank
        {
            get { return _rank; }
            set { _rank = value; }
        }

        /// <summary>
        /// The property and its ProtoMember Name are both socre, but the binary format uses only
        /// tag 4, so renaming the C# property would not change what is sent or read.
        /// </summary>
        [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"socre", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int socre
        {
            get { return _socre; }
            set { _socre = value; }
        }

        [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"militaryRank", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int militaryRank
        {
            get { return _militaryRank; }
            set { _militaryRank = value; }
        }

        [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name=@"maxWinTimes", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int maxWinTimes
        {
            get { return _maxWinTimes; }
            set { _maxWinTimes = value; }
        }

        [global::ProtoBuf.ProtoMember(7, IsRequired = true, Name=@"iconId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int iconId
        {
            get { return _iconId; }
            set { _iconId = value; }
        }

        [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"vipLv", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
        public int vipLv
        {
            get { return _vipLv; }
            set { _vipLv = value; }
        }

        [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"isLifeLong", DataFormat = global::ProtoBuf.DataFormat.Default), global::System.ComponentModel.DefaultValue(default(bool))]
        public bool isLifeLong
        {
            get { return _isLifeLong; }
            set { _isLifeLong = value; }
        }

        #region IExtensible member
        /// <summary>
        /// Extension hook for unknown tags in a leaderboard row.
        /// </summary>
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        #endregion
    }



    /// <summary>
    /// 敌人。
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Sm_MilitaryRank_Enemy")]
    public class Sm_MilitaryRank_Enemy : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Optional raw-byte id at tag 1, null by default and then not sent.
        /// </summary>
        private byte[] _enemyId = null;
        private global::ProtoBuf.IExtension extensionObject;

        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"enemyId", DataFormat = global::ProtoBuf.DataFormat.Default), global::System.ComponentModel.DefaultValue(null)]
        public byte[] enemyId
        {
            get { return _enemyId; }
            set { _enemyId = value; }
        }

        /// <summary>
        /// Tag 4, with tags 2 and 3 undeclared. Unlike the other defendHeros lists in this file,
        /// its elements are Sm_Pvp_Hero rather than Sm_MilitaryRank_HeroIdAndLoc.
        /// </summary>
        [global::ProtoBuf.ProtoMember(4, Name=@"defendHeros", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<soldaNia.mProject.gameServer.protos.Sm_Pvp_Hero> defendHeros { get; private set; } = new global::System.Collections.Generic.List<soldaNia.mProject.gameServer.protos.Sm_Pvp_Hero>();

        #region IExtensible member
        /// <summary>
        /// Extension hook; data under tags 2 or 3 from a peer would be held here.
        /// </summary>
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        #endregion
    }

    /// <summary>
    /// Hero list element with id and idx, both optional with default 0. An element with id 0 and
    /// idx 0 writes an empty body, yet it still counts as one list entry, so the receiver gets a
    /// hero with both fields 0 rather than no hero.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Sm_MilitaryRank_HeroIdAndLoc")]
    public class Sm_MilitaryRank_HeroIdAndLoc : global::ProtoBuf.IExtensible
    {
        private int _id = default(int);
        private int _idx = default(int);
        private global::ProtoBuf.IExtension extensionObject;

        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
        public int id
        {
            get { return _id; }
            set { _id = value; }
        }

        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"idx", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
        public int idx
        {
            get { return _idx; }
            set { _idx = value; }
        }

        #region IExtensible member
        /// <summary>
        /// Extension hook for unknown tags in a hero entry.
        /// </summary>
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        #endregion
    }

    /// <summary>
    /// 商店信息
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Sm_MilitaryRank_Market")]
    public class Sm_MilitaryRank_Market : global::ProtoBuf.IExtensible
    {

        /// <summary>
        /// lastRefreshTime (64-bit), goodBzId and hasRefreshTimes all default to 0 and are omitted
        /// at 0; no time unit is fixed here.
        /// </summary>
        private long _lastRefreshTime = default(long);
        private int _goodBzId = default(int);
        private int _hasRefreshTimes = default(int);
        private global::ProtoBuf.IExtension extensionObject;

        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"lastRefreshTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(long))]
        public long lastRefreshTime
        {
            get { return _lastRefreshTime; }
            set { _lastRefreshTime = value; }
        }

        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"goodBzId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
        public int goodBzId
        {
            get { return _goodBzId; }
            set { _goodBzId = value; }
        }

        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"hasRefreshTimes", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
        public int hasRefreshTimes
        {
            get { return _hasRefreshTimes; }
            set { _hasRefreshTimes = value; }
        }

        /// <summary>
        /// Tag 4 list of Sm_MilitaryRank_Goods; never null, empty by default, and appended to when
        /// read.
        /// </summary>
        [global::ProtoBuf.ProtoMember(4, Name=@"pvpGoods", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<soldaNia.mProject.gameServer.protos.Sm_MilitaryRank_Goods> pvpGoods { get; private set; } = new global::System.Collections.Generic.List<soldaNia.mProject.gameServer.protos.Sm_MilitaryRank_Goods>();

        #region IExtensible member
        /// <summary>
        /// Extension hook for unknown tags in the market message.
        /// </summary>
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        #endregion
    }
    #endregion
}
