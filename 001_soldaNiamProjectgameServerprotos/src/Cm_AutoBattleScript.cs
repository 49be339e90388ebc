/*
 * Defines a protobuf-net message with a required action, an optional script type and an optional
 * battle id held as raw bytes. An optional member that equals its DefaultValue is left out of the
 * encoding, and when a message lacks it, reading leaves the field initializer value in place. The
 * ScriptType enum declared here is also used by the reply message that carries the script bytes.
 */
using System;
using System.ComponentModel;
using ProtoBuf;
namespace soldaNia.mProject.gameServer.protos

{
    [Serializable, ProtoContract(Name=@"Cm_AutoBattleScript")]
    public class Cm_AutoBattleScript : IExtensible
    {
    
        /// <summary>
        /// Starts as 0, which matches no Action member until assigned; IsRequired makes it written
        /// even when it holds that value.
        /// </summary>
        private Cm_AutoBattleScript.Action _action;
        [ProtoMember(1, IsRequired = true, Name=@"action", DataFormat = DataFormat.TwosComplement)]
        public Cm_AutoBattleScript.Action action
        {get { return _action; }set { _action = value; }
        }
        /// <summary>
        /// The initializer and DefaultValue both name COUNTRY_WAR, so that value is never written,
        /// and a message without tag 2 reads back as COUNTRY_WAR.
        /// </summary>
        private Cm_AutoBattleScript.ScriptType _scriptType = Cm_AutoBattleScript.ScriptType.COUNTRY_WAR;
        [DefaultValue(Cm_AutoBattleScript.ScriptType.COUNTRY_WAR)]
        [ProtoMember(2, IsRequired = false, Name=@"scriptType", DataFormat = DataFormat.TwosComplement)]
        public Cm_AutoBattleScript.ScriptType scriptType
        {get { return _scriptType; }set { _scriptType = value; }
        }
        private byte[] _battleId = null;
        [DefaultValue(null)]
        [ProtoMember(3, IsRequired = false, Name=@"battleId", DataFormat = DataFormat.Default)]
        public byte[] battleId
        {get { return _battleId; }set { _battleId = value; }
        }
        private IExtension extensionObject;
        
          [global::ProtoBuf.ProtoContract(Name=@"Action")]
            public enum Action
            {
                
                [global::ProtoBuf.ProtoEnum(Name=@"GET_AUTO_BATTLE_SCRIPT", Value=1)]
                GET_AUTO_BATTLE_SCRIPT = 1
            }
            
              [global::ProtoBuf.ProtoContract(Name=@"ScriptType")]
            public enum ScriptType
            {
                
                [global::ProtoBuf.ProtoEnum(Name=@"COUNTRY_WAR", Value=1)]
                COUNTRY_WAR = 1
            }
            
            IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
              { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
        }
    
}
