using System;
using System.Collections.Generic;
using AlleFen;
using soldaNia.mProject.gameServer.protos;

/// <summary>
/// Stamina regeneration state from the energy message.
/// </summary>
public class SData_EnergyRule
{
    public int DailyHasBuyTimes;
    public int RemainderTime = -1;
    public int TimeAlreadyAdd;
    public float ReceiveRealtime;

    /// <summary>
    /// The countdown to the next point restarts from the moment the message arrives.
    /// </summary>
    public void SetData(Sm_EnergyRule data)
    {
        RemainderTime = data.remainderTime;
        DailyHasBuyTimes = data.dailyHasBuyTimes;
        ReceiveRealtime = UnityEngine.Time.realtimeSinceStartup;
        TimeAlreadyAdd = 0;
    }
}
