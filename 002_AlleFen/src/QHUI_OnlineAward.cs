/*
 * Lists the online-time rewards from TableOnlineRewards and lets the player claim the current one.
 * Refresh re-reads DataManager and the table, then InitUIData rebuilds the grid. CreateItemData
 * classifies each row against data.tableId: lower rows are already claimed and hidden, the equal
 * row is current, and higher rows are not yet reachable. The current row is claimable once the
 * countdown to data.time reaches zero; until then Update ticks once per real second and passes the
 * remaining seconds to that row's UpdateCD. A claim reply for message 441 either closes the window
 * when all rewards are complete or refreshes it and toasts the rewards.
 */
using System;
using System.Collections.Generic;



using UnityEngine;
using AlleFen;
using soldaNia.mProject.gameServer.protos;

public class Activity_ItemOnline
{
    public enum CurState
    {
        AlreadyGet,
        CD,
        CanGet,
        NotGet,
    }

    public int tableId;//表格Id
    public string desStr;
    public List<Int2> rewardList;
    public CurState state_Online;
    public string CdTimeStr;
}

public class QHUI_OnlineAward : UIBase
{
    public GameObject copyItemObj;
    public QH_Grid grid;
    public GameObject mToaster;
    public UILabel hintLabel;

    private QHDictionary<int, QH_Data_OnlineRewards> tableDatas;
    private SData_OnLineAward data;
    /// <summary>
    /// Holds the realtimeSinceStartup value of the last countdown tick.
    /// </summary>
    private float timer = 0;
    /// <summary>
    /// The countdown callback of the single row in CD state. It stays null until a row enters CD.
    /// </summary>
    private Action<long> UpdateCD = null;
    private bool startUpdate = false;
    private QH_Data_OnlineRewards curTableData = null;
    private SData_Activities data_Activities;

    void Update()
    {
        // Uses unscaled real time. For example, with timer at 10.0, the tick fires at 11.02 and
        // resets timer to 11.02. GetSpan clears startUpdate once the time is up.
        if (Time.realtimeSinceStartup - timer >= 1.0f && startUpdate)
        {
            timer = Time.realtimeSinceStartup;
            //计算显示的时间
            long span = GetSpan();
            if(UpdateCD != null)
            {
                UpdateCD(span);
            }
        }
    }

    public override void OnStart()
    {
        base.OnStart();
        Refresh();
    }

    public override void Refresh()
    {
        data = DataManager.Instance.data_OnlineAward;
        data_Activities = DataManager.Instance.data_Activities;
        //表格
        tableDatas = TableManager.Instance.TableOnlineRewards.Datas();
        timer = Time.realtimeSinceStartup;
        InitUIData();
    }

    private void InitUIData()
    {
        List<GameObject> itemList = Common.GetCanUseItemList(grid.gameObject);
        bool unDone = false;
        for (int i = 0; i < tableDatas.keyList.Count; i++)
        {
            int key = tableDatas.keyList[i];
            QH_Data_OnlineRewards tableData = tableDatas[key];
            Activity_ItemOnline uiData = CreateItemData(tableData);
            // Claimed rows get no cell. unDone becomes true as soon as any row remains to be
            // shown.
            if(uiData.state_Online == Activity_ItemOnline.CurState.AlreadyGet)
            {
                continue;
            }
            else
            {
                unDone = true;
            }

            QHUI_AwardItemOnline item = Common.GetNewItemObj<QHUI_AwardItemOnline>(itemList,grid.gameObject,copyItemObj);
            item.gameObject.name = string.Format("DayItem{0:D4}", i);
            if(uiData.state_Online == Activity_ItemOnline.CurState.CD)
            {
                // Only the current row in CD is bound to the per-second tick.
                UpdateCD = item.UpdateCD;
                startUpdate = true;
            }
            item.SetUIData(uiData);
            // Every cell is bound with data.tableId, the current reward id. OnGetAwardClick uses
            // that id for the row lookup and for the request.
            item.SetEvent(gameObject, "OnGetAwardClick", data.tableId);
        }

        Common.UnActiveUnuseItem(itemList);
        grid.RePosition();
        //有的时候grid更新的位置不对 需要修改下
        grid.parent.GetComponent<UIScrollView>().verticalScrollBar.value = 0;
        // The "all claimed" hint shows only when every row was skipped.
        hintLabel.gameObject.SetActive(!unDone);
        hintLabel.text = LanguageManager.GetValue("TimeGift_Txt_GetAll");
    }

