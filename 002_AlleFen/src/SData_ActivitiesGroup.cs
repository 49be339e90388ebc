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

    public QHDictionary<int, QH_Data_Activities> TableActivities
    {
        get { return TableManager.Instance.TableActivities.Datas(); }
    }
}
