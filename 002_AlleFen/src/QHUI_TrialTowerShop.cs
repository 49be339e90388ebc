/*
 * Shows the trial tower points shop: a scrollable list of goods built from the market info in
 * DataManager, a detail panel for the selected good, and buy and restock buttons. Refresh (run
 * from OnStart) and UpdateData rebuild the list. When each list item is filled it calls back
 * HideShowBuyZone, and when clicked it sends OnClickGoodItem by SendMessage, which moves the
 * selection and refills the detail panel. The selected good in goodData is shared by the detail
 * panel, the price color and the buy request. Update polls every ten seconds to update the restock
 * hint, or to ask the server for new goods once the refresh time has passed.
 */
#region

using System;
using soldaNia.mProject.gameServer.protos;
using AlleFen;
using UnityEngine;

#endregion

/// <summary>
/// 试练塔积分商店
/// </summary>
public class QHUI_TrialTowerShop : UIBase
{
    public UILabel titleLabel;

    public GameObject ui_ItemObj;
    public UILabel nameLabel;
    public UILabel introducelabel;
    public UILabel levelLabel;
    public UILabel qualityLabel;
    public UILabel attributeLabel1;
    public UILabel attributeLabel2;
    public UILabel costScoreLabel;
    public UILabel hintLabel;
    public UILabel buyBtnLabel;
    public UILabel refreshBtnLabel;

    public QH_Grid grid;
    public GameObject copyItem;

    public GameObject buyZoneObj;

    /// <summary>
    /// Market snapshot read from DataManager in Refresh and UpdateData only; the list, prices and
    /// refresh time all come from it.
    /// </summary>
    private SData_TrialTower_Market trialTowerMarkInfo;
    private Sm_TrialTower_Goods goodData;

    /// <summary>
    /// Holds the goods' own idx value, not a list position; Refresh resets it to 0.
    /// </summary>
    private int curIdx;

    /// <summary>
    /// List items keyed by goods idx, rebuilt together with the grid children in InitGoodsList.
    /// </summary>
    private QHDictionary<int, QHUI_TrialTowerShop_GoodsItem> goodsItemDics = new QHDictionary<int, QHUI_TrialTowerShop_GoodsItem>();

    #region Unity lifecycle

    /// <summary>
    /// Tick start for the ten-second poll below, read when the screen starts.
    /// </summary>
    private float timer = 0f;

    public void Update()
    {
        // realtimeSinceStartup keeps the poll at its pace even when Time.timeScale changes.
        if (Time.realtimeSinceStartup - timer >= 10f)   //10s刷新一次
        {
            timer = Time.realtimeSinceStartup;
            UpdateRefresh();
        }
    }

    private void UpdateRefresh()
    {
        // A negative span means the refresh time is already past. Example: refresh time 12:00:00
        // and server time 12:00:05 give -5, so new goods are requested. trialTowerMarkInfo only
        // changes in Refresh or UpdateData, so the request repeats on each ten-second poll until
        // one of them loads a later time.
        if (GetSpan() < 0)
        {
            //在刷新界面时间到时，向服务器请求一次新数据
            QHUICtr_TrialTower.Instance.RequestSyncGoods();
        }
        else
        {
            // The hint wording depends on whether the refresh time falls on the same day of the
            // month as the server time; both forms show it as an hour string.
            if (RuleTimeIsToday())
            {
                hintLabel.text = string.Format(LanguageManager.GetValue("Pvp.Shop_StockTime"), GameCommon.GetHourTimeFormat(GetNextRefreshTime()));
            }
            else
            {
                hintLabel.text = string.Format(LanguageManager.GetValue("Pvp.Shop_TommorrowStockTime"), GameCommon.GetHourTimeFormat(GetNextRefreshTime()));

            }
        }
    }

    /// <summary>
    /// Seconds from server now to the refresh time, converted to an int by Convert.ToInt32.
    /// </summary>
    private int GetSpan()
    {
        DateTime curTime = TimeUtils.GetServerDateTime();
        TimeSpan ts = GetNextRefreshTime().Subtract(curTime);
        return Convert.ToInt32(ts.TotalSeconds);
    }

    private bool RuleTimeIsToday()
    {
        return GetNextRefreshTime().Day == TimeUtils.GetServerDateTime().Day ? true : false;
    }

    /// <summary>
    /// The time used as the refresh point is the market's lastRefreshTime, passed as a string to
    /// TimeUtils.GetDateTime.
    /// </summary>
    private DateTime GetNextRefreshTime()
    {
        long lastRefreshTime = trialTowerMarkInfo.lastRefreshTime;
        DateTime dateTime = TimeUtils.GetDateTime(lastRefreshTime.ToString());
        return dateTime;
    }

