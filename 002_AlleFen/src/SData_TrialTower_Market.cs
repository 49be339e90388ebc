using System;
using System.Collections.Generic;
using AlleFen;
using soldaNia.mProject.gameServer.protos;

/// <summary>
/// The trial tower shop: goods on offer and the refreshes of the day.
/// </summary>
public class SData_TrialTower_Market
{
    public int goodBzId;
    public int hasRefreshTimes;
    public long lastRefreshTime;
    public List<Sm_TrialTower_Goods> trialTowerGoods = new List<Sm_TrialTower_Goods>();
}
