using System;
using System.Collections.Generic;
using AlleFen;
using soldaNia.mProject.gameServer.protos;

/// <summary>
/// Life-long card rewards already taken.
/// </summary>
public class SData_LifeLongResource
{
    public List<int> rewardIds = new List<int>();
}
