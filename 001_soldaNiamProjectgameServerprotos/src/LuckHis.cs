/*
 * Protobuf-net record holding a repeated list of Sm_Blacksmith_IdAndCount items, a server id, and
 * a name stored as raw bytes. The list holds nested messages, while the other two fields are
 * optional and omitted when 0 or null.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;
namespace soldaNia.mProject.gameServer.protos

{
    /// <summary>
    /// One draw of the wheel: who drew it and what it gave.
    /// </summary>
    [Serializable, ProtoContract(Name=@"LuckHis")]
    public class LuckHis : IExtensible
    {
    
        /// <summary>
        /// Never null. Each item is written as its own length-delimited field-1 submessage, and
        /// reading appends to the existing list.
        /// </summary>
        private readonly List<Sm_Blacksmith_IdAndCount> _reward = new List<Sm_Blacksmith_IdAndCount>();
        [ProtoMember(1, Name=@"reward", DataFormat = DataFormat.Default)]
        public List<Sm_Blacksmith_IdAndCount> reward
        {
            get { return _reward; }
        }
        private int _serverId = default(int);
        [DefaultValue(default(int))]
        [ProtoMember(2, IsRequired = false, Name=@"serverId", DataFormat = DataFormat.TwosComplement)]
        public int serverId
        {get { return _serverId; }set { _serverId = value; }
        }
        /// <summary>
        /// Raw bytes with no encoding applied here; a null name is not written.
        /// </summary>
        private byte[] _name = null;
        [DefaultValue(null)]
        [ProtoMember(3, IsRequired = false, Name=@"name", DataFormat = DataFormat.Default)]
        public byte[] name
        {get { return _name; }set { _name = value; }
        }
        private IExtension extensionObject;
        
            
        IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    
    }
}
