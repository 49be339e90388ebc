/*
 * Mirrors arena state from Sm_Pvp messages. Each non-null block in a message replaces the matching
 * part held here, and the ranking is taken only on a rank sync answer, together with the server
 * time it arrived. Enemies and records are keyed by their ids decoded to strings, so a later entry
 * with the same id overwrites the earlier one.
 */
using System;
using System.Collections.Generic;
using AlleFen;
using soldaNia.mProject.gameServer.protos;

/// <summary>
/// Arena state: the player's rank, tries left and defending heroes, opponents and plunder records by
/// id, the last fight's rank change and reward, the ranking and when it was last fetched, the shop.
/// </summary>
public class SData_Pvp
{
    public class PvpInfo
    {
        public QHDictionary<string, Sm_Pvp_PlayerInfo> enemys = new QHDictionary<string, Sm_Pvp_PlayerInfo>();
        public QHDictionary<string, Sm_Pvp_Record> records = new QHDictionary<string, Sm_Pvp_Record>();
        public int pvpRank;
        public int hasPlunderNum;
        public List<Sm_Pvp_HeroIdAndLoc> defendHeros = new List<Sm_Pvp_HeroIdAndLoc>();
    }

    public PvpInfo pvpInfo = new PvpInfo();
    public Sm_Pvp_BattleRankChangeInfo rankChangeInfo = new Sm_Pvp_BattleRankChangeInfo();
    public int rankUpCount;
    public Int2 pvpReward;
    public DateTime syncRankTime = DateTime.MinValue;
    public List<Sm_Pvp_RankInfo> rankInfo = new List<Sm_Pvp_RankInfo>();
    public Sm_Pvp_Market market = new Sm_Pvp_Market();

    public void SetData(Sm_Pvp data)
    {
        if (data.pvpInfo != null)
        {
            pvpInfo.pvpRank = data.pvpInfo.pvpRank;
            pvpInfo.hasPlunderNum = data.pvpInfo.hasPlunderNum;
            // defendHeros, market, rankChangeInfo and rankInfo hold references to the message's
            // own objects, not copies.
            pvpInfo.defendHeros = data.pvpInfo.defendHeros;
            pvpInfo.enemys.Clear();
            for (int i = 0; i < data.pvpInfo.enemys.Count; i++)
            {
                pvpInfo.enemys[RuntimeCommon.GetStringByBuffer(data.pvpInfo.enemys[i].id)] = data.pvpInfo.enemys[i];
            }
            pvpInfo.records.Clear();
            for (int i = 0; i < data.pvpInfo.records.Count; i++)
            {
                pvpInfo.records[RuntimeCommon.GetStringByBuffer(data.pvpInfo.records[i].recordId)] = data.pvpInfo.records[i];
            }
        }
        if (data.pvpMarketInfo != null)
        {
            market = data.pvpMarketInfo;
        }
        if (data.rankChangeInfo != null)
        {
            // For example, selfPreRank 50 and selfCurRank 42 give a rankUpCount of 8, and falling
            // places gives a negative count.
            rankChangeInfo = data.rankChangeInfo;
            // Places climbed: the rank number falls as the player rises.
            rankUpCount = rankChangeInfo.selfPreRank - rankChangeInfo.selfCurRank;
        }
        if (data.afterBattleGetRewards != null)
        {
            pvpReward = new Int2(data.afterBattleGetRewards.id, data.afterBattleGetRewards.count);
        }
        if (data.action == Sm_Pvp.Action.RSEP_SYNC_RANK_INFO)
        {
            // syncRankTime starts at DateTime.MinValue, so before any rank sync it reads as never
            // fetched.
            syncRankTime = TimeUtils.GetServerDateTime();
            rankInfo = data.rankInfo;
        }
    }
}
