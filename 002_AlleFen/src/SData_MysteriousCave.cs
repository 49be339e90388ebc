using System;
using System.Collections.Generic;
using AlleFen;
using soldaNia.mProject.gameServer.protos;

/// <summary>
/// Mysterious cave state: the current wave (negative once every wave is cleared), the best wave,
/// resets, the auto clear (sweep) and the ranking.
/// </summary>
public class SData_MysteriousCave
{
    public int curLayer = 1;
    public int historyHighestLayer;
    public int surplusResetTimes;
    public int hasBuyResetTimes;
    public int challengeSuplusTimes;
    public long sweepFinishTime;
    public MopUpState mopUpState = MopUpState.End;
    public QHDictionary<int, bool> deadHeroesId = new QHDictionary<int, bool>();
    public List<Sm_MysteryCavern_Total> rankList = new List<Sm_MysteryCavern_Total>();
    public int myselfRank;
    public bool isSuccess = false;
    public int StartCount;

    public void SetData(Sm_MysteryCavern data)
    {
        switch (data.action)
        {
            case Sm_MysteryCavern.Action.RESP_START_FIGHT:
                return;
            case Sm_MysteryCavern.Action.RESP_TOTALS:
                rankList = new List<Sm_MysteryCavern_Total>(data.totals);
                myselfRank = data.playerTotal;
                return;
            case Sm_MysteryCavern.Action.RESP_END_FIGHT:
                isSuccess = data.isSuccess;
                break;
        }
        curLayer = data.stageId;
        historyHighestLayer = data.highestLevel;
        surplusResetTimes = data.suplusRestTimes;
        hasBuyResetTimes = data.hasBuyRestTimes;
        challengeSuplusTimes = data.satgeSuplusTimes;
        sweepFinishTime = data.sweepFinishTime;
        mopUpState = sweepFinishTime > 0 ? MopUpState.Start : MopUpState.End;
        deadHeroesId.Clear();
        for (int i = 0; i < data.deadHeroesId.Count; i++)
        {
            deadHeroesId[data.deadHeroesId[i]] = true;
        }
    }

    /// <summary>
    /// Seconds until the running sweep ends, 0 when none runs or it is over.
    /// </summary>
    public int GetSurplusCdTime()
    {
        if (mopUpState != MopUpState.Start)
        {
            return 0;
        }
        double seconds = (TimeUtils.GetDateTime(sweepFinishTime.ToString()) - TimeUtils.GetServerDateTime()).TotalSeconds;
        return seconds <= 0 ? 0 : (int)Math.Ceiling(seconds);
    }

    /// <summary>
    /// Gold to end the sweep now, priced like every cooldown: each started block of field1 seconds
    /// costs field2.
    /// </summary>
    public int GetCost()
    {
        int cd = GetSurplusCdTime();
        if (cd <= 0)
        {
            return 0;
        }
        Int2 price = TableManager.Instance.TableClearCdConfig.GetElement(1).Building_CostVIPMoney;
        return (cd / price.field1 + 1) * price.field2;
    }
}
