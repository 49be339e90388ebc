/*
 * Lists the player's feasts as cloned rows in a grid and handles feast clicks. Single feasts are
 * requested directly, ten-draw feasts open an info window, and the JIU feast sends a ten-draw
 * request after checks. While enabled it listens for server messages: tavern sync refreshes the
 * list, drop responses open the gain window, resource changes refresh row costs, and building
 * updates reload the building. isRequestServer blocks new requests until the next tavern message,
 * and requestData carries the clicked row to the gain window.
 */
using System;
using UnityEngine;
using AlleFen;

public class QHUI_Tavern : UIBase
{

    public GameObject TavernCopy;
    /// <summary>
    /// Row scripts keyed by feast id; rows are created once and reused, and nothing here removes
    /// them.
    /// </summary>
    public QHDictionary<int, QHUI_Tavern_Item> mTavernList = new QHDictionary<int, QHUI_Tavern_Item>();

    public QH_Grid mGrid;
    public UIScrollBar scrollBar;
    /// <summary>
    /// Building data; OnStart reads building id 6 from the player's buildings when present.
    /// </summary>
    public SData_Building sData;

	// Use this for initialization
	public override void OnStart () {
        if (DataManager.Instance.data_buildings.buildingList.ContainsKey(6))
        {
            sData = DataManager.Instance.data_buildings.buildingList[6];
            RefreshLabel();
            Refresh();
        }
	}

