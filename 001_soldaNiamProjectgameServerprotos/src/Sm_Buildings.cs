/*
 * Server reply for protobuf-net holding a repeated list of Sm_Building entries, each with an id,
 * level, status and timeNeed. The outer message only wraps the list and writes every entry as its
 * own length-delimited field-1 submessage. Within an entry, every field is optional and omitted at
 * its default.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;
namespace soldaNia.mProject.gameServer.protos

{
    /// <summary>
    /// The buildings that changed (all of them after READ).
    /// </summary>
    [Serializable, ProtoContract(Name=@"Sm_Buildings")]
    public class Sm_Buildings : IExtensible
    {
    
        /// <summary>
        /// Created once and never null; deserializing into an existing instance appends to it.
        /// </summary>
        private readonly List<Sm_Building> _building = new List<Sm_Building>();
        [ProtoMember(1, Name=@"building", DataFormat = DataFormat.Default)]
        public List<Sm_Building> building
        {
            get { return _building; }
        }
        private IExtension extensionObject;
        
            
        IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    
    }
    
    [Serializable, ProtoContract(Name=@"Sm_Building")]
    public class Sm_Building : IExtensible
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
        /// <summary>
        /// NORMAL is the default and is not written, so only BUILDING (2) appears on the wire, as
        /// 0x18 0x02. An entry without field 3 reads back as NORMAL.
        /// </summary>
        private Sm_Building.Status _status = Sm_Building.Status.NORMAL;
        [DefaultValue(Sm_Building.Status.NORMAL)]
        [ProtoMember(3, IsRequired = false, Name=@"status", DataFormat = DataFormat.TwosComplement)]
        public Sm_Building.Status status
        {get { return _status; }set { _status = value; }
        }
        /// <summary>
        /// Left out when 0, so a zero time and a missing one read back the same. A value of 600
        /// encodes as 0x20 0xD8 0x04.
        /// </summary>
        private int _timeNeed = default(int);
        [DefaultValue(default(int))]
        [ProtoMember(4, IsRequired = false, Name=@"timeNeed", DataFormat = DataFormat.TwosComplement)]
        public int timeNeed
        {get { return _timeNeed; }set { _timeNeed = value; }
        }
        private IExtension extensionObject;
        
            
        IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

        [ProtoContract(Name=@"Status")]
        public enum Status
        {
            [ProtoEnum(Name=@"NORMAL", Value=1)]
            NORMAL = 1,

            [ProtoEnum(Name=@"BUILDING", Value=2)]
            BUILDING = 2
        }
    
    }
}
