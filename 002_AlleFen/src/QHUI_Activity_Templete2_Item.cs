/*
 * Shows one discount offer: its prices, the VIP level it needs, its daily and remaining counts,
 * and its first reward item. A click on buy checks bag space, the remaining count, VIP level and
 * resource 2 against the price, then sends the purchase request. The parent panel picks up the
 * result through the purchase event.
 */
using UnityEngine;
using soldaNia.mProject.gameServer.protos;

public class QHUI_Activity_Templete2_Item : UIBase
{
    public UILabel timeLimitLabel;
    public UILabel vipLimitLabel;
    public UILabel nowPriceCost;
    public UILabel oldPriceCost;
    public UILabel canBuyCount;
    public UILabel surplusBuyCount;
    public UILabel buyBtnLabel;
    public UILabel flagLabel1;
    public UILabel flagLabel2;
    public GameObject itemObj;
    Sm_DiscountAndLimitBuy_OnePojo data;
    QH_Data_DiscountAndLimitBuy tableData;
    public void SetData(Sm_DiscountAndLimitBuy_OnePojo data)
    {
        this.data = data;

        // When the table has no row for the offer, the data is stored but no label is set.
        if (!TableManager.Instance.TableDiscountAndLimitBuy.Contains(data.activityId))
             return;

        tableData = TableManager.Instance.TableDiscountAndLimitBuy.GetElement(data.activityId);
        flagLabel1.text = LanguageManager.GetValue("LimitDiscount.NewMoney");
        flagLabel2.text = LanguageManager.GetValue("LimitDiscount.OldMoney");
        buyBtnLabel.text = LanguageManager.GetValue("Common.Button_Buy");
        timeLimitLabel.text = string.Format(LanguageManager.GetValue("LimitDiscount.Label"),tableData.Discount);
        // The VIP line and VIPIsEnough both read field1 of PlayerVipLevelNeed as the required
        // level.
        vipLimitLabel.text = string.Format(LanguageManager.GetValue("LimitDiscount.VIP"),tableData.PlayerVipLevelNeed.field1);

        QHUI_Item itemObjScript = itemObj.GetComponent<QHUI_Item>();
        // Only the first entry of idAndCounts is shown.
        ItemBase item = new ItemBase(this.data.idAndCounts[0].id);
        itemObjScript.SetData(item);
        itemObjScript.SetEvent(this.gameObject, "OpenTips", itemObjScript.gameObject);
        // The count gets an "X" in front, so 5 shows as "X5".
        itemObjScript.transform.Find("ItemCount").GetComponent<UILabel>().text = "X" + this.data.idAndCounts[0].count.ToString();
        itemObjScript.transform.Find("ItemName").GetComponent<UILabel>().text = LanguageManager.GetValue(item.Name);

        nowPriceCost.text = this.data.price.ToString();
        oldPriceCost.text = tableData.OldPrice.ToString();

        canBuyCount.text = string.Format(LanguageManager.GetValue("LimitDiscount.TodayAmount"),this.data.canBuyTimes);
        surplusBuyCount.text = string.Format(LanguageManager.GetValue("LimitDiscount.SurplusAmount"),this.data.remainNum);


        // A zero canBuyTimes switches only the button sprite to its disabled look. The click
        // handler stays attached.
        buyBtnLabel.parent.GetComponent<UISprite>().spriteName = this.data.canBuyTimes == 0 ? "com_BT_01_Disable" : "com_BT_01_Up";

    }
    void OpenTips(GameObject obj)
    {
        ItemBase data = obj.GetComponent<QHUI_Item>().mItem;
        Common.StartCoroutine(GameCommon.PushTips(data, obj.transform.position, obj.GetComponent<UIWidget>().localSize));
    }

    /// <summary>
    /// Checks VIP level first and resource 2 second, and each failure shows its own prompt. With
    /// VIP 3 and a need of 5, it opens the VIP recharge prompt and returns false.
    /// </summary>
    private bool VIPIsEnough()
    {
        if (DataManager.Instance.data_player.vipLevel < tableData.PlayerVipLevelNeed.field1)
        {
            GameCommon.RechargeVip_VIPNotEnough(tableData.PlayerVipLevelNeed.field1);
            return false;
        }

        // The price is compared with the amount of resource 2 held. An equal amount passes.
        if (DataManager.Instance.data_playerResource.GetResourceNum(2) < data.price)
        {
            GameCommon.PushPromptResourceNotEnough(2);
            return false;
        }
        else
        {
            return true;
        }
    }
    /// <summary>
    /// Checks run in this order: a full bag opens the bag-full window, a remainNum of 0 shows the
    /// limit prompt, then VIP level and currency. Only after all of them is the request sent.
    /// </summary>
    void OnBuyBtnClick()
    {
        if (DataManager.Instance.data_itemBag.IsFull() == true)
        {
            UIManager.Instance.OpenUIWindow(UITYPE.MAINBAGFULL, SHOW_EFFECT.NONE);
            return;
        }
        // Only remainNum blocks here. canBuyTimes changes just the sprite.
        if (data.remainNum == 0)
        {
            UIManager.Instance.PushPrompt(LanguageManager.GetValue("LimitDiscount.Prompt"));
            return;
        }
        if (!VIPIsEnough())
            return;

        GGameMsgProcess.Instance.RequestBuy_DiscountAndLimitBuy(data.activityId);
    }
}
