/*
 * Shows the detail panel for one tavern visit type (feast). It fills the cost labels, the icons
 * and a free-pull countdown from the feast's table row and from the player's server-side feast
 * state, and it sends single-pull or ten-pull requests. SetData(id) must run first: it loads sData
 * and tableData, lays out the cost icons by id and calls Refresh, and only then sets isInit so
 * that Update may drive RefreshCd. lastTime holds the last countdown drawn and is read by
 * RefreshCd, RefreshTableDataInfo, OnClickOnce and OnReceiveResourceInfo; a value of 0 means the
 * single pull is free. isRequestServer blocks repeat requests until an SM_TAVERN reply arrives,
 * and a successful drop opens the gain window and closes this one.
 */
using UnityEngine;
using System;
using SendMsgSpace = soldaNia.mProject.gameServer.protos;

public class QHUI_TavernInfo : UIBase
{
    #region 组件对象
    public UILabel      labelCdTime;                       // 免费次数累计倒计时的文字
    public UILabel      labelCdTimeValue;                  // 免费次数累计倒计时的值
    public UILabel      labelFree;                         // 免费

    public UILabel      labelOnceCost;                     //一次抽卡的花费数
    public UISprite     spriteOnceIcon;                    // 一次抽卡的花费点的图标
    public UILabel      labelTenCost;                      // 十次抽卡的花费数
    public UISprite     spriteTenIcon;                     // 十次抽卡的花费点的图标

    public UILabel      labelTenGet;                       // 十次抽卡保证获得加4星武将的描述

    public UISprite     spriteOneFeast;                    // 一次抽卡的花费图标
    public UISprite     spriteTenFeast;                    // 十次抽卡的花费图标
    public UILabel      labelButtonOnce;                   // 寻访一次按钮的文字
    public UILabel      labelButtonTen;                    // 寻访十次按钮的文字
    public UISprite     picture;                           // 十连抽上方的图片
    public UILabel      labelRemainCountLabel;             // 文本标签
    public UILabel      labelRemainCount;                  // 剩余次数

    #endregion

    #region 数据
    public SData_Feast sData;                              // 寻访的服务端数据
    public QH_Data_Feast tableData;                        // 寻访的表格数据
    /// <summary>
    /// Stays false until SetData has finished, and Update does nothing before that, so sData and
    /// tableData are not read per frame while unset.
    /// </summary>
    private bool isInit;                                   // 是否是初始化

    /// <summary>
    /// Set when a pull request is sent. Any SM_TAVERN message in OnReceiveTavernInfo clears it,
    /// whatever its action or result code.
    /// </summary>
    public bool isRequestServer;                           // 是否在请求服务器过程中
    #endregion

    /// <summary>
    /// Last mFreeTime value drawn by RefreshCd, with -1 meaning nothing drawn yet. A value of 0
    /// marks the single pull as free, which hides its cost and skips the resource check in
    /// OnClickOnce.
    /// </summary>
    private int lastTime = -1;
    /// <summary>
    /// Feast id passed to SetData. Ids 3 and 4 change the layout, and id 4 also gates the ten-pull
    /// on data_LifeLong.hasLifeLong.
    /// </summary>
    private int id = -1;

    #region 初始化
    public override void OnStart()
    {
        // The localized captions for the buttons and the countdown are set only while
        // isUIInitialized is still false.
        if (!isUIInitialized)
        {
            RefreshLabel();
        }
        base.OnStart();
    }

    public override void OnEnable()
    {
        GGameMsgProcess.Instance.AddMsgNotify((int)GMessageDefine.MsgTypeGameServer.SM_TAVERN, new OnMsgProcess(OnReceiveTavernInfo));
        GGameMsgProcess.Instance.AddMsgNotify((int)GMessageDefine.MsgTypeGameServer.SM_RESOURCE_POINT, OnReceiveResourceInfo);
        base.OnEnable();
    }

