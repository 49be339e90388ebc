using System;
using System.Collections.Generic;
using AlleFen;
using soldaNia.mProject.gameServer.protos;

/// <summary>
/// One campaign chapter: its stages and the star rewards taken.
/// </summary>
public class SData_Pve_Chapter
{
    public int Id;
    public int SumStarLevl;
    public QHDictionaryEx<int, SData_Pve_Stage> StageMap = new QHDictionaryEx<int, SData_Pve_Stage>();
    public List<int> StarLevelGetRewards = new List<int>();
}