    public override void OnEnable()
    {
        // Handlers are added on enable and removed on disable, so a hidden window gets no
        // messages.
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

    /// <summary>
    /// Set when a request is sent and cleared by the next SM_TAVERN message of any action; while
    /// set, feast clicks are ignored.
    /// </summary>
    protected bool isRequestServer = false;
    protected QH_Data_Feast requestData;
    public void SetData(SData_Building data)
    {
        sData = data;
        RefreshLabel();
        Refresh();
    }

    public void RefreshLabel()
    {
    }

    public override void Refresh()
    {
        QHDictionary<int, SData_Feast> feastList = DataManager.Instance.data_Tavern.mFeastList;
        scrollBar.value = 0.0f;
        for (int i = 0; i < feastList.Count; i++)
        {
            int id = feastList.keyList[i];
            QH_Data_Feast table = TableManager.Instance.TableFeast.GetElement(id);
            // Feasts above the player's VIP level are skipped, so no row is created or updated for
            // them.
            if (DataManager.Instance.data_player.vipLevel < table.ShowMinVipLevel)
                continue;
            QHUI_Tavern_Item tavern = GetUIScript(id);
            tavern.SetData(table);
        }
        mGrid.SetPosition();
    }

    /// <summary>
    /// Returns the existing row for the id or clones TavernCopy under the grid; the name is padded,
    /// e.g. id 3 gives "Tavern_03", and clicks reach OnClickFeast with the id.
    /// </summary>
    public QHUI_Tavern_Item GetUIScript(int id)
    {
        if (mTavernList.ContainsKey(id))
            return mTavernList[id];
        GameObject uiClone = GameObject.Instantiate(TavernCopy) as GameObject;
        Common.AddChildToGameObject(mGrid.gameObject, uiClone);
        uiClone.name = "Tavern_" + id.ToString().PadLeft(2, '0');
        QHUI_Tavern_Item script = uiClone.GetComponent<QHUI_Tavern_Item>();
        script.SetEvent(this.gameObject, "OnClickFeast", id);
        mTavernList.Add(id, script);

        return script;
    }

    public void OnClickClose()
    {
        UIManager.Instance.CloseUIWindow(UITYPE.TAVERN);
    }

    public void OnClickLevelUp()
    {
        if (UIManager.Instance.OpenUIWindow(UITYPE.BUILDINGLEVELUP, SHOW_EFFECT.NONE))
        {
            QHUI_CityBuildingLevelUp levelUpTemplate = UIManager.Instance.GetWindowScript<QHUI_CityBuildingLevelUp>(UITYPE.BUILDINGLEVELUP);
            levelUpTemplate.SetData(sData, UITYPE.TAVERN);
        }
    }

    public void OnClickFeast(int id)
    {
        if (isRequestServer)
        {
            return;
        }
        QH_Data_Feast feastTable = TableManager.Instance.TableFeast.GetElement(id);
        if (feastTable == null)
        {
            return;
        }
        // A feast in the table but not in the player's list is locked, and the prompt shows its
        // MinVipLevel.
        if (!DataManager.Instance.data_Tavern.mFeastList.ContainsKey(id))
        {
            UIManager.Instance.PushPrompt(string.Format(LanguageManager.GetValue("Tarven.Party_Lv03_VIPDesc"), feastTable.MinVipLevel));
            return;
        }
        // Ten-draw feasts other than JIU open the info window; all others go to FeastOnce.
        if (feastTable.IsCanTenLottery == 1)
        {
            if (id != (int)FEAST_TYPE_ENUM.JIU && UIManager.Instance.OpenUIWindow(UITYPE.TAVERNINFO, SHOW_EFFECT.NONE))
            {
                QHUI_TavernInfo tavernInfoScript = UIManager.Instance.GetWindowScript<QHUI_TavernInfo>(UITYPE.TAVERNINFO);
                tavernInfoScript.SetData(id);
            }
        }
        else
        {
            FeastOnce(feastTable);
        }
        // JIU also needs the lifelong flag, free room in both bags, and at least field2 of item
        // field1 from TenLotteryPrice.
        if (id == (int)FEAST_TYPE_ENUM.JIU)
        {
            SData_LifeLong lifeLong = DataManager.Instance.data_LifeLong;
            if (!lifeLong.hasLifeLong)
            {
                UIManager.Instance.PushPrompt(LanguageManager.GetValue("LifeLong.Tens_Prompt"));
                return;
            }
            if (DataManager.Instance.data_itemBag.IsFull())
            {
                UIManager.Instance.OpenUIWindow(UITYPE.MAINBAGFULL, SHOW_EFFECT.NONE);
                return;
            }
            if(DataManager.Instance.data_itemBag.IsLieutenanFull())
            {
                UIManager.Instance.PushPrompt(LanguageManager.GetValue("Hero.Helper_BagFull"));
                return;
            }
            Int2 Items = feastTable.TenLotteryPrice;
            if (Items.field2 > DataManager.Instance.data_itemBag.GetNormalItemNum(Items.field1))
            {
                GameCommon.PushPromptResourceNotEnough(Items.field1);
                return;
            }
            // If FeastOnce above already sent a request, no ten-draw request follows.
            if (isRequestServer)
            {
                return;
            }
            isRequestServer = true;
            requestData = feastTable;
            GGameMsgProcess.Instance.RequestFeastTen(feastTable.Id);
        }
    }

    public void FeastOnce(QH_Data_Feast data)
    {
        if (DataManager.Instance.data_itemBag.IsFull())
        {
            UIManager.Instance.OpenUIWindow(UITYPE.MAINBAGFULL, SHOW_EFFECT.NONE);
            return;
        }
        Int2 Items = data.Price;
        if (!DataManager.Instance.data_Tavern.mFeastList.ContainsKey(data.Id))
        {
            return;
        }
        SData_Feast feast = DataManager.Instance.data_Tavern.mFeastList[data.Id];

        // The price is checked only when mFreeTime is non-zero; when it is zero, the request goes
        // out whatever the item count.
        if (feast.mFreeTime != 0 && Items.field2 > DataManager.Instance.data_itemBag.GetNormalItemNum(Items.field1))
        {
            GameCommon.PushPromptResourceNotEnough(Items.field1);
            return;
        }
        if (NewPlayerGuideManager.Instance.isGuideOpen)
        {
            NotifyManager.instance.OnTrigger(NOTIYFY_TYPE.OnTrigerNerPlayerEvent, PlayerGuideType.TavernGetOne);
        }

        isRequestServer = true;
        requestData = data;
        GGameMsgProcess.Instance.RequestFeastOnce(data.Id);
    }

    /// <summary>
    /// A drop response opens the gain window only when it succeeds with resultCode 0 and a request
    /// from here is pending; any tavern message then clears the pending flag.
    /// </summary>
    public void OnReceiveTavernInfo(GTCPMessage msg)
    {
        soldaNia.mProject.gameServer.protos.NSMTavern _msg = msg as soldaNia.mProject.gameServer.protos.NSMTavern;
        if (_msg.msg.action == soldaNia.mProject.gameServer.protos.Sm_Tavern.Action.RESP_SYNC_ALL)
        {
            Refresh();
        }
        if (_msg.msg.action == soldaNia.mProject.gameServer.protos.Sm_Tavern.Action.RESP_DROP && isRequestServer && _msg.msg.resultCode == 0)
        {
            OpenTavernGain(TavernGain_Type.Once);
        }
        if (_msg.msg.action == soldaNia.mProject.gameServer.protos.Sm_Tavern.Action.RESP_TEN_LOTTERY_DROP && isRequestServer && _msg.msg.resultCode == 0)
        {
            OpenTavernGain(TavernGain_Type.Ten);
        }
        isRequestServer = false;
    }

    public void OpenTavernGain(TavernGain_Type type)
    {
        // If the gain window is already open, its own SM_TAVERN handler rebuilds its results
        // instead.
        if (UIManager.Instance.IsOpen(UITYPE.TAVERNGAIN))
            return;
        if (UIManager.Instance.OpenUIWindow(UITYPE.TAVERNGAIN, SHOW_EFFECT.NONE))
        {
            QHUI_TavernGain tavernGainScript = UIManager.Instance.GetWindowScript<QHUI_TavernGain>(UITYPE.TAVERNGAIN);
            tavernGainScript.SetData(requestData, type);
        }
    }

    public void OnReceivePlayerResource(GTCPMessage msg)
    {
        // Tells each row to refresh its cost after a resource change.
        QHList<QHUI_Tavern_Item> mItem = new QHList<QHUI_Tavern_Item>(mTavernList.Values);
        for (int i = 0; i < mItem.Count; i++)
        {
            mItem[i].RefreshCost();
        }
    }

    void OnReceiveBuildinginfo(GTCPMessage msg)
    {
        if (sData == null)
        {
            return;
        }
        // Reloads the same building id from the player's data before refreshing.
        sData = DataManager.Instance.data_buildings.buildingList[sData.id];
        Refresh();
        RefreshLabel();
    }
}