    #endregion

    #region UIBase callback

    public override void OnStart()
    {
        // Localized title and button text is set only the first time the window starts.
        if (!isUIInitialized)
        {
            titleLabel.text = LanguageManager.GetValue("Pvp.Main_Shop_Button");

            buyBtnLabel.text = LanguageManager.GetValue("Common.Button_Buy");
            refreshBtnLabel.text = LanguageManager.GetValue("Market.Button_InstantRestock");
        }

        base.OnStart();
        // Restarts the poll so the first timed check comes ten seconds after opening; Refresh
        // below already updates the hint once.
        timer = Time.realtimeSinceStartup;

        Refresh();
    }

	#endregion

	public override void Refresh()
	{
		trialTowerMarkInfo = DataManager.Instance.data_TrialTower.marketInfo;
		// Without market info nothing is rebuilt and the previous list stays.
		if (trialTowerMarkInfo == null)
		{
			return;
		}
		InitGoodsList();

        // Scrolls back to the top and selects the good with idx 0; if no good has idx 0, the
        // detail panel keeps its old content.
        grid.parent.GetComponent<UIScrollView>().verticalScrollBar.value = 0f;
        curIdx = 0;
        InitGoodsIntroduce (GetTrialTowerGoods(curIdx));
        // Selecting after InitGoodsList matters: each item's SetData left the buy zone matching
        // the last item built, and this sets it for the selected one.
        OnClickGoodItem(curIdx);

        UpdateRefresh();
    }

    /// <summary>
    /// Reloads after a server update but reuses goodData instead of looking the good up again by
    /// curIdx, and does not reset the scroll position or call OnClickGoodItem.
    /// </summary>
    public void UpdateData()
    {
        trialTowerMarkInfo = DataManager.Instance.data_TrialTower.marketInfo;

        InitGoodsList();
        InitGoodsIntroduce(goodData);
        UpdateRefresh();
    }

    private void InitGoodsList()
    {
        Common.ClearChild(grid.gameObject);

        goodsItemDics.Clear();
        for (int i = 0; i < trialTowerMarkInfo.trialTowerGoods.Count; i++)
        {
            Sm_TrialTower_Goods goods = trialTowerMarkInfo.trialTowerGoods[i];
            GameObject obj = (GameObject)Instantiate(copyItem);
            // The object is named by idx padded to four digits, e.g. idx 7 gives 0007.
            obj.name = string.Format("{0:D4}", goods.idx);
            Common.AddChildToGameObject(grid.gameObject, obj);

            QHUI_TrialTowerShop_GoodsItem item = obj.GetComponent<QHUI_TrialTowerShop_GoodsItem>();
            item.SetData(goods, HideShowBuyZone);
            // When clicked, the item sends OnClickGoodItem to this window with goods.idx as the
            // argument.
            item.SetEvent(gameObject, "OnClickGoodItem", goods.idx);

            goodsItemDics.Add(goods.idx, item);
        }

        grid.SetPosition();
    }

    /// <summary>
    /// Handed to every list item and also called from OnClickGoodItem; shows the buy area only for
    /// goods not yet bought.
    /// </summary>
    private void HideShowBuyZone(bool state)
    {
        buyZoneObj.SetActive(state);
    }

