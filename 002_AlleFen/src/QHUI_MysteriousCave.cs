/*
 * Drives the cave screen: it reads the shared cave data from DataManager, fills labels and rewards
 * from the stage and config tables, and sends button actions to the server through
 * GGameMsgProcess. UpdateUIData runs at start and on each refresh event, which is subscribed only
 * while the window is enabled. It switches the completed view, then calls AdjustCurLayerNum, then
 * InitUIData. While a sweep countdown is above zero, Update repeats the adjust-and-draw pass once
 * per real second. That pass moves curLayer forward locally from the elapsed sweep time. Purchases
 * and resets open a second-confirm window, and its OK callbacks check VIP money before any request
 * is sent.
 */
using System.Collections.Generic;
using soldaNia.mProject.gameServer.protos;
using UnityEngine;

/// <summary>
/// 幽界洞窟界面
/// </summary>
public class QHUI_MysteriousCave : UIBase
{
    public UILabel title;

    public UILabel tongGuanCondition;

    public UILabel challengeCount;

    public UILabel tongGuanReward;

    public QH_Grid grid;

    /// <summary>
    /// 当前波数信息
    /// </summary>
    public UILabel curLayerInfo;
    /// <summary>
    /// 怪物头像图片
    /// </summary>
    public UISprite headPic;
    /// <summary>
    /// 怪物名字
    /// </summary>
    public UILabel name;
    /// <summary>
    /// 挑战按钮上的文本
    /// </summary>
    public UILabel challengeBtnText;
    /// <summary>
    /// 剩余重置次数
    /// </summary>
    public UILabel surplusResetTimes;
    /// <summary>
    ///  重置按钮上的文本
    /// </summary>
    public UILabel resetBtnText;

    /// <summary>
    /// 立即结束按钮的文本
    /// </summary>
    public UILabel overBtnText;

    /// <summary>
    /// 扫荡按钮的文本
    /// </summary>
    public UILabel mopUpBtnText;

    /// <summary>
    /// 扫荡所需的金钱
    /// </summary>
    public UILabel clearMopUpCostMoney;

    /// <summary>
    /// 扫荡剩余时间
    /// </summary>
    public UILabel surplusTime;

    /// <summary>
    /// 立即结束按钮的背景图
    /// </summary>
    public UISprite overBtnBg;


    public GameObject ui_item;

    public UILabel resetCostMoney;

    public GameObject resetCost;

    public GameObject challengeBtn;

    public GameObject BG;

    public GameObject completSp;
    /// <summary>
    /// Assigned from DataManager in UpdateUIData. AdjustCurLayerNum writes curLayer and
    /// challengeSuplusTimes back into it.
    /// </summary>
    private SData_MysteriousCave data_MysteriousCave;

    /// <summary>
    /// Stage row for the current layer. InitUIData sets it, and InitAwardList reads it, so the
    /// award list always matches the last layer drawn.
    /// </summary>
    private QH_Data_MysteryCavernStage tableData_Stage;

    /// <summary>
    /// Seconds left in the sweep, read by AdjustCurLayerNum. Update does nothing while this is zero
    /// or below.
    /// </summary>
    private int surplusCDTime;
    //记录每过一秒,当前波数增加作用
    float timer = 0f;

    public override void OnEnable()
    {
        // Paired with the removal in OnDisable, so a hidden window receives no refresh events.
        EventManager.Instance.OnRefreshUI_MysteriousCave += UpdateUIData;
    }

    public override void OnDisable()
    {
        EventManager.Instance.OnRefreshUI_MysteriousCave -= UpdateUIData;
    }

    void Update()
    {
        //当扫荡进度时间为0时,不进行波数变化
        if (Time.realtimeSinceStartup - timer >= 1 && surplusCDTime > 0)
        {
            // Stamping the time makes the next pass wait another full second. realtimeSinceStartup
            // is not affected by Time.timeScale.
            timer = Time.realtimeSinceStartup;
            AdjustCurLayerNum();//矫正当前波数
            InitUIData();
        }
    }

