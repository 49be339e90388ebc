using System;
using System.Collections.Generic;
using AlleFen;
using soldaNia.mProject.gameServer.protos;

/// <summary>
/// Online reward: the id of the next reward and when it can be taken.
/// </summary>
public class SData_OnLineAward
{
    public int tableId;
    public long time;
    public bool complete = false;

    /// <summary>
    /// Complete once the next reward is none of the table's, all having been taken.
    /// </summary>
    public void SetComplete()
    {
        complete = !TableManager.Instance.TableOnlineRewards.Contains(tableId);
    }

    /// <summary>
    /// Seconds left until the reward can be taken, never negative.
    /// </summary>
    public long GetSpan()
    {
        TimeSpan span = TimeUtils.GetDateTime(time.ToString()) - TimeUtils.GetServerDateTime();
        return span.Ticks < 0 ? 0 : (long)span.TotalSeconds;
    }

    public void SetData(Sm_OnlineRewards data)
    {
        tableId = data.id;
        time = data.time;
        SetComplete();
    }
}
