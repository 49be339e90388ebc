/*
 * Drives one tavern recruitment card. SetData fills it from a QH_Data_Feast table row and, when
 * one exists, the matching SData_Feast server entry; Refresh then draws the cost, countdown and
 * description. Once isInit is set, Update calls RefreshCd every frame, but only while the server
 * entry has a free timer, and RefreshCd redraws only when mFreeTime has changed. RefreshCost and
 * RefreshCd share sData, tableData and the labels, and RefreshCd calls RefreshCost so the cost
 * colour follows the timer. Clicks go to whatever receiver SetEvent registered.
 */
using UnityEngine;
using soldaNia.mProject.gameServer.protos;
using AlleFen;

public class QHUI_Tavern_Item : UIBase
{
    public UILabel labelCdTime;
    public UILabel labelCostValue;
    public UILabel labelCostValueTitle;
    public UISprite spriteResourceIcon;

    public UISprite tavernIcon;

    public UISprite tavernBack;

    public UILabel labelTavernName;

    public GameObject freeTime;

    public UILabel labelLastTime;

    // 免费次数相关控件
    public UILabel labelfreeTime;

    public UILabel labelDesc;
    //当前数量

    public UILabel labelCurrentNum;
    //菊花、大宝箱等背景图片
    public UISprite spriteBGIcon;

    public UISprite spriteBanner;



    public QH_Data_Feast tableData;
    /// <summary>
    /// Server state for this feast. It is null when the feast id is not in the tavern list, which
    /// SetData shows as locked behind MinVipLevel. Every refresh method checks it first.
    /// </summary>
    public SData_Feast sData;

    //主要是解决加载问题
    bool isInit;

    //记录上一次的cd
    int lastTime = -100;

    public bool canFree = true;

    /// <summary>
    /// Written by RefreshCost. It is false when the bag holds fewer of the price item than the
    /// price amount.
    /// </summary>
    public bool haveEnouphResource = true;

    public override void OnStart()
    {
        // The localized titles are set only while isUIInitialized is still false, before
        // base.OnStart runs.
        if (!isUIInitialized)
        {
            labelLastTime.text = LanguageManager.GetValue("Tarven.ToNextFree");
            labelCostValueTitle.text = LanguageManager.GetValue("Tarven.RecruitCost");
        }
        base.OnStart();
    }

    void Update()
    {
        // Does nothing without a server entry or a free timer. It also does nothing until SetData
        // has finished and raised isInit.
        if (sData == null || !sData.isFreeTimeExsit)
            return;
        if (isInit)
        {
            RefreshCd();
        }
    }

    //设置数据
    public void SetData(QH_Data_Feast data)
    {
        // Icon holds the sprite name before the first ':'. For example "abc:2" gives "abc", and a
        // value with no ':' is used whole.
        string[] valueStr = data.Icon.Split(':');
        string iconStr = valueStr[0];

        tableData = data;
        tavernIcon.spriteName = iconStr;
        tavernBack.spriteName = tableData.IconBack;
        spriteBGIcon.spriteName = tableData.BackgroundFrame;
        if (string.IsNullOrEmpty(tableData.Banner))
        {
            spriteBanner.enabled = false;
        }
        else
        {
            spriteBanner.enabled = true;
            spriteBanner.spriteName = tableData.Banner;
            spriteBanner.MakePixelPerfect();
        }
        // The indexer is used only after ContainsKey. A missing id leaves sData null and puts the
        // VIP-level requirement into the free-time label.
        if (DataManager.Instance.data_Tavern.mFeastList.ContainsKey(data.Id))
        {
            this.sData = DataManager.Instance.data_Tavern.mFeastList[data.Id];
            labelfreeTime.text = LanguageManager.GetValue("Tarven.FreeOnce");
        }
        else
        {
            sData = null;
            labelfreeTime.text = string.Format(LanguageManager.GetValue("Tarven.Party_Lv03_VIPDesc"), tableData.MinVipLevel);
        }

        // Price pairs an item id (field1) with the amount needed (field2). The owned-count label
        // is shown only when the item id is 100077.
        Int2 cost = tableData.Price;
        if (cost.field1 == 100077)
        {
            labelCurrentNum.gameObject.SetActive(true);
        }
        else
        {
            labelCurrentNum.gameObject.SetActive(false);
        }
        spriteResourceIcon.spriteName = GameCommon.GetNoFormIconName(cost.field1);

        labelTavernName.gameObject.SetActive(false);
        // isInit is raised only after the first Refresh, so Update cannot run RefreshCd on a
        // half-filled card.
        Refresh();
        isInit = true;
    }