    private void InitGoodsIntroduce(Sm_TrialTower_Goods goods)
    {
        if(goods == null)
        {
            return;
        }

        // goodData is the shared selection read by ChangeColor, IsEnoughResPoint_Exchange and
        // OnClickBuyItem.
        goodData = goods;
        
        ItemBase item = new ItemBase(goodData.id);
        if(item == null)
        {
            return;
        }

        QHUI_Item qhUIItem = ui_ItemObj.GetComponent<QHUI_Item>();
        if (qhUIItem != null)
        {
            qhUIItem.SetData(item, ItemUI_Type.Type_Simple);
        }

        nameLabel.text = LanguageManager.GetValue(item.Name);
        introducelabel.text = LanguageManager.GetValue(item.Descripe);
        // The level line is always filled with 1.
        levelLabel.text = string.Format(LanguageManager.GetValue("Common.Item_Level"), 1);
        qualityLabel.text = string.Format(LanguageManager.GetValue("Common.Item_Grade"), item.Quality.ToString());

        // The price is computed by QHUICtr_TrialTower from the item id, the good's idx and the
        // market's goodBzId, the same call the affordability check uses.
        costScoreLabel.text = QHUICtr_TrialTower.GetTowerMarketPrice(goodData.id, goodData.idx, trialTowerMarkInfo.goodBzId).ToString();

        //修改积分不够的字体颜色
        ChangeColor();

        // Both attribute lines are hidden first, so a good with fewer attributes, or one that is
        // neither equipment nor antique, shows no lines left over from a previous selection.
        attributeLabel1.gameObject.SetActive(false);
        attributeLabel2.gameObject.SetActive(false);

        // Equipment shows up to its first two base attributes. Each Int2's field1 picks the
        // attribute type whose language key names it, and GameCommon.GetAttrValueStr formats the
        // value; NGUI color tags give the name and the value different colors.
        if (item.mTableType == ITEM_TABLE_TYPE.EQUIPMENT)
        {
            QH_Data_ItemTemplate_Equipment eqipItem = (QH_Data_ItemTemplate_Equipment)item.mTableData;
            if (eqipItem != null && eqipItem.BaseAttrs.Count >= 1)
            {
                attributeLabel1.gameObject.SetActive(true);

                Int2 first = eqipItem.BaseAttrs[0];

                string firstKey = TableManager.Instance.TableHeroAttrType.GetElement(first.field1).LanguageKey;

                string firstValue = GameCommon.GetAttrValueStr(first);

                attributeLabel1.text = "[9c856c]" + LanguageManager.GetValue(firstKey) + ":[-][fdf8cf]" + firstValue + "[-]";
            }

            if (eqipItem != null && eqipItem.BaseAttrs.Count >= 2)
            {
                attributeLabel2.gameObject.SetActive(true);

                Int2 second = eqipItem.BaseAttrs[1];

                string secondKey = TableManager.Instance.TableHeroAttrType.GetElement(second.field1).LanguageKey;

                string secondValue = GameCommon.GetAttrValueStr(second);

                attributeLabel2.text = "[9c856c]" + LanguageManager.GetValue(secondKey) + ":[-][fdf8cf]" + secondValue + "[-]";
            }
        }
        // Antique items fill the same two lines the same way from their own BaseAttrs.
        if (item.mTableType == ITEM_TABLE_TYPE.ANTIQUE)
        {
            QH_Data_ItemTemplate_Antique eqipItem = (QH_Data_ItemTemplate_Antique)item.mTableData;
            if (eqipItem != null && eqipItem.BaseAttrs.Count >= 1)
            {
                attributeLabel1.gameObject.SetActive(true);

                Int2 first = eqipItem.BaseAttrs[0];

                string firstKey = TableManager.Instance.TableHeroAttrType.GetElement(first.field1).LanguageKey;

                string firstValue = GameCommon.GetAttrValueStr(first);

                attributeLabel1.text = "[9c856c]" + LanguageManager.GetValue(firstKey) + ":[-][fdf8cf]" + firstValue + "[-]";
            }

            if (eqipItem != null && eqipItem.BaseAttrs.Count >= 2)
            {
                attributeLabel2.gameObject.SetActive(true);

                Int2 second = eqipItem.BaseAttrs[1];

                string secondKey = TableManager.Instance.TableHeroAttrType.GetElement(second.field1).LanguageKey;

                string secondValue = GameCommon.GetAttrValueStr(second);

                attributeLabel2.text = "[9c856c]" + LanguageManager.GetValue(secondKey) + ":[-][fdf8cf]" + secondValue + "[-]";
            }
        }
    }
    
    /// <summary>
    /// Colors the price red when the player holds fewer points than it costs; it also runs on
    /// OnNoticeResPointChange while the window is enabled.
    /// </summary>
    private void ChangeColor()
    {
        if (!IsEnoughResPoint_Exchange())
        {
            costScoreLabel.color = Color.red;
        }
        else
        {
            costScoreLabel.color = new Color(1f, 1f, 0.8f);
        }
    }

    private void OnClickGoodItem(int idx)
    {
        curIdx = idx;

        // Marks only the matching item as selected, and the buy zone follows that item's bought
        // state.
        foreach (var keyidx in goodsItemDics.keyList)
        {
            if (keyidx == curIdx)
            {
                goodsItemDics[keyidx].SetSelectState(true);
                HideShowBuyZone(!goodsItemDics[keyidx].GetHasBuyState());
            }
            else
            {
                goodsItemDics[keyidx].SetSelectState(false);
            }
        }

        InitGoodsIntroduce(GetTrialTowerGoods(curIdx));
    }

    /// <summary>
    /// Linear search by goods idx; returns null when no good has that idx.
    /// </summary>
    private Sm_TrialTower_Goods GetTrialTowerGoods(int idx)
    {
        for(int i = 0; i < trialTowerMarkInfo.trialTowerGoods.Count; i++)
        {
            Sm_TrialTower_Goods goods = trialTowerMarkInfo.trialTowerGoods[i];
            if(goods.idx == idx)
            {
                return goods;
            }
        }

        return null;
    }

