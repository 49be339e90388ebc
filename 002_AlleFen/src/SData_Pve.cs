using System;
using System.Collections.Generic;
using AlleFen;
using soldaNia.mProject.gameServer.protos;

/// <summary>
/// Campaign progress: chapters by id, the current stage and the outcome of the last fight.
/// </summary>
public class SData_Pve
{
    public QHDictionary<int, SData_Pve_Chapter> ChapterMap = new QHDictionary<int, SData_Pve_Chapter>();
    public int CurrentStageId;
    public bool OpenNewChapter = false;
    public int PveSuccessStarLevel;
    public List<SData_Pve_OnePveRewards> PveRewards = new List<SData_Pve_OnePveRewards>();
}
