/*
 * Shows the VIP gift packs of one activity group and handles claiming them. OnStart asks the
 * server for fresh activity data when the data flags request it, then Refresh reads the group and
 * adds one QHUI_VipGiftItem row for each pack that is not filtered out. A row's claim click comes
 * back to OnGetAwardClick with the activity id, which requests the award if the bag has room.
 * While enabled, the panel listens for message 451. A reward response refreshes the list, plays a
 * sound and shows the awards, and an update response only refreshes.
 */
using UnityEngine;
using AlleFen;
using soldaNia.mProject.gameServer.protos;
using System;

using Color = UnityEngine.Color;

public class QHUI_VipGiftBag : UIBase
{

    public GameObject copyItemObj;
    public QH_Grid grid;
    public GameObject mToaster;

    private SData_ActivitiesGroup data_ActivitiesGroup;
    private int groupId;
    private QH_Data_Activities curTableData;

    public UILabel labelTitle;

    public override void OnStart()
    {
        labelTitle.text = LanguageManager.GetValue("VIP.Gifts_Title");
        // Each flag is cleared before its request, so that request is sent once until the flag is
        // set again. Both requests can go out in the same start.
        if (DataManager.Instance.data_Activities.hasChange)
        {
            DataManager.Instance.data_Activities.hasChange = false;
            GGameMsgProcess.Instance.RequestPartActivityData();
        }
        if (DataManager.Instance.data_Activities.needSync)
        {
            DataManager.Instance.data_Activities.needSync = false;
            GGameMsgProcess.Instance.RequestAllActivityData();
        }
        // Draws from the data already held. The update responses handled in OnReponseMsg redraw
        // the list once new data arrives.
        Refresh();
        base.OnStart();
    }

    public override void Refresh()
    {
        data_ActivitiesGroup = DataManager.Instance.data_Activities.activitiesGroups[groupId];
        InitUIData();
    }

    private void InitUIData()
    {
        Common.ClearChild(grid.gameObject);
        for (int i = 0; i < data_ActivitiesGroup.activities.keyList.Count; ++i)
        {
            int key = data_ActivitiesGroup.activities.keyList[i];
            Sm_Activities_OnePojoOfGroup data = data_ActivitiesGroup.activities[key];
            Activity_ItemCommon itemData = CreateItemData(data);
            // Rows for which CreateItemData returns null, or whose state is HasEnd, are skipped.
            // The index still counts them, so names can skip numbers.
            if (itemData == null || itemData.state == Activity_ItemCommon.CurState.HasEnd)
                continue;
            GameObject obj = Instantiate(copyItemObj) as GameObject;
            obj.name = string.Format("DayItem{0:D4}", i);
            Common.AddChildToGameObject(grid.gameObject, obj);
            QHUI_VipGiftItem itemObj = obj.GetComponent<QHUI_VipGiftItem>();
            itemObj.SetUIData(itemData);
            // The activity id becomes the message, so the row's click calls
            // OnGetAwardClick(activityId) here.
            itemObj.SetEvent(gameObject, "OnGetAwardClick", data.activityId);
        }
        grid.RePosition();
        // Returns the list's scroll bar to the top after each rebuild.
        grid.parent.GetComponent<UIScrollView>().verticalScrollBar.value = 0;
    }

    private QHUI_VipGiftItem.GiftBagAwardItem CreateItemData(Sm_Activities_OnePojoOfGroup data)
    {
        if (!data_ActivitiesGroup.TableActivities.ContainsKey(data.activityId))
            return null;

        QHUI_VipGiftItem.GiftBagAwardItem itemData = new QHUI_VipGiftItem.GiftBagAwardItem();
        QH_Data_Activities tableData = data_ActivitiesGroup.TableActivities[data.activityId];
        // CompleteConditionScript holds the pack's target VIP level as text.
        int vipLevel = Convert.ToInt32(tableData.CompleteConditionScript);
        QH_Data_VipExp vipExpData = TableManager.Instance.TableVipExp.GetElement(vipLevel);
        int curHasTotalExp = DataManager.Instance.data_player.vipTotalExp;
        // The amount still needed is the target level's TotalExp minus the player's total, for
        // example 5000 - 3200 = 1800.
        itemData.cost = vipExpData.TotalExp - curHasTotalExp;
        itemData.tableId = tableData.Id;
        itemData.vipNum = vipLevel;
        itemData.rewardList = tableData.PropsRewards;
        // A completed pack is AlreadyGet even if it is also claimable. Otherwise a claimable pack
        // is CanGet, and any other pack is NotGet.
        if (data.hasComplete)
        {
            itemData.state = Activity_ItemCommon.CurState.AlreadyGet;
        }
        else if (data.canGetOrExchange)
        {
            itemData.state = Activity_ItemCommon.CurState.CanGet;
        }
        else
        {
            itemData.state = Activity_ItemCommon.CurState.NotGet;
        }
        return itemData;
    }

