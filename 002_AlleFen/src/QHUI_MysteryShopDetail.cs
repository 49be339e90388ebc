/*
 * Shows one goods entry of a businessman in a detail panel and sends its purchase through
 * QHUICtrl_Market. setData stores the businessman and goods order and sets needRefresh. Update
 * then waits until OnStart has run before calling Refresh, which rebuilds every label through
 * initData. initData also records curItemBase, currencyType and currencyNum, which
 * OnClickButtonBuy reads to check VIP level, currency and bag space before buying. While the panel
 * is enabled, any resource change reruns initData so the price colour follows the balance.
 */
using UnityEngine;

public class QHUI_MysteryShopDetail : UIBase
{
    public UILabel labelDesc;
    public UILabel labelSimpleDesc;
    public UILabel labelAttrDesc;
    public GameObject itemObj;
    public UIButton detailInfo;
    public UIButton buttonGotoBuy;
    public UILabel buttonGotoBuyLb;
    public UILabel buyPriceLb;
    public UISprite spriteCurrencyIcon;
    public UILabel labelItemName;
    public GameObject itemValueInfo;
    public string buttonEnableName;
    /// <summary>
    /// Sprite names swapped onto the buy button for its enabled and disabled looks.
    /// </summary>
    public string buttonDisableName;

    /// <summary>
    /// Set in OnStart. Until then Update ignores pending refreshes, so the labels are not filled
    /// before the window has started.
    /// </summary>
    private bool isInitialized;
    private BusinessmanPojo businessmanPojo;
    /// <summary>
    /// Key into businessmanPojo.GoodsDics that selects which goods this panel shows.
    /// </summary>
    private int goodsOrder;
    /// <summary>
    /// Currency id taken from the item's BuyPrice.field1. OnClickButtonBuy handles 1 and 2 and
    /// skips the currency checks for any other value.
    /// </summary>
    private int currencyType;
    /// <summary>
    /// Total price last computed by initData; it is updated only when the goods count is above
    /// zero.
    /// </summary>
    private int currencyNum;
    private ItemBase curItemBase;
    private QH_Data_Businessman curBusiTableData;

