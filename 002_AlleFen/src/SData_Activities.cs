/*
 * Keeps the activity state the server reports. SetData applies one Sm_Activities message: its
 * action sets a flag or restarts the group set, then listed groups are stored by groupId, deleted
 * ids removed, and the completed ids and award list replaced when the message carries them.
 * Queries treat a group as open while its id is a key of activitiesGroups.
 */
using System;
using System.Collections.Generic;
using AlleFen;
using soldaNia.mProject.gameServer.protos;

/// <summary>
/// Activities the server reports: groups by id, rewards to show, completed groups.
/// </summary>
public class SData_Activities
{
    public bool isInitialize = false;
    /// <summary>
    /// Set by TELL_HAS_CHANGE and NEED_SYNC; nothing in this class resets either flag.
    /// </summary>
    public bool hasChange = false;
    public bool needSync = false;
    public int curGroupId = 0;
    public QHDictionary<int, SData_ActivitiesGroup> activitiesGroups = new QHDictionary<int, SData_ActivitiesGroup>();
    public List<Sm_Activities_IdAndCount> awardList = new List<Sm_Activities_IdAndCount>();
    public List<int> completeGroupsId = new List<int>();

    public QHDictionary<int, QH_Data_ActivityGroups> TableActivityGroups
    {
        get { return TableManager.Instance.TableActivityGroups.Datas(); }
    }

    /// <summary>
    /// The tab chosen last (curGroupId) while its group is open, else the open group with the lowest
    /// tab order, 0 when none is open.
    /// </summary>
    public int FirstActivityId()
    {
        if (activitiesGroups.ContainsKey(curGroupId)) return curGroupId;
        int first = 0;
        int sort = int.MaxValue;
        for (int i = 0; i < activitiesGroups.keyList.Count; i++)
        {
            int id = activitiesGroups.keyList[i];
            QH_Data_ActivityGroups table = TableManager.Instance.TableActivityGroups.GetElement(id);
            // A group with no table row gets int.MaxValue - 1, so it sorts after every row yet
            // still beats the int.MaxValue start; with group 3 unlisted and group 8 at TabSort 2,
            // group 3 is taken first and then group 8 wins.
            int tabSort = table == null ? int.MaxValue - 1 : table.TabSort;
            if (tabSort < sort)
            {
                sort = tabSort;
                first = id;
            }
        }
        return first;
    }

    public bool IsOpenActivity(int groupId)
    {
        return activitiesGroups.ContainsKey(groupId);
    }

    public bool HasOpenActivity()
    {
        return activitiesGroups.Count > 0;
    }

    public bool IsCompleteActivity(ActivityType type)
    {
        // The ActivityType value is used directly as a group id.
        return completeGroupsId.Contains((int)type);
    }

    public bool HasCompleteActivity()
    {
        for (int i = 0; i < completeGroupsId.Count; i++)
        {
            // A completed group counts only while it is still open.
            if (activitiesGroups.ContainsKey(completeGroupsId[i]))
            {
                return true;
            }
        }
        return false;
    }

    public void SetData(Sm_Activities data)
    {
        switch (data.action)
        {
            case Sm_Activities.Action.TELL_HAS_CHANGE:
                hasChange = true;
                break;
            case Sm_Activities.Action.NEED_SYNC:
                needSync = true;
                break;
            case Sm_Activities.Action.RESP_SYNC:
                isInitialize = true;
                // RESP_SYNC drops every group first, so its groups form the full set; other
                // actions merge.
                activitiesGroups.Clear();
                break;
        }
        for (int i = 0; i < data.groups.Count; i++)
        {
            Sm_Activities_Group groupData = data.groups[i];
            SData_ActivitiesGroup group = new SData_ActivitiesGroup();
            group.groupId = groupData.groupId;
            group.remainTime = groupData.remainTime;
            group.isCheapActivity = groupData.isEffective;
            for (int j = 0; j < groupData.pojos.Count; j++)
            {
                group.activities[groupData.pojos[j].activityId] = groupData.pojos[j];
            }
            activitiesGroups[group.groupId] = group;
        }
        // Deletions run after additions, so a group both sent and deleted in one message is
        // removed.
        for (int i = 0; i < data.delGroups.Count; i++)
        {
            activitiesGroups.Remove(data.delGroups[i]);
        }
        if (data.completePojos != null)
        {
            completeGroupsId = new List<int>(data.completePojos.groupId);
        }
        // An empty idAndCounts keeps the previous award list rather than clearing it.
        if (data.idAndCounts.Count > 0)
        {
            awardList = new List<Sm_Activities_IdAndCount>(data.idAndCounts);
        }
    }
}