    public override void OnDisable()
    {
        // Resets the cache so the first RefreshCd after re-enabling redraws the countdown instead
        // of matching it against a value from before the window closed.
        lastTime = -1;

        GGameMsgProcess.Instance.DeleteMsgNotify((int)GMessageDefine.MsgTypeGameServer.SM_TAVERN, new OnMsgProcess(OnReceiveTavernInfo));
        GGameMsgProcess.Instance.DeleteMsgNotify((int)GMessageDefine.MsgTypeGameServer.SM_RESOURCE_POINT, OnReceiveResourceInfo);
        base.OnDisable();
    }

    #endregion
    #region Update
    void Update()
    {
        if (!isUIInitialized)
        {
            return;
        }

        // Feasts without a free-pull timer have no countdown to tick.
        if (!isInit || !sData.isFreeTimeExsit)
        {
            return;
        }

        if (isInit)
        {
            // RefreshCd returns early when mFreeTime equals lastTime, so these per-frame calls
            // redraw only when the stored value changes.
            RefreshCd();
        }
    }
    #endregion

    #region 刷新
    /// <summary>
    /// 设置数据，主要是服务器上存取的数据
    /// </summary>
    public void SetData(int id)
    {
        this.id = id;
        // Indexing throws if id is not a key in mFeastList; QHUI_TavernNew.OnClickFeast checks
        // ContainsKey before calling here.
        sData = DataManager.Instance.data_Tavern.mFeastList[id];
        tableData = TableManager.Instance.TableFeast.GetElement(id);

        // Id 4 hides the single-pull icon and centres the ten-pull icon at x 0, and it leaves the
        // remaining-count labels in whatever state the previous SetData set.
        if (id == 4)
        {
            spriteOneFeast.gameObject.SetActive(false);
            spriteOneFeast.transform.localPosition = new Vector2(-180, -293);

            spriteTenFeast.gameObject.SetActive(true);
            spriteTenFeast.transform.localPosition = new Vector2(0, -293);
        }
        else if (id == 3)
        {
            spriteOneFeast.gameObject.SetActive(true);
            spriteOneFeast.transform.localPosition = new Vector2(-180, -293);

            spriteTenFeast.gameObject.SetActive(true);
            spriteTenFeast.transform.localPosition = new Vector2(180, -293);

            // Only id 3 shows the remaining-count labels, and RefreshSDataInfo fills them only
            // while they are active.
            labelRemainCountLabel.gameObject.SetActive(true);
            labelRemainCount.gameObject.SetActive(true);
        }
        else
        {
            spriteOneFeast.gameObject.SetActive(true);
            spriteOneFeast.transform.localPosition = new Vector2(-180, -293);

            spriteTenFeast.gameObject.SetActive(true);
            spriteTenFeast.transform.localPosition = new Vector2(180, -293);

            labelRemainCountLabel.gameObject.SetActive(false);
            labelRemainCount.gameObject.SetActive(false);
        }

        // isInit is raised only after this first full refresh, which turns on the per-frame
        // countdown in Update.
        Refresh();
        isInit = true;
    }

    public override void Refresh()
    {
        // Table values are written first. RefreshSDataInfo then runs RefreshCd, whose free or paid
        // state can overwrite the single-pull cost label set here.
        RefreshTableDataInfo();
        RefreshSDataInfo();
    }