    public override void OnStart()
    {
        base.OnStart();
        isInitialized = true;
    }
    private void Update()
    {
        if (!isInitialized)
        {
            return;
        }
        // The needRefresh flag lets setData be called at any time. The rebuild then happens once,
        // on the next frame after start.
        if (needRefresh == true)
        {
            Refresh();
            needRefresh = false;
        }
    }
    //设置数据
    public void setData(BusinessmanPojo businessmanPojo, int goodsOrder)
    {
        this.businessmanPojo = businessmanPojo;
        this.goodsOrder = goodsOrder;
        needRefresh = true;
        // Table row for this businessman, read for its VIP level requirement; a null row makes
        // OnClickButtonBuy return without doing anything.
        curBusiTableData = TableManager.Instance.TableBusinessman.GetElement(businessmanPojo.Id);
    }
    public override void Refresh()
    {
        initData();
    }
    void ResetItemIconObj(ItemBase itemBase)
    {
        if (itemObj != null)
        {
            QHUI_Item icon = itemObj.GetComponent<QHUI_Item>() as QHUI_Item;
            icon.SetData(itemBase, ItemUI_Type.Type_Simple);
        }
    }
    public void OnClickDetailInfo()
    {
        if (businessmanPojo == null)
        {
            return;
        }
        if (businessmanPojo.GoodsDics[goodsOrder] == null)
        {
            return;
        }
        ItemBase item = businessmanPojo.GoodsDics[goodsOrder].Item;
        if (item == null)
        {
            return;
        }
        // The info window gets its data only when OpenUIWindow reports success and its script is
        // found.
        if (UIManager.Instance.OpenUIWindow(UITYPE.ITEMINFO))
        {
            QHUI_ItemInfo itemInfo = UIManager.Instance.GetWindowScript<QHUI_ItemInfo>(UITYPE.ITEMINFO);
            if (itemInfo != null)
            {
                itemInfo.SetData(item, false);
            }
        }
    }
    /// <summary>
    /// 点击购买按钮
    /// </summary>
    public void OnClickButtonBuy()
    {
        if (curBusiTableData == null)
        {
            return;
        }
        // Currency 1 also requires the table's VIP level, while currency 2 checks the VIP level
        // inside _IsHaveEnoughVipMoney. Each failing check shows its own prompt.
        if (currencyType == 1)
        {
            if (DataManager.Instance.data_player.vipLevel < curBusiTableData.VipLevel)
            {
                GameCommon.RechargeVip_VIPNotEnough(curBusiTableData.VipLevel);
                return;
            }

            if (!_IsHaveEnoughMoney(currencyNum))
            {
                return;
            }
        }
        else if (currencyType == 2)
        {
            if (!_IsHaveEnoughVipMoney(currencyNum))
            {
                return;
            }
        }
        if (!GameCommon.IsItemBagCellEnough())
        {
            return;
        }
        // Equipment and antiques skip this check. Other items stack, so the count held plus the
        // count bought must stay within maxSize; for example, 95 held plus 10 bought is over 99.
        if (curItemBase.mTableType != ITEM_TABLE_TYPE.EQUIPMENT && curItemBase.mTableType != ITEM_TABLE_TYPE.ANTIQUE)
        {
            //判断背包可以放多少  如果不这样判断有可能超过最大数量
            int itemNum = DataManager.Instance.data_itemBag.GetNormalItemNum(curItemBase.tableId);
            if (itemNum + businessmanPojo.GoodsDics[goodsOrder].Count > curItemBase.maxSize)
            {
                UIManager.Instance.PushPrompt(LanguageManager.GetValue("Common.Notice_Err04"));
                return;
            }
        }
        // During the new player guide, the guide event fires before the buy request is sent.
        if (NewPlayerGuideManager.Instance.isGuideOpen)
        {
            NotifyManager.instance.OnTrigger(NOTIYFY_TYPE.OnTrigerNerPlayerEvent, new object[] { PlayerGuideType.Market_Buy });
        }
        QHUICtrl_Market.Instance.OnBuy(businessmanPojo.Id, goodsOrder);
    }
    private void initData()
    {
        // Everything is first reset to a disabled, empty state, so a missing businessman or item
        // leaves a blank panel with no buy button.
        itemValueInfo.SetActive(false);
        buttonGotoBuy.gameObject.SetActive(false);
        buttonGotoBuy.isEnabled = false;
        UISprite spriteGotoBuy = buttonGotoBuy.gameObject.GetComponent<UISprite>();
        GetSetUtils.SpriteName(spriteGotoBuy, buttonDisableName);
        buttonGotoBuyLb.text = LanguageManager.GetValue("Common.Button_Buy");
        labelDesc.text = string.Empty;
        labelSimpleDesc.text = string.Empty;
        labelAttrDesc.text = string.Empty;
        if (businessmanPojo == null)
        {
            return;
        }
        ItemBase item = businessmanPojo.GoodsDics[goodsOrder].Item;
        if (item == null)
        {
            return;
        }
        ResetItemIconObj(item);
        curItemBase = item;
        // The buy button and the price area are enabled only while the stock count is above zero.
        if (businessmanPojo.GoodsDics[goodsOrder].Count > 0)
        {
            buttonGotoBuy.isEnabled = true;
            GetSetUtils.SpriteName(spriteGotoBuy, buttonEnableName);
            itemValueInfo.SetActive(true);
            buttonGotoBuy.gameObject.SetActive(true);
        }
        GetSetUtils.LabelText(labelItemName, LanguageManager.GetValue(item.Name));
        labelDesc.text = LanguageManager.GetValue(item.Descripe);
        // These labels were emptied above and are now built with +=, adding the level, grade and
        // attribute lines; the level is always shown as 0.
        labelSimpleDesc.text += string.Format(LanguageManager.GetValue("Common.Item_Level"), "0") + "\n";
        labelSimpleDesc.text += string.Format(LanguageManager.GetValue("Common.Item_Grade"), item.Quality.ToString()) + "\n\n";
        detailInfo.gameObject.SetActive(false);
        if (item.mTableType == ITEM_TABLE_TYPE.EQUIPMENT)
        {
            QH_Data_ItemTemplate_Equipment equipmentData = (QH_Data_ItemTemplate_Equipment)item.mTableData;
            if (equipmentData != null && equipmentData.BaseAttrs.Count >= 1)
            {
                Int2 attributeInfo = equipmentData.BaseAttrs[0];
                string typeName = TableManager.Instance.TableHeroAttrType.GetElement(attributeInfo.field1).LanguageKey;
                string typeValue = GameCommon.GetAttrValueStr(attributeInfo);
                labelAttrDesc.text += LanguageManager.GetValue(typeName) + ":" + typeValue + "\n";
            }
            if (equipmentData != null && equipmentData.BaseAttrs.Count >= 2)
            {
                Int2 attributeInfo = equipmentData.BaseAttrs[1];
                string typeName = TableManager.Instance.TableHeroAttrType.GetElement(attributeInfo.field1).LanguageKey;
                string typeValue = GameCommon.GetAttrValueStr(attributeInfo);
                labelAttrDesc.text += LanguageManager.GetValue(typeName) + ":" + typeValue + "\n";
            }
        }
        if (item.mTableType == ITEM_TABLE_TYPE.ANTIQUE)
        {
            QH_Data_ItemTemplate_Antique antiqueData = (QH_Data_ItemTemplate_Antique)item.mTableData;
            if (antiqueData != null && antiqueData.BaseAttrs.Count >= 1)
            {
                Int2 attributeInfo = antiqueData.BaseAttrs[0];
                string typeName = TableManager.Instance.TableHeroAttrType.GetElement(attributeInfo.field1).LanguageKey;
                string typeValue = GameCommon.GetAttrValueStr(attributeInfo);
                labelAttrDesc.text += LanguageManager.GetValue(typeName) + ":" + typeValue + "\n";
            }
            if (antiqueData != null && antiqueData.BaseAttrs.Count >= 2)
            {
                Int2 attributeInfo = antiqueData.BaseAttrs[1];
                string typeName = TableManager.Instance.TableHeroAttrType.GetElement(attributeInfo.field1).LanguageKey;
                string typeValue = GameCommon.GetAttrValueStr(attributeInfo);
                labelAttrDesc.text += LanguageManager.GetValue(typeName) + ":" + typeValue + "\n";
            }
        }
        string spriteCurrency = string.Empty;
        currencyType = item.BuyPrice.field1;
        spriteCurrency = GameCommon.GetNoFormIconName(currencyType);
        if (businessmanPojo.GoodsDics[goodsOrder].Count > 0)
        {
            // Total price is the unit price times the count; for example, 50 each for 3 gives 150.
            // It is shown red when it exceeds the amount of that currency held.
            int buyPrice = item.BuyPrice.field2 * businessmanPojo.GoodsDics[goodsOrder].Count;
            if (buyPrice > DataManager.Instance.data_playerResource.GetResourceNum(currencyType))
            {
                buyPriceLb.text = Common.ColorToUITextString(Color.red) + buyPrice.ToString() + "[-]";
            }
            else
            {
                buyPriceLb.text = Common.ColorToUITextString(Color.white) + buyPrice.ToString() + "[-]";
            }
            spriteCurrencyIcon.spriteName = spriteCurrency;
            //记录价格
            this.currencyNum = buyPrice;
        }
    }
    private bool _IsHaveEnoughVipMoney(int needVipMoney)
    {
        // The VIP level is checked before the VIP_MONEY balance. Either failure shows its prompt
        // and returns false.
        if (DataManager.Instance.data_player.vipLevel < curBusiTableData.VipLevel)
        {
            GameCommon.RechargeVip_VIPNotEnough(curBusiTableData.VipLevel);
            return false;
        }
        else if (DataManager.Instance.data_playerResource.GetResourceNum((int)RESOURCE_TYPE.VIP_MONEY)<needVipMoney)
        {
            GameCommon.PushPromptResourceNotEnough((int)RESOURCE_TYPE.VIP_MONEY);
            return false;
        }
        return true;
    }
    private bool _IsHaveEnoughMoney(int needMoney)
    {
        if (DataManager.Instance.data_playerResource.GetResourceNum((int)RESOURCE_TYPE.MONEY) < needMoney)
        {
            GameCommon.PushPromptResourceNotEnough((int)RESOURCE_TYPE.MONEY);
            return false;
        }
        return true;
    }
    public override void OnEnable()
    {
        // This subscription is paired with OnDisable. While the panel is enabled, every resource
        // change rebuilds the whole panel.
        EventManager.Instance.OnNoticeResPointChange += initData;
    }
    public override void OnDisable()
    {
        EventManager.Instance.OnNoticeResPointChange -= initData;
    }
}