    public override void OnStart()
    {
        title.text = LanguageManager.GetValue("MysteryCave.MainTitle");
        tongGuanReward.text = LanguageManager.GetValue("MysteryCave.ClearFloorReward");
        resetBtnText.text = LanguageManager.GetValue("MysteryCave.Refresh_Button");
        overBtnText.text = LanguageManager.GetValue("MysteryCave.ImmediatelyEnd");
        mopUpBtnText.text = LanguageManager.GetValue("MysteryCave.Raid_Button");
        challengeBtnText.text = LanguageManager.GetValue("MysteryCave.Challenge_Button");
        UpdateUIData();
    }

    public void UpdateUIData()
    {
        data_MysteriousCave = DataManager.Instance.data_MysteriousCave;
        // A negative curLayer marks the cave as finished: the challenge button, the background and
        // the wave label are hidden, and the completed sprite is shown.
        if (DataManager.Instance.data_MysteriousCave.curLayer < 0)
        {
            challengeBtn.SetActive(false);
            BG.SetActive(false);
            curLayerInfo.gameObject.SetActive(false);
            completSp.SetActive(true);
        }
        else
        {
            challengeBtn.SetActive(true);
            BG.SetActive(true);
            curLayerInfo.gameObject.SetActive(true);
            completSp.SetActive(false);
        }
        // The adjustment has to come first because InitUIData looks up the stage by curLayer.
        AdjustCurLayerNum();
        InitUIData();
    }

    /// <summary>
    /// 矫正当前波数
    /// </summary>
    void AdjustCurLayerNum()
    {
        // The server does not send the current wave during a sweep, so the code works it out from
        // the time that is left.
        surplusCDTime = data_MysteriousCave.GetSurplusCdTime();
        //服务端没有主动告知当前波数数据,需要客户端自己计算
        //这里做计算之用,用于随时间变化的数据
        if (data_MysteriousCave.mopUpState == MopUpState.Start)
        {
            // curLayerDif counts the layers from curLayer - 1 up to the highest cleared layer, and
            // allTime is the full sweep time for them. For example, with highest 10, curLayer 4
            // and a per-layer time of 60, dif is 7 and allTime is 420.
            int curLayerDif = data_MysteriousCave.historyHighestLayer - (data_MysteriousCave.curLayer - 1);
            int mopUpNeedTime = ConfigLoaderUtils.Parse<int, int>(TableManager.Instance.TableMysteryCavernConfig, 50);
            int allTime = curLayerDif * mopUpNeedTime;
            // Once at least one layer's time has passed, the remaining challenge count is set to
            // the configured maximum.
            if (((allTime - surplusCDTime) / mopUpNeedTime) >= 1)//波数加1
            {
                int sweepMaxTimes = ConfigLoaderUtils.Parse<int, int>(TableManager.Instance.TableMysteryCavernConfig, 10);
                if (data_MysteriousCave.mopUpState == MopUpState.Start)//扫荡挑战上限
                {
                    data_MysteriousCave.challengeSuplusTimes = sweepMaxTimes;
                }
            }
            // Integer division drops partial layers. With allTime 420 and 300 seconds left,
            // (420-300)/60 = 2, so curLayer goes from 4 to 6. The next pass then starts again from
            // 6: allTime is 300, so with 240 left it adds 1.
            int addLayer = (allTime - surplusCDTime) / mopUpNeedTime;
            data_MysteriousCave.curLayer = data_MysteriousCave.curLayer + addLayer;
            //主动发送关闭通知
            if (surplusCDTime <= 0)
            {
                // When the countdown has run out, the client sends the stop request itself.
                GGameMsgProcess.Instance.RequestStopMopUp_Cave();
            }
        }
        // Runs after the layer update so the sweep buttons match the refreshed countdown.
        InitCdTime();
    }

