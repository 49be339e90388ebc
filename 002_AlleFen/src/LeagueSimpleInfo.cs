/// <summary>
/// One league of the league list.
/// </summary>
public class LeagueSimpleInfo
{
    public string sId = string.Empty;
    public int leagueId;
    public string name = string.Empty;
    public int headId;
    public int leagueLevel = 1;
    public string leagueLeaderName = string.Empty;
    public int leagueMemberNum;
    public string leagueDesc = string.Empty;
}
