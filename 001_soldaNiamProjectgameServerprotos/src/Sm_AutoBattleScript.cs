/*
 * Defines the protobuf-net reply holding a required action and resultCode, the ScriptType enum
 * declared in Cm_AutoBattleScript, and optional script bytes. Both required members are written
 * even when they hold 0. The optional ones are skipped when they equal their defaults.
 */
using System;
using System.ComponentModel;
using ProtoBuf;
namespace soldaNia.mProject.gameServer.protos

{
    [Serializable, ProtoContract(Name=@"Sm_AutoBattleScript")]
    public class Sm_AutoBattleScript : IExtensible
    {
    
        private Sm_AutoBattleScript.Action _action;
        [ProtoMember(1, IsRequired = true, Name=@"action", DataFormat = DataFormat.TwosComplement)]
        public Sm_AutoBattleScript.Action action
        {get { return _action; }set { _action = value; }
        }
        private int _resultCode;
        [ProtoMember(2, IsRequired = true, Name=@"resultCode", DataFormat = DataFormat.TwosComplement)]
        public int resultCode
        {get { return _resultCode; }set { _resultCode = value; }
        }
        /// <summary>
        /// Declared before script but numbered tag 4; protobuf-net identifies members by tag, so
        /// reordering the declarations leaves the wire layout unchanged while renumbering changes
        /// it.
        /// </summary>
        private Cm_AutoBattleScript.ScriptType _scriptType = Cm_AutoBattleScript.ScriptType.COUNTRY_WAR;
        [DefaultValue(Cm_AutoBattleScript.ScriptType.COUNTRY_WAR)]
        [ProtoMember(4, IsRequired = false, Name=@"scriptType", DataFormat = DataFormat.TwosComplement)]
        public Cm_AutoBattleScript.ScriptType scriptType
        {get { return _scriptType; }set { _scriptType = value; }
        }
        /// <summary>
        /// Null is the default and is not written; an empty array is a different value and goes out
        /// as a zero-length field.
        /// </summary>
        private byte[] _script = null;
        [DefaultValue(null)]
        [ProtoMember(3, IsRequired = false, Name=@"script", DataFormat = DataFormat.Default)]
        public byte[] script
        {get { return _script; }set { _script = value; }
        }
        private IExtension extensionObject;
        
          [global::ProtoBuf.ProtoContract(Name=@"Action")]
            public enum Action
            {
                
                [global::ProtoBuf.ProtoEnum(Name=@"RESP_GET_AUTO_BATTLE_SCRIPT", Value=1)]
                RESP_GET_AUTO_BATTLE_SCRIPT = 1
            }
            
            IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
              { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
        }
    
}