    /// <summary>
    /// 初始化界面数据
    /// </summary>
    void InitUIData()
    {
        // For layers missing from the stage table, such as a negative curLayer after completion,
        // the labels and rewards are left as they were.
        if (!TableManager.Instance.TableMysteryCavernStage.Contains(data_MysteriousCave.curLayer))
        {
            return;
        }
        tableData_Stage = TableManager.Instance.TableMysteryCavernStage.GetElement(data_MysteriousCave.curLayer);


        string checkPointState = string.Format(LanguageManager.GetValue(tableData_Stage.TongGuanDes), tableData_Stage.TongGuanData);
        tongGuanCondition.text = string.Format(LanguageManager.GetValue("MysteryCave.ClearanceCondition"), checkPointState); ;


        int sweepMaxTimes = ConfigLoaderUtils.Parse<int, int>(TableManager.Instance.TableMysteryCavernConfig, 10);
        string challengeTimes = data_MysteriousCave.challengeSuplusTimes.ToString() + "/" + sweepMaxTimes.ToString(); ;
        challengeCount.text = string.Format(LanguageManager.GetValue("MysteryCave.ChallengeTime"), challengeTimes);

        curLayerInfo.text = string.Format(LanguageManager.GetValue("MysteryCave.NowWave"), data_MysteriousCave.curLayer);
        // The boss is found through field2 of the stage's EnemyBossId. Its HeroId then gives the
        // head sprite and the name key.
        QH_Data_MysteryCavernMonster monsterData = TableManager.Instance.TableMysteryCavernMonster.GetElement(tableData_Stage.EnemyBossId.field2);

        QH_Data_HeroBase heroData = TableManager.Instance.TableHeroBase.GetElement(monsterData.HeroId);
        headPic.spriteName = heroData.HeadResource;
        name.text = LanguageManager.GetValue(heroData.NameKey);

        surplusResetTimes.text = string.Format(LanguageManager.GetValue("MysteryCave.TodayRemainTime"), data_MysteriousCave.surplusResetTimes);

        // With no free resets left, the remaining-count label is replaced by the price of buying
        // one more reset.
        if (data_MysteriousCave.surplusResetTimes <= 0)
        {
            surplusResetTimes.gameObject.SetActive(false);
            resetCost.gameObject.SetActive(true);
            resetCostMoney.text = ResetCostMoneyCount().ToString();
        }
        else
        {
            resetCost.gameObject.SetActive(false);
            surplusResetTimes.gameObject.SetActive(true);
            surplusResetTimes.text = string.Format(LanguageManager.GetValue("MysteryCave.TodayRemainTime"), data_MysteriousCave.surplusResetTimes);
        }

        InitAwardList();
    }

    /// <summary>
    /// 初始化倒计时时间
    /// </summary>
    void InitCdTime()
    {
        //若剩余时间小于0，则相关变化(注意与扫荡按钮的变化相联系,变化如下)
        //1.立即结束按钮的背景图
        //2.隐藏剩余时间label
        //3.清除立即结束按钮上所需的金钱数量
        //4.扫荡按钮上的文本变为扫荡
        if (surplusCDTime <= 0)
        {
            // No sweep is running: the timer is hidden, the sweep button reads as start, and the
            // finish-now button shows a disabled sprite and a price of 0.
            surplusTime.gameObject.SetActive(false);
            mopUpBtnText.text = LanguageManager.GetValue("MysteryCave.Raid_Button");
            overBtnBg.spriteName = "com_BT_01_Disable";
            clearMopUpCostMoney.text = "0";
        }
        else
        {
            surplusTime.gameObject.SetActive(true);
            // The value shown is one second less than surplusCDTime; for example, 61 is passed to
            // the formatter as 60.
            surplusTime.text = string.Format(LanguageManager.GetValue("MysteryCave.Remaind"), GameCommon.GetMiniteTimeFormat(surplusCDTime - 1));
            mopUpBtnText.text = LanguageManager.GetValue("MysteryCave.CancelRaid");
            overBtnBg.spriteName = "com_BT_05_Up";
            // The finish-now price comes from GetCost. RightNowOverConfirm uses the same call, so
            // the label and the confirm dialog agree.
            clearMopUpCostMoney.text = data_MysteriousCave.GetCost().ToString();

        }
    }
   
    /// <summary>
    /// 初始化奖励列表
    /// </summary>
    void InitAwardList()
    {
        // Reuses existing child items under the grid. Slot 0 is gold (item id 1, count SucMoney),
        // and slots 1 to n are the stage drops in order.
        List<GameObject> canUseList = Common.GetCanUseItemList<QHUI_Item>(grid.gameObject);

        Int2 goldInt2 = new Int2(1, tableData_Stage.SucMoney);
        SetItemBase(canUseList, goldInt2, 0);

        for (int i = 0; i < tableData_Stage.DropItem.Count; i++)
        {
            Int2 int2 = tableData_Stage.DropItem[i];
            SetItemBase(canUseList, int2, i + 1);
        }

        // Pooled items that were not used this time are deactivated, so a stage with fewer drops
        // leaves no stale entries.
        Common.UnActiveUnuseItem(canUseList);
        grid.SetPosition();
    }

