using System;
using System.Collections.Generic;
using AlleFen;
using soldaNia.mProject.gameServer.protos;

/// <summary>
/// Life-long card state.
/// </summary>
public class SData_LifeLong
{
    public bool hasLifeLong = false;
    public int todayVipMoney;
}
