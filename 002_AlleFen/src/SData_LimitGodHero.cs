/*
 * Keeps the event state from each server reply. SetData applies only the parts that the reply's
 * action concerns and leaves the rest unchanged. The two timer getters compare the stored
 * timestamps with server time through SecondsUntil.
 */
using System;
using System.Collections.Generic;
using AlleFen;
using soldaNia.mProject.gameServer.protos;

/// <summary>
/// Limited god hero event: the player's score and rank, the ranking, score awards taken, the last
/// draw's items and the free-draw and event timers.
/// </summary>
public class SData_LimitGodHero
{
    public int limitGodHeroId;
    public int myScore;
    public int myRank;
    public long nextFreeTime;
    public long endTimes;
    public QHDictionary<int, LimitGodHero_RankInfo> rankList = new QHDictionary<int, LimitGodHero_RankInfo>();
    public List<int> scoreAwardHasGetList = new List<int>();
    public QHList<Int3> mItemList = new QHList<Int3>();

    public void SetData(Sm_LimitGodHero data)
    {
        if (data.playerTotalInfo != null)
        {
            limitGodHeroId = data.playerTotalInfo.limitGodHeroId;
            myScore = data.playerTotalInfo.totals;
            myRank = data.playerTotalInfo.rank;
            nextFreeTime = data.playerTotalInfo.nextFreeTime;
        }
        if (data.action == Sm_LimitGodHero.Action.RESP_SYNC_ALL)
        {
            endTimes = data.endTimes;
        }
        if (data.action == Sm_LimitGodHero.Action.RESP_SYNC_ALL || data.action == Sm_LimitGodHero.Action.RESP_RANK_INFO)
        {
            // The ranking is rebuilt, not merged; entries are keyed by rank, so two entries with
            // the same rank leave only the later one.
            rankList.Clear();
            for (int i = 0; i < data.ranksInfo.Count; i++)
            {
                LimitGodHero_RankInfo info = new LimitGodHero_RankInfo();
                info.rank = data.ranksInfo[i].rank;
                info.name = RuntimeCommon.GetStringByBuffer(data.ranksInfo[i].playerName);
                info.score = data.ranksInfo[i].totals;
                rankList[info.rank] = info;
            }
        }
        if (data.action == Sm_LimitGodHero.Action.RESP_SYNC_ALL)
        {
            scoreAwardHasGetList = new List<int>(data.hasGetAwardsId);
        }
        // The Contains check keeps an award id from being listed twice if the reply comes again.
        if (data.action == Sm_LimitGodHero.Action.RESP_GET_AWARDS && !scoreAwardHasGetList.Contains(data.awardsId))
        {
            scoreAwardHasGetList.Add(data.awardsId);
        }
        if (data.action == Sm_LimitGodHero.Action.RESP_DROP || data.action == Sm_LimitGodHero.Action.RESP_TEN_LOTTERY_DROP)
        {
            // The last draw's items are replaced, so a ten draw after a single one shows only the
            // ten.
            mItemList.Clear();
            for (int i = 0; i < data.idAndCounts.Count; i++)
            {
                // The third Int3 field marks a fragment: 1 if the item is one, 0 if not.
                mItemList.Add(new Int3(data.idAndCounts[i].id, data.idAndCounts[i].count, data.idAndCounts[i].isFragment ? 1 : 0));
            }
        }
    }

    /// <summary>
    /// Seconds until the next free draw; -1 when it is free now.
    /// </summary>
    public int GetLastFreeTime()
    {
        return SecondsUntil(nextFreeTime);
    }

    /// <summary>
    /// Seconds until the event ends; -1 once it has.
    /// </summary>
    public int GetLastActiveTime()
    {
        return SecondsUntil(endTimes);
    }

    private static int SecondsUntil(long time)
    {
        // The stored timestamp is turned into a DateTime through its decimal string, and its
        // difference to TimeUtils.GetServerDateTime is taken in seconds.
        double seconds = (TimeUtils.GetDateTime(time.ToString()) - TimeUtils.GetServerDateTime()).TotalSeconds;
        // Rounds up, so 2.3 seconds left gives 3 and 0.1 gives 1; zero or less gives -1.
        return seconds <= 0 ? -1 : (int)Math.Ceiling(seconds);
    }
}
