using System;
using System.Collections.Generic;
using AlleFen;
using soldaNia.mProject.gameServer.protos;

/// <summary>
/// One open activity group: its activities by id and the time it ends.
/// </summary>
public class SData_ActivitiesGroup
{
    public int groupId;
    public long remainTime;
    public bool isCheapActivity = false;
    public QHDictionary<int, Sm_Activities_OnePojoOfGroup> activities = new QHDictionary<int, Sm_Activities_OnePojoOfGroup>();

    /// <summary>
    /// The Activities rows of this group, in table order.
    /// </summary>
    public QHDictionary<int, QH_Data_Activities> TableActivities
    {
        get
        {
            QHDictionary<int, QH_Data_Activities> rows = new QHDictionary<int, QH_Data_Activities>();
            QHDictionary<int, QH_Data_Activities> all = TableManager.Instance.TableActivities.Datas();
            for (int i = 0; i < all.keyList.Count; i++)
            {
                if (all[all.keyList[i]].BelongGroupId == groupId)
                {
                    rows[all.keyList[i]] = all[all.keyList[i]];
                }
            }
            return rows;
        }
    }
}
