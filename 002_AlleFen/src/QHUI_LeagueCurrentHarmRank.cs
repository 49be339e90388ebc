/*
 * Fills one row of the current damage ranking: the rank, the player name, and the damage shortened
 * by ToStringUtil.ToAbbreviateString with 2 digits.
 */
using AlleFen.Utils;

[QHORM("qhui_leaguecurrenthramrank.prefab")]
public class QHUI_LeagueCurrentHarmRank : UIBase
{
    public UILabel playerRamkLabel;
    public UILabel playerNameLabel;
    public UILabel PlayerHarmvalueLabel;
    private const int DIGICS = 2;

    public void SetData(int playerRank, string playerName, long playerHarmValue)
    {
        this.playerRamkLabel.text = playerRank.ToString();
        this.playerNameLabel.text = playerName;
        this.PlayerHarmvalueLabel.text = (ToStringUtil.ToAbbreviateString(playerHarmValue, 2));
    }
}
