/// <summary>
/// Row ids of the PVEConfig table.
/// </summary>
public static class PveConfigConstants
{
    /// <summary>
    /// Ids 1 to 12 match PVEConfig rows one for one. Renumbering an id would point its readers at
    /// another row's config.
    /// </summary>
    public const int ENERGY_AUTO_RISE_SPEED = 1;
    public const int ENERGY_TIMES_AUTO_RISE_FORMULA = 2;
    public const int ENERGY_CAN_BUY_TIMES = 3;
    public const int ENERGY_STATUS_COLOR = 4;
    public const int LEVEL_UPGRADE_ADD_ENERGY = 5;
    public const int RESETCONSUME = 6;
    public const int MAX_RESET_ATTACK_TIMES = 7;
    public const int MOP_UP_NEED_VIP_LEVEL = 8;
    public const int MOP_UP_NEED_LEVEL = 9;
    public const int REWARDS_BOX_NAME = 10;
    public const int ENERGY_BUY_CONSUME = 11;
    public const int ENERGY_BUY_ADD = 12;
}