    void SetItemBase(List<GameObject> canUseList, Int2 data, int index)
    {

        QHUI_Item qhItem = Common.GetNewItemObj<QHUI_Item>(canUseList, grid.gameObject, ui_item);
        // Names are zero-padded from the index, for example 3 becomes 0003, so they compare in
        // index order as text.
        qhItem.gameObject.name = string.Format("{0:D4}", index);
        qhItem.transform.localScale = Vector3.one * 0.8f;
        // A click on the item is sent back to this window's OpenTips, with the item's own
        // GameObject as the argument.
        qhItem.SetEvent(gameObject, "OpenTips", qhItem.gameObject);
        // field1 is the item id and field2 is the amount.
        ItemBase iBase = new ItemBase(data.field1);
        iBase.size = data.field2;
        qhItem.SetData(iBase);
    }

    /// <summary>
    /// 点击获取tips信息
    /// </summary>
    /// <param name="obj"></param>
    void OpenTips(GameObject obj)
    {
        ItemBase data = obj.GetComponent<QHUI_Item>().mItem;
        Common.StartCoroutine(GameCommon.PushTips(data, obj.transform.position, obj.GetComponent<UIWidget>().localSize));
    }

    #region 按钮事件响应

    /// <summary>
    /// 判断金额是否足够,并进行充值提示
    /// </summary>
    bool IsHaveEnoughVipMoney(int needVipMoney)
    {
        // If the player is short of VIP money, the shortage prompt is shown and false is returned,
        // so callers stop before sending.
        if (DataManager.Instance.data_playerResource.GetResourceNum(RESOURCE_TYPE.VIPMONEY) < needVipMoney)
        {
            GameCommon.PushPromptResourceNotEnough(RESOURCE_TYPE.VIPMONEY);
            return false;
        }
        return true;
    }

    /// <summary>
    /// 挑战按钮
    /// </summary>
    void OnChallengeClick()
    {
        // A sweep in progress blocks challenges until it is cancelled.
        if (data_MysteriousCave.mopUpState == MopUpState.Start)
        {
            UIManager.Instance.PushPrompt(LanguageManager.GetValue("MysteryCave.FirstCancelRaid"));
            return;
        }

        if (data_MysteriousCave.challengeSuplusTimes <= 0)
        {
            BuyChallengeTimes();
        }
        else
        {
            // If the bag check fails, no window opens.
            if (!GameCommon.IsItemBagCellEnough())
            {
                return;
            }

            // The hero-select window is given the current layer only if it actually opened.
            if (UIManager.Instance.OpenUIWindow(UITYPE.PVE_SELECTHERO, SHOW_EFFECT.NONE))
            {
                QHUI_Pve_SelectHero ui = UIManager.Instance.GetWindowScript<QHUI_Pve_SelectHero>(UITYPE.PVE_SELECTHERO);
                ui.SetMysteriousCaveData(data_MysteriousCave.curLayer);
            }
        }
    }

    /// <summary>
    /// 购买挑战次数
    /// </summary>
    void BuyChallengeTimes()
    {
        // The price comes from config entry 20. It is passed as the OK button's extra argument,
        // and BuyChallengeTimesConfirmNotice reads it back as param[0].
        int needVipMoneyNum = ConfigLoaderUtils.Parse<int, int>(TableManager.Instance.TableMysteryCavernConfig, 20);

        SecondConfirmData.ButtonData[] btnDataList = new SecondConfirmData.ButtonData[2];
        btnDataList[0] = new SecondConfirmData.ButtonData(
            RESOURCE_TYPE.NONE,
            LanguageManager.GetValue("Common.Button_OK"),
            0,
            BuyChallengeTimesConfirmNotice,
            needVipMoneyNum);
        // The cancel button has no callback, so it only closes the dialog.
        btnDataList[1] = new SecondConfirmData.ButtonData(
            RESOURCE_TYPE.NONE,
            LanguageManager.GetValue("Common.Button_Cancel"),
            0,
            null);


        string title = LanguageManager.GetValue("MysteryCave.BuyChallengeTimes");
        string txt = string.Format(LanguageManager.GetValue("MysteryCave.BuyChallengeTimes_Txt"), needVipMoneyNum);
        SecondConfirmData infoData = new SecondConfirmData(title, txt, btnDataList);
        UIManager.Instance.OpenSecondConfirmWindow(infoData);
    }

