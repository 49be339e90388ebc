/*
 * Drives the mystery shop window. It builds one cell for each goods entry held by
 * QHUICtrl_MysteryShop.Instance, shows the details and price of the selected entry, and sends buy
 * and refresh requests through GGameMsgProcess. OnStart asks the server for data and immediately
 * draws whatever is cached; UpdateData redraws once new data is in the controller. curIdx,
 * goodData and goodsItemDics are shared state: InitGoodsList rebuilds the cells and the
 * dictionary, and OnClickGoodItem marks the selected cell and sets goodData through
 * InitGoodsIntroduce. The price checks then read goodData. Buying and refreshing both spend the
 * JIANGHUN_POINT resource, and a refresh first opens a confirm window whose button calls back into
 * OnButtonNotice.
 */
using UnityEngine;
using AlleFen;
using soldaNia.mProject.gameServer.protos;

public class QHUI_MysteryShop : UIBase
{
    #region member variable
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
    /// Controller snapshot holding the goods list, refresh count, last refresh time and goodBzId.
    /// It is reassigned from QHUICtrl_MysteryShop.Instance on every Refresh and UpdateData.
    /// </summary>
    private QHUICtrl_MysteryShop mysteryMarkInfo;
    /// <summary>
    /// Goods shown in the detail panel. Only InitGoodsIntroduce sets it, and the price checks read
    /// it, so ChangeColor and OnClickBuyItem rely on a selection having been drawn first.
    /// </summary>
    private Sm_MysteryMarketGoods goodData;
    /// <summary>
    /// The idx of the selected goods, not a list position. It starts at 0 and survives UpdateData,
    /// so the same goods stays selected after a reload.
    /// </summary>
    private int curIdx;
    public UILabel consumeLabel;
    /// <summary>
    /// Cell components keyed by goods idx. InitGoodsList rebuilds them together with the grid
    /// children, and OnClickGoodItem walks them to set the selection marks.
    /// </summary>
    private QHDictionary<int, QHUI_MysteryShopItem> goodsItemDics = new QHDictionary<int, QHUI_MysteryShopItem>();
    private float timer = Time.realtimeSinceStartup;
    #endregion

    #region UI member variable set
    #endregion

    #region system function
    public void Update()
    {
        // Restarts timer once at least one second of real time has passed; realtimeSinceStartup
        // ignores the time scale.
        if (Time.realtimeSinceStartup - timer >= 1.0f)
        {
            timer = Time.realtimeSinceStartup;
        }
    } 

    /// <summary>
    /// Fills hintLabel with the refresh time formatted by GetHourTimeFormat. RuleTimeIsToday
    /// compares only the day of the month, so the next-day text is chosen when that day differs
    /// from the server's day, e.g. the 3rd against the 4th.
    /// </summary>
    void UpdateRefresh()
    {
        if (!RuleTimeIsToday())
            hintLabel.text = string.Format(LanguageManager.GetValue("MythicalAnimals.HeroResolve_NextDay"), GameCommon.GetHourTimeFormat(GetNextRefreshTime()));
        else
            hintLabel.text = string.Format(LanguageManager.GetValue("MythicalAnimals.HeroResolve_Next"), GameCommon.GetHourTimeFormat(GetNextRefreshTime()));
    } 

    int GetSpan()
    {
        System.DateTime dtNow = TimeUtils.GetServerDateTime();
        // Seconds from the server's current time to GetNextRefreshTime. The result is negative
        // when that time has passed, and Convert.ToInt32 rounds any fractional seconds to the
        // nearest whole number.
        System.TimeSpan toNow = GetNextRefreshTime().Subtract(dtNow);
        return System.Convert.ToInt32(toNow.TotalSeconds);
    }
    bool RuleTimeIsToday()
    {
        if (GetNextRefreshTime().Day == TimeUtils.GetServerDateTime().Day)
            return true;
        else
            return false;
    }
    System.DateTime GetNextRefreshTime()
    {
        // The value is the controller's lastRefreshTime, turned into text and parsed by
        // TimeUtils.GetDateTime.
        long lastRefresh = mysteryMarkInfo.lastRefreshTime;
        System.DateTime lastRefreshTime = TimeUtils.GetDateTime(lastRefresh.ToString());
        return lastRefreshTime;
    }
    public override void OnStart()
    {
        // The request goes out before drawing, so the first Refresh shows cached data and
        // UpdateData repaints later.
        GGameMsgProcess.Instance.RequestMysteryShopInfo();
        // Title and button texts are set only while the base class has not yet marked the UI as
        // initialized.
        if (!isUIInitialized)
        {
            titleLabel.text = LanguageManager.GetValue("MythicalAnimals.HeroResolve_MarketTitle");
            buyBtnLabel.text = LanguageManager.GetValue("Common.Button_Buy");
            refreshBtnLabel.text = LanguageManager.GetValue("Market.Button_InstantRestock");
        }
        base.OnStart();
        Refresh();
    }

