/*
 * Defines nested protobuf-net messages describing a hero for battle: the hero's own integers,
 * repeated skill and attribute entries, an optional nested solider message and a starting HP.
 * Every scalar is optional and omitted when it equals its default, so a receiver cannot tell an
 * explicit 0 from a missing field. The child types are written as length-delimited sub-messages
 * inside the hero. Each class keeps undeclared tags in its own extension object, so they survive a
 * read-and-write round trip.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;
namespace soldaNia.mProject.gameServer.protos

{
    /// <summary>
    /// Top-level record here; its skills, attrs and solider members are where
    /// Sm_Common_Battle_Skill, Sm_Common_Battle_Attr and Sm_Common_Battle_NewSolider appear.
    /// </summary>
    [Serializable, ProtoContract(Name=@"Sm_Common_Battle_Hero")]
    public class Sm_Common_Battle_Hero : IExtensible
    {
    
        private int _heroId = default(int);
        [DefaultValue(default(int))]
        [ProtoMember(1, IsRequired = false, Name=@"heroId", DataFormat = DataFormat.TwosComplement)]
        public int heroId
        {get { return _heroId; }set { _heroId = value; }
        }
        private int _level = default(int);
        [DefaultValue(default(int))]
        [ProtoMember(2, IsRequired = false, Name=@"level", DataFormat = DataFormat.TwosComplement)]
        public int level
        {get { return _level; }set { _level = value; }
        }
        private int _starLevel = default(int);
        [DefaultValue(default(int))]
        [ProtoMember(3, IsRequired = false, Name=@"starLevel", DataFormat = DataFormat.TwosComplement)]
        public int starLevel
        {get { return _starLevel; }set { _starLevel = value; }
        }
        /// <summary>
        /// Only tag 4 matters to the binary encoding; the C# property name can change without
        /// affecting data as long as the tag stays 4.
        /// </summary>
        private int _calssLevel = default(int);
        [DefaultValue(default(int))]
        [ProtoMember(4, IsRequired = false, Name=@"calssLevel", DataFormat = DataFormat.TwosComplement)]
        public int calssLevel
        {get { return _calssLevel; }set { _calssLevel = value; }
        }
        /// <summary>
        /// Never null; each skill in a read message is appended as a new Sm_Common_Battle_Skill,
        /// and an empty list writes nothing for tag 5.
        /// </summary>
        private readonly List<Sm_Common_Battle_Skill> _skills = new List<Sm_Common_Battle_Skill>();
        [ProtoMember(5, Name=@"skills", DataFormat = DataFormat.Default)]
        public List<Sm_Common_Battle_Skill> skills
        {
            get { return _skills; }
        }
        /// <summary>
        /// Same append-on-read rule as skills; each attribute arrives as one id/value
        /// Sm_Common_Battle_Attr.
        /// </summary>
        private readonly List<Sm_Common_Battle_Attr> _attrs = new List<Sm_Common_Battle_Attr>();
        [ProtoMember(6, Name=@"attrs", DataFormat = DataFormat.Default)]
        public List<Sm_Common_Battle_Attr> attrs
        {
            get { return _attrs; }
        }
        /// <summary>
        /// Left null when the message lacks tag 7, so readers check before touching its fields; a
        /// non-null object is written even if all its members are 0.
        /// </summary>
        private Sm_Common_Battle_NewSolider _solider = null;
        [DefaultValue(null)]
        [ProtoMember(7, IsRequired = false, Name=@"solider", DataFormat = DataFormat.Default)]
        public Sm_Common_Battle_NewSolider solider
        {get { return _solider; }set { _solider = value; }
        }
        private int _loc = default(int);
        [DefaultValue(default(int))]
        [ProtoMember(8, IsRequired = false, Name=@"loc", DataFormat = DataFormat.TwosComplement)]
        public int loc
        {get { return _loc; }set { _loc = value; }
        }
        /// <summary>
        /// HP to start a battle with; 0 or less (default -1) starts at full HP.
        /// </summary>
        private int _hpInit = -1;
        /// <summary>
        /// DefaultValue(-1) matches the initializer, so -1 is never written; any other negative
        /// value, e.g. -5, goes out as a 10-byte varint under TwosComplement.
        /// </summary>
        [DefaultValue(-1)]
        [ProtoMember(9, IsRequired = false, Name=@"hpInit", DataFormat = DataFormat.TwosComplement)]
        public int hpInit
        {get { return _hpInit; }set { _hpInit = value; }
        }
        private int _yokeCount = default(int);
        [DefaultValue(default(int))]
        [ProtoMember(10, IsRequired = false, Name=@"yokeCount", DataFormat = DataFormat.TwosComplement)]
        public int yokeCount
        {get { return _yokeCount; }set { _yokeCount = value; }
        }
        private IExtension extensionObject;
        
            
        /// <summary>
        /// Lets protobuf-net store tags this class does not declare; with createIfMissing false it
        /// returns the holder only if one already exists.
        /// </summary>
        IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    
    }
    
    /// <summary>
    /// Per-skill entry of a hero: id, level and exp, all defaulting to 0 and written only when
    /// non-zero.
    /// </summary>
    [Serializable, ProtoContract(Name=@"Sm_Common_Battle_Skill")]
    public class Sm_Common_Battle_Skill : IExtensible
    {
    
        private int _id = default(int);
        [DefaultValue(default(int))]
        [ProtoMember(1, IsRequired = false, Name=@"id", DataFormat = DataFormat.TwosComplement)]
        public int id
        {get { return _id; }set { _id = value; }
        }
        private int _level = default(int);
        [DefaultValue(default(int))]
        [ProtoMember(2, IsRequired = false, Name=@"level", DataFormat = DataFormat.TwosComplement)]
        public int level
        {get { return _level; }set { _level = value; }
        }
        private int _exp = default(int);
        [DefaultValue(default(int))]
        [ProtoMember(3, IsRequired = false, Name=@"exp", DataFormat = DataFormat.TwosComplement)]
        public int exp
        {get { return _exp; }set { _exp = value; }
        }
        private IExtension extensionObject;
        
            
        IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    
    }
    
    /// <summary>
    /// A single id/value pair; a hero carries as many as its attrs list holds, and nothing here
    /// prevents the same id from appearing twice.
    /// </summary>
    [Serializable, ProtoContract(Name=@"Sm_Common_Battle_Attr")]
    public class Sm_Common_Battle_Attr : IExtensible
    {
    
        private int _id = default(int);
        [DefaultValue(default(int))]
        [ProtoMember(1, IsRequired = false, Name=@"id", DataFormat = DataFormat.TwosComplement)]
        public int id
        {get { return _id; }set { _id = value; }
        }
        private int _value = default(int);
        [DefaultValue(default(int))]
        [ProtoMember(2, IsRequired = false, Name=@"value", DataFormat = DataFormat.TwosComplement)]
        public int value
        {get { return _value; }set { _value = value; }
        }
        private IExtension extensionObject;
        
            
        IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    
    }
    
    /// <summary>
    /// Nested under a hero's solider member; its four integers default to 0 and are omitted when 0.
    /// </summary>
    [Serializable, ProtoContract(Name=@"Sm_Common_Battle_NewSolider")]
    public class Sm_Common_Battle_NewSolider : IExtensible
    {
    
        private int _soliderId = default(int);
        [DefaultValue(default(int))]
        [ProtoMember(1, IsRequired = false, Name=@"soliderId", DataFormat = DataFormat.TwosComplement)]
        public int soliderId
        {get { return _soliderId; }set { _soliderId = value; }
        }
        private int _soliderLevel = default(int);
        [DefaultValue(default(int))]
        [ProtoMember(2, IsRequired = false, Name=@"soliderLevel", DataFormat = DataFormat.TwosComplement)]
        public int soliderLevel
        {get { return _soliderLevel; }set { _soliderLevel = value; }
        }
        private int _soliderNum = default(int);
        [DefaultValue(default(int))]
        [ProtoMember(3, IsRequired = false, Name=@"soliderNum", DataFormat = DataFormat.TwosComplement)]
        public int soliderNum
        {get { return _soliderNum; }set { _soliderNum = value; }
        }
        private int _addSoliderCount = default(int);
        [DefaultValue(default(int))]
        [ProtoMember(4, IsRequired = false, Name=@"addSoliderCount", DataFormat = DataFormat.TwosComplement)]
        public int addSoliderCount
        {get { return _addSoliderCount; }set { _addSoliderCount = value; }
        }
        private IExtension extensionObject;
        
            
        IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    
    }
}