    /// <summary>
    /// 购买挑战次数确认监听
    /// </summary>
    void BuyChallengeTimesConfirmNotice(params object[] param)
    {
        // Without the price argument there is nothing to check, so no request is sent.
        if (param == null || param.Length < 1)
        {
            return;
        }
        int needVipMoney = (int)param[0];

        if (!IsHaveEnoughVipMoney(needVipMoney))
        {
            return;
        }

        GGameMsgProcess.Instance.RequestBuyChallengeTimes_Cave();
    }

    /// <summary>
    /// 重置按钮
    /// </summary>
    void OnResetClick()
    {
        //当前波数大于1时方可刷新波数
        if (data_MysteriousCave.curLayer == 1)
        {
            UIManager.Instance.PushPrompt(LanguageManager.GetValue("HeroOfRoad.Tab4_Prompt"));
            return;
        }

        //扫荡中此按钮无效
        if (data_MysteriousCave.mopUpState == MopUpState.Start)
        {
            UIManager.Instance.PushPrompt(LanguageManager.GetValue("MysteryCave.FirstCancelRaid"));
            return;
        }

        //当前剩余刷新次数
        if (data_MysteriousCave.surplusResetTimes <= 0)
        {
            BuyResetTimes();
        }
        else
        {
            Reset();
        }
    }

    /// <summary>
    /// 刷新波数
    /// </summary>
    void Reset()
    {
        SecondConfirmData.ButtonData[] btnDataList = new SecondConfirmData.ButtonData[2];
        btnDataList[0] = new SecondConfirmData.ButtonData(
            RESOURCE_TYPE.NONE,
            LanguageManager.GetValue("Common.Button_OK"),
            0,
            ResetConfirmNotice);
        btnDataList[1] = new SecondConfirmData.ButtonData(
            RESOURCE_TYPE.NONE,
            LanguageManager.GetValue("Common.Button_Cancel"),
            0,
            null);


        string txt = LanguageManager.GetValue("MysteryCave.Refresh_Txt");
        string title = LanguageManager.GetValue("MysteryCave.Refresh_Title");
        SecondConfirmData infoData = new SecondConfirmData(title, txt, btnDataList);
        UIManager.Instance.OpenSecondConfirmWindow(infoData);
    }

    /// <summary>
    /// 刷新波数,确认监听
    /// </summary>
    void ResetConfirmNotice(params object[] param)
    {
        // Sends the reset request without further checks; the free reset count was already checked
        // in OnResetClick.
        GGameMsgProcess.Instance.RequestReset_Cave();
    }

