/*
 * Defines a protobuf-net reply and the nested messages it carries: player entries with their
 * heroes, dropped goods, and goods paired with a chipId, plus a separate heroId/idx type. A
 * required action says which of eight response kinds the message is, and a required resultCode
 * goes with it. Which optional members are filled for each action is not decided here. Repeated
 * members are read-only lists that deserialization appends to, and scalars equal to their default
 * are left out of the encoding. Names and ids are carried as raw bytes, so decoding them is up to
 * the reader.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;
namespace soldaNia.mProject.gameServer.protos

{
    /// <summary>
    /// Only action and resultCode are required, so a reader should expect every other member to be
    /// absent and to hold its initializer value.
    /// </summary>
    [Serializable, ProtoContract(Name=@"Sm_Grab")]
    public class Sm_Grab : IExtensible
    {
    
        /// <summary>
        /// Starts at 0, matching none of the eight Action members until set.
        /// </summary>
        private Sm_Grab.Action _action;
        [ProtoMember(1, IsRequired = true, Name=@"action", DataFormat = DataFormat.TwosComplement)]
        public Sm_Grab.Action action
        {get { return _action; }set { _action = value; }
        }
        /// <summary>
        /// Required and with no DefaultValue, so it is always written, including a value of 0.
        /// </summary>
        private int _resultCode;
        [ProtoMember(2, IsRequired = true, Name=@"resultCode", DataFormat = DataFormat.TwosComplement)]
        public int resultCode
        {get { return _resultCode; }set { _resultCode = value; }
        }
        /// <summary>
        /// A long under TwosComplement, written as a varint; 0 is omitted, and a negative value
        /// such as -1 takes 10 bytes.
        /// </summary>
        private long _garrison = default(long);
        [DefaultValue(default(long))]
        [ProtoMember(3, IsRequired = false, Name=@"garrison", DataFormat = DataFormat.TwosComplement)]
        public long garrison
        {get { return _garrison; }set { _garrison = value; }
        }
        /// <summary>
        /// Written only when non-zero, so a reader sees 0 both when 0 was sent and when the field
        /// was left out.
        /// </summary>
        private int _surplusTimes = default(int);
        [DefaultValue(default(int))]
        [ProtoMember(4, IsRequired = false, Name=@"surplusTimes", DataFormat = DataFormat.TwosComplement)]
        public int surplusTimes
        {get { return _surplusTimes; }set { _surplusTimes = value; }
        }
        /// <summary>
        /// Tag 6 follows tag 4; tag 5 is undeclared, so if incoming data contains it, protobuf-net
        /// keeps it in the extension object.
        /// </summary>
        private int _hasBuyGrabTimes = default(int);
        [DefaultValue(default(int))]
        [ProtoMember(6, IsRequired = false, Name=@"hasBuyGrabTimes", DataFormat = DataFormat.TwosComplement)]
        public int hasBuyGrabTimes
        {get { return _hasBuyGrabTimes; }set { _hasBuyGrabTimes = value; }
        }
        /// <summary>
        /// Never null; each Sm_Grab_PlayerInfo read is appended, so reusing an instance for a
        /// second read mixes both messages' entries.
        /// </summary>
        private readonly List<Sm_Grab_PlayerInfo> _playerInfo = new List<Sm_Grab_PlayerInfo>();
        [ProtoMember(7, Name=@"playerInfo", DataFormat = DataFormat.Default)]
        public List<Sm_Grab_PlayerInfo> playerInfo
        {
            get { return _playerInfo; }
        }
        /// <summary>
        /// A bool defaulting to false: true is written as varint 1 and false is not written, so
        /// false and absent read the same.
        /// </summary>
        private bool _fightResult = default(bool);
        [DefaultValue(default(bool))]
        [ProtoMember(8, IsRequired = false, Name=@"fightResult", DataFormat = DataFormat.Default)]
        public bool fightResult
        {get { return _fightResult; }set { _fightResult = value; }
        }
        /// <summary>
        /// Plain drop entries; battleGoods holds the same Sm_Grab_DropGoods type wrapped with a
        /// chipId.
        /// </summary>
        private readonly List<Sm_Grab_DropGoods> _dropGoods = new List<Sm_Grab_DropGoods>();
        [ProtoMember(9, Name=@"dropGoods", DataFormat = DataFormat.Default)]
        public List<Sm_Grab_DropGoods> dropGoods
        {
            get { return _dropGoods; }
        }
        private int _treasureId = default(int);
        [DefaultValue(default(int))]
        [ProtoMember(10, IsRequired = false, Name=@"treasureId", DataFormat = DataFormat.TwosComplement)]
        public int treasureId
        {get { return _treasureId; }set { _treasureId = value; }
        }
        /// <summary>
        /// A top-level chipId, separate from the per-entry chipId in each Sm_Grab_BattleGoods.
        /// </summary>
        private int _chipId = default(int);
        [DefaultValue(default(int))]
        [ProtoMember(11, IsRequired = false, Name=@"chipId", DataFormat = DataFormat.TwosComplement)]
        public int chipId
        {get { return _chipId; }set { _chipId = value; }
        }
        /// <summary>
        /// Opaque bytes carried as one length-delimited field; nothing here parses them.
        /// </summary>
        private byte[] _battleScript = null;
        [DefaultValue(null)]
        [ProtoMember(12, IsRequired = false, Name=@"battleScript", DataFormat = DataFormat.Default)]
        public byte[] battleScript
        {get { return _battleScript; }set { _battleScript = value; }
        }
        /// <summary>
        /// Each entry combines a drop with a chipId; an empty list writes nothing for tag 13.
        /// </summary>
        private readonly List<Sm_Grab_BattleGoods> _battleGoods = new List<Sm_Grab_BattleGoods>();
        [ProtoMember(13, Name=@"battleGoods", DataFormat = DataFormat.Default)]
        public List<Sm_Grab_BattleGoods> battleGoods
        {
            get { return _battleGoods; }
        }
        /// <summary>
        /// Carried as bytes rather than a string, so the reader picks the text encoding.
        /// </summary>
        private byte[] _enemyName = null;
        [DefaultValue(null)]
        [ProtoMember(14, IsRequired = false, Name=@"enemyName", DataFormat = DataFormat.Default)]
        public byte[] enemyName
        {get { return _enemyName; }set { _enemyName = value; }
        }
        /// <summary>
        /// A long, unlike surplusTimes, so values above int.MaxValue such as 3000000000 fit.
        /// </summary>
        private long _nextAddSuplusTimes = default(long);
        [DefaultValue(default(long))]
        [ProtoMember(15, IsRequired = false, Name=@"nextAddSuplusTimes", DataFormat = DataFormat.TwosComplement)]
        public long nextAddSuplusTimes
        {get { return _nextAddSuplusTimes; }set { _nextAddSuplusTimes = value; }
        }
        private IExtension extensionObject;
        
          /// <summary>
          /// Response kinds numbered 1 to 8 with no gaps; a received number outside that range has
          /// no named member.
          /// </summary>
          [global::ProtoBuf.ProtoContract(Name=@"Action")]
            public enum Action
            {
                
                [global::ProtoBuf.ProtoEnum(Name=@"RESP_SYNC", Value=1)]
                RESP_SYNC = 1,
                        
                [global::ProtoBuf.ProtoEnum(Name=@"RESP_SEARCH_PLAYER", Value=2)]
                RESP_SEARCH_PLAYER = 2,
                        
                [global::ProtoBuf.ProtoEnum(Name=@"RESP_GO_TO_BATTLE", Value=3)]
                RESP_GO_TO_BATTLE = 3,
                        
                [global::ProtoBuf.ProtoEnum(Name=@"RESP_SYNTHESIS", Value=4)]
                RESP_SYNTHESIS = 4,
                        
                [global::ProtoBuf.ProtoEnum(Name=@"RESP_MOPUP", Value=5)]
                RESP_MOPUP = 5,
                        
                [global::ProtoBuf.ProtoEnum(Name=@"RESP_GARRISON", Value=6)]
                RESP_GARRISON = 6,
                        
                [global::ProtoBuf.ProtoEnum(Name=@"RESP_BUY_GRAB_TIMES", Value=7)]
                RESP_BUY_GRAB_TIMES = 7,
                        
                [global::ProtoBuf.ProtoEnum(Name=@"RESP_SEARCH_AGAIN", Value=8)]
                RESP_SEARCH_AGAIN = 8
            }
            
            /// <summary>
            /// Returns the stored holder of undeclared tags; passing createIfMissing true makes one
            /// on first use.
            /// </summary>
            IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
              { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
        }
    
    /// <summary>
    /// Pairs a nested Sm_Grab_DropGoods, null when absent, with a chipId that is 0 when absent.
    /// </summary>
    [Serializable, ProtoContract(Name=@"Sm_Grab_BattleGoods")]
    public class Sm_Grab_BattleGoods : IExtensible
    {
    
        private Sm_Grab_DropGoods _goods = null;
        [DefaultValue(null)]
        [ProtoMember(1, IsRequired = false, Name=@"goods", DataFormat = DataFormat.Default)]
        public Sm_Grab_DropGoods goods
        {get { return _goods; }set { _goods = value; }
        }
        private int _chipId = default(int);
        [DefaultValue(default(int))]
        [ProtoMember(2, IsRequired = false, Name=@"chipId", DataFormat = DataFormat.TwosComplement)]
        public int chipId
        {get { return _chipId; }set { _chipId = value; }
        }
        private IExtension extensionObject;
        
            
        IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    
    }
    
    /// <summary>
    /// Its tags start at 2; a tag 1 in incoming data has no member and goes to the extension
    /// object.
    /// </summary>
    [Serializable, ProtoContract(Name=@"Sm_Grab_DropGoods")]
    public class Sm_Grab_DropGoods : IExtensible
    {
    
        private int _dropGoodsId = default(int);
        [DefaultValue(default(int))]
        [ProtoMember(2, IsRequired = false, Name=@"dropGoodsId", DataFormat = DataFormat.TwosComplement)]
        public int dropGoodsId
        {get { return _dropGoodsId; }set { _dropGoodsId = value; }
        }
        private int _dropGoodsCount = default(int);
        [DefaultValue(default(int))]
        [ProtoMember(3, IsRequired = false, Name=@"dropGoodsCount", DataFormat = DataFormat.TwosComplement)]
        public int dropGoodsCount
        {get { return _dropGoodsCount; }set { _dropGoodsCount = value; }
        }
        private IExtension extensionObject;
        
            
        IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    
    }
    
    /// <summary>
    /// One entry of Sm_Grab.playerInfo: raw-byte id and name, a level, an isRobot flag and a list
    /// of that player's heroes.
    /// </summary>
    [Serializable, ProtoContract(Name=@"Sm_Grab_PlayerInfo")]
    public class Sm_Grab_PlayerInfo : IExtensible
    {
    
        /// <summary>
        /// Bytes, not an integer, so compare ids by content, e.g. with SequenceEqual, since == on
        /// two arrays compares references.
        /// </summary>
        private byte[] _emenyId = null;
        [DefaultValue(null)]
        [ProtoMember(1, IsRequired = false, Name=@"emenyId", DataFormat = DataFormat.Default)]
        public byte[] emenyId
        {get { return _emenyId; }set { _emenyId = value; }
        }
        private byte[] _playerName = null;
        [DefaultValue(null)]
        [ProtoMember(2, IsRequired = false, Name=@"playerName", DataFormat = DataFormat.Default)]
        public byte[] playerName
        {get { return _playerName; }set { _playerName = value; }
        }
        private int _playerLevel = default(int);
        [DefaultValue(default(int))]
        [ProtoMember(3, IsRequired = false, Name=@"playerLevel", DataFormat = DataFormat.TwosComplement)]
        public int playerLevel
        {get { return _playerLevel; }set { _playerLevel = value; }
        }
        /// <summary>
        /// False is omitted; true writes tag 4 as 1.
        /// </summary>
        private bool _isRobot = default(bool);
        [DefaultValue(default(bool))]
        [ProtoMember(4, IsRequired = false, Name=@"isRobot", DataFormat = DataFormat.Default)]
        public bool isRobot
        {get { return _isRobot; }set { _isRobot = value; }
        }
        /// <summary>
        /// Never null; holds Sm_Grab_heroInfo entries in the order they were read.
        /// </summary>
        private readonly List<Sm_Grab_heroInfo> _heroInfo = new List<Sm_Grab_heroInfo>();
        [ProtoMember(5, Name=@"heroInfo", DataFormat = DataFormat.Default)]
        public List<Sm_Grab_heroInfo> heroInfo
        {
            get { return _heroInfo; }
        }
        private IExtension extensionObject;
        
            
        IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    
    }
    
    /// <summary>
    /// Per-hero summary under a player: five integers, each omitted when 0, so a hero with idx 0
    /// has no tag 5 in the encoding.
    /// </summary>
    [Serializable, ProtoContract(Name=@"Sm_Grab_heroInfo")]
    public class Sm_Grab_heroInfo : IExtensible
    {
    
        private int _heroId = default(int);
        [DefaultValue(default(int))]
        [ProtoMember(1, IsRequired = false, Name=@"heroId", DataFormat = DataFormat.TwosComplement)]
        public int heroId
        {get { return _heroId; }set { _heroId = value; }
        }
        private int _classLevel = default(int);
        [DefaultValue(default(int))]
        [ProtoMember(2, IsRequired = false, Name=@"classLevel", DataFormat = DataFormat.TwosComplement)]
        public int classLevel
        {get { return _classLevel; }set { _classLevel = value; }
        }
        private int _heroLevel = default(int);
        [DefaultValue(default(int))]
        [ProtoMember(3, IsRequired = false, Name=@"heroLevel", DataFormat = DataFormat.TwosComplement)]
        public int heroLevel
        {get { return _heroLevel; }set { _heroLevel = value; }
        }
        private int _battleValue = default(int);
        [DefaultValue(default(int))]
        [ProtoMember(4, IsRequired = false, Name=@"battleValue", DataFormat = DataFormat.TwosComplement)]
        public int battleValue
        {get { return _battleValue; }set { _battleValue = value; }
        }
        private int _idx = default(int);
        [DefaultValue(default(int))]
        [ProtoMember(5, IsRequired = false, Name=@"idx", DataFormat = DataFormat.TwosComplement)]
        public int idx
        {get { return _idx; }set { _idx = value; }
        }
        private IExtension extensionObject;
        
            
        IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    
    }
    
    /// <summary>
    /// Holds a heroId/idx pair under tags 1 and 2, while Sm_Grab_heroInfo carries the same two
    /// numbers under tags 1 and 5, so the two types do not decode each other's idx.
    /// </summary>
    [Serializable, ProtoContract(Name=@"Cm_Grab_myHeroInfo")]
    public class Cm_Grab_myHeroInfo : IExtensible
    {
    
        private int _heroId = default(int);
        [DefaultValue(default(int))]
        [ProtoMember(1, IsRequired = false, Name=@"heroId", DataFormat = DataFormat.TwosComplement)]
        public int heroId
        {get { return _heroId; }set { _heroId = value; }
        }
        private int _idx = default(int);
        [DefaultValue(default(int))]
        [ProtoMember(2, IsRequired = false, Name=@"idx", DataFormat = DataFormat.TwosComplement)]
        public int idx
        {get { return _idx; }set { _idx = value; }
        }
        private IExtension extensionObject;
        
            
        IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    
    }
}
