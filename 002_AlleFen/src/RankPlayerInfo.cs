/// <summary>
/// One row of the post ranking: the player's rank, name and post.
/// </summary>
public class RankPlayerInfo
{
    public int rank;
    public string name = string.Empty;
    public int postId;
}