    public override void Refresh()
    {
        mysteryMarkInfo = QHUICtrl_MysteryShop.Instance;
        // Without a controller instance nothing is redrawn, and the previous cells stay as they
        // were.
        if (mysteryMarkInfo == null)
        {
            return;
        }
        InitGoodsList();
        // If no goods has an idx equal to curIdx, GetPvpGoods returns null and the detail panel
        // keeps its old content.
        InitGoodsIntroduce(GetPvpGoods(curIdx));
        OnClickGoodItem(curIdx);
    }
    //用于请求数据之后更新
    public void UpdateData()
    {
        mysteryMarkInfo = QHUICtrl_MysteryShop.Instance;
        InitGoodsList();
        // Looks the selected goods up again by curIdx so the detail panel shows the updated data.
        OnClickGoodItem(curIdx);
    }
    //初始化每个Item
    private void InitGoodsList()
    {
        // Old cells are destroyed and the dictionary is cleared first, so entries from an earlier
        // list cannot linger.
        Common.ClearChild(grid.gameObject);
        goodsItemDics.Clear();

        for (int i = 0; i < mysteryMarkInfo.mysteryGoods.Count; i++)
        {
            Sm_MysteryMarketGoods goodsPojo = mysteryMarkInfo.mysteryGoods[i];
            GameObject goodsItemGO = Instantiate(copyItem) as GameObject;
            // Each cell is named after its idx, zero-padded to four digits; for example, idx 7
            // becomes 0007.
            goodsItemGO.name = string.Format("{0:D4}", goodsPojo.idx);
            Common.AddChildToGameObject(grid.gameObject, goodsItemGO);
            QHUI_MysteryShopItem goodsItem = goodsItemGO.GetComponent<QHUI_MysteryShopItem>();
            // Each cell receives HideShowBuyZone, so a cell can show or hide this window's buy
            // area.
            goodsItem.SetData(goodsPojo, HideShowBuyZone);
            // The click handler is named by a string, so renaming OnClickGoodItem means changing
            // this text as well. The goods idx is passed as the handler's argument.
            goodsItem.SetEvent(gameObject, "OnClickGoodItem", goodsPojo.idx);
            goodsItemDics.Add(goodsPojo.idx, goodsItem);
        }
        grid.SetPosition();
    }
    private void HideShowBuyZone(bool state)
    {
        buyZoneObj.SetActive(state);
    }
    private void InitGoodsIntroduce(Sm_MysteryMarketGoods goods)
    {
        if (goods == null)
            return;
        goodData = goods;
        ItemBase itemDetail = new ItemBase(goodData.id);
        if (itemDetail == null)
            return;
        QHUI_Item icon = ui_ItemObj.GetComponent<QHUI_Item>();
        if (icon != null)
        {
            icon.SetData(itemDetail, ItemUI_Type.Type_Simple);
        }

        // Row 1 of the market config holds the restock cost table. The refresh count is clamped to
        // the table's last entry; for example, costs [10,20,50] with 5 refreshes done show 50.
        QH_Data_MythicalAnimalsMarket marketConfigData = TableManager.Instance.TableMarketConfig.GetElement(1);
        int refreshTimes = mysteryMarkInfo.hasRefreshTimes;
        if (refreshTimes >= marketConfigData.RestockConsume.Count)
        {
            refreshTimes = marketConfigData.RestockConsume.Count - 1;
        }
        consumeLabel.text = marketConfigData.RestockConsume[refreshTimes].ToString();
        nameLabel.text = LanguageManager.GetValue(itemDetail.Name);
        introducelabel.text = LanguageManager.GetValue(itemDetail.Descripe);
        levelLabel.text = string.Format(LanguageManager.GetValue("Common.Item_Level"), 1); ;
        qualityLabel.text = string.Format(LanguageManager.GetValue("Common.Item_Grade"), itemDetail.Quality.ToString());
        // The price is looked up from goodBzId, the goods id and its count.
        // IsEnoughPvpPoint_Exchange makes the same call, so the shown price and the checked price
        // match.
        costScoreLabel.text= GameCommon.GetMysterMarketPrice(mysteryMarkInfo.goodBzId, goodData.id, goodData.count).ToString();
        ChangeColor();
        // Both attribute labels are hidden first and turned back on only for the base attributes
        // present. A goods with one attribute therefore hides the second label left over from an
        // earlier selection.
        attributeLabel1.gameObject.SetActive(false);
        attributeLabel2.gameObject.SetActive(false);
        // Only equipment and antique items show attributes. Their first two BaseAttrs entries fill
        // the two labels, each with a colour-tagged name and value.
        if (itemDetail.mTableType == ITEM_TABLE_TYPE.EQUIPMENT)
        {
            QH_Data_ItemTemplate_Equipment equipmentData = (QH_Data_ItemTemplate_Equipment)itemDetail.mTableData;
            if (equipmentData != null && equipmentData.BaseAttrs.Count >= 1)
            {
                attributeLabel1.gameObject.SetActive(true);
                Int2 attributeInfo = equipmentData.BaseAttrs[0];
                string typeName = TableManager.Instance.TableHeroAttrType.GetElement(attributeInfo.field1).LanguageKey;
                string typeValue = GameCommon.GetAttrValueStr(attributeInfo);
                attributeLabel1.text = "[9c856c]" + LanguageManager.GetValue(typeName) + ":[-][fdf8cf]" + typeValue + "[-]";
            }
            if (equipmentData != null && equipmentData.BaseAttrs.Count >= 2)
            {
                attributeLabel2.gameObject.SetActive(true);
                Int2 attributeInfo = equipmentData.BaseAttrs[1];
                string typeName = TableManager.Instance.TableHeroAttrType.GetElement(attributeInfo.field1).LanguageKey;
                string typeValue = GameCommon.GetAttrValueStr(attributeInfo);
                attributeLabel2.text = "[9c856c]" + LanguageManager.GetValue(typeName) + ":[-][fdf8cf]" + typeValue + "[-]";
            }
        }
        if (itemDetail.mTableType == ITEM_TABLE_TYPE.ANTIQUE)
        {
            QH_Data_ItemTemplate_Antique antiqueData = (QH_Data_ItemTemplate_Antique)itemDetail.mTableData;
            if (antiqueData != null && antiqueData.BaseAttrs.Count >= 1)
            {
                attributeLabel1.gameObject.SetActive(true);
                Int2 attributeInfo = antiqueData.BaseAttrs[0];
                string typeName = TableManager.Instance.TableHeroAttrType.GetElement(attributeInfo.field1).LanguageKey;
                string typeValue = GameCommon.GetAttrValueStr(attributeInfo);
                attributeLabel1.text = "[9c856c]" + LanguageManager.GetValue(typeName) + ":[-][fdf8cf]" + typeValue + "[-]";
            }
            if (antiqueData != null && antiqueData.BaseAttrs.Count >= 2)
            {
                attributeLabel2.gameObject.SetActive(true);
                Int2 attributeInfo = antiqueData.BaseAttrs[1];
                string typeName = TableManager.Instance.TableHeroAttrType.GetElement(attributeInfo.field1).LanguageKey;
                string typeValue = GameCommon.GetAttrValueStr(attributeInfo);
                attributeLabel2.text = "[9c856c]" + LanguageManager.GetValue(typeName) + ":[-][fdf8cf]" + typeValue + "[-]";
            }
        }
    }
    private void ChangeColor()
    {
        // The price turns red when it exceeds the JIANGHUN_POINT amount held. This also runs on
        // every resource change while the window is enabled.
        if (IsEnoughPvpPoint_Exchange() == false)
            costScoreLabel.color = Color.red;
        else
            costScoreLabel.color = new Color(1, 1, 0.8f);
    }
    private void OnClickGoodItem(int idx)
    {
        curIdx = idx;
        // Only the cell whose key equals idx gets the selected state; if no key matches, every
        // cell is cleared.
        for (int i = 0; i < goodsItemDics.keyList.Count; i++)
        {
            int key = goodsItemDics.keyList[i];
            if (key == curIdx)
            {
                goodsItemDics[key].SetSelectState(true);
            }
            else
            {              
               goodsItemDics[key].SetSelectState(false);
            }
        }
        InitGoodsIntroduce(GetPvpGoods(curIdx));
    }
    private Sm_MysteryMarketGoods GetPvpGoods(int idx)
    {
        // Linear search by idx. It returns null when nothing matches, which InitGoodsIntroduce
        // treats as nothing to show.
        for (int i = 0; i < mysteryMarkInfo.mysteryGoods.Count; i++)
        {
            Sm_MysteryMarketGoods goods = mysteryMarkInfo.mysteryGoods[i];
            if (goods.idx == idx)
            {
                return goods;
            }
        }     
        return null;
    }
    //请求购买
    public void OnClickBuyItem()
    {
        // Points are checked before bag space, and the buy request is sent only when both checks
        // pass.
        if (IsEnoughPvpPoint_Exchange() == false)
        {
            UIManager.Instance.PushPrompt(LanguageManager.GetValue("MythicalAnimalsMarket_NotEnoughMoney"));
            return;
        }
        if (GameCommon.IsItemBagCellEnough() == true)
        {
            if (NewPlayerGuideManager.Instance.isGuideOpen)
            {
            }
            GGameMsgProcess.Instance.RequestBuyMysteryGoods(goodData);
        }
    }
    //是否有足够的身份之分
    bool IsEnoughPvpPoint_Exchange()
    {
        // Compares the held JIANGHUN_POINT amount with the selected goods' price; an equal amount
        // counts as enough.
        long haveNum = DataManager.Instance.data_playerResource.GetResourceNum((int)RESOURCE_TYPE.JIANGHUN_POINT);
        int needNum = GameCommon.GetMysterMarketPrice(mysteryMarkInfo.goodBzId, goodData.id, goodData.count);
        if (haveNum < needNum)
        {
            return false;
        }
        return true;
    }
    //请求刷新
    public void OnClickRefreshBtn()
    {
        OpenBuyWindow();
    }
    void OpenBuyWindow()
    {       
        QH_Data_MythicalAnimalsMarket marketConfigData = TableManager.Instance.TableMarketConfig.GetElement(1);
        int hasRefresh = mysteryMarkInfo.hasRefreshTimes;
        int myVip = DataManager.Instance.data_player.vipLevel;
        // The VIP level indexes DailyRestockMaxCount and is clamped to its last entry; for
        // example, with 5 entries VIP 7 uses index 4.
        if (myVip >= marketConfigData.DailyRestockMaxCount.Count)
        {
            myVip = marketConfigData.DailyRestockMaxCount.Count - 1;
        }
        // Refreshes left today are the daily cap for this VIP level minus the refreshes already
        // done; for example, a cap of 6 with 4 done leaves 2.
        int RefreshMax = marketConfigData.DailyRestockMaxCount[myVip] - hasRefresh;
        // With zero left, the player gets the VIP recharge prompt instead of the confirm window.
        if (RefreshMax == 0)
        {
            GameCommon.PushPromptRechargeVip(RefreshMax);
            return;
        }
        if (hasRefresh >= marketConfigData.RestockConsume.Count)
        {
            hasRefresh = marketConfigData.RestockConsume.Count - 1;
        }
        int needCost = marketConfigData.RestockConsume[hasRefresh];
        string description = string.Format(LanguageManager.GetValue("MythicalAnimals.HeroResolve_MarketPrompt"),needCost, RefreshMax);
        // needCost is passed both as the displayed cost and as the callback argument, so
        // OnButtonNotice receives it in objs[0].
        SecondConfirmData.ButtonData buttonData = new SecondConfirmData.ButtonData(RESOURCE_TYPE.JIANGHUN_POINT, "", needCost, OnButtonNotice, needCost);
        SecondConfirmData confirmData = new SecondConfirmData(LanguageManager.GetValue("Common.BagFull_Title"), description, buttonData);
        UIManager.Instance.OpenSecondConfirmWindow(confirmData);

    }
    bool IsEnoughPvpPoint_Refresh(int needCost )
    {
        // Points are checked again when the confirm button is pressed, because the balance may
        // have changed while the window was open. A prompt is shown on failure.
        long haveNum = DataManager.Instance.data_playerResource.GetResourceNum((int)RESOURCE_TYPE.JIANGHUN_POINT);
        if (haveNum < needCost)
        {
            UIManager.Instance.PushPrompt(LanguageManager.GetValue("MythicalAnimalsMarket_NotEnoughMoney"));
            return false;
        }
        return true;
    }
    public void OnButtonNotice(params object[] objs)
    {
        // A callback with no arguments is ignored. objs[0] must be the boxed int cost from
        // OpenBuyWindow, or the cast throws.
        if (objs == null || objs.Length < 1)
        {
            return;
        }
        int needCost = (int)objs[0];
        if(!IsEnoughPvpPoint_Refresh(needCost))
        {
            return;
        }
        GGameMsgProcess.Instance.RequestRefreshMysteryShopInfo();       
    }
    public void OnClickCloseBtn()
    {
        UIManager.Instance.CloseUIWindow(UITYPE.MysteryShop);
    }
    #endregion

    #region API function
    #endregion

    #region EVENT CALLBACK
    /// <summary>
    /// This subscription is paired with the one removed in OnDisable, so ChangeColor never runs
    /// while the window is hidden.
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

    #region Other Function
    #endregion
}
