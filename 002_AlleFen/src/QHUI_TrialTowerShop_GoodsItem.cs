/*
 * A single entry in the trial tower shop list. SetData shows the item icon and name, and for
 * unbought goods the count and point price. It then reports through the given callback whether the
 * buy area should show. A click sends the message set by SetEvent to its receiver, which the shop
 * uses to select this entry.
 */
#region

using soldaNia.mProject.gameServer.protos;
using UnityEngine;

#endregion

/// <summary>
/// 兑换商品列表的item
/// </summary>
public class QHUI_TrialTowerShop_GoodsItem : UIBase
{
    public GameObject ui_ItemObj;
    public UISprite bgSprite;
    public UILabel nameLabel;
    public UILabel countLabel;

    public UILabel scoreLabel;
    public GameObject Score;

    public GameObject buyMark;
    public GameObject selectMark;

    /// <summary>
    /// Bought state, read by the shop through GetHasBuyState when this entry is selected.
    /// </summary>
    private bool hasBuy;
    /// <summary>
    /// Callback from the shop that shows or hides its buy area.
    /// </summary>
    private BoolFunc SetStatus;

    public EventRecieverData mEventData = new EventRecieverData(null, string.Empty);      //自身事件回调数据

    public void SetEvent(GameObject reciever, string function, object message)
    {
        mEventData.reciever = reciever;
        mEventData.function = function;
        mEventData.message = message;
    }

    #region Public interface

    public void SetData(Sm_TrialTower_Goods data, BoolFunc func)
    {
        SetStatus = func;

        ItemBase item = new ItemBase(data.id);
        InitItem(item);
        nameLabel.text = LanguageManager.GetValue(item.Name);

        // status 0 is treated as not exchanged and 1 as exchanged; any other value leaves hasBuy
        // as it was, which is false on a new entry.
        if (data.status == 0)
        {
            //数量
            countLabel.text = string.Format(LanguageManager.GetValue("Pvp.Shop_Amount_Txt"), data.count);
            //积分
            scoreLabel.text = QHUICtr_TrialTower.GetTowerMarketPrice(data.id, data.idx, DataManager.Instance.data_TrialTower.marketInfo.goodBzId).ToString();
            hasBuy = false;
            SetState(true);
        }
        else if(data.status == 1)
        {
            hasBuy = true;
            SetState(false);
        }

        //出现/隐藏购买面板
        SetStatus(!hasBuy);
    }

    #endregion

    #region inner method

    private void InitItem(ItemBase item)
    {
        QHUI_Item ui_Item = ui_ItemObj.GetComponent<QHUI_Item>();
        ui_Item.SetData(item, ItemUI_Type.Type_Simple);
    }

    //state true未兑换 false已兑换
    private void SetState(bool state)
    {
        // Exchanged entries hide price and count, show the bought mark and switch the background
        // sprite.
        Score.SetActive(state);
        countLabel.gameObject.SetActive(state);
        buyMark.SetActive(!state);

        if(state)
        {
            bgSprite.spriteName = "com_BK_06_Samll";
        }
        else
        {
            bgSprite.spriteName = "com_BK_07_Samll";
        }
    }

    public void SetSelectState(bool state)
    {
        selectMark.SetActive(state);
    }

    public bool GetHasBuyState()
    {
        return hasBuy;
    }

    public delegate void BoolFunc(bool state);

    public void OnClick()
    {
        // Sends only when both a receiver and a function name have been set.
        if (mEventData.reciever != null && !string.IsNullOrEmpty(mEventData.function))
        {
            mEventData.reciever.SendMessage(mEventData.function, mEventData.message);
        }
    }
    #endregion
}
