/*
 * Defines a protobuf-net message pairing a required action with optional chapterChildId, hardLevel
 * and fightResult integers and a repeated heroId list. Integer fields holding 0 are not written
 * and read back as 0, so an explicit 0 can't be told apart from an absent field. Tag 2 is not
 * declared. If incoming data carries it, protobuf-net keeps it in the extension object rather than
 * in a property.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;
namespace soldaNia.mProject.gameServer.protos

{
    [Serializable, ProtoContract(Name=@"Cm_HeroOfRoad")]
    public class Cm_HeroOfRoad : IExtensible
    {
    
        /// <summary>
        /// Holds 0 until assigned, a value outside SYNC_ALL, GET_RESULT and SEND_FIGHT_RESULT;
        /// IsRequired still writes it.
        /// </summary>
        private Cm_HeroOfRoad.Action _action;
        [ProtoMember(1, IsRequired = true, Name=@"action", DataFormat = DataFormat.TwosComplement)]
        public Cm_HeroOfRoad.Action action
        {get { return _action; }set { _action = value; }
        }
        private int _chapterChildId = default(int);
        [DefaultValue(default(int))]
        [ProtoMember(3, IsRequired = false, Name=@"chapterChildId", DataFormat = DataFormat.TwosComplement)]
        public int chapterChildId
        {get { return _chapterChildId; }set { _chapterChildId = value; }
        }
        private int _hardLevel = default(int);
        [DefaultValue(default(int))]
        [ProtoMember(4, IsRequired = false, Name=@"hardLevel", DataFormat = DataFormat.TwosComplement)]
        public int hardLevel
        {get { return _hardLevel; }set { _hardLevel = value; }
        }
        private int _fightResult = default(int);
        [DefaultValue(default(int))]
        [ProtoMember(5, IsRequired = false, Name=@"fightResult", DataFormat = DataFormat.TwosComplement)]
        public int fightResult
        {get { return _fightResult; }set { _fightResult = value; }
        }
        /// <summary>
        /// Read-only and created up front, so it is never null; deserializing appends each incoming
        /// id, e.g. reading [5, 7] into a list already holding [3] gives [3, 5, 7].
        /// </summary>
        private readonly List<int> _heroId = new List<int>();
        [ProtoMember(6, Name=@"heroId", DataFormat = DataFormat.TwosComplement)]
        public List<int> heroId
        {
            get { return _heroId; }
        }
        private IExtension extensionObject;
        
          [global::ProtoBuf.ProtoContract(Name=@"Action")]
            public enum Action
            {
                
                [global::ProtoBuf.ProtoEnum(Name=@"SYNC_ALL", Value=1)]
                SYNC_ALL = 1,
                        
                [global::ProtoBuf.ProtoEnum(Name=@"GET_RESULT", Value=2)]
                GET_RESULT = 2,
                        
                [global::ProtoBuf.ProtoEnum(Name=@"SEND_FIGHT_RESULT", Value=3)]
                SEND_FIGHT_RESULT = 3
            }
            
            IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
              { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
        }
    
}
