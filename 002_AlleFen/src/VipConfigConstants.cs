/// <summary>
/// Row ids of the VipConfig table.
/// </summary>
public static class VipConfigConstants
{
    public const int MAX_VIP_LEVEL = 1;
}
