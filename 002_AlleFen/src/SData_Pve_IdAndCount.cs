using System;
using System.Collections.Generic;
using AlleFen;
using soldaNia.mProject.gameServer.protos;

/// <summary>
/// An item id and a count.
/// </summary>
public class SData_Pve_IdAndCount
{
    public int ItemId;
    public int Count;
}
