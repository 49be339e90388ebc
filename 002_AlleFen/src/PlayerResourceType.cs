/// <summary>
/// Resource ids as the player resource list keeps them.
/// </summary>
public enum PlayerResourceType
{
    PRT_COPPER = 1,
    PRT_DIAMOND = 2,
    Energy = 3,
}
