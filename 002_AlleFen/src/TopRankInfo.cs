/// <summary>
/// Holder of one post of the post ranking; a robot holder has no player behind it.
/// </summary>
public class TopRankInfo
{
    public int postId;
    public string name = string.Empty;
    public int headId;
    public bool isRobot;
}
