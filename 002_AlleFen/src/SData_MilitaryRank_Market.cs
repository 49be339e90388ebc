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

    public Sm_MilitaryRank_Market goods = new Sm_MilitaryRank_Market();

    public void SetData(Sm_MilitaryRank_Market data)
    {
        if (data == null)
        {
            return;
        }
        goods = data;
        // the goods' states as sent, which the shop copies onto the goods it shows
        pvpGoods = data.pvpGoods.ConvertAll(g => new Sm_MilitaryRank_Goods { id = g.id, idx = g.idx, count = g.count, status = g.status });
        hasRefreshTimes = data.hasRefreshTimes;
        lastRefreshTime = data.lastRefreshTime;
    }
}
