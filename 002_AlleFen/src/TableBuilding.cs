/// <summary>
/// Building kinds as the Building table's Type column numbers them.
/// </summary>
public class TableBuilding
{
    public enum Type
    {
        FateMember = 4,
        Shop = 5,
        Tavern = 6,
        Hospital = 11,
        Pvp = 12,
        Market = 13,
        City = 15,
        Dll = 17,
        WarHouse = 18,
        Post = 19,
    }
}
