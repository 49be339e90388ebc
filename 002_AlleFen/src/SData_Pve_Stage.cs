using System;
using System.Collections.Generic;
using AlleFen;
using soldaNia.mProject.gameServer.protos;

/// <summary>
/// One campaign stage: best stars, attacks and resets of the day.
/// </summary>
public class SData_Pve_Stage
{
    public int Id;
    public int MaxStarLevel;
    public int AttackTimes;
    public int ResetTimes;

    public bool IsFight
    {
        get { return MaxStarLevel > 0; }
    }
}
