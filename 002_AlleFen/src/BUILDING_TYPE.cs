/// <summary>
/// Building kinds by id; the two values shown are sparse, 1 and 7.
/// </summary>
public enum BUILDING_TYPE
{
    MAIN = 1,
    RESOURCE_MONEY = 7,
}
