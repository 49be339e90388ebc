/*
 * Holds an action, a result code, an int id and a long time as protobuf fields 1 to 4. The action
 * enum has the single member GET_REWARD. Values equal to their defaults are not written.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;
namespace soldaNia.mProject.gameServer.protos

{
    [Serializable, ProtoContract(Name=@"Sm_OnlineRewards")]
    public class Sm_OnlineRewards : IExtensible
    {
    
        /// <summary>
        /// GET_REWARD is the only member and also the DefaultValue, so field 1 is never written for
        /// it.
        /// </summary>
        private Sm_OnlineRewards.Action _action = Sm_OnlineRewards.Action.GET_REWARD;
        [DefaultValue(Sm_OnlineRewards.Action.GET_REWARD)]
        [ProtoMember(1, IsRequired = false, Name=@"action", DataFormat = DataFormat.TwosComplement)]
        public Sm_OnlineRewards.Action action
        {get { return _action; }set { _action = value; }
        }
        private int _resultCode = default(int);
        [DefaultValue(default(int))]
        [ProtoMember(2, IsRequired = false, Name=@"resultCode", DataFormat = DataFormat.TwosComplement)]
        public int resultCode
        {get { return _resultCode; }set { _resultCode = value; }
        }
        /// <summary>
        /// An id of 0 is left off the wire and reads back as 0.
        /// </summary>
        private int _id = default(int);
        [DefaultValue(default(int))]
        [ProtoMember(3, IsRequired = false, Name=@"id", DataFormat = DataFormat.TwosComplement)]
        public int id
        {get { return _id; }set { _id = value; }
        }
        /// <summary>
        /// A long written as a varint. 0 is left off, so a reader cannot tell 0 from an absent
        /// time.
        /// </summary>
        private long _time = default(long);
        [DefaultValue(default(long))]
        [ProtoMember(4, IsRequired = false, Name=@"time", DataFormat = DataFormat.TwosComplement)]
        public long time
        {get { return _time; }set { _time = value; }
        }
        private IExtension extensionObject;
        
            
        IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

        [ProtoContract(Name=@"Action")]
        public enum Action
        {
            [ProtoEnum(Name=@"GET_REWARD", Value=1)]
            GET_REWARD = 1
        }
    
    }
}
