/*
 * Client message for protobuf-net with an action, the sid of the item acted on, and a repeated
 * list of material sids. Scalar fields equal to their defaults are skipped when written, and a
 * field missing on read keeps its initial value.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;
namespace soldaNia.mProject.gameServer.protos

{
    [Serializable, ProtoContract(Name=@"Cm_AntiqueUpgrade")]
    public class Cm_AntiqueUpgrade : IExtensible
    {
    
        private Cm_AntiqueUpgrade.Action _action = Cm_AntiqueUpgrade.Action.ANTIQUEUPGRADE;
        [DefaultValue(Cm_AntiqueUpgrade.Action.ANTIQUEUPGRADE)]
        [ProtoMember(1, IsRequired = false, Name=@"action", DataFormat = DataFormat.TwosComplement)]
        public Cm_AntiqueUpgrade.Action action
        {get { return _action; }set { _action = value; }
        }
        private long _sid = default(long);
        [DefaultValue(default(long))]
        [ProtoMember(2, IsRequired = false, Name=@"sid", DataFormat = DataFormat.TwosComplement)]
        public long sid
        {get { return _sid; }set { _sid = value; }
        }
        /// <summary>
        /// The list is readonly and created up front, so it is never null, and callers fill it with
        /// Add. Each entry is written as its own unpacked field-3 varint, so three sids give three
        /// tag-value pairs. Reading appends to whatever the list already holds.
        /// </summary>
        private readonly List<long> _materialSids = new List<long>();
        [ProtoMember(3, Name=@"materialSids", DataFormat = DataFormat.TwosComplement)]
        public List<long> materialSids
        {
            get { return _materialSids; }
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
