/*
 * Lists the recharge offers for the current platform and handles buying them. SetUIData runs again
 * whenever OnRefreshVipCharge fires while the panel is enabled. It keys the platform's payment
 * rows by Id in tableDatas, then rebuilds the grid with month cards first and every other row
 * after. Each row sends its payment id to OnRechargeClick, which checks month-card limits, records
 * _requestGoodId and places the order. OnRechargeSuccess uses that id to mark the offer as paid
 * and hide its first-purchase badges. HintSuccess opens an OK dialog naming the bought offer.
 * QHUI_VIP_RechargeItem draws one offer and forwards its click.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using AlleFen;
using soldaNia.mProject.gameServer.protos;

public class QHUI_VIP_Recharge : UIBase
{
    public UIScrollView scrollView;
    public QH_Grid grid;
    public UnityEngine.GameObject itemObj;
    public UIProgressBar progressBar;

    private SData_Payment data_Payment;
    private QHDictionary<int, QH_Data_Payment> tableDatas;

    private int _requestGoodId = 0;
    private List<QHUI_VIP_RechargeItem> _items = new List<QHUI_VIP_RechargeItem>();

    public override void OnEnable()
    {
        // Subscribing here and unsubscribing in OnDisable means the refresh and success events
        // reach the panel only while it is enabled.
        EventManager.Instance.OnRefreshVipCharge += SetUIData;
        EventManager.Instance.OnVipChargeSuccess += HintSuccess;
    }

    public override void OnDisable()
    {
        EventManager.Instance.OnRefreshVipCharge -= SetUIData;
        EventManager.Instance.OnVipChargeSuccess -= HintSuccess;
    }

    /// <summary>
    /// 如果玩家充值成功，在VIP剩余ui上有提示信息
    /// </summary>
    private void HintSuccess(int id)
    {
        // Looks the id up in tableDatas, so SetUIData must have run before a success event
        // arrives.
        QH_Data_Payment tableData = this.tableDatas[id];
        SecondConfirmData.ButtonData button = new SecondConfirmData.ButtonData(RESOURCE_TYPE.NONE, LanguageManager.GetValue("Common.Button_OK"), 0, null);
        string content = string.Format(LanguageManager.GetValue("VIP.Buy_Prompt"), LanguageManager.GetValue(tableData.RechargeTitle));
        SecondConfirmData _data = new SecondConfirmData(LanguageManager.GetValue("Common.BagFull_Title"), content, button);
        UIManager.Instance.OpenSecondConfirmWindow(_data); 
    }

    public void SetUIData()
    {
        // data_Payment and tableDatas must both be set before InitItems, which reads them.
        data_Payment = DataManager.Instance.data_Payment;
        tableDatas = GetPaymentList();
        InitItems();
    }

    private QHDictionary<int, QH_Data_Payment> GetPaymentList()
    {
        QHDictionary<int, QH_Data_Payment> _datas = new QHDictionary<int, QH_Data_Payment>();
        QHList<QH_Data_Payment> paymentList = DataManager.Instance.data_Order.GetPaymentList(PlatformTool.instance.GetPlatform());
        for (int i = 0; i < paymentList.Count; i++)
        {
            QH_Data_Payment data = paymentList[i];
            _datas.Add(data.Id, data);
        }
        return _datas;
    }

    private void InitItems()
    {
        // _items is rebuilt on each call, so OnRechargeSuccess searches only the items from the
        // latest build.
        _items.Clear();

        List<UnityEngine.GameObject> canUseItemList = Common.GetCanUseItemList(grid.gameObject);

        //月卡
        QHDictionary<int, Sm_Payment_CardInfo> dicCardInfo = data_Payment.cardInfos;
        for(int i = 0; i < dicCardInfo.keyList.Count; ++i)
        {
            // If the month-card function is switched off, every card is skipped and only normal
            // offers are listed.
            bool isOpen = DataManager.Instance.data_FunctionSwitch.isFunctionOpen(functionSwitchType.MonthCard);
            if (!isOpen)
                continue;

            int key = dicCardInfo.keyList[i];
            Sm_Payment_CardInfo cardInfo = dicCardInfo[key];
            // A card with no payment row on this platform is left out.
            if (!tableDatas.ContainsKey(key))
                continue;

            QH_Data_Payment data = tableDatas[cardInfo.cardId];
            QHUI_VIP_RechargeItem item = Common.GetNewItemObj<QHUI_VIP_RechargeItem>(canUseItemList, grid.gameObject, itemObj);
            _items.Add(item);
            // Card items are named by their index (0000, 0001), while normal offers use index plus
            // 10 (i = 2 gives 0012).
            item.gameObject.name = string.Format("{0:D4}", i);
            //首次充值送所有表现禁用
            item.spriteDouble.SetActive(false);
            item.spriteTrible.SetActive(false);
            // ShowEffect is a bit field. Bit 1 turns on the row effect, bit 2 the valuable badge,
            // bit 4 the double badge and bit 8 the triple badge.
            item.spriteValuable.SetActive(((data.ShowEffect & 2) != 0));
            // When surplusDay is 0 the card shows its table description. Otherwise it shows the
            // days left, for example 5 filled into VIP.Month_Surplus.
            string des = cardInfo.surplusDay == 0 ? LanguageManager.GetValue(data.RechargeDes) : string.Format(LanguageManager.GetValue("VIP.Month_Surplus"), cardInfo.surplusDay);
            des = des.Replace("\\n", "\n");
            // Uses integer division by 100, so a PlatformMoney of 600 shows as 6.
            string str2 = string.Format(LanguageManager.GetValue("VIP.Yuan_Txt"), data.PlatformMoney / 100);
            item.SetUIData(LanguageManager.GetValue(data.RechargeTitle), data.RechargeIcon, des, str2, data.ShowEffect, key);
            item.SetEvent(gameObject, "OnRechargeClick", cardInfo.cardId);
        }

        for (int i = 0; i < tableDatas.keyList.Count; ++i)
        {
            int id = tableDatas.keyList[i];
            if (!tableDatas.ContainsKey(id))
                continue;

            QH_Data_Payment data = tableDatas[id];
            // Month-card rows were handled in the first loop and are skipped here.
            if (data.MonthCardFlag == 1)
                continue;

            QHUI_VIP_RechargeItem item = Common.GetNewItemObj<QHUI_VIP_RechargeItem>(canUseItemList, grid.gameObject, itemObj);
            _items.Add(item);
            item.gameObject.name = string.Format("{0:D4}", i + 10);
            // The first-purchase bonus applies only while this row's Id is absent from payedId.
            bool isDouble = CheckDoubleBonus(data, data_Payment.payedId);
            item.spriteDouble.SetActive(isDouble && ((data.ShowEffect & 4) != 0));
            item.spriteTrible.SetActive(isDouble && ((data.ShowEffect & 8) != 0));
            // The valuable badge needs isDouble to be false, while the double and triple badges
            // need it true, so it never shows together with either of them.
            item.spriteValuable.SetActive(!isDouble && ((data.ShowEffect & 2) != 0));
            string str2 = string.Format(LanguageManager.GetValue("VIP.Yuan_Txt"), data.PlatformMoney / 100);
            // The extra amount is FirstExtraVipMoney while the bonus applies and ExtraVipMoney
            // otherwise. A value of 0 or less leaves the description blank.
            int addNum = isDouble ? data.FirstExtraVipMoney : data.ExtraVipMoney;
            string str1 = addNum > 0 ? string.Format(LanguageManager.GetValue(data.RechargeDes).Replace("\\n", "\n"), addNum) : string.Empty;
            item.SetUIData(LanguageManager.GetValue(data.RechargeTitle), data.RechargeIcon, str1, str2, data.ShowEffect, id);
            item.SetEvent(gameObject, "OnRechargeClick", id);
        }

        Common.UnActiveUnuseItem(canUseItemList);
        grid.SetPosition();
        progressBar.value = 0;
    }

    /// <summary>
    /// Returns true only for rows with Firstpayment equal to 1 whose Id is not yet in payedId. With
    /// an empty payedId, every such row returns true.
    /// </summary>
    private bool CheckDoubleBonus(QH_Data_Payment data, List<int> payedId)
    {
        if (data.Firstpayment != 1)
            return false;
        foreach(int value in payedId)
        {
            if(value == data.Id)
                return false;
        }
        return true;
    }

    private void OnRechargeClick(int id)
    {
        QH_Data_Payment data = tableDatas[id];
        // A month card cannot be bought again once its remaining days reach LimitBuyDay. For
        // example, with LimitBuyDay 5 and surplusDay 5 the prompt shows and no order is placed.
        if (data.MonthCardFlag == 1)
        {
            Sm_Payment_CardInfo cardInfo = data_Payment.cardInfos[id];
            if (cardInfo.surplusDay >= data.LimitBuyDay)
            {
                UIManager.Instance.PushPrompt(string.Format(LanguageManager.GetValue("VIP.Month_PromptNoBuy"), data.LimitBuyDay));
                return;
            }
        }
        // Records which offer was ordered so OnRechargeSuccess can find it.
        _requestGoodId = id;
        DataManager.Instance.data_Order.BuyItem(id, 1, gameObject);
    }

    private void OnRechargeSuccess()
    {
        RuntimeCommon.Log("QHUI_VIP_Recharge.OnRechargeSuccess " + _requestGoodId);
        QH_Data_Payment data = tableDatas[_requestGoodId];
        // Month cards are never added to payedId, and their badges are left as they are.
        if (data.MonthCardFlag == 1)
            return;

        bool needWriteData = true;
        // The id is added only if it is not already present, so this method never puts a duplicate
        // into payedId.
        foreach (int value in data_Payment.payedId)
        {
            if (value == _requestGoodId)
            {
                needWriteData = false;
                break;
            }
        }

        if (needWriteData)
        {
            data_Payment.payedId.Add(_requestGoodId);
            DataManager.Instance.data_Payment.payedId = data_Payment.payedId;
        }

        // Clears the double and triple badges only on the item whose message matches. The valuable
        // badge stays as it is until the grid is rebuilt.
        foreach (QHUI_VIP_RechargeItem item in _items)
        {
            if ((int)item.message == _requestGoodId)
            {
                item.spriteDouble.SetActive(false);
                item.spriteTrible.SetActive(false);
                break;
            }
        }
    }
}

/// <summary>
/// Draws one recharge offer and relays its button click to the receiver set through SetEvent.
/// </summary>
public class QHUI_VIP_RechargeItem : UIBase
{

    public UILabel label1;
    public UISprite icon;
    public UILabel label2;
    public UILabel btnLabel;
    public GameObject spriteDouble;
    public GameObject spriteTrible;
    public GameObject spriteValuable;
    public GameObject effect;

    public UISprite showSprite;

    /// <summary>
    /// Holds the receiver, the method name and the payload. It starts with no receiver, so a click
    /// does nothing until SetEvent runs.
    /// </summary>
    protected EventRecieverData mEventData = new EventRecieverData(null, string.Empty);

    public void SetUIData(string str1, string iconName, string str2, string btnStr, int showEffect, int showSp)
    {
        label1.text = str1;
        icon.spriteName = iconName;
        icon.MakePixelPerfect();
        label2.text = str2;
        btnLabel.text = btnStr;
        // The effect object shows when bit 1 of showEffect is set.
        effect.SetActive(!((showEffect & 1) == 0));
        // showSp is the payment id, which ShowSprite uses to choose a background.
        showSprite.spriteName = ShowSprite(showSp);
    }

    /// <summary>
    /// Returns the payload from SetEvent. The recharge panel stores the payment id here and matches
    /// it in OnRechargeSuccess.
    /// </summary>
    public object message
    {
        get { return mEventData.message; }
    }

    //设置事件
    public void SetEvent(UnityEngine.GameObject reciever, string function, object message)
    {
        mEventData.reciever = reciever;
        mEventData.function = function;
        mEventData.message = message;
    }

    private void OnRechargeClick()
    {
        if (mEventData.reciever != null && !string.IsNullOrEmpty(mEventData.function))
        {
            // SendMessage calls the named method on the receiver with the payload, for example
            // OnRechargeClick(id) on the recharge panel.
            mEventData.reciever.SendMessage(mEventData.function, mEventData.message);
        }
    }

    //判断显示什么精灵背景
    private string ShowSprite(int num)
    {
        // Only month-card rows with InnerId 11 or 12 get a background sprite. Every other row gets
        // an empty sprite name.
        QH_Data_Payment data = TableManager.Instance.CheckTablePayment.GetElement(num);
        if (data.MonthCardFlag == 1 && data.InnerId == 11)
        {
            return "image_VIP_14";
        }
        else if (data.MonthCardFlag == 1 && data.InnerId == 12)
        {
            return "image_VIP_13";
        }
        return string.Empty;
    }

}