    /// <summary>
    /// 从表格中读取的数据中进行刷新
    /// </summary>
    private void RefreshTableDataInfo()
    {
        // Icon is colon-separated with at least three parts. For example, "a:b:c" gives the
        // picture sprite a, the normal name b and the hover name c; fewer parts throw
        // IndexOutOfRangeException.
        string[] iconList = tableData.Icon.Split(':');
        string iconName = iconList[0];
        string normalName = iconList[1];
        string hoverName = iconList[2];
        // Each feast sprite is changed only when GetSprite finds normalName in that sprite's
        // atlas; otherwise the current sprite stays.
        if (spriteOneFeast.atlas.GetSprite(normalName) != null)
        {
            spriteOneFeast.spriteName = normalName;
        }
        if (spriteTenFeast.atlas.GetSprite(normalName) != null)
        {
            spriteTenFeast.spriteName = hoverName;
        }

        // field1 is the cost item id and field2 the amount, as compared against GetNormalItemNum
        // below.
        Int2 costInfo;
        costInfo = tableData.Price;
        
        spriteOnceIcon.spriteName = GameCommon.GetNoFormIconName(costInfo.field1);
        // RefreshCd must parse as an integer. A positive value means the feast has a free-pull
        // cooldown, and while the cached countdown is 0 the single pull shows no cost.
        if (int.Parse(tableData.RefreshCd) > 0)
        {
            if (lastTime==0) {
                labelOnceCost.text = string.Empty;
                spriteOnceIcon.gameObject.SetActive(false);
            }
            else
            {
                // A cost above the owned count is wrapped in a red color tag closed by "[-]". For
                // example, price 300 with 120 owned shows a red 300.
                if (costInfo.field2 > DataManager.Instance.data_itemBag.GetNormalItemNum(costInfo.field1))
                {
                    labelOnceCost.text = Common.ColorToUITextString(Color.red) + costInfo.field2.ToString() + "[-]";
                }
                else
                {
                    labelOnceCost.text = costInfo.field2.ToString();
                }
                spriteOnceIcon.gameObject.SetActive(true);
            }
        }
        else
        {
            if (costInfo.field2 > DataManager.Instance.data_itemBag.GetNormalItemNum(costInfo.field1))
            {
                labelOnceCost.text = Common.ColorToUITextString(Color.red) + costInfo.field2.ToString() + "[-]";
            }
            else
            {
                labelOnceCost.text = costInfo.field2.ToString();
            }
            spriteOnceIcon.gameObject.SetActive(true);
        }


        // The ten-pull cost is always shown here and has no free case.
        costInfo = tableData.TenLotteryPrice;

        spriteTenIcon.spriteName = GameCommon.GetNoFormIconName(costInfo.field1);
        if (costInfo.field2 > DataManager.Instance.data_itemBag.GetNormalItemNum(costInfo.field1))
        {
            labelTenCost.text = Common.ColorToUITextString(Color.red) + costInfo.field2.ToString() + "[-]";
        }
        else
        {
            labelTenCost.text = costInfo.field2.ToString();
        }

        picture.spriteName = iconName;
        // TenLotteryDescripe is a language key resolved through LanguageManager.
        labelTenGet.text = LanguageManager.GetValue(tableData.TenLotteryDescripe);
    }

    private void RefreshSDataInfo()
    {
        RefreshCd(); 

        if (labelRemainCountLabel.gameObject.activeSelf)
        {
            // The shown count is remainCount plus one; for example, remainCount 2 displays 3.
            labelRemainCountLabel.text = string.Format(LanguageManager.GetValue("Tarven.PartyDesc_Lv03_Prompt"), sData.remainCount + 1);
        }
        if (labelRemainCount.gameObject.activeSelf)
        {
            labelRemainCount.text = "";
        }
    }


