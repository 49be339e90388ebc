using System;
using System.Collections.Generic;
using AlleFen;
using soldaNia.mProject.gameServer.protos;

/// <summary>
/// The officer shop.
/// </summary>
public class SData_MilitaryRank_Market
{
    public int hasRefreshTimes;
    public long lastRefreshTime;
    public List<Sm_MilitaryRank_Goods> pvpGoods = new List<Sm_MilitaryRank_Goods>();

    public SData_MilitaryRank_Market goods
    {
        get { return this; }
    }
}
