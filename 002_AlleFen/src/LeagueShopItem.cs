/// <summary>
/// One goods slot of the league shop: idx into the shop row's FixedDrop; state 0 is still on sale.
/// </summary>
public class LeagueShopItem
{
    public int idx;
    public int num;
    public int state;
}
