/*
 * Lists the reward entries of one activity group and lets the player claim them. SetUIData stores
 * the group id and starts InitUIData, which fills the title, description and remaining-time text
 * and builds one QHUI_AwardItem row for each entry not yet claimed. Update rewrites the time text
 * every 30 seconds. Each row's claim button calls OnGetAwardClick with its activity id, which
 * sends the request. Server message 451 then triggers Refresh, and Refresh rebuilds the whole list
 * from the stored groupId.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using soldaNia.mProject.gameServer.protos;

/// <summary>
/// Per-row view data. CreateItemData builds it and QHUI_AwardItem.SetUIData shows it.
/// </summary>
public class Activity_ItemCommon
{

    public int tableId;
    public string desStr;
    public List<Int2> rewardList;
    /// <summary>
    /// CreateItemData sets AlreadyGet, CanGet or NotGet. AlreadyGet rows are left out of this
    /// panel's list, and QHUI_AwardItem turns CanGet and NotGet into an enabled or a disabled
    /// button.
    /// </summary>
    public enum CurState
    {
        AlreadyGet,
        CanGet,
        NotGet,
        HasEnd,
    };
    public CurState state;
}
public class QHUI_Activity_Templete1 : UIBase
{

    public UILabel title;
    public UILabel content;
    public UILabel time;

    public QH_Grid grid;
    public GameObject itemObj;
    public UIScrollView scrollView;
    private SData_ActivitiesGroup data_ActivitiesGroup;
    private QH_Data_ActivityGroups tableActivityGroup;
    private int groupId;
    /// <summary>
    /// Realtime stamp of the last time-text refresh. Update measures the 30 second interval from
    /// it.
    /// </summary>
    float timer = 0f;
    ///<summary>
    ///获得网络回调
    /// </summary>
    public override void OnEnable()
    {
        // The handler is subscribed only while the panel is enabled. OnDisable removes the same
        // delegate, so a hidden panel does not rebuild on replies.
        GGameMsgProcess.Instance.AddMsgNotify(451, OnReponseMsg);
    }
    public override void OnDisable()
    {
        GGameMsgProcess.Instance.DeleteMsgNotify(451, OnReponseMsg);
    }

    public override void OnStart()
    {
        timer = Time.realtimeSinceStartup;
    }

    void Update()
    {
        // realtimeSinceStartup ignores Time.timeScale. With timer at 100.0, the refresh fires at
        // 130.0 or later and the stamp moves to that moment.
        if (Time.realtimeSinceStartup - timer >= 30)
        {
            timer = Time.realtimeSinceStartup;
            GetSpan();
        }
    }

    void GetSpan()
    {
        // If the group has left the activity data, the method returns and the label keeps its last
        // text.
        if (!DataManager.Instance.data_Activities.activitiesGroups.Contains(groupId)) return;

        System.DateTime dt0 = TimeUtils.GetServerDateTime();
        System.DateTime dt1 = TimeUtils.GetDateTime(data_ActivitiesGroup.remainTime.ToString());
        // spanTime is negative once the end time has passed. GameCommon.GetActivityRemainTime
        // handles how that is shown.
        System.TimeSpan spanTime = dt1.Subtract(dt0);

        time.text = string.Format(LanguageManager.GetValue(tableActivityGroup.ActivityTime), GameCommon.GetActivityRemainTime((spanTime)));
        // The title sits at y 30 when the formatted time text is empty and at y 43 when there is a
        // time line.
        if (time.text == string.Empty)
        {
            title.gameObject.transform.localPosition = new Vector2(-50, 30);
        }
        else
        {
            title.gameObject.transform.localPosition = new Vector2(-50, 43);
        }
    }

    public override void Refresh()
    {
        SetUIData(groupId);
    }
    public void SetUIData(int id)
    {
        // groupId is stored before the presence check, so a later Refresh tries the same group
        // again.
        groupId = id;
        if (!DataManager.Instance.data_Activities.activitiesGroups.Contains(groupId)) return;

        data_ActivitiesGroup = DataManager.Instance.data_Activities.activitiesGroups[groupId];
        StartCoroutine(InitUIData());
    }

    IEnumerator InitUIData()
    {
        // The coroutine yields once before it builds the rows.
        yield return new WaitForSeconds(0);
        if (DataManager.Instance.data_Activities.TableActivityGroups.ContainsKey(groupId))
        {
            tableActivityGroup = DataManager.Instance.data_Activities.TableActivityGroups[groupId];
        }
        title.text = LanguageManager.GetValue(tableActivityGroup.ActivityTitle);
        content.text = LanguageManager.GetValue(tableActivityGroup.ActivityDes);


        // The time text is filled right away and the timer restarts, so the next automatic refresh
        // comes 30 seconds after the build.
        GetSpan();
        timer = Time.realtimeSinceStartup;
        // canUseList is passed to GetNewItemObj for each shown row. Whatever remains in it
        // afterwards goes to UnActiveUnuseItem.
        List<GameObject> canUseList = Common.GetCanUseItemList(grid.gameObject);
        for (int i = 0; i < data_ActivitiesGroup.activities.keyList.Count; i++)
        {
            int key = data_ActivitiesGroup.activities.keyList[i];
            Sm_Activities_OnePojoOfGroup data = data_ActivitiesGroup.activities[key];
            if (!data_ActivitiesGroup.TableActivities.ContainsKey(data.activityId)) { continue; }
            QH_Data_Activities tableData = data_ActivitiesGroup.TableActivities[data.activityId];

            Activity_ItemCommon itemData = CreateItemData(data);
            if (itemData == null) { continue; }
            // Claimed entries get no row at all.
            if (itemData.state == Activity_ItemCommon.CurState.AlreadyGet) { continue; }
            QHUI_AwardItem script = Common.GetNewItemObj<QHUI_AwardItem>(canUseList, grid.gameObject, itemObj);
            // Names come from the keyList index, padded to four digits, so i 7 gives "0007".
            // Skipped entries leave gaps in the numbers, but keyList order is kept.
            script.gameObject.name = string.Format("{0:D4}", i);
            script.SetUIData(itemData, tableData);
            // A click on the row sends OnGetAwardClick to this object with the entry's activityId.
            script.SetEvent(this.gameObject, "OnGetAwardClick", data.activityId);
        }

        Common.UnActiveUnuseItem(canUseList);
        grid.RePosition();
        // The vertical scroll bar is set back to 0 after every rebuild.
        scrollView.verticalScrollBar.value = 0;

    }
    /// <summary>
    /// 根据数据创建一条
    /// </summary>
    /// <param name="data"></param>
    /// <returns></returns>
    Activity_ItemCommon CreateItemData(Sm_Activities_OnePojoOfGroup data)
    {
        // Returns null when there is no table row, and InitUIData then skips the entry.
        if (!data_ActivitiesGroup.TableActivities.ContainsKey(data.activityId)) return null;
        Activity_ItemCommon itemData = new Activity_ItemCommon();
        QH_Data_Activities tableData = data_ActivitiesGroup.TableActivities[data.activityId];
        itemData.tableId = tableData.Id;
        // The localized description gets CompleteConditionScript as its first format argument.
        itemData.desStr = string.Format(LanguageManager.GetValue(tableData.ActivityDes), tableData.CompleteConditionScript);

        itemData.rewardList = tableData.PropsRewards;
        // hasComplete is checked first, so a completed entry counts as AlreadyGet even when
        // canGetOrExchange is also set.
        if (data.hasComplete)
        {
            itemData.state = Activity_ItemCommon.CurState.AlreadyGet;
        }
        else
        {
            if (data.canGetOrExchange)
            {
                itemData.state = Activity_ItemCommon.CurState.CanGet;
            }
            else
            {
                itemData.state = Activity_ItemCommon.CurState.NotGet;
            }
        }
        return itemData;
    }
    void OnGetAwardClick(int activityId)
    {
        LogManager.Instance.Log("我是点击1");

        // The request is sent only when the bag has room. Otherwise nothing is sent.
        if (GameCommon.IsItemBagCellEnough())
        {
            LogManager.Instance.Log("我是点击2");

            if (NewPlayerGuideManager.Instance.isGuideOpen)
            {
                LogManager.Instance.Log("我是点击3");
                // While the guide is open, its level-award trigger fires before the request goes
                // out.
                NotifyManager.instance.OnTrigger(NOTIYFY_TYPE.OnTrigerNerPlayerEvent, PlayerGuideType.GetLevelAward);
            }
            GGameMsgProcess.Instance.RequestActivityAward(activityId);
        }
    }
    public void OnReponseMsg(GTCPMessage msg)
    {

        NSMActivities mo0 = msg as NSMActivities;
        // Both checks read the same action. RESP_GET_REWARDS also plays the claim sound, while
        // NotReach and Rewards only rebuild the list.
        if (mo0.msg.action == Sm_Activities.Action.RESP_GET_REWARDS)
        {
            Refresh();
            SoundManager.StaticPlaySE("Sound/SE/UISE_LingQuBaoXiang01");
        }
        if (mo0.msg.action == Sm_Activities.Action.NotReach || mo0.msg.action == Sm_Activities.Action.Rewards)
        {
            Refresh();
        }

    }
}