    public override void Refresh()
    {
        RefreshCost();
        RefreshCd();

        // With no server data, or on a first recruit, the first-time description is shown;
        // otherwise the regular one is shown.
        if (sData == null)
        {
            labelDesc.text = LanguageManager.GetValue(tableData.FirstDescripe);
            return;
        }

        if (sData.isFirst)
        {
            labelDesc.text = LanguageManager.GetValue(tableData.FirstDescripe);
        }
        else
        {
            labelDesc.text = LanguageManager.GetValue(tableData.Descripe);
        }
    }

    //刷新招募需要的资源数量
    public void RefreshCost()
    {
        //免费
        if (sData == null)
            return;
        // A free-time value of 0 shows a cost of "0" without checking the bag.
        if (sData.mFreeTime == 0)
        {
            labelCostValue.text = "0";
            return;
        }

        Int2 cost = tableData.Price;
        if (cost.field1 == 100077)
        {
            //显示道具的数量
            labelCurrentNum.text = LanguageManager.GetValue("Tarven_RecruitmentOrderNumber") +  Common.ColorToUITextString(new Color32(253, 217, 50, 255)) + DataManager.Instance.data_itemBag.GetNormalItemNum(cost.field1);
        }

        //如果资源不够的话。
        if (DataManager.Instance.data_itemBag.GetNormalItemNum(cost.field1) < cost.field2)
        {
            haveEnouphResource = false;
            // Example: owning 3 when 5 are needed shows 5 in red colour markup closed by "[-]" and
            // clears haveEnouphResource.
            labelCostValue.text = Common.ColorToUITextString(Color.red) + cost.field2 + "[-]";
        }
        else
        {
            labelCostValue.text = cost.field2.ToString();
            haveEnouphResource = true;
        }
    }

    //刷新免费倒计时
    public void RefreshCd()
    {
        // With no server data, the cost and countdown rows are hidden, the free marker is shown
        // and the cost text is "0".
        if (sData == null)
        {
            labelCdTime.transform.parent.gameObject.SetActive(false);
            labelCostValueTitle.transform.parent.gameObject.SetActive(false);
            freeTime.SetActive(true);
            labelCostValue.text = "0";
            return;
        }

        // With no free timer, only the cost row is visible. lastTime is left untouched in this
        // case.
        if (!sData.isFreeTimeExsit)
        {
            labelCdTime.transform.parent.gameObject.SetActive(false);
            labelCostValueTitle.transform.parent.gameObject.SetActive(true);
            freeTime.SetActive(false);
            return;
        }


        // lastTime starts at -100, so the first call redraws unless mFreeTime equals that. Later
        // calls skip until the value changes, which keeps the per-frame Update from rewriting
        // labels.
        if (lastTime == sData.mFreeTime)
            return;

        lastTime = sData.mFreeTime;
        // Both 0 and -1 are treated as a free recruit being available now.
        if (lastTime == 0 || lastTime == -1)
        {
            labelCdTime.transform.parent.gameObject.SetActive(false);
            labelCostValueTitle.transform.parent.gameObject.SetActive(false);
            freeTime.SetActive(true);
            labelCostValue.text = "0";
        }
        else
        {
            labelCdTime.transform.parent.gameObject.SetActive(true);
            labelCostValueTitle.transform.parent.gameObject.SetActive(true);
            freeTime.SetActive(false);
            // Example: 3725 seconds gives 5 s, (3725/60)%60 = 2 min and 1 h, shown as "01:02:05".
            // Hours are not wrapped, so 90000 gives "25:00:00".
            int Second = lastTime % 60;
            int Munite = (lastTime / 60) % 60;
            int Hour = lastTime / 3600;
            string result = Hour.ToString().PadLeft(2, '0') + ":" + Munite.ToString().PadLeft(2, '0') + ":" + Second.ToString().PadLeft(2, '0');
            labelCdTime.text = result;
            // The cost is redrawn on each countdown change so the red or normal state keeps up
            // with the bag.
            RefreshCost();
        }
    }

    public void SetEvent(GameObject reciever, string function, object message)
    {
        this.mEventData.reciever = reciever;
        this.mEventData.function = function;
        this.mEventData.message = message;
    }
    protected EventRecieverData mEventData = new EventRecieverData(null, string.Empty);

    /// <summary>
    /// Does nothing until SetEvent has supplied a receiver and a non-empty method name. The call
    /// goes through Unity SendMessage with the stored message.
    /// </summary>
    public void OnClick()
    {
        if (mEventData.reciever != null && !string.IsNullOrEmpty(mEventData.function))
        {
            mEventData.reciever.SendMessage(mEventData.function, mEventData.message);
        }
    }
}