    /// <summary>
    /// 购买重置次数
    /// </summary>
    void BuyResetTimes()
    {
        // Positive means the player's VIP level still allows more reset purchases.
        int canBuyTimesAboutVip = ResetSurplusTimesAboutVip();
        if (canBuyTimesAboutVip <= 0)
        {
            //剩余刷新次数为0,提示升级VIP(没有购买次数表示VIP次数全部用完)
            List<int> canResetTimesAboutVip = ConfigLoaderUtils.Parse<List<int>, int>(TableManager.Instance.TableMysteryCavernConfig, 40);
            int purchasedTimes = data_MysteriousCave.hasBuyResetTimes;//已购买次数

            int curVipLevel = DataManager.Instance.data_player.vipLevel;//当前vip等级
            int nextVipLevel = DataManager.Instance.data_player.vipLevel;//下个vip等级
            if (DataManager.Instance.data_player.vipLevel < GameDefines.maxVipLevel)
            {
                if (canResetTimesAboutVip[curVipLevel] < canResetTimesAboutVip[curVipLevel + 1])
                {
                    nextVipLevel = curVipLevel + 1;
                }
                else
                {
                    nextVipLevel = curVipLevel + 2;
                    if (curVipLevel + 2 > GameDefines.maxVipLevel)
                    {
                        nextVipLevel = curVipLevel + 1;
                    }
                }
            }
            GameCommon.PushPromptRechargeVip(nextVipLevel);
        }
        else
        {
            //提示花费金钱购买次数
            int needVipMoneyNum = ResetCostMoneyCount();
            SecondConfirmData.ButtonData[] btnDataList = new SecondConfirmData.ButtonData[1];
            btnDataList[0] = new SecondConfirmData.ButtonData(
                RESOURCE_TYPE.VIPMONEY,
                null,
                needVipMoneyNum,
                BuyResetNotice,
                needVipMoneyNum);

            string title = LanguageManager.GetValue("MysteryCave.BuyRefresh_Title");
            // The prompt shows both the price and how many purchases remain.
            string content = string.Format(LanguageManager.GetValue("MysteryCave.BuyRefreshTimes_Txt"), needVipMoneyNum, canBuyTimesAboutVip);
            SecondConfirmData infoData = new SecondConfirmData(title, content, btnDataList);
            UIManager.Instance.OpenSecondConfirmWindow(infoData);
        }

    }
    /// <summary>
    /// 与vip等级有关的当前剩余可购买刷新次数
    /// </summary>
    /// <returns></returns>
    int ResetSurplusTimesAboutVip()
    {
        // Config entry 40 lists the allowed purchases per VIP level. Levels beyond the list use
        // its last entry; for example, VIP 7 with 5 entries reads index 4.
        List<int> canResetTimesAboutVip = ConfigLoaderUtils.Parse<List<int>, int>(TableManager.Instance.TableMysteryCavernConfig, 40);

        int curVipLevel = DataManager.Instance.data_player.vipLevel;//当前vip等级
        int index = curVipLevel;
        if (curVipLevel >= canResetTimesAboutVip.Count)
        {
            index = canResetTimesAboutVip.Count - 1;
        }
        int canBuyTimes = canResetTimesAboutVip[index];

        int purchasedTimes = data_MysteriousCave.hasBuyResetTimes;//已购买次数

        int surplusCanBuytimesAboutVip = canBuyTimes - purchasedTimes;
        return surplusCanBuytimesAboutVip;
    }


    /// <summary>
    /// 计算重置花费金额
    /// </summary>
    /// <returns></returns>
    int ResetCostMoneyCount()
    {
        // Config entry 70 gives the price by the number of purchases already made, clamped to the
        // last entry. For example, with [10,20,50] and 5 purchases made, the price is 50.
        List<int> resetCost = ConfigLoaderUtils.Parse<List<int>, int>(TableManager.Instance.TableMysteryCavernConfig, 70);
        int haveBuyTimes = data_MysteriousCave.hasBuyResetTimes;
        if (haveBuyTimes >= resetCost.Count)
        {
            haveBuyTimes = resetCost.Count - 1;
        }
        return resetCost[haveBuyTimes];
    }

    /// <summary>
    /// 购买刷新次数提示确认
    /// </summary>
    void BuyResetNotice(params object[] objs)
    {
        // Without the price argument, nothing is sent.
        if (objs == null || objs.Length < 1)
        {
            return;
        }
        int needVipMoney = (int)objs[0];

        if (!IsHaveEnoughVipMoney(needVipMoney))
        {
            return;
        }

        GGameMsgProcess.Instance.RequestBuyResetTimes_Cave();
    }

    /// <summary>
    /// 扫荡按钮
    /// </summary>
    void OnMopUpClick()
    {
        // A negative curLayer means every layer is cleared, so there is nothing to sweep.
        if (DataManager.Instance.data_MysteriousCave.curLayer < 0)
        {
            UIManager.Instance.PushPrompt(LanguageManager.GetValue("MysteryCave.RechHighestLevel_Txt"));
            return;
        }
        //扫荡关闭
        if (data_MysteriousCave.mopUpState == MopUpState.End)
        {
            //只有已打通层数不为0时,方可进行扫荡
            if (data_MysteriousCave.curLayer - 1 >= data_MysteriousCave.historyHighestLayer)
            {
                UIManager.Instance.PushPrompt(LanguageManager.GetValue("MysteryCave.RechHighestLevel_Txt"));
                return;
            }
            MopUpConfirm();
        }
        else//扫荡中取消扫荡
        {
            //不提示直接取消扫荡
            GGameMsgProcess.Instance.RequestStopMopUp_Cave();
            return;
        }
    }

