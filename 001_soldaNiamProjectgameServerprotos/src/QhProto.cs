/*
 * Declares the protobuf-net message contracts for the country-war feature. Sm_CountryWar is the
 * envelope: its required action code comes from the nested Action enum, and its optional members
 * carry cities, armies, battle pages, messages, market data and reward data. The other classes are
 * the nested records the envelope embeds: cities, armies, march routes, battle info, battle member
 * pages and battle members. protobuf-net writes each member under its ProtoMember tag, and the
 * reader rebuilds the same object graph by tag. The tag numbers and enum values form the wire
 * contract, so changing one breaks peers that still use the old numbers; renaming a C# property
 * does not, because each member states its wire name explicitly.
 */
namespace soldaNia.mProject.gameServer.protos {
    
    
    /// <summary>
    /// 出征、攻打、出兵等消息协议
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name=@"Sm_CountryWar")]
    [global::System.Serializable()]
    public class Sm_CountryWar : global::ProtoBuf.IExtensible {
        /// <summary>
        /// Tag 1 is marked IsRequired, so protobuf-net writes it on every encode, even when it
        /// holds the enum's lowest value. Its values are the nested Action enum at the end of this
        /// class.
        /// </summary>
        private Action _action;
        [global::ProtoBuf.ProtoMember(1, IsRequired=true, Name=@"action", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public Action action {
            get { return _action; }
            set { _action = value; }
        }
        /// <summary>
        /// Also required, so a result code of 0 is still put on the wire. TwosComplement is a plain
        /// varint: 0 costs one byte and 300 costs two. A negative value such as -1 is sign-extended
        /// to ten bytes.
        /// </summary>
        private int _resultCode;
        [global::ProtoBuf.ProtoMember(2, IsRequired=true, Name=@"resultCode", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int resultCode {
            get { return _resultCode; }
            set { _resultCode = value; }
        }
        /// <summary>
        /// Optional members that declare a DefaultValue are skipped by protobuf-net while they hold
        /// that value. A 0 id is therefore never written, and a reader that finds no tag 3 keeps 0,
        /// so 0 and "not sent" cannot be told apart.
        /// </summary>
        private int _countryWarSimpleId;
        [global::ProtoBuf.ProtoMember(3, IsRequired=false, Name=@"countryWarSimpleId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(0)]
        public int countryWarSimpleId {
            get { return _countryWarSimpleId; }
            set { _countryWarSimpleId = value; }
        }
        /// <summary>
        /// A bool with DataFormat.Default is a one-byte varint. False equals the declared default
        /// and is omitted, so only true ever reaches the wire.
        /// </summary>
        private bool _followConsortia;
        [global::ProtoBuf.ProtoMember(4, IsRequired=false, Name=@"followConsortia", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValueAttribute(default(bool))]
        public bool followConsortia {
            get { return _followConsortia; }
            set { _followConsortia = value; }
        }
        /// <summary>
        /// The initialiser and the DefaultValue are both WEI. A WEI value is not written, and a
        /// reader that sees no tag 5 is left with WEI, so an absent country reads as WEI, not as
        /// unset. The Country enum is declared on the member-page class and used by every
        /// country-valued field in this file.
        /// </summary>
        private Sm_CountryWar_City_Info_In_Battle_Member_Page.Country _belongToCountry = Sm_CountryWar_City_Info_In_Battle_Member_Page.Country.WEI;
        [global::ProtoBuf.ProtoMember(5, IsRequired=false, Name=@"belongToCountry", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(Sm_CountryWar_City_Info_In_Battle_Member_Page.Country.WEI)]
        public Sm_CountryWar_City_Info_In_Battle_Member_Page.Country belongToCountry {
            get { return _belongToCountry; }
            set { _belongToCountry = value; }
        }
        /// <summary>
        /// This nested message is length-delimited with a null default. It is written only when
        /// assigned, and it stays null after decoding a payload without tag 6, so readers must
        /// null-check it like every other message-typed member here.
        /// </summary>
        private Sm_CountryWar_Self_Base_Info _selfBaseInfo = null;
        [global::ProtoBuf.ProtoMember(6, IsRequired=false, Name=@"selfBaseInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValueAttribute(null)]
        public Sm_CountryWar_Self_Base_Info selfBaseInfo {
            get { return _selfBaseInfo; }
            set { _selfBaseInfo = value; }
        }
        /// <summary>
        /// Repeated member. The list is created with the object and has no setter, so it is never
        /// null. protobuf-net fills it by adding each tag-7 entry in wire order, and an empty list
        /// writes nothing. Decoding appends, so merging a second payload into the same instance
        /// adds cities to the existing list instead of replacing it.
        /// </summary>
        private readonly global::System.Collections.Generic.List<Sm_CountryWar_City> _cities = new global::System.Collections.Generic.List<Sm_CountryWar_City>();
        [global::ProtoBuf.ProtoMember(7, Name=@"cities", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<Sm_CountryWar_City> cities {
            get { return _cities; }
        }
  
        /// <summary>
        /// Same list pattern as cities: entries keep their wire order. Clear the list before
        /// reusing an instance, or decoded armies pile onto the old ones.
        /// </summary>
        private readonly global::System.Collections.Generic.List<Sm_CountryWar_Army> _armies = new global::System.Collections.Generic.List<Sm_CountryWar_Army>();
        [global::ProtoBuf.ProtoMember(8, Name=@"armies", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<Sm_CountryWar_Army> armies {
            get { return _armies; }
        }
  
        /// <summary>
        /// Holds the same page type as cityInBattleInfo.memberPages. Battle pages can therefore
        /// travel either here at the top level or inside that nested message, and a reader has to
        /// look where the sender put them.
        /// </summary>
        private readonly global::System.Collections.Generic.List<Sm_CountryWar_City_Info_In_Battle_Member_Page> _memberPages = new global::System.Collections.Generic.List<Sm_CountryWar_City_Info_In_Battle_Member_Page>();
        [global::ProtoBuf.ProtoMember(9, Name=@"memberPages", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<Sm_CountryWar_City_Info_In_Battle_Member_Page> memberPages {
            get { return _memberPages; }
        }
  
        /// <summary>
        /// Bundles a battle base record with its own memberPages and msgs lists. It stays null
        /// unless the sender assigned it.
        /// </summary>
        private Sm_CountryWar_City_Info_In_Battle_Info _cityInBattleInfo = null;
        [global::ProtoBuf.ProtoMember(10, IsRequired=false, Name=@"cityInBattleInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValueAttribute(null)]
        public Sm_CountryWar_City_Info_In_Battle_Info cityInBattleInfo {
            get { return _cityInBattleInfo; }
            set { _cityInBattleInfo = value; }
        }
        /// <summary>
        /// A plain int id. Like the other defaulted ints it is omitted when 0, so an army id of 0
        /// looks the same as no value.
        /// </summary>
        private int _dismissedArmyId;
        [global::ProtoBuf.ProtoMember(11, IsRequired=false, Name=@"dismissedArmyId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(0)]
        public int dismissedArmyId {
            get { return _dismissedArmyId; }
            set { _dismissedArmyId = value; }
        }
        /// <summary>
        /// Repeated battle messages with the same element type as cityInBattleInfo.msgs. They are
        /// appended in wire order, and the list is never null.
        /// </summary>
        private readonly global::System.Collections.Generic.List<Sm_CountryWar_City_Info_In_Battle_Message> _msgs = new global::System.Collections.Generic.List<Sm_CountryWar_City_Info_In_Battle_Message>();
        [global::ProtoBuf.ProtoMember(12, Name=@"msgs", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<Sm_CountryWar_City_Info_In_Battle_Message> msgs {
            get { return _msgs; }
        }
  
        /// <summary>
        /// Null by default and encoded only when set.
        /// </summary>
        private Sm_CountryWar_Market _marketInfo = null;
        [global::ProtoBuf.ProtoMember(13, IsRequired=false, Name=@"marketInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValueAttribute(null)]
        public Sm_CountryWar_Market marketInfo {
            get { return _marketInfo; }
            set { _marketInfo = value; }
        }
        /// <summary>
        /// Pairs with battleWinCountry below. Their defaults are false and WEI, so a message with
        /// battleOver true and no tag 15 decodes as a win for WEI.
        /// </summary>
        private bool _battleOver;
        [global::ProtoBuf.ProtoMember(14, IsRequired=false, Name=@"battleOver", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValueAttribute(default(bool))]
        public bool battleOver {
            get { return _battleOver; }
            set { _battleOver = value; }
        }
        /// <summary>
        /// When the value is WEI, tag 15 is omitted and the reader restores WEI from the
        /// initialiser. Encoding WEI and leaving the field out give the same result.
        /// </summary>
        private Sm_CountryWar_City_Info_In_Battle_Member_Page.Country _battleWinCountry = Sm_CountryWar_City_Info_In_Battle_Member_Page.Country.WEI;
        [global::ProtoBuf.ProtoMember(15, IsRequired=false, Name=@"battleWinCountry", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(Sm_CountryWar_City_Info_In_Battle_Member_Page.Country.WEI)]
        public Sm_CountryWar_City_Info_In_Battle_Member_Page.Country battleWinCountry {
            get { return _battleWinCountry; }
            set { _battleWinCountry = value; }
        }
        /// <summary>
        /// An optional int, omitted at 0 like countryWarSimpleId.
        /// </summary>
        private int _checkCityId;
        [global::ProtoBuf.ProtoMember(16, IsRequired=false, Name=@"checkCityId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(0)]
        public int checkCityId {
            get { return _checkCityId; }
            set { _checkCityId = value; }
        }
        /// <summary>
        /// Unlike resultCode, this code is optional: a checkRs of 0 is not written and decodes back
        /// to 0.
        /// </summary>
        private int _checkRs;
        [global::ProtoBuf.ProtoMember(17, IsRequired=false, Name=@"checkRs", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(0)]
        public int checkRs {
            get { return _checkRs; }
            set { _checkRs = value; }
        }
        /// <summary>
        /// The initialiser is set explicitly to match the DefaultValue. Keep the two equal in every
        /// member here. If they differed, the writer would skip the attribute's value while a
        /// reader of an omitted field would get the initialiser's value.
        /// </summary>
        private bool _matchingDay = false;
        [global::ProtoBuf.ProtoMember(18, IsRequired=false, Name=@"matchingDay", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValueAttribute(false)]
        public bool matchingDay {
            get { return _matchingDay; }
            set { _matchingDay = value; }
        }
        /// <summary>
        /// The enum type is nested in another message class. KILL_PLAYER is both the initialiser
        /// and the skipped default, so KILL_PLAYER is never transmitted and an absent tag 19 reads
        /// as KILL_PLAYER.
        /// </summary>
        private Sm_CountryWar_KillPlayerAndOccupiedCity.RewardsType _rewardsType = Sm_CountryWar_KillPlayerAndOccupiedCity.RewardsType.KILL_PLAYER;
        [global::ProtoBuf.ProtoMember(19, IsRequired=false, Name=@"rewardsType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(Sm_CountryWar_KillPlayerAndOccupiedCity.RewardsType.KILL_PLAYER)]
        public Sm_CountryWar_KillPlayerAndOccupiedCity.RewardsType rewardsType {
            get { return _rewardsType; }
            set { _rewardsType = value; }
        }
        /// <summary>
        /// An optional int id, omitted when 0.
        /// </summary>
        private int _rewardsId;
        [global::ProtoBuf.ProtoMember(20, IsRequired=false, Name=@"rewardsId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(0)]
        public int rewardsId {
            get { return _rewardsId; }
            set { _rewardsId = value; }
        }
        /// <summary>
        /// A nested reward record, null unless assigned, and written only when non-null.
        /// </summary>
        private Sm_CountryWar_KillPlayerAndOccupiedCity_Info _rewardsInfo = null;
        [global::ProtoBuf.ProtoMember(21, IsRequired=false, Name=@"rewardsInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValueAttribute(null)]
        public Sm_CountryWar_KillPlayerAndOccupiedCity_Info rewardsInfo {
            get { return _rewardsInfo; }
            set { _rewardsInfo = value; }
        }
        /// <summary>
        /// Same null-unless-set rule as rewardsInfo.
        /// </summary>
        private Sm_CountryWar_CityRewards _cityRewards = null;
        [global::ProtoBuf.ProtoMember(22, IsRequired=false, Name=@"cityRewards", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValueAttribute(null)]
        public Sm_CountryWar_CityRewards cityRewards {
            get { return _cityRewards; }
            set { _cityRewards = value; }
        }
        /// <summary>
        /// Store for fields whose tags this class does not declare. protobuf-net creates it only
        /// when such a field arrives, and writes its contents back on the next encode, so unknown
        /// tags are not lost when the object is passed on.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        /// <summary>
        /// This is an explicit interface implementation, so it is reachable only through an
        /// IExtensible reference. Extensible.GetExtensionObject returns the existing store, creates
        /// one when createIfMissing is true, and otherwise may return null.
        /// </summary>
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
        
        /// <summary>
        /// Wire values of the action code, each mapped to its proto name. The numbering is not
        /// contiguous: it runs 1 to 15, has no member for 16 to 19, resumes at 20 and ends at 46.
        /// </summary>
        [global::ProtoBuf.ProtoContract(Name=@"Action")]
        public enum Action {
            
            [global::ProtoBuf.ProtoEnum(Name=@"RESP_SYNC", Value=1)]
            RESP_SYNC = 1,
            
            [global::ProtoBuf.ProtoEnum(Name=@"RESP_SYNC_CITIES_SATUS", Value=2)]
            RESP_SYNC_CITIES_SATUS = 2,
            
            [global::ProtoBuf.ProtoEnum(Name=@"RESP_EDITORIAL_ARMY", Value=3)]
            RESP_EDITORIAL_ARMY = 3,
            
            [global::ProtoBuf.ProtoEnum(Name=@"RESP_DISMISSED_ARMY", Value=4)]
            RESP_DISMISSED_ARMY = 4,
            
            [global::ProtoBuf.ProtoEnum(Name=@"RESP_MARCH", Value=5)]
            RESP_MARCH = 5,
            
            [global::ProtoBuf.ProtoEnum(Name=@"RESP_ARRIVE", Value=6)]
            RESP_ARRIVE = 6,
            
            [global::ProtoBuf.ProtoEnum(Name=@"RESP_CLEAR_DEADCD", Value=7)]
            RESP_CLEAR_DEADCD = 7,
            
            [global::ProtoBuf.ProtoEnum(Name=@"RESP_SYNC_CITY_INFO_IN_BATTLE_INFO", Value=8)]
            RESP_SYNC_CITY_INFO_IN_BATTLE_INFO = 8,
            
            [global::ProtoBuf.ProtoEnum(Name=@"RESP_SYNC_CITY_INFO_IN_BATTLE_MEMBER_PAGE", Value=9)]
            RESP_SYNC_CITY_INFO_IN_BATTLE_MEMBER_PAGE = 9,
            
            [global::ProtoBuf.ProtoEnum(Name=@"RESP_BREAKTHROUGH", Value=10)]
            RESP_BREAKTHROUGH = 10,
            
            [global::ProtoBuf.ProtoEnum(Name=@"RESP_RETIRE", Value=11)]
            RESP_RETIRE = 11,
            
            [global::ProtoBuf.ProtoEnum(Name=@"RESP_CHAT", Value=12)]
            RESP_CHAT = 12,
            
            [global::ProtoBuf.ProtoEnum(Name=@"RESP_SYNC_ARMIES", Value=13)]
            RESP_SYNC_ARMIES = 13,
            
            [global::ProtoBuf.ProtoEnum(Name=@"RESP_CHECK_CAN_BREAKTHROUGH", Value=14)]
            RESP_CHECK_CAN_BREAKTHROUGH = 14,
            
            [global::ProtoBuf.ProtoEnum(Name=@"RESP_CHECK_CAN_RETIRE", Value=15)]
            RESP_CHECK_CAN_RETIRE = 15,
            
            [global::ProtoBuf.ProtoEnum(Name=@"RESP_SYNC_GOODS", Value=20)]
            RESP_SYNC_GOODS = 20,
            
            [global::ProtoBuf.ProtoEnum(Name=@"RESP_POINTEXCHANGE", Value=21)]
            RESP_POINTEXCHANGE = 21,
            
            [global::ProtoBuf.ProtoEnum(Name=@"RESP_REFRESH_GOODS", Value=22)]
            RESP_REFRESH_GOODS = 22,
            
            [global::ProtoBuf.ProtoEnum(Name=@"RESP_IN_MATCHING_DAY", Value=23)]
            RESP_IN_MATCHING_DAY = 23,
            
            [global::ProtoBuf.ProtoEnum(Name=@"RESP_GET_KILL_OCCUPIED_REWARDS", Value=24)]
            RESP_GET_KILL_OCCUPIED_REWARDS = 24,
            
            [global::ProtoBuf.ProtoEnum(Name=@"RESP_SYNC_CITY_KILL_OCCUPIED_REWARDS", Value=25)]
            RESP_SYNC_CITY_KILL_OCCUPIED_REWARDS = 25,
            
            [global::ProtoBuf.ProtoEnum(Name=@"RESP_GET_CITY_REWARDS", Value=26)]
            RESP_GET_CITY_REWARDS = 26,
            
            [global::ProtoBuf.ProtoEnum(Name=@"UPDATE_ARMY_STATUS_ONLY_SHOW", Value=6)]
            UPDATE_ARMY_STATUS_ONLY_SHOW = 6,
            
            [global::ProtoBuf.ProtoEnum(Name=@"CAMERA_POSITION", Value=10)]
            CAMERA_POSITION = 10,
            
            /// <summary>
            /// From here on the names drop the RESP_ prefix, and the values climb one by one from
            /// 27 to 46.
            /// </summary>
            [global::ProtoBuf.ProtoEnum(Name=@"GET_MASS_REWARD", Value=27)]
            GET_MASS_REWARD = 27,
            
            [global::ProtoBuf.ProtoEnum(Name=@"ACTION_JOIN_SUCC", Value=28)]
            ACTION_JOIN_SUCC = 28,
            
            [global::ProtoBuf.ProtoEnum(Name=@"BROADCAST_B", Value=29)]
            BROADCAST_B = 29,
            
            [global::ProtoBuf.ProtoEnum(Name=@"BROADCAST_L", Value=30)]
            BROADCAST_L = 30,
            
            [global::ProtoBuf.ProtoEnum(Name=@"BROADCAST_S", Value=31)]
            BROADCAST_S = 31,
            
            [global::ProtoBuf.ProtoEnum(Name=@"BROADCAST_N", Value=32)]
            BROADCAST_N = 32,
            
            [global::ProtoBuf.ProtoEnum(Name=@"BROADCAST_D", Value=33)]
            BROADCAST_D = 33,
            
            [global::ProtoBuf.ProtoEnum(Name=@"FORCE_REMOVE_ARMY", Value=34)]
            FORCE_REMOVE_ARMY = 34,
            
            [global::ProtoBuf.ProtoEnum(Name=@"UPDATE_ARMY_CLOSE_CITY", Value=35)]
            UPDATE_ARMY_CLOSE_CITY = 35,
            
            [global::ProtoBuf.ProtoEnum(Name=@"UPDATE_ARMY_ENTER_STOP", Value=36)]
            UPDATE_ARMY_ENTER_STOP = 36,
            
            [global::ProtoBuf.ProtoEnum(Name=@"UPDATE_ARMY_STATUS_CAN_HANDLE", Value=37)]
            UPDATE_ARMY_STATUS_CAN_HANDLE = 37,
            
            [global::ProtoBuf.ProtoEnum(Name=@"LINE_GLITTER", Value=38)]
            LINE_GLITTER = 38,
            
            [global::ProtoBuf.ProtoEnum(Name=@"UPDATETEAMLIST", Value=39)]
            UPDATETEAMLIST = 39,
            
            [global::ProtoBuf.ProtoEnum(Name=@"SYNCMYTEAM", Value=40)]
            SYNCMYTEAM = 40,
            
            [global::ProtoBuf.ProtoEnum(Name=@"SYNCDRIVECD", Value=41)]
            SYNCDRIVECD = 41,
            
            [global::ProtoBuf.ProtoEnum(Name=@"HIRECN", Value=42)]
            HIRECN = 42,
            
            [global::ProtoBuf.ProtoEnum(Name=@"HIRECNRESULT", Value=43)]
            HIRECNRESULT = 43,
            
            [global::ProtoBuf.ProtoEnum(Name=@"TEAMBACK", Value=44)]
            TEAMBACK = 44,
            
            [global::ProtoBuf.ProtoEnum(Name=@"NEWPLAYERTEAMBACK", Value=45)]
            NEWPLAYERTEAMBACK = 45,
            
            [global::ProtoBuf.ProtoEnum(Name=@"POSTWARATTACK", Value=46)]
            POSTWARATTACK = 46
        }
        
    }
    
    /// <summary>
    /// 城池
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name=@"Sm_CountryWar_City")]
    [global::System.Serializable()]
    public class Sm_CountryWar_City : global::ProtoBuf.IExtensible {
        /// <summary>
        /// Integer city id, omitted when 0. The army and march-route messages below carry their
        /// city ids in the same int form.
        /// </summary>
        private int _id;
        [global::ProtoBuf.ProtoMember(1, IsRequired=false, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(0)]
        public int id {
            get { return _id; }
            set { _id = value; }
        }
        /// <summary>
        /// The default is IN_PEACE, so only IN_BATTLE is ever written, and a missing tag 2 reads as
        /// peace.
        /// </summary>
        private Sm_CountryWar_City.CityStatus _status = Sm_CountryWar_City.CityStatus.IN_PEACE;
        [global::ProtoBuf.ProtoMember(2, IsRequired=false, Name=@"status", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(Sm_CountryWar_City.CityStatus.IN_PEACE)]
        public Sm_CountryWar_City.CityStatus status {
            get { return _status; }
            set { _status = value; }
        }
        /// <summary>
        /// Uses the shared Country enum: WEI is omitted, and WEI is assumed when the tag is absent.
        /// </summary>
        private Sm_CountryWar_City_Info_In_Battle_Member_Page.Country _occupiersCountry = Sm_CountryWar_City_Info_In_Battle_Member_Page.Country.WEI;
        [global::ProtoBuf.ProtoMember(3, IsRequired=false, Name=@"occupiersCountry", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(Sm_CountryWar_City_Info_In_Battle_Member_Page.Country.WEI)]
        public Sm_CountryWar_City_Info_In_Battle_Member_Page.Country occupiersCountry {
            get { return _occupiersCountry; }
            set { _occupiersCountry = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        /// <summary>
        /// The same unknown-field store as the one in Sm_CountryWar.
        /// </summary>
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
        
        /// <summary>
        /// Two states, numbered from 1 with no 0 member. The field initialiser sets IN_PEACE so
        /// that a fresh City never holds the unnamed value 0.
        /// </summary>
        [global::ProtoBuf.ProtoContract(Name=@"CityStatus")]
        public enum CityStatus {
            
            [global::ProtoBuf.ProtoEnum(Name=@"IN_PEACE", Value=1)]
            IN_PEACE = 1,
            
            [global::ProtoBuf.ProtoEnum(Name=@"IN_BATTLE", Value=2)]
            IN_BATTLE = 2
        }
        
    }
    
    /// <summary>
    /// 军队
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name=@"Sm_CountryWar_Army")]
    [global::System.Serializable()]
    public class Sm_CountryWar_Army : global::ProtoBuf.IExtensible {
        /// <summary>
        /// Army id, the same int form as dismissedArmyId in the envelope and armyId in battle
        /// members. It is omitted when 0.
        /// </summary>
        private int _armyId;
        [global::ProtoBuf.ProtoMember(1, IsRequired=false, Name=@"armyId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(0)]
        public int armyId {
            get { return _armyId; }
            set { _armyId = value; }
        }
        /// <summary>
        /// Starts as IN_IDLE, which is also the skipped default, so an idle army sends no status
        /// tag.
        /// </summary>
        private Sm_CountryWar_Army.ArmyStatus _status = Sm_CountryWar_Army.ArmyStatus.IN_IDLE;
        [global::ProtoBuf.ProtoMember(2, IsRequired=false, Name=@"status", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(Sm_CountryWar_Army.ArmyStatus.IN_IDLE)]
        public Sm_CountryWar_Army.ArmyStatus status {
            get { return _status; }
            set { _status = value; }
        }
        /// <summary>
        /// A 64-bit varint with a 0 default. This contract fixes no time unit for it, and a 0 value
        /// is not written.
        /// </summary>
        private long _deadCd;
        [global::ProtoBuf.ProtoMember(3, IsRequired=false, Name=@"deadCd", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(long))]
        public long deadCd {
            get { return _deadCd; }
            set { _deadCd = value; }
        }
        /// <summary>
        /// The hero entries of this army in wire order. The list is never null and is filled by
        /// appending during decode.
        /// </summary>
        private readonly global::System.Collections.Generic.List<Sm_CountryWar_Hero_And_Loc> _heroAndLocs = new global::System.Collections.Generic.List<Sm_CountryWar_Hero_And_Loc>();
        [global::ProtoBuf.ProtoMember(4, Name=@"heroAndLocs", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<Sm_CountryWar_Hero_And_Loc> heroAndLocs {
            get { return _heroAndLocs; }
        }
        
        /// <summary>
        /// An optional city id, omitted at 0.
        /// </summary>
        private int _inCityId;
        [global::ProtoBuf.ProtoMember(5, IsRequired=false, Name=@"inCityId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(0)]
        public int inCityId {
            get { return _inCityId; }
            set { _inCityId = value; }
        }
        /// <summary>
        /// Route details, null unless assigned. A reader gets null whenever the sender left tag 6
        /// out, whatever the status field says.
        /// </summary>
        private Sm_CountryWar_Army_On_The_Way _onTheWayStatus = null;
        [global::ProtoBuf.ProtoMember(6, IsRequired=false, Name=@"onTheWayStatus", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValueAttribute(null)]
        public Sm_CountryWar_Army_On_The_Way onTheWayStatus {
            get { return _onTheWayStatus; }
            set { _onTheWayStatus = value; }
        }
        /// <summary>
        /// Another optional city id, omitted at 0.
        /// </summary>
        private int _finalCityId;
        [global::ProtoBuf.ProtoMember(7, IsRequired=false, Name=@"finalCityId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(0)]
        public int finalCityId {
            get { return _finalCityId; }
            set { _finalCityId = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
        
        /// <summary>
        /// Five army states numbered 1 to 5, with no 0 member. The status field starts at IN_IDLE,
        /// so it never holds 0 unless 0 is assigned or decoded.
        /// </summary>
        [global::ProtoBuf.ProtoContract(Name=@"ArmyStatus")]
        public enum ArmyStatus {
            
            [global::ProtoBuf.ProtoEnum(Name=@"IN_IDLE", Value=1)]
            IN_IDLE = 1,
            
            [global::ProtoBuf.ProtoEnum(Name=@"ON_THE_WAY", Value=2)]
            ON_THE_WAY = 2,
            
            [global::ProtoBuf.ProtoEnum(Name=@"IN_BATTLE", Value=3)]
            IN_BATTLE = 3,
            
            [global::ProtoBuf.ProtoEnum(Name=@"DEAD", Value=4)]
            DEAD = 4,
            
            [global::ProtoBuf.ProtoEnum(Name=@"DISMISED", Value=5)]
            DISMISED = 5
        }
        
    }
    
    /// <summary>
    /// 行军路线
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name=@"Sm_CountryWar_Army_On_The_Way")]
    [global::System.Serializable()]
    public class Sm_CountryWar_Army_On_The_Way : global::ProtoBuf.IExtensible {
        /// <summary>
        /// The start, next and end ids of a route are separate optional ints. Each is omitted when
        /// 0, so a route whose ids are all 0 encodes as an empty message.
        /// </summary>
        private int _startCityId;
        [global::ProtoBuf.ProtoMember(1, IsRequired=false, Name=@"startCityId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(0)]
        public int startCityId {
            get { return _startCityId; }
            set { _startCityId = value; }
        }
        private int _nextCityId;
        [global::ProtoBuf.ProtoMember(2, IsRequired=false, Name=@"nextCityId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(0)]
        public int nextCityId {
            get { return _nextCityId; }
            set { _nextCityId = value; }
        }
        private int _endCityId;
        [global::ProtoBuf.ProtoMember(3, IsRequired=false, Name=@"endCityId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(0)]
        public int endCityId {
            get { return _endCityId; }
            set { _endCityId = value; }
        }
        /// <summary>
        /// A 64-bit countdown value, omitted at 0. Its unit is not defined by this contract.
        /// </summary>
        private long _arriveNextCityCd;
        [global::ProtoBuf.ProtoMember(4, IsRequired=false, Name=@"arriveNextCityCd", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(long))]
        public long arriveNextCityCd {
            get { return _arriveNextCityCd; }
            set { _arriveNextCityCd = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        /// <summary>
        /// The same unknown-field store as the other classes.
        /// </summary>
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
    /// <summary>
    /// 战争情况
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name=@"Sm_CountryWar_City_Info_In_Battle_Info")]
    [global::System.Serializable()]
    public class Sm_CountryWar_City_Info_In_Battle_Info : global::ProtoBuf.IExtensible {
        /// <summary>
        /// The battle's base record, null unless assigned and written only when set.
        /// </summary>
        private Sm_CountryWar_City_Info_In_Battle_Base _baseInfo = null;
        [global::ProtoBuf.ProtoMember(1, IsRequired=false, Name=@"baseInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValueAttribute(null)]
        public Sm_CountryWar_City_Info_In_Battle_Base baseInfo {
            get { return _baseInfo; }
            set { _baseInfo = value; }
        }
        /// <summary>
        /// Pages of battle members, appended in wire order. The list is never null.
        /// </summary>
        private readonly global::System.Collections.Generic.List<Sm_CountryWar_City_Info_In_Battle_Member_Page> _memberPages = new global::System.Collections.Generic.List<Sm_CountryWar_City_Info_In_Battle_Member_Page>();
        [global::ProtoBuf.ProtoMember(2, Name=@"memberPages", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<Sm_CountryWar_City_Info_In_Battle_Member_Page> memberPages {
            get { return _memberPages; }
        }
  
        /// <summary>
        /// Battle messages, appended in wire order. The list is never null.
        /// </summary>
        private readonly global::System.Collections.Generic.List<Sm_CountryWar_City_Info_In_Battle_Message> _msgs = new global::System.Collections.Generic.List<Sm_CountryWar_City_Info_In_Battle_Message>();
        [global::ProtoBuf.ProtoMember(3, Name=@"msgs", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<Sm_CountryWar_City_Info_In_Battle_Message> msgs {
            get { return _msgs; }
        }
  
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
    /// <summary>
    /// 战争页
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name=@"Sm_CountryWar_City_Info_In_Battle_Member_Page")]
    [global::System.Serializable()]
    public class Sm_CountryWar_City_Info_In_Battle_Member_Page : global::ProtoBuf.IExtensible {
        /// <summary>
        /// Which side this page lists. DEFEND is the initialiser and the skipped default, so a page
        /// without tag 1 is read as the defending side.
        /// </summary>
        private Sm_CountryWar_City_Info_In_Battle_Member_Page.MemberSide _memberSide = Sm_CountryWar_City_Info_In_Battle_Member_Page.MemberSide.DEFEND;
        [global::ProtoBuf.ProtoMember(1, IsRequired=false, Name=@"memberSide", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(Sm_CountryWar_City_Info_In_Battle_Member_Page.MemberSide.DEFEND)]
        public Sm_CountryWar_City_Info_In_Battle_Member_Page.MemberSide memberSide {
            get { return _memberSide; }
            set { _memberSide = value; }
        }
        /// <summary>
        /// sumMember, sumPageNum and curPageNum are independent values the sender supplies. Nothing
        /// here derives one from another or bounds curPageNum by sumPageNum.
        /// </summary>
        private int _sumMember;
        [global::ProtoBuf.ProtoMember(2, IsRequired=false, Name=@"sumMember", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(0)]
        public int sumMember {
            get { return _sumMember; }
            set { _sumMember = value; }
        }
        private int _sumPageNum;
        [global::ProtoBuf.ProtoMember(3, IsRequired=false, Name=@"sumPageNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(0)]
        public int sumPageNum {
            get { return _sumPageNum; }
            set { _sumPageNum = value; }
        }
        private int _curPageNum;
        [global::ProtoBuf.ProtoMember(4, IsRequired=false, Name=@"curPageNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(0)]
        public int curPageNum {
            get { return _curPageNum; }
            set { _curPageNum = value; }
        }
        /// <summary>
        /// Only the members of this page. Its Count is not tied to sumMember, which describes the
        /// whole side.
        /// </summary>
        private readonly global::System.Collections.Generic.List<Sm_CountryWar_City_Info_In_Battle_Member> _members = new global::System.Collections.Generic.List<Sm_CountryWar_City_Info_In_Battle_Member>();
        [global::ProtoBuf.ProtoMember(5, Name=@"members", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<Sm_CountryWar_City_Info_In_Battle_Member> members {
            get { return _members; }
        }
  
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
        
        /// <summary>
        /// Six values numbered 1 to 6, with no 0 member. Every country field in this file
        /// initialises to WEI, so none starts at 0.
        /// </summary>
        [global::ProtoBuf.ProtoContract(Name=@"Country")]
        public enum Country {
            
            [global::ProtoBuf.ProtoEnum(Name=@"WEI", Value=1)]
            WEI = 1,
            
            [global::ProtoBuf.ProtoEnum(Name=@"SHU", Value=2)]
            SHU = 2,
            
            [global::ProtoBuf.ProtoEnum(Name=@"WU", Value=3)]
            WU = 3,
            
            [global::ProtoBuf.ProtoEnum(Name=@"NORMAL", Value=4)]
            NORMAL = 4,
            
            [global::ProtoBuf.ProtoEnum(Name=@"FISH", Value=5)]
            FISH = 5,
            
            [global::ProtoBuf.ProtoEnum(Name=@"MEAT", Value=6)]
            MEAT = 6
        }
        
        /// <summary>
        /// Two sides, numbered 1 and 2. The memberSide field defaults to DEFEND.
        /// </summary>
        [global::ProtoBuf.ProtoContract(Name=@"MemberSide")]
        public enum MemberSide {
            
            [global::ProtoBuf.ProtoEnum(Name=@"DEFEND", Value=1)]
            DEFEND = 1,
            
            [global::ProtoBuf.ProtoEnum(Name=@"ATTACK", Value=2)]
            ATTACK = 2
        }
        
    }
    
    /// <summary>
    /// 参战成员信息
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name=@"Sm_CountryWar_City_Info_In_Battle_Member")]
    [global::System.Serializable()]
    public class Sm_CountryWar_City_Info_In_Battle_Member : global::ProtoBuf.IExtensible {
        /// <summary>
        /// Raw bytes sent length-delimited. The encoding of their contents is left to the code that
        /// fills and reads them. The default is null and a null array is not written, so a decoded
        /// member without tag 1 keeps a null memberId.
        /// </summary>
        private byte[] _memberId;
        [global::ProtoBuf.ProtoMember(1, IsRequired=false, Name=@"memberId", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValueAttribute(null)]
        public byte[] memberId {
            get { return _memberId; }
            set { _memberId = value; }
        }
        /// <summary>
        /// Raw bytes like memberId. Any text decoding happens outside this class, and the value
        /// stays null when tag 2 is absent.
        /// </summary>
        private byte[] _memberName;
        [global::ProtoBuf.ProtoMember(2, IsRequired=false, Name=@"memberName", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValueAttribute(null)]
        public byte[] memberName {
            get { return _memberName; }
            set { _memberName = value; }
        }
        /// <summary>
        /// default(int) is 0, so an army id of 0 is not written and reads back as 0.
        /// </summary>
        private int _armyId = default(int);
        [global::ProtoBuf.ProtoMember(3, IsRequired=false, Name=@"armyId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(int))]
        public int armyId {
            get { return _armyId; }
            set { _armyId = value; }
        }
        /// <summary>
        /// False is the default and is omitted, so only true is transmitted.
        /// </summary>
        private bool _npc;
        [global::ProtoBuf.ProtoMember(4, IsRequired=false, Name=@"npc", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValueAttribute(default(bool))]
        public bool npc {
            get { return _npc; }
            set { _npc = value; }
        }
        /// <summary>
        /// Omitted when 0. The value is stored independently of the npc flag, and nothing here
        /// links the two.
        /// </summary>
        private int _npcId = default(int);
        [global::ProtoBuf.ProtoMember(5, IsRequired=false, Name=@"npcId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(int))]
        public int npcId {
            get { return _npcId; }
            set { _npcId = value; }
        }
        /// <summary>
        /// Shared Country enum. A member of WEI sends no tag 6, and an absent tag reads as WEI.
        /// </summary>
        private Sm_CountryWar_City_Info_In_Battle_Member_Page.Country _memberCountry = Sm_CountryWar_City_Info_In_Battle_Member_Page.Country.WEI;
        [global::ProtoBuf.ProtoMember(6, IsRequired=false, Name=@"memberCountry", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(Sm_CountryWar_City_Info_In_Battle_Member_Page.Country.WEI)]
        public Sm_CountryWar_City_Info_In_Battle_Member_Page.Country memberCountry {
            get { return _memberCountry; }
            set { _memberCountry = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        /// <summary>
        /// Keeps unknown tags so they are written back on re-encode, the same as in the other
        /// classes.
        /// </summary>
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
}