    private void RefreshCd()
    {
        // 第二种免费的 不显示计时cd
        if (!sData.isFreeTimeExsit)
        {
            // The whole countdown group, the parent of labelCdTime, is hidden when the feast has
            // no timer.
            labelCdTime.transform.parent.gameObject.SetActive(false);
            return;
        }
        else
        {
            labelCdTime.transform.parent.gameObject.SetActive(true);
        }
        // 相同的cd的时间就不用继续刷新了
        if (lastTime == sData.mFreeTime)
        {
            return;
        }

        lastTime = sData.mFreeTime;
        // Zero means the free pull is ready. The "free" text replaces the countdown and the
        // single-pull cost is cleared, and lastTime 0 makes RefreshTableDataInfo and OnClickOnce
        // treat the pull as free too.
        if (lastTime == 0)
        {
            labelFree.gameObject.SetActive(true);
            labelCdTime.gameObject.SetActive(false);
            labelCdTimeValue.gameObject.SetActive(false);
            spriteOnceIcon.gameObject.SetActive(false);
            labelOnceCost.text = string.Empty;
            return;
        }
        else
        {
            labelFree.gameObject.SetActive(false);
            labelCdTime.gameObject.SetActive(true);
            labelCdTimeValue.gameObject.SetActive(true);
            spriteOnceIcon.gameObject.SetActive(true);
            // A running countdown means the single pull costs Price again, so its label is
            // rebuilt, red when the player owns too few.
            Int2 costInfo = tableData.Price;
            if (costInfo.field2 > DataManager.Instance.data_itemBag.GetNormalItemNum(costInfo.field1))
            {
                labelOnceCost.text = Common.ColorToUITextString(Color.red) + costInfo.field2.ToString() + "[-]";
            }
            else
            {
                labelOnceCost.text = costInfo.field2.ToString();
            }

            if (!labelFree.transform.parent.gameObject.activeSelf)
            {
                labelFree.gameObject.SetActive(false);
                labelCdTime.gameObject.SetActive(true);
                labelCdTimeValue.gameObject.SetActive(true);
                spriteOnceIcon.gameObject.SetActive(true);
                Int2 costInfo2 = tableData.Price;
                if (costInfo2.field2 > DataManager.Instance.data_itemBag.GetNormalItemNum(costInfo2.field1))
                {
                    labelOnceCost.text = Common.ColorToUITextString(Color.red) + costInfo2.field2.ToString() + "[-]";
                }
                else
                {
                    labelOnceCost.text = costInfo2.field2.ToString();
                }
            } 
        }
        
        // Seconds become hh:mm:ss with hours not wrapped. For example, 3725 gives 01:02:05 and
        // 90000 gives 25:00:00.
        int miao = lastTime % 60;
        int fenzhong = (lastTime / 60) % 60;
        int xiaoshi = (lastTime / 3600);
        string timeString = xiaoshi.ToString().PadLeft(2,'0') + ":" + fenzhong.ToString().PadLeft(2, '0') + ":" + miao.ToString().PadLeft(2,'0');
        labelCdTimeValue.text = timeString;
    }

    private void RefreshLabel()
    {
        labelButtonOnce.text = LanguageManager.GetValue("Tarven.Button_Party1");
        labelButtonTen.text = LanguageManager.GetValue("Tarven.Button_Party10");
        labelFree.text = LanguageManager.GetValue("Tarven.PartyFreeTime_Text");
        labelCdTime.text = LanguageManager.GetValue("Common.Time_Remain");
    }
    #endregion

    #region OnClickEvent
    public void OnClickClose()
    {
        UIManager.Instance.CloseUIWindow(UITYPE.TAVERNINFO);
    }

    public void OnClickMask()
    {
        // The mask closes the panel only while NewPlayerGuideManager reports isFreeTime; otherwise
        // taps on it are ignored.
        if (!NewPlayerGuideManager.Instance.isFreeTime)
        {
            return;
        }
        OnClickClose();
    }

    public void OnClickOnce()
    {
        // Checks run in a fixed order: a full item bag opens the bag-full window, IsLieutenanFull
        // shows the Hero.Helper_BagFull prompt, then the cost is checked. Each failure returns
        // before any request is sent.
        if(DataManager.Instance.data_itemBag.IsFull())
        {
             UIManager.Instance.OpenUIWindow(UITYPE.MAINBAGFULL, SHOW_EFFECT.NONE);
             return;
        }
        if (DataManager.Instance.data_itemBag.IsLieutenanFull())
        {
            UIManager.Instance.PushPrompt(LanguageManager.GetValue("Hero.Helper_BagFull"));
            return;
        }
        Int2 nextCost = tableData.Price;

        // The cost check is skipped when lastTime is 0, the free-pull state drawn by RefreshCd.
        if (lastTime!=0&&nextCost.field2 > DataManager.Instance.data_itemBag.GetNormalItemNum(nextCost.field1))
        {
            GameCommon.PushPromptResourceNotEnough(nextCost.field1);
            return;
        }

        // The pending-request guard comes after validation, so prompts still appear while a
        // request is in flight.
        if (isRequestServer)
        {
            return;
        }

        if (NewPlayerGuideManager.Instance.isGuideOpen)
        {
            NotifyManager.instance.OnTrigger(NOTIYFY_TYPE.OnTrigerNerPlayerEvent, PlayerGuideType.TavernGetOne);
        }

        // The flag stays set until OnReceiveTavernInfo handles the next SM_TAVERN message.
        isRequestServer = true;
        GGameMsgProcess.Instance.RequestFeastOnce(tableData.Id);
      
    }

