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
    // the offer window's count: the offers whose reward is taken, of all the offers held
    public int hasDon { get { return CountOffers(true); } }
    public int allDon { get { return CountOffers(false); } }
    public bool hasFinalReward = false;

    private int CountOffers(bool taken)
    {
        int count = 0;
        if (MissionRandomPojoDic.ContainsKey(MissionType.OFFER))
        {
            foreach (SData_MissionPojo pojo in MissionRandomPojoDic[MissionType.OFFER])
            {
                if (!taken || pojo.IsComplete) count++;
            }
        }
        return count;
    }

    public new void SetTypeNeedRefresh(MissionType type, bool need)
    {
        base.SetTypeNeedRefresh(type, need);
    }

    /// <summary>
    /// The common and daily missions of a sync or reward reply replace those held, in the reply's order, and the
    /// mission windows draw them again.
    /// </summary>
    public void SetMissions(Sm_Mission msg)
    {
        foreach (MissionType type in new MissionType[] { MissionType.COMMON, MissionType.DAILY })
        {
            List<SData_MissionPojo> list = new List<SData_MissionPojo>();
            foreach (Sm_Mission_Pojos pojos in msg.missionPojosLis)
            {
                if (pojos.type == (int)type)
                {
                    list.Add(new SData_MissionPojo(pojos.id, pojos.type, pojos.missionPojoLis[0].hasDoneValue, pojos.missionPojoLis[0].allNeedValue, pojos.isComplete));
                }
            }
            MissionPojoDic[type] = list;
            SetTypeNeedRefresh(type, true);
        }
    }
}
