using System;
using System.Collections.Generic;
using AlleFen;
using soldaNia.mProject.gameServer.protos;

/// <summary>
/// The items one fight (or one sweep round) gave.
/// </summary>
public class SData_Pve_OnePveRewards
{
    public List<SData_Pve_IdAndCount> IdAndCountLis = new List<SData_Pve_IdAndCount>();
}
