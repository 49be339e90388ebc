using System;
using System.Collections.Generic;
using AlleFen;
using soldaNia.mProject.gameServer.protos;

/// <summary>
/// Military rank (officer) state.
/// </summary>
public class SData_MilitaryRank
{
    public Sm_MilitaryRank_PlayerInfo myInfo = new Sm_MilitaryRank_PlayerInfo();
    public List<Sm_MilitaryRankList> rankList = new List<Sm_MilitaryRankList>();
    public List<Sm_MilitaryRank_PlayerInfo> rankInfo = new List<Sm_MilitaryRank_PlayerInfo>();
    public int freeTime;
    public int hasBuytime;
    public int vipBuyTime;
    public int vipBuyCost;
    public bool isMoney = false;
    public int changeScore;
    public int oldScore;
    public Sm_MilitaryRank_Market goods = new Sm_MilitaryRank_Market();

    /// <summary>
    /// A message carries only the parts of the rank state its action concerns; a reply without a
    /// ranking keeps the last one.
    /// </summary>
    public void SetData(Sm_MilitaryRank data)
    {
        if (data.myInfo != null)
        {
            if (myInfo != null)
            {
                oldScore = myInfo.score;
            }
            myInfo = data.myInfo;
            changeScore = myInfo.score - oldScore;
        }
        if (data.rankList.Count > 0)
        {
            rankList = data.rankList;
        }
        rankInfo = data.rankInfo;
        freeTime = data.remainPlunderNum;
        hasBuytime = data.hasBuyTime;
        isMoney = data.isMoney;
        if (data.marketInfo != null)
        {
            goods = data.marketInfo;
        }
    }
}
