/*
 * Client message for protobuf-net holding an action whose only member is GET_REWARD, plus an int
 * id. Because GET_REWARD is also the default, the action field is written only if it holds some
 * other number.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;
namespace soldaNia.mProject.gameServer.protos

{
    [Serializable, ProtoContract(Name=@"Cm_OnlineRewards")]
    public class Cm_OnlineRewards : IExtensible
    {
    
        private Cm_OnlineRewards.Action _action = Cm_OnlineRewards.Action.GET_REWARD;
        [DefaultValue(Cm_OnlineRewards.Action.GET_REWARD)]
        [ProtoMember(1, IsRequired = false, Name=@"action", DataFormat = DataFormat.TwosComplement)]
        public Cm_OnlineRewards.Action action
        {get { return _action; }set { _action = value; }
        }
        /// <summary>
        /// Optional varint that is not sent when 0, so an id of 0 and a missing id read back alike.
        /// An id of 5 encodes as 0x10 0x05.
        /// </summary>
        private int _id = default(int);
        [DefaultValue(default(int))]
        [ProtoMember(2, IsRequired = false, Name=@"id", DataFormat = DataFormat.TwosComplement)]
        public int id
        {get { return _id; }set { _id = value; }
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
