/// <summary>
/// Reads of the PVPConfig table for the country battle post.
/// </summary>
public static class QH_Table_PVPConfig_CountryBattlePost_Util
{
    /// <summary>
    /// Challenges the player may buy today: the entry of the player's VIP level in the
    /// CountryBattlePost_BuyTimesByVip row (one count per VIP level, the last one for higher levels).
    /// </summary>
    public static int GetMaxBuyTimes()
    {
        System.Collections.Generic.List<int> times = ConfigLoaderUtils.Parse<System.Collections.Generic.List<int>, int>(TableManager.Instance.TablePVPConfig, (int)QH_Table_PVPConfig_Define.CountryBattlePost_BuyTimesByVip);
        if (times.Count == 0)
        {
            return 0;
        }
        int vip = DataManager.Instance.data_player.vipLevel;
        return times[vip < times.Count ? vip : times.Count - 1];
    }
}
