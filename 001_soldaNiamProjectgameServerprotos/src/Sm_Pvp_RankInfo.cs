/*
 * One row of a PvP ranking: a position plus the player's details. It is the element type of
 * Sm_RANK.rankPvp.
 */
using ProtoBuf;

namespace soldaNia.mProject.gameServer.protos
{
    [System.Serializable]
    [ProtoContract(Name = @"Sm_Pvp_RankInfo")]
    public partial class Sm_Pvp_RankInfo : IExtensible
    {
        private int _rank;
        /// <summary>
        /// Optional, so a rank of 0 is not written and decodes as 0.
        /// </summary>
        [ProtoMember(1, IsRequired = false, Name = @"rank", DataFormat = DataFormat.TwosComplement)]
        [System.ComponentModel.DefaultValue(default(int))]
        public int rank
        {
            get { return _rank; }
            set { _rank = value; }
        }

        private Sm_Pvp_PlayerInfo _playerInfo;
        /// <summary>
        /// Default is null. A null value is not written and a reader gets null back, so check it
        /// before use.
        /// </summary>
        [ProtoMember(2, IsRequired = false, Name = @"playerInfo", DataFormat = DataFormat.Default)]
        [System.ComponentModel.DefaultValue(default(Sm_Pvp_PlayerInfo))]
        public Sm_Pvp_PlayerInfo playerInfo
        {
            get { return _playerInfo; }
            set { _playerInfo = value; }
        }

        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
