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
    public long RemainderTime = -1;
    public int TimeAlreadyAdd;
    public float ReceiveRealtime;
}
