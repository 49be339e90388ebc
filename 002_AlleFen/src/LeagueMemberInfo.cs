/// <summary>
/// One member (or applicant) of a league.
/// </summary>
public class LeagueMemberInfo
{
    public string playerId = string.Empty;
    public byte[] chatServerRole = new byte[0];
    public string name = string.Empty;
    public int headId;
    public int level;
    public int positon;
}
