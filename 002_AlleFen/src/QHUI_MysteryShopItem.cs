/*
 * Fills one mystery shop cell from a server goods entry: icon and name, then either the count and
 * price or the bought mark. The caller's BoolFunc learns whether the goods can still be bought,
 * and clicks go to the event data set by SetEvent.
 */
using soldaNia.mProject.gameServer.protos;
using UnityEngine;

/// <summary>
/// One goods cell of the mystery shop; status 0 is on sale, 1 is bought.
/// </summary>
public class QHUI_MysteryShopItem : UIBase
{
    public GameObject ui_ItemObj;
    public UISprite bgSprite;
    public UILabel nameLabel;
    public UILabel countLabel;
    public UILabel scoreLabel;
    public GameObject Score;
    public GameObject buyMark;
    public GameObject selectMark;

    private bool hasBuy;
    /// <summary>
    /// Callback from the list owner. It gets true while the goods are on sale.
    /// </summary>
    private BoolFunc SetStatus;

    public EventRecieverData mEventData = new EventRecieverData(null, string.Empty);

    public delegate void BoolFunc(bool state);

    public void SetEvent(GameObject reciever, string function, object message)
    {
        mEventData = new EventRecieverData(reciever, function, message);
    }

    /// <summary>
    /// The price uses the mystery shop controller's current goodBzId with the goods id and count,
    /// so that controller must hold the shop's goodBzId first.
    /// </summary>
    public void SetData(Sm_MysteryMarketGoods data, BoolFunc func)
    {
        SetStatus = func;
        ItemBase item = new ItemBase(data.id);
        ui_ItemObj.GetComponent<QHUI_Item>().SetData(item, ItemUI_Type.Type_Simple);
        nameLabel.text = LanguageManager.GetValue(item.Name);

        if (data.status == 0)
        {
            countLabel.text = string.Format(LanguageManager.GetValue("Pvp.Shop_Amount_Txt"), data.count);
            scoreLabel.text = GameCommon.GetMysterMarketPrice(QHUICtrl_MysteryShop.Instance.goodBzId, data.id, data.count).ToString();
            hasBuy = false;
            SetState(true);
        }
        else if (data.status == 1)
        {
            hasBuy = true;
            SetState(false);
        }
        // Reached from either branch. Any other status keeps hasBuy and the labels from the
        // previous call and reports that value.
        SetStatus(!hasBuy);
    }

    /// <summary>
    /// true shows the price and count and hides the bought mark on the 06 background; false does
    /// the reverse on the 07 background.
    /// </summary>
    private void SetState(bool state)
    {
        Score.SetActive(state);
        countLabel.gameObject.SetActive(state);
        buyMark.SetActive(!state);
        bgSprite.spriteName = state ? "com_BK_06_Samll" : "com_BK_07_Samll";
    }

    public void SetSelectState(bool state)
    {
        selectMark.SetActive(state);
    }

    public bool GetHasBuyState()
    {
        return hasBuy;
    }

    public void OnClick()
    {
        mEventData.Call();
    }
}
