using AlleFen;

/// <summary>
/// The player's own league: what the league list shows plus members, applicants, techs, logs and
/// the player's place and contribution in it.
/// </summary>
public class LeagueInfo : LeagueSimpleInfo
{
    public string leagueInternalDesc = string.Empty;
    public int buildPoint;
    public LeaguePosition positon = LeaguePosition.NormalMember;
    public int contributeId = -1;
    public int contributeNum;
    public bool hasNewJoin;
    public QHList<LeagueMemberInfo> memberList = new QHList<LeagueMemberInfo>();
    public QHList<LeagueMemberInfo> applyList = new QHList<LeagueMemberInfo>();
    public QHDictionary<int, int> techList = new QHDictionary<int, int>();
    public QHList<LogInfo> logList = new QHList<LogInfo>();
    public QHList<ContributeLog> contributeLogList = new QHList<ContributeLog>();

    /// <summary>
    /// Config row 2 holds the member cap of each league level, level 1 first.
    /// </summary>
    public bool isMemberFull()
    {
        string[] caps = TableManager.Instance.TableConsortiaConfig.GetElement(2).Config.Split(',');
        return leagueMemberNum >= int.Parse(caps[leagueLevel - 1]);
    }
}
