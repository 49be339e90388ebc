/*
 * Declares a protobuf-net message made of one required action code and a set of optional
 * parameters: army ids, hero placements, start, target and final city ids, a member side, a page
 * number, raw byte content, a goods record, an open-city flag, and a reward type and id.
 * Serialization goes by the ProtoMember tag numbers. Optional scalars equal to their DefaultValue
 * are left off the wire, and list properties are filled in place through their getters. Fields
 * whose tags this contract lacks are held in the extension object, so they survive a read followed
 * by a write.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace soldaNia.mProject.gameServer.protos {
  [global::System.Serializable, ProtoContract(Name=@"Cm_CountryWar")]
	public class Cm_CountryWar : global::ProtoBuf.IExtensible {

  /// <summary>
  /// Each member goes on the wire as its Value, so renumbering one changes what a peer decodes; the
  /// numbering runs 1 to 15 and then 20 to 27, leaving 16 to 19 unassigned.
  /// </summary>
  [ProtoContract(Name=@"Action")]
  public enum Action {
		
		[ProtoEnum(Name=@"SYNC", Value=1)]
    SYNC = 1,
		
		[ProtoEnum(Name=@"SYNC_CITIES_SATUS", Value=2)]
    SYNC_CITIES_SATUS = 2,
		
		[ProtoEnum(Name=@"EDITORIAL_ARMY", Value=3)]
    EDITORIAL_ARMY = 3,
		
		[ProtoEnum(Name=@"DISMISSED_ARMY", Value=4)]
    DISMISSED_ARMY = 4,
		
		[ProtoEnum(Name=@"MARCH", Value=5)]
    MARCH = 5,
		
		[ProtoEnum(Name=@"ARRIVE", Value=6)]
    ARRIVE = 6,
		
		[ProtoEnum(Name=@"CLEAR_DEADCD", Value=7)]
    CLEAR_DEADCD = 7,
		
		[ProtoEnum(Name=@"SYNC_CITY_INFO_IN_BATTLE_INFO", Value=8)]
    SYNC_CITY_INFO_IN_BATTLE_INFO = 8,
		
		[ProtoEnum(Name=@"SYNC_CITY_INFO_IN_BATTLE_MEMBER_PAGE", Value=9)]
    SYNC_CITY_INFO_IN_BATTLE_MEMBER_PAGE = 9,
		
		[ProtoEnum(Name=@"BREAKTHROUGH", Value=10)]
    BREAKTHROUGH = 10,
		
		[ProtoEnum(Name=@"RETIRE", Value=11)]
    RETIRE = 11,
		
		[ProtoEnum(Name=@"CHAT", Value=12)]
    CHAT = 12,
		
		[ProtoEnum(Name=@"SYNC_ARMIES", Value=13)]
    SYNC_ARMIES = 13,
		
		[ProtoEnum(Name=@"CHECK_CAN_BREAKTHROUGH", Value=14)]
    CHECK_CAN_BREAKTHROUGH = 14,
		
		[ProtoEnum(Name=@"CHECK_CAN_RETIRE", Value=15)]
    CHECK_CAN_RETIRE = 15,
		
		[ProtoEnum(Name=@"SYNC_GOODS", Value=20)]
    SYNC_GOODS = 20,
		
		[ProtoEnum(Name=@"POINTEXCHANGE", Value=21)]
    POINTEXCHANGE = 21,
		
		[ProtoEnum(Name=@"REFRESH_GOODS", Value=22)]
    REFRESH_GOODS = 22,
		
		[ProtoEnum(Name=@"GET_KILL_OCCUPIED_REWARDS", Value=23)]
    GET_KILL_OCCUPIED_REWARDS = 23,
		
		[ProtoEnum(Name=@"LEAV_COUNTRY", Value=24)]
    LEAV_COUNTRY = 24,

        [ProtoEnum(Name = @"SYNC_CITY_KILL_OCCUPIED_REWARDS", Value = 25)]
    SYNC_CITY_KILL_OCCUPIED_REWARDS = 25,
    
		[ProtoEnum(Name=@"GET_CITY_REWARDS", Value=26)]
    GET_CITY_REWARDS = 26,
    
		[ProtoEnum(Name=@"GET_MASS_REWARD", Value=27)]
    GET_MASS_REWARD = 27
		

  }

		/// <summary>
		/// Starts at 0, which is not an Action member, so it has to be set before the message is
		/// serialized.
		/// </summary>
		private Cm_CountryWar.Action _action;
		private int _armyId;
		/// <summary>
		/// Both lists are created once and never replaced; deserialization adds decoded items to
		/// them, so fill them through the getters rather than by assignment.
		/// </summary>
		private readonly List<Sm_CountryWar_Hero_And_Loc> _heroAndLocs = new List<Sm_CountryWar_Hero_And_Loc>();
		private readonly List<int> _armyIds = new List<int>();
		private int _startCityId;
		private int _targetCityId;
		/// <summary>
		/// This initializer must match the DefaultValue on memberSide, because a value equal to the
		/// DefaultValue is skipped on write and the reader then keeps its own initializer. If the
		/// two disagreed, a sender holding DEFEND would write nothing, and the receiver would end
		/// up with its initializer's value instead of DEFEND.
		/// </summary>
		private Sm_CountryWar_City_Info_In_Battle_Member_Page.MemberSide _memberSide = Sm_CountryWar_City_Info_In_Battle_Member_Page.MemberSide.DEFEND;
		private int _syncPageNum;
		private byte[] _msgContent;
		private Sm_CountryWar_Goods _buyGood = null;
		private bool _isOpenCity = false;
		private int _finalCityId;
		/// <summary>
		/// Same pairing as _memberSide: KILL_PLAYER is both the initializer and the DefaultValue,
		/// so it is never written, and an absent field reads back as KILL_PLAYER.
		/// </summary>
		private Sm_CountryWar_KillPlayerAndOccupiedCity.RewardsType _rewardsType = Sm_CountryWar_KillPlayerAndOccupiedCity.RewardsType.KILL_PLAYER;
		private int _rewardsId;

		public Cm_CountryWar() {}

		/// <summary>
		/// Required, so tag 1 is written even when the value equals the type's default.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"action", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public Cm_CountryWar.Action action {
			get { return _action; }
			set { _action = value; }
		}
		/// <summary>
		/// Because 0 is the DefaultValue, an armyId of 0 is not written, and a receiver cannot tell
		/// it from an absent field; with TwosComplement, a negative id costs ten bytes as a varint.
		/// </summary>
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"armyId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int armyId {
			get { return _armyId; }
			set { _armyId = value; }
		}
		[global::ProtoBuf.ProtoMember(3, Name=@"heroAndLocs", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public List<Sm_CountryWar_Hero_And_Loc> heroAndLocs {
			get { return _heroAndLocs; }
		}
		
		/// <summary>
		/// Not marked packed, so each id becomes its own tag 4 entry; an empty list writes nothing
		/// and reads back empty.
		/// </summary>
		[global::ProtoBuf.ProtoMember(4, Name=@"armyIds", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public List<int> armyIds {
			get { return _armyIds; }
		}
		
		[global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"startCityId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int startCityId {
			get { return _startCityId; }
			set { _startCityId = value; }
		}
		[global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"targetCityId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int targetCityId {
			get { return _targetCityId; }
			set { _targetCityId = value; }
		}
		[global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"memberSide", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(Sm_CountryWar_City_Info_In_Battle_Member_Page.MemberSide.DEFEND)]
		public Sm_CountryWar_City_Info_In_Battle_Member_Page.MemberSide memberSide {
			get { return _memberSide; }
			set { _memberSide = value; }
		}
		[global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"syncPageNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int syncPageNum {
			get { return _syncPageNum; }
			set { _syncPageNum = value; }
		}
		/// <summary>
		/// A null array is left off the wire, so the reader's property stays null rather than
		/// becoming an empty array.
		/// </summary>
		[global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"msgContent", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(null)]
		public byte[] msgContent {
			get { return _msgContent; }
			set { _msgContent = value; }
		}
		/// <summary>
		/// A nested message under tag 10, written length-prefixed only when it is not null.
		/// </summary>
		[global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"buyGood", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(null)]
		public Sm_CountryWar_Goods buyGood {
			get { return _buyGood; }
			set { _buyGood = value; }
		}
		[global::ProtoBuf.ProtoMember(11, IsRequired = false, Name=@"isOpenCity", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(default(bool))]
		public bool isOpenCity {
			get { return _isOpenCity; }
			set { _isOpenCity = value; }
		}
		[global::ProtoBuf.ProtoMember(12, IsRequired = false, Name=@"finalCityId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int finalCityId {
			get { return _finalCityId; }
			set { _finalCityId = value; }
		}
		[global::ProtoBuf.ProtoMember(13, IsRequired = false, Name=@"rewardsType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(Sm_CountryWar_KillPlayerAndOccupiedCity.RewardsType.KILL_PLAYER)]
		public Sm_CountryWar_KillPlayerAndOccupiedCity.RewardsType rewardsType {
			get { return _rewardsType; }
			set { _rewardsType = value; }
		}
		[global::ProtoBuf.ProtoMember(14, IsRequired = false, Name=@"rewardsId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int rewardsId {
			get { return _rewardsId; }
			set { _rewardsId = value; }
		}
		/// <summary>
		/// Holds values for tags not declared in this class; GetExtensionObject creates it lazily,
		/// and only when createIfMissing is true.
		/// </summary>
		private global::ProtoBuf.IExtension extensionObject;

		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
