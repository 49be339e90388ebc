/// <summary>
/// Row ids of the MissionConfig table.
/// </summary>
public static class MissionConfigConstants
{
    public const int DAILY_MISSION = 1;
}
