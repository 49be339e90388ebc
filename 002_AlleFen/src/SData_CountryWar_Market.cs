using System;
using System.Collections.Generic;
using AlleFen;
using soldaNia.mProject.gameServer.protos;

/// <summary>
/// The country war shop: goods on offer and the refreshes of the day.
/// </summary>
public class SData_CountryWar_Market
{
    public int goodBzId;
    public int hasRefreshTimes;
    public long lastRefreshTime;
    public List<Sm_CountryWar_Goods> countryWarGoods = new List<Sm_CountryWar_Goods>();
}
