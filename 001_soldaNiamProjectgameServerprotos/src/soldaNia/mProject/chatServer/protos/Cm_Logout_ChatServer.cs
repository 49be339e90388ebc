/*
 * Declares a message whose only field is an action enum with the single member A_LOGOUT, which is
 * also its default.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;
namespace soldaNia.mProject.chatServer.protos

{
    [Serializable, ProtoContract(Name=@"Cm_Logout_ChatServer")]
    public class Cm_Logout_ChatServer : IExtensible
    {
    
        /// <summary>
        /// A_LOGOUT equals the DefaultValue and is not written, so the message encodes to zero
        /// bytes.
        /// </summary>
        private Cm_Logout_ChatServer.Action _action = Cm_Logout_ChatServer.Action.A_LOGOUT;
        [DefaultValue(Cm_Logout_ChatServer.Action.A_LOGOUT)]
        [ProtoMember(1, IsRequired = false, Name=@"action", DataFormat = DataFormat.TwosComplement)]
        public Cm_Logout_ChatServer.Action action
        {get { return _action; }set { _action = value; }
        }
        private IExtension extensionObject;
        
            
        IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

        [ProtoContract(Name=@"Action")]
        public enum Action
        {
            [ProtoEnum(Name=@"A_LOGOUT", Value=1)]
            A_LOGOUT = 1
        }
    
    }
}
