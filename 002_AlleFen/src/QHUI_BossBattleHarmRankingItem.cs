/// <summary>
/// One row of the weekly league boss damage ranking: the current-rank row plus the bonus row of
/// that rank.
/// </summary>
public class QHUI_BossBattleHarmRankingItem : QHUI_LeagueCurrentHarmRank
{
    public QH_Data_ConsortiaBossBonus mBonus;

    public void SetData(int playerRank, string playerName, long playerHarmValue, QH_Data_ConsortiaBossBonus bonus)
    {
        mBonus = bonus;
        SetData(playerRank, playerName, playerHarmValue);
    }
}