    private Activity_ItemOnline CreateItemData(QH_Data_OnlineRewards tableData)
    {
        Activity_ItemOnline itemData = new Activity_ItemOnline();
        itemData.tableId = tableData.Id;
        itemData.desStr = String.Format(LanguageManager.GetValue(tableData.ActivityDes), tableData.OnlineTime);
        itemData.rewardList = tableData.Rewards;
        itemData.CdTimeStr = string.Empty;
        // For example, with data.tableId = 3, rows 1 and 2 are AlreadyGet, row 3 is CanGet or CD,
        // and rows 4 and up are NotGet.
        if (tableData.ID < data.tableId)
        {
            //已领取完的
            itemData.state_Online = Activity_ItemOnline.CurState.AlreadyGet;
        }
        else if(tableData.ID == data.tableId)
        {
            //没有领取的
            if (GetSpan() <= 0)
            {
                //可以领取 时间为0 表示

                itemData.state_Online = Activity_ItemOnline.CurState.CanGet;
            }
            else
            {
                //需要取倒计时
                itemData.state_Online = Activity_ItemOnline.CurState.CD;
                itemData.CdTimeStr = string.Format(LanguageManager.GetValue("Activity.TimeLeft2"), GameCommon.GetTimeFormat(GetSpan()));
            }
            // Raised only while classifying the current row.
            EventManager.DoShowActivityMark();
        }
        else if (tableData.ID > data.tableId)
        {
            //未领取下一个
            itemData.state_Online = Activity_ItemOnline.CurState.NotGet;
        }
        return itemData;
    }

    /// <summary>
    /// Returns the whole seconds from server time to data.time; Convert.ToInt64 rounds, so 90.4
    /// gives 90. Zero or negative values clamp to 0 and stop the tick.
    /// </summary>
    private long GetSpan()
    {
        DateTime serverTime = TimeUtils.GetServerDateTime();
        DateTime endTime = TimeUtils.GetDateTime(data.time.ToString());
        TimeSpan spanTime = endTime.Subtract(serverTime);
        long span = Convert.ToInt64(spanTime.TotalSeconds);
        if (span <= 0)
        {
            startUpdate = false;
            span = 0;
        }
        return span;
    }

    private void OnGetAwardClick(int id)
    {
        // The row is remembered before the request, so ShowToaster knows which rewards to show.
        // tableDatas must contain id.
        SetCurActivity(id);
        if(GameCommon.IsItemBagCellEnough())
        {
            GGameMsgProcess.Instance.RequestOnlineAward(id);
        }      
    }

    private void SetCurActivity(int id)
    {
        curTableData = tableDatas[id];
    }

    //在oen enable 将数据注册上去
    public override void OnEnable()
    {
        GGameMsgProcess.Instance.AddMsgNotify(441, OnReponseMsg);
    }

    public override void OnDisable()
    {
        GGameMsgProcess.Instance.DeleteMsgNotify(441, OnReponseMsg);
        mToaster.GetComponent<QHUI_ToasterManager>().Clear();
    }

    private void OnClickCloseBtn()
    {
        UIManager.Instance.CloseUIWindow(UITYPE.OnLineAward);
    }

    private void ShowToaster()
    {
        QHUI_ToasterManager toaster = mToaster.GetComponent<QHUI_ToasterManager>();
        // Each reward pair gets its own green toast.
        for (int i = 0; i < curTableData.Rewards.Count; i++)
        {
            Int2 data = curTableData.Rewards[i];
            QHList<Int2> getItems = new QHList<Int2>();
            Int2 getItem = new Int2(data.field1, data.field2);
            getItems.Add(getItem);
            //弹出toaster效果
            toaster.SetLabelColor(Color.green);
            toaster.AddGetItemToster(getItems);
        }
    }

    #region 消息回复
    public void OnReponseMsg(GTCPMessage msg)
    {
        NSMOnlineRewards msgAct = msg as NSMOnlineRewards;
        if (msgAct.msg.action == Sm_OnlineRewards.Action.GET_REWARD)
        {
            //请求获取物品
            if (DataManager.Instance.data_OnlineAward.complete)
            {
                UIManager.Instance.CloseUIWindow(UITYPE.OnLineAward);
                return;
            }
            //把所有的物品显示上去
            EventManager.DoRefreshActivityMark();
            Refresh();
            SoundManager.StaticPlaySE("Sound/SE/UISE_LingQuBaoXiang01");
            //弹出tost
            ShowToaster();
        }
    }
    #endregion

}
