using System.Collections.Generic;
using AlleFen;
using soldaNia.mProject.gameServer.protos;

/// <summary>
/// All missions: the random (offer) missions of SData_MissionRandom plus the main and daily lists,
/// and how many offers were done today.
/// </summary>
public class SData_Mission : SData_MissionRandom
{
    public QHDictionaryEx<MissionType, List<SData_MissionPojo>> MissionPojoDic = new QHDictionaryEx<MissionType, List<SData_MissionPojo>>();
    public int hasDon;
    public int allDon;
    public bool hasFinalReward = false;

    public new void SetTypeNeedRefresh(MissionType type, bool need)
    {
        base.SetTypeNeedRefresh(type, need);
    }
}
