/*
 * Rank positions of both sides before and after a PvP battle, held as four optional ints. Each is
 * left out at 0, so a rank of 0 cannot be told from a field the sender did not set. A change is
 * found by subtraction: selfPreRank 15 and selfCurRank 9 give a move of 6 places.
 */
using ProtoBuf;

namespace soldaNia.mProject.gameServer.protos
{
    [System.Serializable]
    [ProtoContract(Name = @"Sm_Pvp_BattleRankChangeInfo")]
    public partial class Sm_Pvp_BattleRankChangeInfo : IExtensible
    {
        private int _selfPreRank;
        /// <summary>
        /// The wire identifies fields by these tags 1 to 4. Renumbering a tag breaks peers, while
        /// renaming the C# property does not.
        /// </summary>
        [ProtoMember(1, IsRequired = false, Name = @"selfPreRank", DataFormat = DataFormat.TwosComplement)]
        [System.ComponentModel.DefaultValue(default(int))]
        public int selfPreRank
        {
            get { return _selfPreRank; }
            set { _selfPreRank = value; }
        }

        private int _selfCurRank;
        [ProtoMember(2, IsRequired = false, Name = @"selfCurRank", DataFormat = DataFormat.TwosComplement)]
        [System.ComponentModel.DefaultValue(default(int))]
        public int selfCurRank
        {
            get { return _selfCurRank; }
            set { _selfCurRank = value; }
        }

        private int _enemyPreRank;
        [ProtoMember(3, IsRequired = false, Name = @"enemyPreRank", DataFormat = DataFormat.TwosComplement)]
        [System.ComponentModel.DefaultValue(default(int))]
        public int enemyPreRank
        {
            get { return _enemyPreRank; }
            set { _enemyPreRank = value; }
        }

        private int _enemyCurRank;
        [ProtoMember(4, IsRequired = false, Name = @"enemyCurRank", DataFormat = DataFormat.TwosComplement)]
        [System.ComponentModel.DefaultValue(default(int))]
        public int enemyCurRank
        {
            get { return _enemyCurRank; }
            set { _enemyCurRank = value; }
        }

        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
