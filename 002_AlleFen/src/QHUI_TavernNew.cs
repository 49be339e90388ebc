/*
 * Builds the tavern tab list and routes tab clicks to the QHUI_TavernInfo panel on mInfoContent.
 * Refresh walks data_Tavern.mFeastList, skips feasts whose ShowMinVipLevel is above the player's
 * VIP level, and gets or creates one QHUI_Tavern_ItemNew per feast id from tavernCopy, cached in
 * mTavernList under mGrid. The tab whose toggle is on is selected again through OnClickFeast,
 * which fills the detail panel and logs a TDAccount event. SM_TAVERN sync messages rebuild the
 * list. Drop replies open the gain window only when this window sent the request through
 * FeastOnce, which also stores requestData for that window.
 */
using UnityEngine;
using System.Collections.Generic;
using AlleFen;
using SendMsgSpace = soldaNia.mProject.gameServer.protos;

public class QHUI_TavernNew : UIBase
{
    public GameObject tavernCopy;

    public QH_Grid mGrid;

    public GameObject mInfoContent;

    #region 数据
    public SData_Building sData;
    #endregion

    /// <summary>
    /// Item scripts keyed by feast id. GetUIScript creates each entry once, and every Refresh
    /// reuses it.
    /// </summary>
    public QHDictionary<int, QHUI_Tavern_ItemNew> mTavernList = new QHDictionary<int, QHUI_Tavern_ItemNew>();
    /// <summary>
    /// Set only by FeastOnce and cleared by any SM_TAVERN reply. While it is set, OnClickFeast
    /// ignores tab clicks.
    /// </summary>
    protected bool isRequestServer;
    /// <summary>
    /// Feast row of the last FeastOnce request, passed to the gain window by OpenTavernGain.
    /// </summary>
    protected QH_Data_Feast requestData;
    public override void OnStart()
    {
        // Building key 6 is read only if present. Otherwise sData stays null, the list is not
        // built at start, and OnReceiveBuildinginfo does nothing.
        if(DataManager.Instance.data_buildings.buildingList.ContainsKey(6))
        {
            sData = DataManager.Instance.data_buildings.buildingList[6];
            RefreshLabel();
            Refresh();
        }
        
    }

    public override void OnEnable()
    {
        GGameMsgProcess.Instance.AddMsgNotify((int)GMessageDefine.MsgTypeGameServer.SM_BUILDINGS, OnReceiveBuildinginfo);
        GGameMsgProcess.Instance.AddMsgNotify((int)GMessageDefine.MsgTypeGameServer.SM_TAVERN, OnReceiveTavernInfo);

        GGameMsgProcess.Instance.AddMsgNotify((int)GMessageDefine.MsgTypeGameServer.SM_RESOURCE_POINT, OnReceivePlayerResource); 
        base.OnEnable();
    }

    public override void OnDisable()
    {
        GGameMsgProcess.Instance.DeleteMsgNotify((int)GMessageDefine.MsgTypeGameServer.SM_BUILDINGS, OnReceiveBuildinginfo);
        GGameMsgProcess.Instance.DeleteMsgNotify((int)GMessageDefine.MsgTypeGameServer.SM_TAVERN, OnReceiveTavernInfo);
        GGameMsgProcess.Instance.DeleteMsgNotify((int)GMessageDefine.MsgTypeGameServer.SM_RESOURCE_POINT, OnReceivePlayerResource);
        base.OnDisable();
    }

    #region 刷新

    public void SetData(SData_Building data)
    {
        sData = data;
        RefreshLabel();
        Refresh();
    }

    public void RefreshLabel()
    {
    }

    public void Fresh()
    {
        RefreshLabel();
        Refresh();
    }


    public override void Refresh()
    {
        #region 寻访
        QHDictionary<int, SData_Feast> Feastdata = DataManager.Instance.data_Tavern.mFeastList;

        // Walks keyList by index and passes the same Index to each item's SetData. Every key must
        // have a TableFeast row, or data.ShowMinVipLevel throws.
        for (int Index = 0; Index < Feastdata.Count; ++Index)
        {
            int id = Feastdata.keyList[Index];
            QH_Data_Feast data = TableManager.Instance.TableFeast.GetElement(id);

            // A feast above the player's VIP level is skipped without creating or updating its
            // item.
            if (DataManager.Instance.data_player.vipLevel < data.ShowMinVipLevel)
            {
                continue;
            }

            //这里先默认全部显示，不做等级判断
            {
                QHUI_Tavern_ItemNew feastUI = GetUIScript(id);

                UIToggle toggleValue = feastUI.gameObject.GetComponent<UIToggle>();

                feastUI.SetData(data, Index);

                SData_Feast sData = DataManager.Instance.data_Tavern.mFeastList[id];

                feastUI.FreshRedMatk(sData);

                // The item whose UIToggle is on is selected again, so the detail panel follows the
                // refreshed data. OnClickFeast returns early while a request is pending.
                if (toggleValue.value)
                {
                    OnClickFeast(id);
                }

                // The click event is re-bound with feastUI.id on each refresh; on creation
                // GetUIScript bound it with the dictionary key.
                feastUI.SetEvent(gameObject, "OnClickFeast", feastUI.id);
            }
        }

        // The grid is repositioned once, after all items have been set.
        mGrid.SetPosition();

        #endregion
    }

