/*
 * Declares the equipment reinforce message and its one-click detail as protobuf-net contracts.
 * Sm_EquipmentReinforce carries an Action value that names the operation, an int result code, an
 * optional nested Sm_EquipmentReinforce_OneClick, a cooldown int and a canReinforce flag. The
 * nested message records an item id together with its level before and after. Any scalar whose
 * value matches its DefaultValue is left off the wire and is filled from the field initializer
 * when absent, so the initializers and the DefaultValue attributes must stay equal.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;
namespace soldaNia.mProject.gameServer.protos

{
    [Serializable, ProtoContract(Name=@"Sm_EquipmentReinforce")]
    public class Sm_EquipmentReinforce : IExtensible
    {
    
        /// <summary>
        /// The Action enum has no member with value 0, and EQUIPMENTREINFORCE (1) is the default. A
        /// value of 1 is therefore never written, and a message without tag 1 is read as
        /// EQUIPMENTREINFORCE.
        /// </summary>
        private Sm_EquipmentReinforce.Action _action = Sm_EquipmentReinforce.Action.EQUIPMENTREINFORCE;
        [DefaultValue(Sm_EquipmentReinforce.Action.EQUIPMENTREINFORCE)]
        [ProtoMember(1, IsRequired = false, Name=@"action", DataFormat = DataFormat.TwosComplement)]
        public Sm_EquipmentReinforce.Action action
        {get { return _action; }set { _action = value; }
        }
        private int _resultCode = default(int);
        [DefaultValue(default(int))]
        [ProtoMember(2, IsRequired = false, Name=@"resultCode", DataFormat = DataFormat.TwosComplement)]
        public int resultCode
        {get { return _resultCode; }set { _resultCode = value; }
        }
        /// <summary>
        /// oneClickInfo stays null unless set, and tag 3 appears only when it is non-null. Readers
        /// must test for null before reading itemId or the levels.
        /// </summary>
        private Sm_EquipmentReinforce_OneClick _oneClickInfo = null;
        [DefaultValue(null)]
        [ProtoMember(3, IsRequired = false, Name=@"oneClickInfo", DataFormat = DataFormat.Default)]
        public Sm_EquipmentReinforce_OneClick oneClickInfo
        {get { return _oneClickInfo; }set { _oneClickInfo = value; }
        }
        /// <summary>
        /// cdTime is a bare int with no unit fixed here, and a value of 0 is not written.
        /// </summary>
        private int _cdTime = default(int);
        [DefaultValue(default(int))]
        [ProtoMember(4, IsRequired = false, Name=@"cdTime", DataFormat = DataFormat.TwosComplement)]
        public int cdTime
        {get { return _cdTime; }set { _cdTime = value; }
        }
        /// <summary>
        /// Unlike the other scalars, this flag defaults to true. Only a false value is sent, and
        /// any message that lacks tag 5 reads as true.
        /// </summary>
        private bool _canReinforce = true;
        [DefaultValue(true)]
        [ProtoMember(5, IsRequired = false, Name=@"canReinforce", DataFormat = DataFormat.Default)]
        public bool canReinforce
        {get { return _canReinforce; }set { _canReinforce = value; }
        }
        private IExtension extensionObject;
        
            
        /// <summary>
        /// Lets protobuf-net keep fields with unknown tags in extensionObject, which is created on
        /// demand when createIfMissing is true. Those fields are then written back out when the
        /// message is serialized again.
        /// </summary>
        IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

        /// <summary>
        /// The wire carries the ProtoEnum Value numbers, not the member names. Changing a Value
        /// therefore changes what older readers decode.
        /// </summary>
        [ProtoContract(Name=@"Action")]
        public enum Action
        {
            [ProtoEnum(Name=@"EQUIPMENTREINFORCE", Value=1)]
            EQUIPMENTREINFORCE = 1,

            [ProtoEnum(Name=@"ONE_CLICK_REINFORCE", Value=2)]
            ONE_CLICK_REINFORCE = 2,

            [ProtoEnum(Name=@"QueryCd", Value=3)]
            QueryCd = 3,

            [ProtoEnum(Name=@"ClearCd", Value=4)]
            ClearCd = 4
        }
    
    }
    
    [Serializable, ProtoContract(Name=@"Sm_EquipmentReinforce_OneClick")]
    public class Sm_EquipmentReinforce_OneClick : IExtensible
    {
    
        private int _itemId = default(int);
        [DefaultValue(default(int))]
        [ProtoMember(1, IsRequired = false, Name=@"itemId", DataFormat = DataFormat.TwosComplement)]
        public int itemId
        {get { return _itemId; }set { _itemId = value; }
        }
        /// <summary>
        /// levelBefore and levelAfter are independent ints, and this class does not check their
        /// order. Each reads as 0 when its tag is absent.
        /// </summary>
        private int _levelBefore = default(int);
        [DefaultValue(default(int))]
        [ProtoMember(2, IsRequired = false, Name=@"levelBefore", DataFormat = DataFormat.TwosComplement)]
        public int levelBefore
        {get { return _levelBefore; }set { _levelBefore = value; }
        }
        private int _levelAfter = default(int);
        [DefaultValue(default(int))]
        [ProtoMember(3, IsRequired = false, Name=@"levelAfter", DataFormat = DataFormat.TwosComplement)]
        public int levelAfter
        {get { return _levelAfter; }set { _levelAfter = value; }
        }
        private IExtension extensionObject;
        
            
        IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    
    }
}
