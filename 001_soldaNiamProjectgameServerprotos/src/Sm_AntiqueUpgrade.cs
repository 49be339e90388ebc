/*
 * Protobuf-net reply made of an action whose only member is ANTIQUEUPGRADE, plus an int result
 * code. Fields equal to their defaults are left out when written and restored to those defaults on
 * read.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;
namespace soldaNia.mProject.gameServer.protos

{
    [Serializable, ProtoContract(Name=@"Sm_AntiqueUpgrade")]
    public class Sm_AntiqueUpgrade : IExtensible
    {
    
        private Sm_AntiqueUpgrade.Action _action = Sm_AntiqueUpgrade.Action.ANTIQUEUPGRADE;
        [DefaultValue(Sm_AntiqueUpgrade.Action.ANTIQUEUPGRADE)]
        [ProtoMember(1, IsRequired = false, Name=@"action", DataFormat = DataFormat.TwosComplement)]
        public Sm_AntiqueUpgrade.Action action
        {get { return _action; }set { _action = value; }
        }
        /// <summary>
        /// An absent field and 0 look the same to the reader, so 0 is the only code that needs no
        /// bytes. A code of 7 encodes as 0x10 0x07.
        /// </summary>
        private int _resultCode = default(int);
        [DefaultValue(default(int))]
        [ProtoMember(2, IsRequired = false, Name=@"resultCode", DataFormat = DataFormat.TwosComplement)]
        public int resultCode
        {get { return _resultCode; }set { _resultCode = value; }
        }
        private IExtension extensionObject;
        
            
        IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

        [ProtoContract(Name=@"Action")]
        public enum Action
        {
            [ProtoEnum(Name=@"ANTIQUEUPGRADE", Value=1)]
            ANTIQUEUPGRADE = 1
        }
    
    }
}
