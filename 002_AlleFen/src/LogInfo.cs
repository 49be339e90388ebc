/// <summary>
/// One line of the league log.
/// </summary>
public class LogInfo
{
    public LeagueLogType type;
    public string logStr = string.Empty;
}
