/*
 * Plain fields with no logic: the bosses with their HP, the current and weekly damage rankings,
 * and the player's own revive count, bonuses taken and dead heroes.
 */
using AlleFen;
using soldaNia.mProject.gameServer.protos;

/// <summary>
/// League boss state as the last boss message left it; Net_ConsortiaBossCtrl fills it.
/// </summary>
public class SData_League_Boss
{
    public class BossInfo
    {
        public int bossId;
        public int bossHp;
    }

    public class RankInfo
    {
        public string playerName;
        public long damage;
    }

    public class MyInfo
    {
        public int remainReviveTimes;
        /// <summary>
        /// Empty arrays rather than null, so code that reads these before any message arrives loops
        /// zero times.
        /// </summary>
        public int[] receivedBonusIdList = new int[0];
        public int[] deadHeroIdList = new int[0];
    }

    public int bossLevelId = 0;
    public int damageMoney;
    public bool hintPoint = false;
    public BossInfo[] bossList = new BossInfo[0];
    public RankInfo[] curRankList = new RankInfo[0];
    public RankInfo[] weekRankList = new RankInfo[0];
    public MyInfo myInfo = new MyInfo();
}