    public QHUI_Tavern_ItemNew GetUIScript(int id)
    {
        if (mTavernList.ContainsKey(id))
        { 
            return mTavernList[id];
        }
         
        // New items are cloned from tavernCopy and named with a two-digit id; for example, id 3
        // becomes Tavern_03.
        GameObject tavernItem = (GameObject)GameObject.Instantiate(tavernCopy);
        Common.AddChildToGameObject(mGrid.gameObject, tavernItem);
        tavernItem.name = ("Tavern_" + id.ToString().PadLeft(2, '0'));

        QHUI_Tavern_ItemNew script = tavernItem.GetComponent<QHUI_Tavern_ItemNew>();
        script.SetEvent(gameObject, "OnClickFeast", id);

        mTavernList.Add(id, script);
        return script;
    }
    #endregion

    #region 响应UI点击事件
    public void OnClickClose()
    {
        OnTween1();
    }

    private void OnTween1()
    {
        // Plays the scale tween backwards. When it finishes, EventDelegate finds CloseWindow by
        // name and runs it, which closes the window.
        TweenScale tween1 = GetComponent<TweenScale>();
        EventDelegate _Callback1 = new EventDelegate(this, "CloseWindow");
        tween1.PlayReverse();
        tween1.onFinished.Add(_Callback1);
    }

    private void CloseWindow()
    {
        UIManager.Instance.CloseUIWindow(UITYPE.TAVERN);
    }


    public void OnClickLevelUp()
    {
        if (UIManager.Instance.OpenUIWindow(UITYPE.BUILDINGLEVELUP, SHOW_EFFECT.NONE))
        {
            QHUI_CityBuildingLevelUp script = UIManager.Instance.GetWindowScript<QHUI_CityBuildingLevelUp>(UITYPE.BUILDINGLEVELUP);
            script.SetData(sData, UITYPE.TAVERN);
        }
    }

    public void OnClickFeast(int id)
    {
        if (isRequestServer)
        {
            return;
        }

        QH_Data_Feast feast = TableManager.Instance.TableFeast.GetElement(id);
        // Ids missing from TableFeast are ignored. Ids in the table but not in the player's feast
        // list show the VIP requirement from MinVipLevel instead.
        if (feast == null) { return; }

        if (!DataManager.Instance.data_Tavern.mFeastList.ContainsKey(id))
        {
            // 达成条件的描述
            UIManager.Instance.PushPrompt(string.Format(LanguageManager.GetValue("Tarven.Party_Lv03_VIPDesc"), feast.MinVipLevel));
            return;
        }
        if (NewPlayerGuideManager.Instance.isGuideOpen)
        {
            NotifyManager.instance.OnTrigger(NOTIYFY_TYPE.OnTrigerNerPlayerEvent, PlayerGuideType.OnclickFeast);  
        }
        
        // The ContainsKey check above ensures that QHUI_TavernInfo.SetData finds this id in
        // mFeastList.
        QHUI_TavernInfo info = mInfoContent.GetComponent<QHUI_TavernInfo>();
        info.SetData(id);
        
        #region TDAccount

        Dictionary<string, object> param = new Dictionary<string, object>();
        param.Add(TDAccount.APK_PLAYER_ID, DataManager.Instance.data_player.id);
        param.Add(TDAccount.APK_PLAYER_LEVEL, DataManager.Instance.data_player.level.ToString());
        param.Add(TDAccount.APK_VIP_LEVEL, DataManager.Instance.data_player.vipLevel.ToString());
        // The bag count for item id 2 is reduced to a range by GetVipMoneyRange before it is
        // logged.
        param.Add(TDAccount.APK_VIP_MONEY, TDAccount.GetVipMoneyRange(DataManager.Instance.data_itemBag.GetNormalItemNum(2)));

        // Only ids 1 to 4 log a tab event; any other id logs nothing.
        switch (id)
        {
            case 1:
                TDAccount.instance.onEvent(TDAccount.AID_CLICK_TAVERN_TAB1, param);
                break;
            case 2: 
                TDAccount.instance.onEvent(TDAccount.AID_CLICK_TAVERN_TAB2, param);
                break;
            case 3:
                TDAccount.instance.onEvent(TDAccount.AID_CLICK_TAVERN_TAB3, param);
                break;
            case 4:
                TDAccount.instance.onEvent(TDAccount.AID_CLICK_TAVERN_TAB4, param);
                break;
        }


        #endregion 
    }

