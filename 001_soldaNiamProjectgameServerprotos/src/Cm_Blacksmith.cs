/*
 * Client message for protobuf-net choosing between two actions, forging (the default) and
 * decomposing, with an item id and a repeated list of sids. The action field is written only when
 * it holds Decompose, because FORGE_ITEM equals its declared default.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;
namespace soldaNia.mProject.gameServer.protos

{
    [Serializable, ProtoContract(Name=@"Cm_Blacksmith")]
    public class Cm_Blacksmith : IExtensible
    {
    
        private Cm_Blacksmith.Action _action = Cm_Blacksmith.Action.FORGE_ITEM;
        [DefaultValue(Cm_Blacksmith.Action.FORGE_ITEM)]
        [ProtoMember(1, IsRequired = false, Name=@"action", DataFormat = DataFormat.TwosComplement)]
        public Cm_Blacksmith.Action action
        {get { return _action; }set { _action = value; }
        }
        /// <summary>
        /// Sent as a varint only when non-zero.
        /// </summary>
        private int _itemId = default(int);
        [DefaultValue(default(int))]
        [ProtoMember(2, IsRequired = false, Name=@"itemId", DataFormat = DataFormat.TwosComplement)]
        public int itemId
        {get { return _itemId; }set { _itemId = value; }
        }
        /// <summary>
        /// Never null and filled by Add. Every sid goes out as a separate unpacked field-3 varint,
        /// and reading appends to the list rather than replacing it.
        /// </summary>
        private readonly List<long> _sids = new List<long>();
        [ProtoMember(3, Name=@"sids", DataFormat = DataFormat.TwosComplement)]
        public List<long> sids
        {
            get { return _sids; }
        }
        private IExtension extensionObject;
        
            
        IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

        [ProtoContract(Name=@"Action")]
        public enum Action
        {
            [ProtoEnum(Name=@"FORGE_ITEM", Value=1)]
            FORGE_ITEM = 1,

            [ProtoEnum(Name=@"Decompose", Value=2)]
            Decompose = 2
        }
    
    }
}
