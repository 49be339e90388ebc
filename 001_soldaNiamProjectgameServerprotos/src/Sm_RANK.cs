/*
 * Server reply to Cm_RANK. It echoes the action through RESP_ members with the same values 1 to 3
 * and reports resultCode. It holds three pairs of a ranking list and the caller's own entry:
 * mystery cavern totals, PvP rows as Sm_Pvp_RankInfo, and military rank lists. Each pair sits
 * under its own tags, so a reply may carry any of them, and the code sets no rule tying a pair to
 * an action.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace soldaNia.mProject.gameServer.protos
{
    [Serializable, ProtoContract(Name = @"Sm_RANK")]
    public partial class Sm_RANK : IExtensible
    {
        [ProtoContract(Name = @"Action")]
        public enum Action
        {
            [ProtoEnum(Name = @"RESP_MYSTERYCAVERN", Value = 1)] RESP_MYSTERYCAVERN=1,
            [ProtoEnum(Name = @"RESP_PVP", Value = 2)] RESP_PVP=2,
            [ProtoEnum(Name = @"RESP_MILITARYRANK", Value = 3)] RESP_MILITARYRANK=3,
        }

        private Sm_RANK.Action _action;
        [ProtoMember(1, IsRequired = true, Name = @"action", DataFormat = DataFormat.TwosComplement)]
        public Sm_RANK.Action action
        {
            get { return _action; }
            set { _action = value; }
        }

        private int _resultCode;
        /// <summary>
        /// Required int with no enum in this class, so it is written even at 0 and its meaning is
        /// set by the sender.
        /// </summary>
        [ProtoMember(2, IsRequired = true, Name = @"resultCode", DataFormat = DataFormat.TwosComplement)]
        public int resultCode
        {
            get { return _resultCode; }
            set { _resultCode = value; }
        }

        /// <summary>
        /// Get-only and never null. protobuf-net adds decoded items to it, so merging into an
        /// existing instance appends to the items already there.
        /// </summary>
        private readonly List<Sm_MysteryCavern_Total> _rankMysteryCavern = new List<Sm_MysteryCavern_Total>();
        [ProtoMember(3, Name = @"rankMysteryCavern", DataFormat = DataFormat.Default)]
        public List<Sm_MysteryCavern_Total> rankMysteryCavern
        {
            get { return _rankMysteryCavern; }
        }

        private Sm_MysteryCavern_Total _myMysteryCavern;
        /// <summary>
        /// Null by default, and then not written. The list and this entry travel separately under
        /// tags 3 and 4.
        /// </summary>
        [ProtoMember(4, IsRequired = false, Name = @"myMysteryCavern", DataFormat = DataFormat.Default)]
        [System.ComponentModel.DefaultValue(default(Sm_MysteryCavern_Total))]
        public Sm_MysteryCavern_Total myMysteryCavern
        {
            get { return _myMysteryCavern; }
            set { _myMysteryCavern = value; }
        }

        private readonly List<Sm_Pvp_RankInfo> _rankPvp = new List<Sm_Pvp_RankInfo>();
        /// <summary>
        /// Rows are Sm_Pvp_RankInfo, each pairing a rank with a Sm_Pvp_PlayerInfo.
        /// </summary>
        [ProtoMember(5, Name = @"rankPvp", DataFormat = DataFormat.Default)]
        public List<Sm_Pvp_RankInfo> rankPvp
        {
            get { return _rankPvp; }
        }

        private Sm_Pvp_PlayerInfo _myPvpInfo;
        /// <summary>
        /// Typed as Sm_Pvp_PlayerInfo, not Sm_Pvp_RankInfo, so the caller's own PvP entry lacks the
        /// rank wrapper that the rankPvp rows have.
        /// </summary>
        [ProtoMember(6, IsRequired = false, Name = @"myPvpInfo", DataFormat = DataFormat.Default)]
        [System.ComponentModel.DefaultValue(default(Sm_Pvp_PlayerInfo))]
        public Sm_Pvp_PlayerInfo myPvpInfo
        {
            get { return _myPvpInfo; }
            set { _myPvpInfo = value; }
        }

        private readonly List<Sm_MilitaryRankList> _rankMilitaryRank = new List<Sm_MilitaryRankList>();
        [ProtoMember(7, Name = @"rankMilitaryRank", DataFormat = DataFormat.Default)]
        public List<Sm_MilitaryRankList> rankMilitaryRank
        {
            get { return _rankMilitaryRank; }
        }

        private Sm_MilitaryRank_PlayerInfo _myMilitaryInfo;
        /// <summary>
        /// Uses Sm_MilitaryRank_PlayerInfo, a type apart from the Sm_MilitaryRankList elements of
        /// tag 7.
        /// </summary>
        [ProtoMember(8, IsRequired = false, Name = @"myMilitaryInfo", DataFormat = DataFormat.Default)]
        [System.ComponentModel.DefaultValue(default(Sm_MilitaryRank_PlayerInfo))]
        public Sm_MilitaryRank_PlayerInfo myMilitaryInfo
        {
            get { return _myMilitaryInfo; }
            set { _myMilitaryInfo = value; }
        }

        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