    /// <summary>
    /// Checks points first, then bag space, and only then asks the server to exchange the selected
    /// good.
    /// </summary>
    public void OnClickBuyItem()
    {
        if (!IsEnoughResPoint_Exchange())
        {
            UIManager.Instance.PushPrompt(LanguageManager.GetValue("Tower.Shop_NoTowerCoin"));
            return;
        }

        //此处需要检测背包是否满
        if (!GameCommon.IsItemBagCellEnough())
        {
            return;
        }

        QHUICtr_TrialTower.Instance.RequestPointExchange(goodData);
    }

    bool IsEnoughResPoint_Exchange()
    {
        // Compares the player's amount of resource 102 with the selected good's price; an equal
        // amount counts as enough.
        long ownCount = DataManager.Instance.data_playerResource.GetResourceNum(102);
        int needCost = QHUICtr_TrialTower.GetTowerMarketPrice(goodData.id, goodData.idx, trialTowerMarkInfo.goodBzId);
        if (ownCount < needCost)
        {
            return false;
        }

        return true;
    }

    public void OnClickRefreshBtn()
    {
        OpenBuyWindow ();
    }

    void OpenBuyWindow()
    {
        // Restock settings come from the first row of the trial tower market table.
        QH_Data_TrialTowerMarket trialTowerMarket = TableManager.Instance.TableTrialTowerMarket.GetElement(1);
        int nBoughtTimes = trialTowerMarkInfo.hasRefreshTimes;//今日已购买次数

        int curVIP = DataManager.Instance.data_player.vipLevel;

        // VIP levels past the table are clamped to its last entry, e.g. 5 entries and VIP 7 read
        // entry 4.
        if((curVIP >= trialTowerMarket.DailyRestockMaxCount.Count))
        {
            curVIP = trialTowerMarket.DailyRestockMaxCount.Count - 1;
        }

        int maxRestockCount = trialTowerMarket.DailyRestockMaxCount[curVIP];

        int canBuyTimes = maxRestockCount - nBoughtTimes;

        // With no restocks left today, the VIP recharge prompt is shown instead of the confirm
        // window.
        if (canBuyTimes == 0)
        {
            GameCommon.PushPromptRechargeVip(canBuyTimes);
            return;
        }

        // The restock price is indexed by how many restocks were bought today, clamped to the last
        // price, e.g. 3 prices and 5 bought use the third.
        if(nBoughtTimes >= trialTowerMarket.RestockConsume.Count)
        {
            nBoughtTimes = trialTowerMarket.RestockConsume.Count - 1;
        }

        int price = trialTowerMarket.RestockConsume[nBoughtTimes];

        string messageInfo = string.Format(LanguageManager.GetValue("Tower.Shop_Stock_Prompt"), price, canBuyTimes);

        //新的确认购买弹窗
        SecondConfirmData.ButtonData btnData = new SecondConfirmData.ButtonData(RESOURCE_TYPE.TRIALPOINT, string.Empty, price, OnButtonNotice, price);

        SecondConfirmData data = new SecondConfirmData(LanguageManager.GetValue("Common.BagFull_Title"), messageInfo, btnData);

        UIManager.Instance.OpenSecondConfirmWindow(data, SHOW_EFFECT.NONE);
    }

    bool IsEnoughTowerPoint_Refresh(int needCost)
    {
        if (DataManager.Instance.data_playerResource.GetResourceNum(102) < needCost)
        {
            UIManager.Instance.PushPrompt(LanguageManager.GetValue("Tower.Shop_NoTowerCoin"));
            return false;
        }

        return true;
    }

    /// <summary>
    /// Runs when the restock is confirmed. It checks the player's points against the price again
    /// and sends the restock request only if they suffice.
    /// </summary>
    public void OnButtonNotice(params object[] objs)
    {
        if(objs == null || objs.Length < 1)
        {
            return;
        }

        // The argument is cast straight to int, so it must be a boxed int.
        int needCost = (int)objs[0];

        if (!IsEnoughTowerPoint_Refresh(needCost))
        {
            return;
        }

        QHUICtr_TrialTower.Instance.RequestRefreshGoods();
    }

    //点击返回按钮
    public void OnClickCloseBtn()
    {
        UIManager.Instance.CloseUIWindow(UITYPE.TRIALTOWERSHOP);
    }


    #region EventManager


    /// <summary>
    /// Paired with OnDisable so a hidden window stops reacting to point changes.
    /// </summary>
    public override void OnEnable()
    {
        EventManager.Instance.OnNoticeResPointChange += ChangeColor;
    }
    public override void OnDisable()
    {
        EventManager.Instance.OnNoticeResPointChange -= ChangeColor;
    }

    #endregion
}