    public void OnClickTen()
    {
        // Feast 4 allows ten pulls only when hasLifeLong is true; otherwise a prompt is shown and
        // no other check runs.
        if (id == 4)
        {
            SData_LifeLong lifeLongdata = DataManager.Instance.data_LifeLong;

            if (!lifeLongdata.hasLifeLong)
            {
                UIManager.Instance.PushPrompt(LanguageManager.GetValue("LifeLong.Tens_Prompt"));
                return;
            }
        }

        if (DataManager.Instance.data_itemBag.IsFull())
        {
            UIManager.Instance.OpenUIWindow(UITYPE.MAINBAGFULL, SHOW_EFFECT.NONE);
            return;
        }



        if (DataManager.Instance.data_itemBag.IsLieutenanFull())
        {
            UIManager.Instance.PushPrompt(LanguageManager.GetValue("Hero.Helper_BagFull"));
            return;
        }
        
        // Unlike the single pull, the ten-pull cost is never waived.
        Int2 nextCost = tableData.TenLotteryPrice;
        if (nextCost.field2 > DataManager.Instance.data_itemBag.GetNormalItemNum(nextCost.field1))
        {
            GameCommon.PushPromptResourceNotEnough(nextCost.field1);
            return;
        }

        if (isRequestServer)
        {
            return;
        }

        isRequestServer = true;
        GGameMsgProcess.Instance.RequestFeastTen(tableData.Id);
    }
    #endregion

    #region 接受服务器消息
    public void OnReceiveTavernInfo(GTCPMessage message)
    {
        SendMsgSpace.NSMTavern Net = message as SendMsgSpace.NSMTavern;
        // Only result code 0 opens the gain window; any other code just clears the request flag
        // below.
        if (Net.msg.action == SendMsgSpace.Sm_Tavern.Action.RESP_DROP)
        {
            if (Net.msg.resultCode == 0)
            {
                OpenTavernGain(TavernGain_Type.Once);
            }
        }
        else if (Net.msg.action == SendMsgSpace.Sm_Tavern.Action.RESP_TEN_LOTTERY_DROP)
        {
            if (Net.msg.resultCode == 0)
            {
                OpenTavernGain(TavernGain_Type.Ten);
            }
        }
        // Cleared for every SM_TAVERN action, sync messages included, so any tavern reply
        // re-enables the pull buttons.
        isRequestServer = false;
    }

    public void OnReceiveResourceInfo(GTCPMessage message)
    {
        // Resource updates recolor the cost labels. The single-pull label is left alone while the
        // pull is free (lastTime 0), and the ten-pull label is updated only when IsCanTenLottery
        // is 1.
        if (lastTime != 0)
        { 
            Int2 nextCost = tableData.Price;
            if ( nextCost.field2 > DataManager.Instance.data_itemBag.GetNormalItemNum(nextCost.field1))
            {
                labelOnceCost.text = Common.ColorToUITextString(Color.red) + nextCost.field2.ToString() + "[-]";
            }
            else
            {
                labelOnceCost.text = nextCost.field2.ToString();
            }
        }


        if (tableData.IsCanTenLottery == 1)
        {
            Int2 nextCost1 = tableData.TenLotteryPrice;
            if (nextCost1.field2 > DataManager.Instance.data_itemBag.GetNormalItemNum(nextCost1.field1))
            {
                labelTenCost.text = Common.ColorToUITextString(Color.red) + nextCost1.field2.ToString() + "[-]";
            }
            else
            {
                labelTenCost.text = nextCost1.field2.ToString();
            }
        }

    }
    #endregion

    #region 行为
    public void OpenTavernGain(TavernGain_Type type)
    {
        // The gain window gets this feast's table row and the pull type. This panel closes only if
        // the gain window actually opened.
        if (UIManager.Instance.OpenUIWindow(UITYPE.TAVERNGAIN, SHOW_EFFECT.NONE))
        {
            QHUI_TavernGain script = UIManager.Instance.GetWindowScript<QHUI_TavernGain>(UITYPE.TAVERNGAIN);
            script.SetData(tableData, type);
            UIManager.Instance.CloseUIWindow(UITYPE.TAVERNINFO);
        }
    }
    #endregion
}
