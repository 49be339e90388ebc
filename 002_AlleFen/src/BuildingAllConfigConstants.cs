/// <summary>
/// Row ids of the BuildingAllConfig table.
/// </summary>
public static class BuildingAllConfigConstants
{
    public const int CITYHALL_AFFAIRS_OPENLEVEL = 1;
}