    void MopUpConfirm()
    {
        SecondConfirmData.ButtonData[] btnDataList = new SecondConfirmData.ButtonData[2];
        btnDataList[0] = new SecondConfirmData.ButtonData(
            RESOURCE_TYPE.NONE,
            LanguageManager.GetValue("Common.Button_OK"),
            0,
            MopUpConfirmNotice);
        btnDataList[1] = new SecondConfirmData.ButtonData(
            RESOURCE_TYPE.NONE,
            LanguageManager.GetValue("Common.Button_Cancel"),
            0,
            null);

        // The confirm text names the highest cleared layer, the point the sweep runs up to.
        string txt = string.Format(LanguageManager.GetValue("MysteryCave.Raid_Txt"), data_MysteriousCave.historyHighestLayer);
        string title = LanguageManager.GetValue("MysteryCave.Raid_Title");
        SecondConfirmData infoData = new SecondConfirmData(title, txt, btnDataList);
        UIManager.Instance.OpenSecondConfirmWindow(infoData);
    }

    /// <summary>
    /// 扫荡确认监听
    /// </summary>
    void MopUpConfirmNotice(params object[] param)
    {
        GGameMsgProcess.Instance.RequestMopUp_Cave();
    }

    /// <summary>
    /// 立即通关按钮
    /// </summary>
    void OnRightNowOverClick()
    {
        //扫荡中方可立即通关
        if (data_MysteriousCave.mopUpState == MopUpState.Start)
        {
            RightNowOverConfirm();
        }
        else
        {
            return;
        }
    }

    void RightNowOverConfirm()
    {
        // The price is read once here and carried as the OK button's argument, so the money check
        // uses the same amount the dialog shows.
        int needVipMoneyNum = data_MysteriousCave.GetCost();

        SecondConfirmData.ButtonData[] btnDataList = new SecondConfirmData.ButtonData[2];
        btnDataList[0] = new SecondConfirmData.ButtonData(
            RESOURCE_TYPE.NONE,
            LanguageManager.GetValue("Common.Button_OK"),
            0,
            RightNowOverConfirmNotice,
            needVipMoneyNum);
        btnDataList[1] = new SecondConfirmData.ButtonData(
            RESOURCE_TYPE.NONE,
            LanguageManager.GetValue("Common.Button_Cancel"),
            0,
            null);

        string title = LanguageManager.GetValue("MysteryCave.QuickFinish_Title");
        string txt = string.Format(LanguageManager.GetValue("MysteryCave.QuickFinish_Txt"), needVipMoneyNum, data_MysteriousCave.historyHighestLayer);
        SecondConfirmData infoData = new SecondConfirmData(title, txt, btnDataList);
        UIManager.Instance.OpenSecondConfirmWindow(infoData);
    }

    /// <summary>
    /// 立即通关确认监听
    /// </summary>
    void RightNowOverConfirmNotice(params object[] param)
    {
        // Without the price argument, nothing is sent.
        if (param == null || param.Length < 1)
        {
            return;
        }
        int needVipMoney = (int)param[0];

        if (!IsHaveEnoughVipMoney(needVipMoney))
        {
            return;
        }
        GGameMsgProcess.Instance.RequestFinishMopUp_Cave();
    }

    /// <summary>
    /// 排行榜按钮
    /// </summary>
    void OnRankBtnClick()
    {
        GGameMsgProcess.Instance.RequestRank_Cave();
    }

    /// <summary>
    /// 预览宝箱按钮
    /// </summary>
    void OnPreviewBoxClick()
    {
        UIManager.Instance.OpenUIWindow(UITYPE.MysteriousCavePreviewBox);
    }

    void OnRuleBtnClick()
    {
        if (UIManager.Instance.OpenUIWindow(UITYPE.CommonRule))
        {
            QHUI_CommonRule ui = UIManager.Instance.GetWindowScript<QHUI_CommonRule>(UITYPE.CommonRule);
            // Config entry 80 holds a language key, and the rule text is resolved from it.
            string str = ConfigLoaderUtils.Parse<string, string>(TableManager.Instance.TableMysteryCavernConfig, 80);
            string tabDes = LanguageManager.GetValue(str);
            ui.SetUIData(tabDes);
        }
    }

    void OnCloseBtnClick()
    {
        UIManager.Instance.CloseUIWindow(UITYPE.MysteriousCave);
    }

    #endregion
}
