/// <summary>
/// One row of the limited hero score ranking.
/// </summary>
public class LimitGodHero_RankInfo
{
    public int rank;
    public string name = string.Empty;
    public int score;
}
