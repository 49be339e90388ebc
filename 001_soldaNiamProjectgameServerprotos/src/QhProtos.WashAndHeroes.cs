/*
 * Message contracts for equipment washing and hero management, which protobuf-net reads and writes
 * by their ProtoMember tag numbers rather than by property names. Cm_EquipmentWash and Cm_Heros
 * each carry an Action enum that selects an operation, plus optional arguments. Sm_EquipmentWash
 * and Sm_Heros carry an action, a resultCode and nested result messages. Nesting links the types:
 * Sm_EquipmentWash can hold Sm_WashResult or Sm_ReplaceWashAttrsResult, and Sm_Heros holds lists
 * of Sm_HeroFragment, Sm_Hero and Sm_HeroAttrChange, with each Sm_Hero holding skill and equipment
 * entries. The classes only hold data, and every class keeps unknown wire fields through
 * IExtensible so they survive a read followed by a rewrite.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
using System.ComponentModel;

namespace soldaNia.mProject.gameServer.protos
{
    /// <summary>
    /// Wash request: action is always put on the wire, while itemId is written only when it is
    /// non-zero.
    /// </summary>
    [global::System.Serializable, ProtoContract(Name = @"Cm_EquipmentWash")]
    public class Cm_EquipmentWash : global::ProtoBuf.IExtensible
    {
        public Cm_EquipmentWash() {}
        
        /// <summary>
        /// A new instance holds action 0, which no Action member names, so set action before
        /// serializing.
        /// </summary>
        private Cm_EquipmentWash.Action _action;
        /// <summary>
        /// IsRequired makes protobuf-net write this field even when it holds its default.
        /// TwosComplement writes the value as a plain varint: 1 to 4 take one byte each, while a
        /// negative number would take ten.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"action", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public Cm_EquipmentWash.Action action
        {
            get { return _action; }
            set { _action = value; }
        }
        private int _itemId;
        /// <summary>
        /// Optional with DefaultValue 0: protobuf-net leaves the field out when itemId is 0. A
        /// reader therefore gets 0 both when the sender set 0 and when it sent nothing, so 0 cannot
        /// stand for a real id that must be told apart from absence.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"itemId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int itemId
        {
            get { return _itemId; }
            set { _itemId = value; }
        }
        /// <summary>
        /// The Value in each ProtoEnum is the number on the wire. Renaming a member leaves the wire
        /// format unchanged, but renumbering breaks any peer that still uses the old numbers.
        /// </summary>
        [global::ProtoBuf.ProtoContract(Name=@"Action")]
        public enum Action
        {
            
            /// <summary>
            /// Values 1 to 4 carry the same numbers and names, apart from the RSEP_ prefix, as
            /// Sm_EquipmentWash.Action, so a numeric cast between the two enums lands on the
            /// matching member. For example, (Sm_EquipmentWash.Action)REPLACE_WASH_ATTRS is
            /// RSEP_REPLACE_WASH_ATTRS.
            /// </summary>
            [global::ProtoBuf.ProtoEnum(Name=@"WASH_EQUIPMENT", Value=1)]
            WASH_EQUIPMENT = 1,
            
            [global::ProtoBuf.ProtoEnum(Name=@"ONE_KEY_WASH_EQUIPMENT", Value=2)]
            ONE_KEY_WASH_EQUIPMENT = 2,
            
            [global::ProtoBuf.ProtoEnum(Name=@"REPLACE_WASH_ATTRS", Value=3)]
            REPLACE_WASH_ATTRS = 3,
            
            [global::ProtoBuf.ProtoEnum(Name=@"VIP_MONEY_WASH_EQUIPMENT", Value=4)]
            VIP_MONEY_WASH_EQUIPMENT = 4
        }
        
        /// <summary>
        /// Store for fields read from the wire whose tags this class does not declare. It stays
        /// null until protobuf-net meets such a field or asks for the store with createIfMissing
        /// set to true.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        /// <summary>
        /// Called by protobuf-net through the interface. With createIfMissing false it returns the
        /// current store, or null if there is none; with true it creates the store on first use.
        /// Unknown fields kept there are written back out when the object is serialized again.
        /// </summary>
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }


    /// <summary>
    /// Wash reply. The two payload fields are independent optional messages, and nothing in this
    /// class makes them exclusive, so a reader should check each one for null rather than infer
    /// which is present from action.
    /// </summary>
    [global::System.Serializable, ProtoContract(Name=@"Sm_EquipmentWash")]
    public class Sm_EquipmentWash : global::ProtoBuf.IExtensible
    {
        public Sm_EquipmentWash() {}
        
        private Sm_EquipmentWash.Action _action;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"action", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public Sm_EquipmentWash.Action action
        {
            get { return _action; }
            set { _action = value; }
        }
        /// <summary>
        /// A plain int with no enum attached in this class, so any value passes through unchecked.
        /// Because it is required, 0 is still written.
        /// </summary>
        private int _resultCode;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"resultCode", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int resultCode
        {
            get { return _resultCode; }
            set { _resultCode = value; }
        }
        private Sm_WashResult _washResult;
        /// <summary>
        /// A null washResult is left off the wire and reads back as null. A non-null one is written
        /// as a length-prefixed nested message under tag 3.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"washResult", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public Sm_WashResult washResult
        {
            get { return _washResult; }
            set { _washResult = value; }
        }
        private Sm_ReplaceWashAttrsResult _replaceWashAttrsResult;
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"replaceWashAttrsResult", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public Sm_ReplaceWashAttrsResult replaceWashAttrsResult
        {
            get { return _replaceWashAttrsResult; }
            set { _replaceWashAttrsResult = value; }
        }
        [global::ProtoBuf.ProtoContract(Name=@"Action")]
        public enum Action
        {
            
            [global::ProtoBuf.ProtoEnum(Name=@"RSEP_WASH_EQUIPMENT", Value=1)]
            RSEP_WASH_EQUIPMENT = 1,
            
            [global::ProtoBuf.ProtoEnum(Name=@"RSEP_ONE_KEY_WASH_EQUIPMENT", Value=2)]
            RSEP_ONE_KEY_WASH_EQUIPMENT = 2,
            
            [global::ProtoBuf.ProtoEnum(Name=@"RSEP_REPLACE_WASH_ATTRS", Value=3)]
            RSEP_REPLACE_WASH_ATTRS = 3,
            
            [global::ProtoBuf.ProtoEnum(Name=@"RSEP_VIP_MONEY_WASH_EQUIPMENT", Value=4)]
            RSEP_VIP_MONEY_WASH_EQUIPMENT = 4
        }
        
        /// <summary>
        /// Each instance keeps its own unknown-field store, in the same way as the request class.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }


    /// <summary>
    /// Outcome of a wash: an optional item id plus two integer lists.
    /// </summary>
    [global::System.Serializable, ProtoContract(Name=@"Sm_WashResult")]
    public class Sm_WashResult : global::ProtoBuf.IExtensible
    {
        public Sm_WashResult() {}
        
        private int _itemId;
        /// <summary>
        /// Omitted from the wire when 0, like the request's itemId, so an absent id and an id of 0
        /// read back the same.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"itemId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int itemId
        {
            get { return _itemId; }
            set { _itemId = value; }
        }
        /// <summary>
        /// Repeated members are read-only lists created with the object, so they are never null.
        /// protobuf-net appends decoded elements to the existing list. An empty list writes nothing
        /// and reads back as an empty list.
        /// </summary>
        private readonly global::System.Collections.Generic.List<int> _attrId = new global::System.Collections.Generic.List<int>();
        /// <summary>
        /// Without IsPacked, each element is written under its own tag, so three ids put tag 2 on
        /// the wire three times, in list order.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, Name=@"attrId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public global::System.Collections.Generic.List<int> attrId
        {
            get { return _attrId; }
        }
  
        /// <summary>
        /// attrIncrementValue is a separate list from attrId, and nothing here keeps the two the
        /// same length or ties an increment to an id. Code that pairs them by index must compare
        /// both counts first.
        /// </summary>
        private readonly global::System.Collections.Generic.List<int> _attrIncrementValue = new global::System.Collections.Generic.List<int>();
        [global::ProtoBuf.ProtoMember(3, Name=@"attrIncrementValue", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public global::System.Collections.Generic.List<int> attrIncrementValue
        {
            get { return _attrIncrementValue; }
        }
  
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }


    /// <summary>
    /// Outcome of replacing wash attributes: a single flag.
    /// </summary>
    [global::System.Serializable, ProtoContract(Name=@"Sm_ReplaceWashAttrsResult")]
    public class Sm_ReplaceWashAttrsResult : global::ProtoBuf.IExtensible
    {
        public Sm_ReplaceWashAttrsResult() {}
        
        private bool _success;
        /// <summary>
        /// Because false is the DefaultValue, false is never written. A reader gets false both when
        /// the sender set false and when success was left out.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"success", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(default(bool))]
        public bool success
        {
            get { return _success; }
            set { _success = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }


    /// <summary>
    /// Hero request. action selects the operation, and every other field is optional. Nothing here
    /// ties a field to a particular action, so any combination can be sent and the receiver decides
    /// which fields it reads.
    /// </summary>
    [global::System.Serializable, ProtoContract(Name=@"Cm_Heros")]
    public class Cm_Heros : global::ProtoBuf.IExtensible
    {
        public Cm_Heros() {}
        
        private Cm_Heros.Action _action;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"action", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public Cm_Heros.Action action
        {
            get { return _action; }
            set { _action = value; }
        }
        private int _heroId;
        /// <summary>
        /// heroId, skillId, equipmentId and equipmentType all default to 0 and are omitted when 0.
        /// A receiver cannot tell "not sent" from 0 for any of them.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"heroId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int heroId
        {
            get { return _heroId; }
            set { _heroId = value; }
        }
        private int _skillId;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"skillId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int skillId
        {
            get { return _skillId; }
            set { _skillId = value; }
        }
        private int _equipmentId;
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"equipmentId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int equipmentId
        {
            get { return _equipmentId; }
            set { _equipmentId = value; }
        }
        private int _equipmentType;
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"equipmentType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int equipmentType
        {
            get { return _equipmentType; }
            set { _equipmentType = value; }
        }
        /// <summary>
        /// A list of equipment ids under tag 6, written one tag per element. It is never null; when
        /// it is empty, nothing is written.
        /// </summary>
        private readonly global::System.Collections.Generic.List<int> _equipmentIds = new global::System.Collections.Generic.List<int>();
        [global::ProtoBuf.ProtoMember(6, Name=@"equipmentIds", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public global::System.Collections.Generic.List<int> equipmentIds
        {
            get { return _equipmentIds; }
        }
  
        /// <summary>
        /// Left off the wire while null. Otherwise the bytes are written as one length-delimited
        /// field, and a reader that gets no tag 7 sees null.
        /// </summary>
        private byte[] _playerId;
        [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"playerId", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public byte[] playerId
        {
            get { return _playerId; }
            set { _playerId = value; }
        }
        /// <summary>
        /// Each Cm_Resolve is written as its own nested message under tag 8, and the list order is
        /// kept on the wire.
        /// </summary>
        private readonly global::System.Collections.Generic.List<Cm_Resolve> _resolves = new global::System.Collections.Generic.List<Cm_Resolve>();
        [global::ProtoBuf.ProtoMember(8, Name=@"resolves", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<Cm_Resolve> resolves
        {
            get { return _resolves; }
        }
  
        /// <summary>
        /// Each Cm_ItemBundle is written as a nested message under tag 9. Like the other lists, it
        /// starts empty rather than null.
        /// </summary>
        private readonly global::System.Collections.Generic.List<Cm_ItemBundle> _usedItem = new global::System.Collections.Generic.List<Cm_ItemBundle>();
        [global::ProtoBuf.ProtoMember(9, Name=@"usedItem", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<Cm_ItemBundle> usedItem
        {
            get { return _usedItem; }
        }
  
        /// <summary>
        /// Numbers run 1 to 9, then 11 to 15; no member uses 10. From 9 onward they no longer match
        /// Sm_Heros.Action, so a reply action must be chosen by name and not by a numeric cast.
        /// </summary>
        [global::ProtoBuf.ProtoContract(Name=@"Action")]
        public enum Action
        {
            
            [global::ProtoBuf.ProtoEnum(Name=@"SYNC_ALL", Value=1)]
            SYNC_ALL = 1,
            
            [global::ProtoBuf.ProtoEnum(Name=@"EXCHANGE", Value=2)]
            EXCHANGE = 2,
            
            [global::ProtoBuf.ProtoEnum(Name=@"MANUAL_UPGRADE", Value=3)]
            MANUAL_UPGRADE = 3,
            
            [global::ProtoBuf.ProtoEnum(Name=@"RISES_ASTRAL", Value=4)]
            RISES_ASTRAL = 4,
            
            [global::ProtoBuf.ProtoEnum(Name=@"UNLOCK_SKILL", Value=5)]
            UNLOCK_SKILL = 5,
            
            [global::ProtoBuf.ProtoEnum(Name=@"UPGRADE_SKILL", Value=6)]
            UPGRADE_SKILL = 6,
            
            [global::ProtoBuf.ProtoEnum(Name=@"EQUIP", Value=7)]
            EQUIP = 7,
            
            [global::ProtoBuf.ProtoEnum(Name=@"UNEQUIP", Value=8)]
            UNEQUIP = 8,
            
            /// <summary>
            /// Casting by number goes wrong from here on. (Sm_Heros.Action)UPGRADE_HERO_CLASS
            /// yields RSEP_REFRESH_HEROS, because both are 9, while the matching name
            /// RSEP_UPGRADE_HERO_CLASS is 13.
            /// </summary>
            [global::ProtoBuf.ProtoEnum(Name=@"UPGRADE_HERO_CLASS", Value=9)]
            UPGRADE_HERO_CLASS = 9,
            
            /// <summary>
            /// ONE_KEY_EQUIP is 11, but RSEP_ONE_KEY_EQUIP is 15. A cast of 11 gives
            /// RSEP_REFRESH_HERO_FRAGMENTS.
            /// </summary>
            [global::ProtoBuf.ProtoEnum(Name=@"ONE_KEY_EQUIP", Value=11)]
            ONE_KEY_EQUIP = 11,
            
            [global::ProtoBuf.ProtoEnum(Name=@"ONE_KEY_UNEQUIP", Value=12)]
            ONE_KEY_UNEQUIP = 12,
            
            [global::ProtoBuf.ProtoEnum(Name=@"SYNC_OTHER", Value=13)]
            SYNC_OTHER = 13,
            
            [global::ProtoBuf.ProtoEnum(Name=@"RESOLVE", Value=14)]
            RESOLVE = 14,
            
            /// <summary>
            /// USE_DAN is 15 here but 19 in Sm_Heros.Action, where 15 is RSEP_ONE_KEY_EQUIP.
            /// </summary>
            [global::ProtoBuf.ProtoEnum(Name=@"USE_DAN", Value=15)]
            USE_DAN = 15
        }
        
        /// <summary>
        /// This instance's own unknown-field store, filled only when a read meets tags this class
        /// lacks.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }


    /// <summary>
    /// Hero reply. action and resultCode are always written. The lists and optional ints carry
    /// whatever the chosen action fills in, and a reader should treat every list as possibly empty.
    /// </summary>
    [global::System.Serializable, ProtoContract(Name=@"Sm_Heros")]
    public class Sm_Heros : global::ProtoBuf.IExtensible
    {
        public Sm_Heros() {}
        
        private Sm_Heros.Action _action;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"action", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public Sm_Heros.Action action
        {
            get { return _action; }
            set { _action = value; }
        }
        /// <summary>
        /// A plain int, so comparing it with the nested ResultCode enum needs a cast; for example,
        /// (int)ResultCode.ERR_HERO_NOT_FOUND is 103. Values outside 101 to 103 still arrive
        /// unchanged.
        /// </summary>
        private int _resultCode;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"resultCode", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int resultCode
        {
            get { return _resultCode; }
            set { _resultCode = value; }
        }
        /// <summary>
        /// Fragment entries under tag 3. Each Sm_HeroFragment always carries both of its fields.
        /// </summary>
        private readonly global::System.Collections.Generic.List<Sm_HeroFragment> _heroFragment = new global::System.Collections.Generic.List<Sm_HeroFragment>();
        [global::ProtoBuf.ProtoMember(3, Name=@"heroFragment", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<Sm_HeroFragment> heroFragment
        {
            get { return _heroFragment; }
        }
  
        /// <summary>
        /// Full hero records under tag 4. Each element is a nested message, and an empty list sends
        /// nothing.
        /// </summary>
        private readonly global::System.Collections.Generic.List<Sm_Hero> _hero = new global::System.Collections.Generic.List<Sm_Hero>();
        [global::ProtoBuf.ProtoMember(4, Name=@"hero", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<Sm_Hero> hero
        {
            get { return _hero; }
        }
  
        /// <summary>
        /// deleHeroId, deleFragmentId and exchangeHeroId are optional ints that are left out when
        /// 0, so each one reads back as 0 when the sender did not set it.
        /// </summary>
        private int _deleHeroId;
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"deleHeroId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int deleHeroId
        {
            get { return _deleHeroId; }
            set { _deleHeroId = value; }
        }
        private int _deleFragmentId;
        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"deleFragmentId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int deleFragmentId
        {
            get { return _deleFragmentId; }
            set { _deleFragmentId = value; }
        }
        private int _exchangeHeroId;
        [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"exchangeHeroId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int exchangeHeroId
        {
            get { return _exchangeHeroId; }
            set { _exchangeHeroId = value; }
        }
        /// <summary>
        /// Attribute changes under tag 8. Each entry pairs an optional old and new
        /// Sm_Common_Battle_Attr.
        /// </summary>
        private readonly global::System.Collections.Generic.List<Sm_HeroAttrChange> _attrChanges = new global::System.Collections.Generic.List<Sm_HeroAttrChange>();
        [global::ProtoBuf.ProtoMember(8, Name=@"attrChanges", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<Sm_HeroAttrChange> attrChanges
        {
            get { return _attrChanges; }
        }
  
        /// <summary>
        /// Omitted when 0. It has no link to the hero list in this class.
        /// </summary>
        private int _skillId;
        [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"skillId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int skillId
        {
            get { return _skillId; }
            set { _skillId = value; }
        }
        /// <summary>
        /// specialCell and sCellNotUseCellCout share the element type Sm_SpecialCell and differ
        /// only by tags 10 and 11. Swapping those numbers would silently swap the two lists'
        /// contents for any peer still on the old numbers.
        /// </summary>
        private readonly global::System.Collections.Generic.List<Sm_SpecialCell> _specialCell = new global::System.Collections.Generic.List<Sm_SpecialCell>();
        [global::ProtoBuf.ProtoMember(10, Name=@"specialCell", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<Sm_SpecialCell> specialCell
        {
            get { return _specialCell; }
        }
  
        private readonly global::System.Collections.Generic.List<Sm_SpecialCell> _sCellNotUseCellCout = new global::System.Collections.Generic.List<Sm_SpecialCell>();
        [global::ProtoBuf.ProtoMember(11, Name=@"sCellNotUseCellCout", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<Sm_SpecialCell> sCellNotUseCellCout
        {
            get { return _sCellNotUseCellCout; }
        }
  
        /// <summary>
        /// Optional int under tag 12, omitted when 0.
        /// </summary>
        private int _jianghunPoints;
        [global::ProtoBuf.ProtoMember(12, IsRequired = false, Name=@"jianghunPoints", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int jianghunPoints
        {
            get { return _jianghunPoints; }
            set { _jianghunPoints = value; }
        }
        /// <summary>
        /// Values run 1 to 29 with 14 unused. Some members, such as USE_DAN and calculate, lack the
        /// RSEP_ prefix, but the wire carries only the number, so the spelling matters only in
        /// code.
        /// </summary>
        [global::ProtoBuf.ProtoContract(Name=@"Action")]
        public enum Action
        {
            
            [global::ProtoBuf.ProtoEnum(Name=@"RSEP_SYNC_ALL", Value=1)]
            RSEP_SYNC_ALL = 1,
            
            [global::ProtoBuf.ProtoEnum(Name=@"RSEP_EXCHANGE", Value=2)]
            RSEP_EXCHANGE = 2,
            
            [global::ProtoBuf.ProtoEnum(Name=@"RSEP_MANUAL_UPGRADE", Value=3)]
            RSEP_MANUAL_UPGRADE = 3,
            
            [global::ProtoBuf.ProtoEnum(Name=@"RSEP_RISES_ASTRAL", Value=4)]
            RSEP_RISES_ASTRAL = 4,
            
            [global::ProtoBuf.ProtoEnum(Name=@"RSEP_UNLOCK_SKILL", Value=5)]
            RSEP_UNLOCK_SKILL = 5,
            
            [global::ProtoBuf.ProtoEnum(Name=@"RSEP_UPGRADE_SKILL", Value=6)]
            RSEP_UPGRADE_SKILL = 6,
            
            [global::ProtoBuf.ProtoEnum(Name=@"RSEP_EQUIP", Value=7)]
            RSEP_EQUIP = 7,
            
            [global::ProtoBuf.ProtoEnum(Name=@"RSEP_UNEQUIP", Value=8)]
            RSEP_UNEQUIP = 8,
            
            [global::ProtoBuf.ProtoEnum(Name=@"RSEP_REFRESH_HEROS", Value=9)]
            RSEP_REFRESH_HEROS = 9,
            
            [global::ProtoBuf.ProtoEnum(Name=@"RSEP_DELETE_ONE_HERO", Value=10)]
            RSEP_DELETE_ONE_HERO = 10,
            
            [global::ProtoBuf.ProtoEnum(Name=@"RSEP_REFRESH_HERO_FRAGMENTS", Value=11)]
            RSEP_REFRESH_HERO_FRAGMENTS = 11,
            
            [global::ProtoBuf.ProtoEnum(Name=@"RSEP_DELETE_ONE_HERO_FRAGMENT", Value=12)]
            RSEP_DELETE_ONE_HERO_FRAGMENT = 12,
            
            [global::ProtoBuf.ProtoEnum(Name=@"RSEP_UPGRADE_HERO_CLASS", Value=13)]
            RSEP_UPGRADE_HERO_CLASS = 13,
            
            [global::ProtoBuf.ProtoEnum(Name=@"RSEP_ONE_KEY_EQUIP", Value=15)]
            RSEP_ONE_KEY_EQUIP = 15,
            
            [global::ProtoBuf.ProtoEnum(Name=@"RSEP_ONE_KEY_UNEQUIP", Value=16)]
            RSEP_ONE_KEY_UNEQUIP = 16,
            
            [global::ProtoBuf.ProtoEnum(Name=@"RSEP_SYNC_OTHER", Value=17)]
            RSEP_SYNC_OTHER = 17,
            
            [global::ProtoBuf.ProtoEnum(Name=@"RSEP_RESOLVE", Value=18)]
            RSEP_RESOLVE = 18,
            
            [global::ProtoBuf.ProtoEnum(Name=@"USE_DAN", Value=19)]
            USE_DAN = 19,
            
            [global::ProtoBuf.ProtoEnum(Name=@"ADD", Value=20)]
            ADD = 20,
            
            [global::ProtoBuf.ProtoEnum(Name=@"CLASS_UP_SYNC", Value=21)]
            CLASS_UP_SYNC = 21,
            
            [global::ProtoBuf.ProtoEnum(Name=@"HERO_SYNC", Value=22)]
            HERO_SYNC = 22,
            
            [global::ProtoBuf.ProtoEnum(Name=@"EQUIPCHANGED", Value=23)]
            EQUIPCHANGED = 23,
            
            [global::ProtoBuf.ProtoEnum(Name=@"REFLESH_ATTR", Value=24)]
            REFLESH_ATTR = 24,
            
            [global::ProtoBuf.ProtoEnum(Name=@"LVRESTORE", Value=25)]
            LVRESTORE = 25,
            
            [global::ProtoBuf.ProtoEnum(Name=@"LEVERESTORE", Value=26)]
            LEVERESTORE = 26,
            
            [global::ProtoBuf.ProtoEnum(Name=@"SYNC_FUNC_REFRESH", Value=27)]
            SYNC_FUNC_REFRESH = 27,
            
            [global::ProtoBuf.ProtoEnum(Name=@"SYNC_TEAM", Value=28)]
            SYNC_TEAM = 28,
            
            [global::ProtoBuf.ProtoEnum(Name=@"calculate", Value=29)]
            calculate = 29
        }
        
        /// <summary>
        /// No field in this class is typed as this enum. It only names the resultCode values 101 to
        /// 103, which leaves numbers below 101 free for other meanings.
        /// </summary>
        [global::ProtoBuf.ProtoContract(Name=@"ResultCode")]
        public enum ResultCode
        {
            
            [global::ProtoBuf.ProtoEnum(Name=@"ERR_ID_INVALID", Value=101)]
            ERR_ID_INVALID = 101,
            
            [global::ProtoBuf.ProtoEnum(Name=@"ERR_STUFF_NOT_ENOUGH", Value=102)]
            ERR_STUFF_NOT_ENOUGH = 102,
            
            [global::ProtoBuf.ProtoEnum(Name=@"ERR_HERO_NOT_FOUND", Value=103)]
            ERR_HERO_NOT_FOUND = 103
        }

        /// <summary>
        /// Unknown-field store for this reply, created lazily as in the other classes.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }


    /// <summary>
    /// Fragment count entry. Both fields are required, so a count of 0 is still written explicitly.
    /// </summary>
    [global::System.Serializable, ProtoContract(Name=@"Sm_HeroFragment")]
    public class Sm_HeroFragment : global::ProtoBuf.IExtensible
    {
        public Sm_HeroFragment() {}
        
        private int _fragmentId;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"fragmentId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int fragmentId
        {
            get { return _fragmentId; }
            set { _fragmentId = value; }
        }
        private int _count;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"count", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int count
        {
            get { return _count; }
            set { _count = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }


    /// <summary>
    /// One hero's full state. heroId is required; the other scalar fields are optional and omitted
    /// when 0.
    /// </summary>
    [global::System.Serializable, ProtoContract(Name=@"Sm_Hero")]
    public class Sm_Hero : global::ProtoBuf.IExtensible
    {
        public Sm_Hero() {}
        
        /// <summary>
        /// Always written, so an id of 0 still appears on the wire.
        /// </summary>
        private int _heroId;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"heroId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int heroId
        {
            get { return _heroId; }
            set { _heroId = value; }
        }
        /// <summary>
        /// level, exp, starLevel, calssLevel and battleValue read back as 0 when the sender left
        /// them out.
        /// </summary>
        private int _level;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int level
        {
            get { return _level; }
            set { _level = value; }
        }
        private int _exp;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"exp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int exp
        {
            get { return _exp; }
            set { _exp = value; }
        }
        private int _starLevel;
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"starLevel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int starLevel
        {
            get { return _starLevel; }
            set { _starLevel = value; }
        }
        private int _calssLevel;
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"calssLevel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int calssLevel
        {
            get { return _calssLevel; }
            set { _calssLevel = value; }
        }
        private int _battleValue;
        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"battleValue", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int battleValue
        {
            get { return _battleValue; }
            set { _battleValue = value; }
        }
        /// <summary>
        /// Skill entries under tag 7, in list order. The list is never null.
        /// </summary>
        private readonly global::System.Collections.Generic.List<Sm_HeroSkillInfo> _skillInfo = new global::System.Collections.Generic.List<Sm_HeroSkillInfo>();
        [global::ProtoBuf.ProtoMember(7, Name=@"skillInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<Sm_HeroSkillInfo> skillInfo
        {
            get { return _skillInfo; }
        }
  
        /// <summary>
        /// Equipment entries under tag 8. Each entry pairs an equipmentType with an itemId, and the
        /// list order is kept.
        /// </summary>
        private readonly global::System.Collections.Generic.List<Sm_HeroEquipmentInfo> _equipmentInfo = new global::System.Collections.Generic.List<Sm_HeroEquipmentInfo>();
        [global::ProtoBuf.ProtoMember(8, Name=@"equipmentInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<Sm_HeroEquipmentInfo> equipmentInfo
        {
            get { return _equipmentInfo; }
        }
  
        /// <summary>
        /// Nested Sm_Hero_Solider message. It is omitted when null and reads back as null when
        /// absent.
        /// </summary>
        private Sm_Hero_Solider _solider;
        [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"solider", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public Sm_Hero_Solider solider
        {
            get { return _solider; }
            set { _solider = value; }
        }
        /// <summary>
        /// Yoke entries under tag 10, written one nested message per element.
        /// </summary>
        private readonly global::System.Collections.Generic.List<Sm_HeroYoke> _heroYoke = new global::System.Collections.Generic.List<Sm_HeroYoke>();
        [global::ProtoBuf.ProtoMember(10, Name=@"heroYoke", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<Sm_HeroYoke> heroYoke
        {
            get { return _heroYoke; }
        }
  
        /// <summary>
        /// The same Sm_Common_Battle_Attr type that Sm_HeroAttrChange uses for its old and new
        /// values.
        /// </summary>
        private readonly global::System.Collections.Generic.List<Sm_Common_Battle_Attr> _extraAttr = new global::System.Collections.Generic.List<Sm_Common_Battle_Attr>();
        [global::ProtoBuf.ProtoMember(11, Name=@"extraAttr", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<Sm_Common_Battle_Attr> extraAttr
        {
            get { return _extraAttr; }
        }
  
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }


    /// <summary>
    /// Skill entry. All three fields are optional, so an entry whose fields are all 0 writes an
    /// empty nested message, yet it still counts as one element of the list.
    /// </summary>
    [global::System.Serializable, ProtoContract(Name=@"Sm_HeroSkillInfo")]
    public class Sm_HeroSkillInfo : global::ProtoBuf.IExtensible
    {
        public Sm_HeroSkillInfo() {}
        
        /// <summary>
        /// skillId, skillLevel and skillExp each read back as 0 when absent.
        /// </summary>
        private int _skillId;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"skillId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int skillId
        {
            get { return _skillId; }
            set { _skillId = value; }
        }
        private int _skillLevel;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"skillLevel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int skillLevel
        {
            get { return _skillLevel; }
            set { _skillLevel = value; }
        }
        private int _skillExp;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"skillExp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int skillExp
        {
            get { return _skillExp; }
            set { _skillExp = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }


    /// <summary>
    /// Equipment slot entry. Both fields are optional and omitted when 0.
    /// </summary>
    [global::System.Serializable, ProtoContract(Name=@"Sm_HeroEquipmentInfo")]
    public class Sm_HeroEquipmentInfo : global::ProtoBuf.IExtensible
    {
        public Sm_HeroEquipmentInfo() {}
        
        /// <summary>
        /// Because equipmentType 0 is not written, a reader cannot tell an absent type from type 0.
        /// </summary>
        private int _equipmentType;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"equipmentType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int equipmentType
        {
            get { return _equipmentType; }
            set { _equipmentType = value; }
        }
        private int _itemId;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"itemId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int itemId
        {
            get { return _itemId; }
            set { _itemId = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }


    /// <summary>
    /// Before-and-after pair of battle attributes. Either side may be null, and a null side is left
    /// off the wire rather than sent empty.
    /// </summary>
    [global::System.Serializable, ProtoContract(Name=@"Sm_HeroAttrChange")]
    public class Sm_HeroAttrChange : global::ProtoBuf.IExtensible
    {
        public Sm_HeroAttrChange() {}
        
        /// <summary>
        /// Tag 1 holds the old value and tag 2 the new one; swapping the tag numbers would invert
        /// the change for peers.
        /// </summary>
        private Sm_Common_Battle_Attr _oldAttr;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"oldAttr", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public Sm_Common_Battle_Attr oldAttr
        {
            get { return _oldAttr; }
            set { _oldAttr = value; }
        }
        private Sm_Common_Battle_Attr _newAttr;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"newAttr", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public Sm_Common_Battle_Attr newAttr
        {
            get { return _newAttr; }
            set { _newAttr = value; }
        }
        /// <summary>
        /// Unknown-field store for this pair, so extra tags from the wire are kept through a
        /// rewrite.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
