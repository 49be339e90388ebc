using System;
using System.Collections.Generic;
using AlleFen;
using soldaNia.mProject.gameServer.protos;

/// <summary>
/// Life-long card roll: rolls left and what the last roll gave.
/// </summary>
public class SData_LifeLongRoll
{
    public int rollTimes;
    public class Resource
    {
        public int itemId;
        public int count;
    }

    public List<Resource> resource = new List<Resource>();
}