    //领取奖励回调
    private void OnGetAwardClick(int activityId)
    {
        SetCurActivity(activityId);
        // The claim is requested only when the bag has free cells. Otherwise no request is sent
        // from here.
        if (GameCommon.IsItemBagCellEnough())
        {
            GGameMsgProcess.Instance.RequestActivityAward(activityId);
        }
    }

    private void SetCurActivity(int id)
    {
        curTableData = data_ActivitiesGroup.TableActivities[id];
    }

    private void ShowToaster()
    {
        QHUI_ToasterManager toaster = mToaster.GetComponent<QHUI_ToasterManager>();
        // For each award, a hero id from 410000 up to 419999 opens the hero window with its
        // isConvert flag. Any other award becomes a single-entry green toast.
        for (int i = 0; i < DataManager.Instance.data_Activities.awardList.Count; ++i)
        {
            Sm_Activities_IdAndCount temp = DataManager.Instance.data_Activities.awardList[i];
            //英雄
            if (temp.id >= 410000 && temp.id < 420000)
            {
                OpenGetHero(temp.id, temp.isConvert);
            }
            else
            {
                QHList<Int2> listData = new QHList<Int2>();
                Int2 _temp = new Int2(temp.id, temp.count);
                listData.Add(_temp);
                toaster.SetLabelColor(Color.green);
                toaster.AddGetItemToster(listData);
            }
        }
    }

    //领取英雄奖励
    private void OpenGetHero(int id, bool flag)
    {
        QH_Data_HeroBase data = TableManager.Instance.TableHeroBase.GetElement(id);
        // The hero data is passed on only if the window opened and its script was found.
        if (UIManager.Instance.OpenUIWindow(UITYPE.TAVERNGETHERO))
        {
            QHUI_Tavern_GetHero getHeroData = UIManager.Instance.GetWindowScript<QHUI_Tavern_GetHero>(UITYPE.TAVERNGETHERO);
            if (getHeroData != null)
            {
                getHeroData.SetData(data, flag);
            }
        }
    }

    public override void OnEnable()
    {
        // Registered here and removed in OnDisable, so responses are handled only while the panel
        // is enabled.
        GGameMsgProcess.Instance.AddMsgNotify(451, OnReponseMsg);
    }

    public override void OnDisable()
    {
        GGameMsgProcess.Instance.DeleteMsgNotify(451, OnReponseMsg);
        // Clears the toaster when the panel closes.
        mToaster.GetComponent<QHUI_ToasterManager>().Clear();
    }

    private void OnClickCloseBtn()
    {
        UIManager.Instance.CloseUIWindow(UITYPE.VipGiftBag);
    }

    //开启和领取奖励
    public void OnReponseMsg(GTCPMessage msg)
    {
        NSMActivities _msg = msg as NSMActivities;
        if (_msg.msg.action == Sm_Activities.Action.RESP_GET_REWARDS)
        {
            Refresh();
            SoundManager.StaticPlaySE("Sound/SE/UISE_LingQuBaoXiang01");
            ShowToaster();
        }
        // Update responses redraw the list without a sound or toasts.
        if (_msg.msg.action == Sm_Activities.Action.updataAward || _msg.msg.action == Sm_Activities.Action.updataInfo)
        {
            Refresh();
        }
    }
}
