/// <summary>
/// One goods slot of the post shop; state 0 is still on sale.
/// </summary>
public class PostShopItem
{
    public int id;
    public int idx;
    public int num;
    public int state;
}
