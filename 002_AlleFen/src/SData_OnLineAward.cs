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

    public void SetComplete()
    {
        complete = true;
    }

    /// <summary>
    /// Seconds left until the reward can be taken, never negative.
    /// </summary>
    public long GetSpan()
    {
        TimeSpan span = TimeUtils.GetDateTime(time.ToString()) - TimeUtils.GetDateTime(DataManager.Instance.serverTime.ToString());
        return span.Ticks < 0 ? 0 : (long)span.TotalSeconds;
    }
}
