/// <summary>
/// Row ids of the PVPConfig table.
/// </summary>
public static class PvpConfigConstants
{
    public const int PVP_Rank = 1;
}
