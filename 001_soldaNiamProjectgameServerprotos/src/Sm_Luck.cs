/*
 * Carries an id, a server id, an action, a list of LuckHis entries, one more LuckHis and a reward
 * id as protobuf fields 1 to 6. Each scalar equal to its default and each null message is left off
 * the wire. The list is created with the object and filled by adding entries.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;
namespace soldaNia.mProject.gameServer.protos

{
    /// <summary>
    /// _Roll answers SYNC with the wheel and its history; _Result answers ROLL.
    /// </summary>
    [Serializable, ProtoContract(Name=@"Sm_Luck")]
    public class Sm_Luck : IExtensible
    {
    
        private int _id = default(int);
        [DefaultValue(default(int))]
        [ProtoMember(1, IsRequired = false, Name=@"id", DataFormat = DataFormat.TwosComplement)]
        public int id
        {get { return _id; }set { _id = value; }
        }
        private int _myServerId = default(int);
        [DefaultValue(default(int))]
        [ProtoMember(2, IsRequired = false, Name=@"myServerId", DataFormat = DataFormat.TwosComplement)]
        public int myServerId
        {get { return _myServerId; }set { _myServerId = value; }
        }
        /// <summary>
        /// _Roll is both the initializer and the DefaultValue, so an explicit _Roll and an absent
        /// field 3 read alike. The enum has no member with value 0.
        /// </summary>
        private Sm_Luck.Action _action = Sm_Luck.Action._Roll;
        [DefaultValue(Sm_Luck.Action._Roll)]
        [ProtoMember(3, IsRequired = false, Name=@"action", DataFormat = DataFormat.TwosComplement)]
        public Sm_Luck.Action action
        {get { return _action; }set { _action = value; }
        }
        /// <summary>
        /// The list is read-only and get-only, so it is never null. protobuf-net adds each decoded
        /// entry to it, and an empty list writes nothing.
        /// </summary>
        private readonly List<LuckHis> _luckHis = new List<LuckHis>();
        [ProtoMember(4, Name=@"luckHis", DataFormat = DataFormat.Default)]
        public List<LuckHis> luckHis
        {
            get { return _luckHis; }
        }
        /// <summary>
        /// Null means field 5 is absent, so a reader must check for null before using it.
        /// </summary>
        private LuckHis _lastReward = null;
        [DefaultValue(null)]
        [ProtoMember(5, IsRequired = false, Name=@"lastReward", DataFormat = DataFormat.Default)]
        public LuckHis lastReward
        {get { return _lastReward; }set { _lastReward = value; }
        }
        /// <summary>
        /// A reward id of 0 is not sent and reads back as 0.
        /// </summary>
        private int _rewardId = default(int);
        [DefaultValue(default(int))]
        [ProtoMember(6, IsRequired = false, Name=@"rewardId", DataFormat = DataFormat.TwosComplement)]
        public int rewardId
        {get { return _rewardId; }set { _rewardId = value; }
        }
        private IExtension extensionObject;
        
            
        IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

        /// <summary>
        /// These numbers, not the names, are what go on the wire. Renumbering a member changes what
        /// every peer decodes.
        /// </summary>
        [ProtoContract(Name=@"Action")]
        public enum Action
        {
            [ProtoEnum(Name=@"_Roll", Value=1)]
            _Roll = 1,

            [ProtoEnum(Name=@"_Result", Value=2)]
            _Result = 2
        }
    
    }
}
