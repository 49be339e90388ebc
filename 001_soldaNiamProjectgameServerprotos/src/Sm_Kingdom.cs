/*
 * Defines the country war message and the nested records it holds, all as protobuf-net contracts.
 * Sm_Kingdom is the top level: a result code, a list of Sm_Kingdom_Enemy, one optional
 * Sm_Kingdom_Team, lists of Sm_Kingdom_CountryScore and Sm_Kingdom_Reward, and a food int. Each
 * enemy and the team hold their own list of Sm_Kingdom_TeamPlayer icon entries, so that player
 * type appears in two places. Scalars equal to their defaults are omitted, lists are written item
 * by item, and every type keeps unknown tags in its extension object.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;
namespace soldaNia.mProject.gameServer.protos

{
    /// <summary>
    /// Country war state: the enemies met, the own team, the countries' scores and rewards, the player's forage.
    /// </summary>
    [Serializable, ProtoContract(Name=@"Sm_Kingdom")]
    public class Sm_Kingdom : IExtensible
    {
    
        /// <summary>
        /// A resultCode of 0 is not written. A reader therefore sees 0 both for an explicit zero
        /// and for a message without tag 1.
        /// </summary>
        private int _resultCode = default(int);
        [DefaultValue(default(int))]
        [ProtoMember(1, IsRequired = false, Name=@"resultCode", DataFormat = DataFormat.TwosComplement)]
        public int resultCode
        {get { return _resultCode; }set { _resultCode = value; }
        }
        /// <summary>
        /// The list is readonly and has only a getter, so callers fill it with Add. Each enemy
        /// becomes a nested message under tag 2, written in list order.
        /// </summary>
        private readonly List<Sm_Kingdom_Enemy> _enemies = new List<Sm_Kingdom_Enemy>();
        [ProtoMember(2, Name=@"enemies", DataFormat = DataFormat.Default)]
        public List<Sm_Kingdom_Enemy> enemies
        {
            get { return _enemies; }
        }
        /// <summary>
        /// team stays null until set. While it is null, tag 3 is absent and readers get null back,
        /// so code that reaches team.teamPlayer must check team first.
        /// </summary>
        private Sm_Kingdom_Team _team = null;
        [DefaultValue(null)]
        [ProtoMember(3, IsRequired = false, Name=@"team", DataFormat = DataFormat.Default)]
        public Sm_Kingdom_Team team
        {get { return _team; }set { _team = value; }
        }
        /// <summary>
        /// countryScores and rewards are plain repeated fields, and an empty list sends nothing for
        /// tag 4 or tag 5. Nothing links a score entry to an enemy or to the team except matching
        /// countryId ints.
        /// </summary>
        private readonly List<Sm_Kingdom_CountryScore> _countryScores = new List<Sm_Kingdom_CountryScore>();
        [ProtoMember(4, Name=@"countryScores", DataFormat = DataFormat.Default)]
        public List<Sm_Kingdom_CountryScore> countryScores
        {
            get { return _countryScores; }
        }
        /// <summary>
        /// Each reward pairs an id with a cnt. Entries with the same id stay as separate items,
        /// because serialization does no merging.
        /// </summary>
        private readonly List<Sm_Kingdom_Reward> _rewards = new List<Sm_Kingdom_Reward>();
        [ProtoMember(5, Name=@"rewards", DataFormat = DataFormat.Default)]
        public List<Sm_Kingdom_Reward> rewards
        {
            get { return _rewards; }
        }
        /// <summary>
        /// food is a varint under tag 6. Negative values are allowed by the int type and cost ten
        /// bytes on the wire.
        /// </summary>
        private int _food = default(int);
        [DefaultValue(default(int))]
        [ProtoMember(6, IsRequired = false, Name=@"food", DataFormat = DataFormat.TwosComplement)]
        public int food
        {get { return _food; }set { _food = value; }
        }
        private IExtension extensionObject;
        
            
        /// <summary>
        /// Keeps fields with unknown tags so that decoding and re-encoding a Sm_Kingdom does not
        /// drop them.
        /// </summary>
        IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    
    }
    
    /// <summary>
    /// Describes one opposing side under tags 1 to 6: a win flag, a score, its team members, a
    /// country id, a name as bytes, and a server id.
    /// </summary>
    [Serializable, ProtoContract(Name=@"Sm_Kingdom_Enemy")]
    public class Sm_Kingdom_Enemy : IExtensible
    {
    
        /// <summary>
        /// false is the default and is not written, so false and an absent tag 1 read the same.
        /// </summary>
        private bool _win = default(bool);
        [DefaultValue(default(bool))]
        [ProtoMember(1, IsRequired = false, Name=@"win", DataFormat = DataFormat.Default)]
        public bool win
        {get { return _win; }set { _win = value; }
        }
        private int _score = default(int);
        [DefaultValue(default(int))]
        [ProtoMember(2, IsRequired = false, Name=@"score", DataFormat = DataFormat.TwosComplement)]
        public int score
        {get { return _score; }set { _score = value; }
        }
        /// <summary>
        /// This list is separate from Sm_Kingdom_Team.teamPlayer even though both hold
        /// Sm_Kingdom_TeamPlayer. The entries here belong only to this enemy.
        /// </summary>
        private readonly List<Sm_Kingdom_TeamPlayer> _teamPlayer = new List<Sm_Kingdom_TeamPlayer>();
        [ProtoMember(3, Name=@"teamPlayer", DataFormat = DataFormat.Default)]
        public List<Sm_Kingdom_TeamPlayer> teamPlayer
        {
            get { return _teamPlayer; }
        }
        private int _countryId = default(int);
        [DefaultValue(default(int))]
        [ProtoMember(4, IsRequired = false, Name=@"countryId", DataFormat = DataFormat.TwosComplement)]
        public int countryId
        {get { return _countryId; }set { _countryId = value; }
        }
        /// <summary>
        /// name is raw bytes and null by default, and no text encoding is applied here.
        /// </summary>
        private byte[] _name = null;
        [DefaultValue(null)]
        [ProtoMember(5, IsRequired = false, Name=@"name", DataFormat = DataFormat.Default)]
        public byte[] name
        {get { return _name; }set { _name = value; }
        }
        /// <summary>
        /// A serverId of 0 is omitted, and it reads back as 0 when tag 6 is missing.
        /// </summary>
        private int _serverId = default(int);
        [DefaultValue(default(int))]
        [ProtoMember(6, IsRequired = false, Name=@"serverId", DataFormat = DataFormat.TwosComplement)]
        public int serverId
        {get { return _serverId; }set { _serverId = value; }
        }
        private IExtension extensionObject;
        
            
        IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    
    }
    
    /// <summary>
    /// Describes the own side with a country id, name bytes and a member list. Its tags differ from
    /// Sm_Kingdom_Enemy, where countryId is tag 4 and name is tag 5, so the two types do not decode
    /// as each other.
    /// </summary>
    [Serializable, ProtoContract(Name=@"Sm_Kingdom_Team")]
    public class Sm_Kingdom_Team : IExtensible
    {
    
        private int _countryId = default(int);
        [DefaultValue(default(int))]
        [ProtoMember(1, IsRequired = false, Name=@"countryId", DataFormat = DataFormat.TwosComplement)]
        public int countryId
        {get { return _countryId; }set { _countryId = value; }
        }
        private byte[] _name = null;
        [DefaultValue(null)]
        [ProtoMember(2, IsRequired = false, Name=@"name", DataFormat = DataFormat.Default)]
        public byte[] name
        {get { return _name; }set { _name = value; }
        }
        /// <summary>
        /// Members are written as nested messages in list order. An empty list leaves tag 3 out
        /// entirely.
        /// </summary>
        private readonly List<Sm_Kingdom_TeamPlayer> _teamPlayer = new List<Sm_Kingdom_TeamPlayer>();
        [ProtoMember(3, Name=@"teamPlayer", DataFormat = DataFormat.Default)]
        public List<Sm_Kingdom_TeamPlayer> teamPlayer
        {
            get { return _teamPlayer; }
        }
        private IExtension extensionObject;
        
            
        IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    
    }
    
    /// <summary>
    /// Holds only an icon id under tag 1. An entry with iconId 0 is an empty nested message but
    /// still counts as a member of its list.
    /// </summary>
    [Serializable, ProtoContract(Name=@"Sm_Kingdom_TeamPlayer")]
    public class Sm_Kingdom_TeamPlayer : IExtensible
    {
    
        private int _iconId = default(int);
        [DefaultValue(default(int))]
        [ProtoMember(1, IsRequired = false, Name=@"iconId", DataFormat = DataFormat.TwosComplement)]
        public int iconId
        {get { return _iconId; }set { _iconId = value; }
        }
        private IExtension extensionObject;
        
            
        IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    
    }
    
    /// <summary>
    /// Pairs a reward id (tag 1) with a count (tag 2), both written as varints.
    /// </summary>
    [Serializable, ProtoContract(Name=@"Sm_Kingdom_Reward")]
    public class Sm_Kingdom_Reward : IExtensible
    {
    
        private int _id = default(int);
        [DefaultValue(default(int))]
        [ProtoMember(1, IsRequired = false, Name=@"id", DataFormat = DataFormat.TwosComplement)]
        public int id
        {get { return _id; }set { _id = value; }
        }
        /// <summary>
        /// A cnt of 0 is not written, and a reward read without tag 2 has cnt 0.
        /// </summary>
        private int _cnt = default(int);
        [DefaultValue(default(int))]
        [ProtoMember(2, IsRequired = false, Name=@"cnt", DataFormat = DataFormat.TwosComplement)]
        public int cnt
        {get { return _cnt; }set { _cnt = value; }
        }
        private IExtension extensionObject;
        
            
        IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    
    }
    
    /// <summary>
    /// Links a countryId (tag 1) to the score held in socre (tag 2).
    /// </summary>
    [Serializable, ProtoContract(Name=@"Sm_Kingdom_CountryScore")]
    public class Sm_Kingdom_CountryScore : IExtensible
    {
    
        private int _countryId = default(int);
        [DefaultValue(default(int))]
        [ProtoMember(1, IsRequired = false, Name=@"countryId", DataFormat = DataFormat.TwosComplement)]
        public int countryId
        {get { return _countryId; }set { _countryId = value; }
        }
        /// <summary>
        /// Only tag 2 is encoded. The name socre matters to code that reads the property and to
        /// schema output, but not to the bytes on the wire.
        /// </summary>
        private int _socre = default(int);
        [DefaultValue(default(int))]
        [ProtoMember(2, IsRequired = false, Name=@"socre", DataFormat = DataFormat.TwosComplement)]
        public int socre
        {get { return _socre; }set { _socre = value; }
        }
        private IExtension extensionObject;
        
            
        IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    
    }
}