    public void FeastOnce(QH_Data_Feast data)
    {
        if (DataManager.Instance.data_itemBag.IsFull())
        {
            UIManager.Instance.OpenUIWindow(UITYPE.MAINBAGFULL, SHOW_EFFECT.NONE);
            return;
        }
        Int2 nextCost = data.Price;

        // Feasts the player does not have are dropped without a prompt, after the bag-full check
        // has already run.
        if (!DataManager.Instance.data_Tavern.mFeastList.ContainsKey(data.Id))
        {
            return;
        }

        SData_Feast sdata = DataManager.Instance.data_Tavern.mFeastList[data.Id];
        
        // mFreeTime 0 waives the cost check, matching the free state that QHUI_TavernInfo shows.
        if (sdata.mFreeTime!=0&&nextCost.field2 > DataManager.Instance.data_itemBag.GetNormalItemNum(nextCost.field1))
        {
            GameCommon.PushPromptResourceNotEnough(nextCost.field1);
            return;
        }

        if (NewPlayerGuideManager.Instance.isGuideOpen)
        {
            NotifyManager.instance.OnTrigger(NOTIYFY_TYPE.OnTrigerNerPlayerEvent, PlayerGuideType.TavernGetOne);
        }
        
        isRequestServer = true;
        // requestData must be set before the reply arrives, because OpenTavernGain passes it to
        // the gain window.
        requestData = data;
        GGameMsgProcess.Instance.RequestFeastOnce(data.Id);
      
    }
    #endregion

    #region 接受服务器消息
    public void OnReceiveTavernInfo(GTCPMessage msg)
    {
        SendMsgSpace.NSMTavern Net = msg as SendMsgSpace.NSMTavern;
        if (Net.msg.action == SendMsgSpace.Sm_Tavern.Action.RESP_SYNC_ALL)
        {
            Refresh();
        }
        else if (Net.msg.action == SendMsgSpace.Sm_Tavern.Action.RESP_DROP)
        {
            // Drop replies open the gain window only when this window sent the request. Pulls sent
            // from QHUI_TavernInfo leave this flag clear and are skipped here.
            if (isRequestServer)
            {
                if (Net.msg.resultCode == 0)
                {
                    OpenTavernGain(TavernGain_Type.Once);
                }
            }
        }
        else if (Net.msg.action == SendMsgSpace.Sm_Tavern.Action.RESP_TEN_LOTTERY_DROP)
        {
            if (isRequestServer)
            {
                if (Net.msg.resultCode == 0)
                {
                    OpenTavernGain(TavernGain_Type.Ten);
                }
            }
        }
        isRequestServer = false;
    }

    /// <summary>
    /// 打开获取四星英雄卡片的界面
    /// </summary>
    public void OpenTavernGain(TavernGain_Type type)
    {
        // Returns when the gain window is already open, such as when the detail panel opened it
        // for the same reply.
        if(UIManager.Instance.IsOpen(UITYPE.TAVERNGAIN))
        {
            return;
        }

        if (UIManager.Instance.OpenUIWindow(UITYPE.TAVERNGAIN, SHOW_EFFECT.NONE))
        {
            QHUI_TavernGain script = UIManager.Instance.GetWindowScript<QHUI_TavernGain>(UITYPE.TAVERNGAIN);
            script.SetData(requestData, type);
        }
    }

    public void OnReceivePlayerResource(GTCPMessage msg)
    { 
        QHList<QHUI_Tavern_ItemNew> valueList = new QHList<QHUI_Tavern_ItemNew>(mTavernList.Values);
    }

    private void OnReceiveBuildinginfo(GTCPMessage msg)
    {
        if (sData == null)
        {
            return;
        }
        // Re-reads the building by its id, so that key must still exist in buildingList.
        sData = DataManager.Instance.data_buildings.buildingList[sData.id];
        Refresh();
        RefreshLabel();
    }
   
    #endregion
   
}
