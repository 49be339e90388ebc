/*
 * Drives the main city HUD: player name, level, VIP level, experience bar and head sprite, the
 * stamina, money and wood readouts, a collapsible set of function buttons with red-dot marks, and
 * a stamina regeneration countdown kept on the client. OnStart collects the grid children into two
 * button lists and runs the first refresh. OnEnable subscribes handlers to server messages and
 * notifications, and OnDisable removes them. Those handlers update resource labels and hero marks,
 * or set isNeedRefresh so that Update performs a full Refresh. Update also runs the server-time
 * label and the energy countdown; OnSm_EnergyRuleCalculate seeds that countdown and AddEnergy
 * writes stamina into the shared player resource data.
 */
using System.Collections;
using UnityEngine;
using AlleFen;
using AlleFen.Formula;
using soldaNia.mProject.chatServer.protos;
using soldaNia.mProject.gameServer.protos;
using System.Collections.Generic;

public class QHUI_CityMain : UIBase
{
    public UIProgressBar barExp;
    public UILabel labelName;
    public UILabel labelLevel;
    public UILabel labelVipLevel;
    public UISprite spriteHead;
    /// <summary>
    /// Indexed by position throughout: slot 0 holds the stamina readout
    /// (QHUI_CityMain_StaminaResource), slot 1 money and slot 2 wood
    /// (QHUI_CityMain_NormalResource).
    /// </summary>
    public GameObject[] listResource;

    public UIGrid gridVertical;
    public UIGrid gridHorizontal;

    /// <summary>
    /// True once the button lists have finished opening. It stays true for the whole of a close
    /// animation and only turns false when OnCloseList finishes, so isShowMark keeps the summary
    /// mark hidden while the list is closing.
    /// </summary>
    protected bool isFuncListOpen = false;
    /// <summary>
    /// Set while OnOpenList or OnCloseList is animating. Both coroutines exit at once while it is
    /// set, so clicks made during an animation are dropped rather than queued.
    /// </summary>
    private bool isTween = false;

    //导航按钮
    public UIButton buttonBRArrow;

    //test
    public GameObject buttonGMWindow;

    public UILabel serverTimeLb;

    //资源变化特效
    public GameObject MoneyEffect;
    public GameObject WoodEffect;
    public GameObject StoneEffect;

    /// <summary>
    /// Element 0 follows common-mission completion and element 1 follows daily-mission completion
    /// (see InitMissionState). isShowMark checks every element, so any extra element also lights
    /// the summary mark.
    /// </summary>
    public GameObject[] markObjs;
    //聊天提示
    public GameObject spriteChatPoint;
    public GameObject spriteHeroPoint;

    /// <summary>
    /// Filled once in OnStart from the grid children. The open, close and disable paths then toggle
    /// these objects directly and do not query the grids again.
    /// </summary>
    protected List<GameObject> funcListVertical = new List<GameObject>();
    protected List<GameObject> funcListHorizontal = new List<GameObject>();

    public TweenScale mTweenScale;
    public GameObject funcButtonMark;

    public GameObject GotoVIPBtn;

    protected bool isInitialized = false;
    /// <summary>
    /// Set by OnReceivePlayerInfo and cleared by Update after one Refresh, so several player
    /// messages in one frame produce a single refresh.
    /// </summary>
    public bool isNeedRefresh = false;

    /// <summary>
    /// Seconds left until the next server-time label update; UpdateToServerTime resets it to 1
    /// after each update.
    /// </summary>
    float timeTick = 1.0f;

    float resetTimeTick = 0.1f;

    //自动涨体力检测tick

    float energyAutoRiseTick =-10;

    //主城精灵国家国旗
    public UISprite spriteCountry;
    //英雄top5
    public UILabel labelTopFightPower;
    //开启新功能labelOpenLevel
    public UISprite spriteFunctionIcon;
    public UILabel labelOpenLevel;
    public UILabel labelFunctionName;
    //vip
    QHUI_VIP_Privilege vip_Privilege;
    public GameObject buttonRank;

    private QHUI_VIP my_Vip = new QHUI_VIP();

    //------------------------------------------
    /// <summary>
    /// 初始状态
    /// </summary>
    public override void OnStart()
    {
        // Each child starts hidden. OnOpenList is what activates the children and lays them out.
        List<Transform> tList = gridVertical.GetChildList();
        for (int i = 0; i < tList.Count; i++)
        {
            funcListVertical.Add(tList[i].gameObject);
            tList[i].gameObject.SetActive(false);
            QHUI_CityMainMenuItem item = tList[i].GetComponent<QHUI_CityMainMenuItem>();
        }

        List<Transform> tList2 = gridHorizontal.GetChildList();
        for (int i = 0; i < tList2.Count; i++)
        {
            funcListHorizontal.Add(tList2[i].gameObject);
            tList2[i].gameObject.SetActive(false);
            QHUI_CityMainMenuItem item = tList2[i].GetComponent<QHUI_CityMainMenuItem>();
        }

        // Sets the arrow to zero rotation, the same angle OnCloseList rotates it back to.
        // OnOpenList turns it to 180.
        Vector3 ea = this.buttonBRArrow.transform.eulerAngles;
        ea.z = 0;
        this.buttonBRArrow.transform.eulerAngles = ea;



        // The VIP level label's parent object is shown only while the VIP function switch is on.
        if (DataManager.Instance.data_FunctionSwitch.isFunctionOpen(functionSwitchType.VIP))
            labelVipLevel.transform.parent.gameObject.SetActive(true);
        else
            labelVipLevel.transform.parent.gameObject.SetActive(false);

        // WEI and SHU each have their own flag sprite; every other country value gets the third
        // sprite.
        if (DataManager.Instance.data_player.mCountry == CountryType.WEI)
            spriteCountry.spriteName = "image_WJ_08";
        else if (DataManager.Instance.data_player.mCountry == CountryType.SHU)
            spriteCountry.spriteName = "image_WJ_10";
        else
            spriteCountry.spriteName = "image_WJ_09";

        // The flag limits this block to one run. Once the flag is set, OnEnable repeats the same
        // refreshes on each later enable. CheckCanActiveHero runs before InitMissionState because
        // both finish in isShowMark, and the last call is the one that decides the summary mark
        // from the hero point and the mission marks.
        if (!isInitialized)
        {
            CheckCanActiveHero();
            RefreshTopFightPower();
            Refresh();
            isInitialized = true;

            InitMissionState();
            RefreshFunctionButton();
        }


        // isFuncListOpen is forced to true so that the guard in OnCloseList lets the close run.
        // The close invocation then ends with the lists hidden, the arrow and scale tween in the
        // closed pose, and the mark recomputed.
        isFuncListOpen = true;
        base.SendMessage("OnCloseList");

        base.OnStart();
    }

    public override void OnEnable()
    {
        // Skipped on the first enable, before OnStart has done the initial refresh and set
        // isInitialized.
        if (isInitialized)
        {
            CheckCanActiveHero();
            RefreshTopFightPower();
            InitMissionState();
            RefreshFunctionButton();

            Refresh();
        }

        // 监听体力恢复信息
        NotifyManager.instance.AddNotify(NOTIYFY_TYPE.ON_MESSAGE_PROCESS, OnSm_EnergyRuleReturn, false);
        NotifyManager.instance.AddNotify(NOTIYFY_TYPE.OnApplicationFocus, OnSm_EnergyRuleCalculate, false);
        NotifyManager.instance.AddNotify(NOTIYFY_TYPE.SCENE_CHANGE_AFTER, OnSm_EnergyRuleCalculate, false);

        //监听聊天消息
        ChatServerMsgProcess.Instance.AddMsgNotify((int)GMessageDefine.MsgTypeChat.SM_CHAT, OnReceiveChatMessage);

        GGameMsgProcess.Instance.AddMsgNotify((int)GMessageDefine.MsgTypeGameServer.SM_RESOURCE_POINT, OnReceivePlayerResource);
        GGameMsgProcess.Instance.AddMsgNotify((int)GMessageDefine.MsgTypeGameServer.SM_STOREHOUSE, OnReceiveStoreHouse);

        // 监听英雄添加
        GGameMsgProcess.Instance.AddMsgNotify((int)GMessageDefine.MsgTypeGameServer.SM_HEROS, OnReceiveHeroInfo);

        // 监听player信息变化
        GGameMsgProcess.Instance.AddMsgNotify((int)GMessageDefine.MsgTypeGameServer.SM_PLAYER, OnReceivePlayerInfo);

        //监听物品信息
        GGameMsgProcess.Instance.AddMsgNotify((int)GMessageDefine.MsgTypeGameServer.SM_ITEM_BAG, OnReceiItemInfo);

        //监听任务状态变化
        EventManager.Instance.OnNotifyMissionState += InitMissionState;

        base.OnEnable();
    }

    public override void OnDisable()
    {
        //remove协议监听已方便处理逻辑
        GGameMsgProcess.Instance.DeleteMsgNotify((int)GMessageDefine.MsgTypeGameServer.SM_RESOURCE_POINT, OnReceivePlayerResource);
        GGameMsgProcess.Instance.DeleteMsgNotify((int)GMessageDefine.MsgTypeGameServer.SM_STOREHOUSE, OnReceiveStoreHouse);
        GGameMsgProcess.Instance.DeleteMsgNotify((int)GMessageDefine.MsgTypeGameServer.SM_HEROS, OnReceiveHeroInfo);
        ChatServerMsgProcess.Instance.DeleteMsgNotify((int)GMessageDefine.MsgTypeChat.SM_CHAT, OnReceiveChatMessage);

        //remove 体力监听
        NotifyManager.instance.DeleteNotify(NOTIYFY_TYPE.ON_MESSAGE_PROCESS, OnSm_EnergyRuleReturn, false);
        NotifyManager.instance.DeleteNotify(NOTIYFY_TYPE.OnApplicationFocus, OnSm_EnergyRuleCalculate, false);
        NotifyManager.instance.DeleteNotify(NOTIYFY_TYPE.SCENE_CHANGE_AFTER, OnSm_EnergyRuleCalculate, false);

        //remove player信息监听
        GGameMsgProcess.Instance.DeleteMsgNotify((int)GMessageDefine.MsgTypeGameServer.SM_PLAYER, OnReceivePlayerInfo);

        //remove物品信息
        GGameMsgProcess.Instance.DeleteMsgNotify((int)GMessageDefine.MsgTypeGameServer.SM_ITEM_BAG, OnReceiItemInfo);

        //remove任务状态变化
        EventManager.Instance.OnNotifyMissionState -= InitMissionState;

        // When the window is disabled during an animation, this finishes the change that was under
        // way. If the list was open, a close was running, so the buttons are hidden and the state
        // becomes closed. Otherwise an open was running, so the state becomes open. isTween is
        // cleared either way so the next toggle is not blocked.
        if (isTween)
        {
            if (isFuncListOpen)
            {
                for (int i = 0; i < funcListVertical.Count; i++)
                {
                    funcListVertical[i].SetActive(false);
                }

                for (int i = 0; i < funcListHorizontal.Count; i++)
                {
                    funcListHorizontal[i].SetActive(false);
                }

                isFuncListOpen = false;
                isTween = false;

                isShowMark();
            }
            else
            {
                isFuncListOpen = true;
                isTween = false;

                isShowMark();
            }
        }

        base.OnDisable();
    }

    public void Update()
    {
        // The server clock runs before initialisation. The deferred refresh and the energy
        // countdown only run after OnStart has set isInitialized.
        UpdateToServerTime();

        if (!isInitialized)
            return;

        if (isNeedRefresh)
        {
            Refresh();
            isNeedRefresh = false;
        }

        UpdateEnergy();
    }

    #region 初始化任务
    /// <summary>
    /// Maps mission completion to the two mark objects. COMMON drives markObjs[0] and DAILY drives
    /// markObjs[1]; all other mission types are ignored. It runs at start, on each enable, and
    /// whenever EventManager raises OnNotifyMissionState.
    /// </summary>
    void InitMissionState()
    {
        QHDictionary<MissionType, Sm_Mission_Complete> mMissionCompleteStateList = QHUICtrl_Mission.Instance.SData_mission.MissionCompleteState;
        for (int i = 0; i < mMissionCompleteStateList.keyList.Count; i++)
        {
            MissionType key = mMissionCompleteStateList.keyList[i];
            Sm_Mission_Complete value = mMissionCompleteStateList[key];
            if (key == MissionType.COMMON)
            {
                markObjs[0].SetActive(value.hasComplete);
            }
            else if (key == MissionType.DAILY)
            {
                markObjs[1].SetActive(value.hasComplete);
            }
        }

        isShowMark();
    }
    #endregion


    #region 功能按钮刷新
    /// <summary>
    /// Shows the next function the player will unlock: the table entry with the lowest Level that
    /// is still above the player's level. For example, at player level 10 with entries at levels 5,
    /// 12 and 20, the entry at 12 is shown. On a tie the first entry in keyList order is kept,
    /// because the comparison at the replacement step is strict.
    /// </summary>
    void RefreshFunctionButton()
    {
        QHDictionary<int, QH_Data_FunctionOpenList> functionTable = TableManager.Instance.TableFunctionOpenList.Datas();

        //开启等级排序规则
        QH_Data_FunctionOpenList temp = null;
        // The rank button is shown when the player's level reaches the level parsed from this
        // config entry. int.Parse throws if the entry is not a plain integer.
        QH_Data_PVPConfig pvpConfig = TableManager.Instance.TablePVPConfig.GetElement(1147) as QH_Data_PVPConfig;
        int openLevel = int.Parse(pvpConfig.Config);
        if (DataManager.Instance.data_player.level < openLevel)
            buttonRank.SetActive(false);
        else
            buttonRank.SetActive(true);
        for (int i = 0; i < functionTable.Count; i++)
        {
            QH_Data_FunctionOpenList function = functionTable[functionTable.keyList[i]];
            if (DataManager.Instance.data_player.level < function.Level)
            {
                if (temp == null)
                    temp = function;
                else
                {
                    if (temp.Level > function.Level)
                        temp = function;
                }
            }
        }

        // When every function is already unlocked, temp stays null and the whole preview panel is
        // hidden.
        if (temp != null)
        {
            spriteFunctionIcon.spriteName = temp.MainIcon;
            
            if (temp.Level < 0)
                labelOpenLevel.text = string.Format(LanguageManager.GetValue("Common.Building_NotOpen"));
            else
                labelOpenLevel.text = string.Format(LanguageManager.GetValue("CommonOpenLv.Txt"), temp.Level);
            labelFunctionName.text = LanguageManager.GetValue(temp.Name);
        }
        else
        {
            spriteFunctionIcon.transform.parent.gameObject.SetActive(false);
        }
    }

    #endregion

    /// <summary>
    /// Displays the sum of the five highest hero fight powers. The list is a sorted copy, so the
    /// hero data is not reordered. For example, powers 900, 800, 700, 600, 500 and 400 give 3500.
    /// With fewer than five heroes all of them are summed, and with none the label shows 0.
    /// </summary>
    void RefreshTopFightPower()
    {
        QHList<SData_Hero> hasHeroList = new QHList<SData_Hero>(DataManager.Instance.data_HeroTeam.mHasHeroList.Values);
        hasHeroList.Sort(fightPowerSortRule);
        int temp = 0;
        for (int i = 0; i < hasHeroList.Count; i++)
        {
            temp = temp + hasHeroList[i].fightPower;
            // The break comes after the addition, so index 4, the fifth hero, is still counted.
            if (i == 4) break;
        }
        labelTopFightPower.text = temp.ToString();
    }

    /// <summary>
    /// Orders by fight power from high to low, by subtracting the values.
    /// </summary>
    int fightPowerSortRule(SData_Hero a, SData_Hero b)
    {
        return b.fightPower - a.fightPower;
    }

    /// <summary>
    /// 点击竞技场排名按钮
    /// </summary>
    public void OnClickPvpRank()
    {
        // MinValue means the ranking has never been fetched, so it is requested. Otherwise it is
        // requested again once the last sync is older than the configured PVP_Rank minutes. For
        // example, with 5 minutes, a sync at 12:00:00 and a server time of 12:06 cause a new
        // request. In both request branches this method does not open the rank window.
        if (DataManager.Instance.data_Pvp.syncRankTime == System.DateTime.MinValue)
        {
            GGameMsgProcess.Instance.RequestPvpRank();
        }
        else
        {
            System.DateTime time = DataManager.Instance.data_Pvp.syncRankTime;
            System.DateTime now = TimeUtils.GetServerDateTime();

            int updateTime = ConfigLoaderUtils.Parse<int, int>(TableManager.Instance.TablePVPConfig, PvpConfigConstants.PVP_Rank);
            if (time.AddSeconds(updateTime * 60) < now)
            {
                GGameMsgProcess.Instance.RequestPvpRank();
            }
            else
            {
                UIManager.Instance.OpenUIWindow(UITYPE.PvpRank, SHOW_EFFECT.NONE);
            }
        }
    }

    public void GoToVipIntroduce()
    {
        // The VIPPage parameter is removed right after OpenUIWindow returns, so the VIP window
        // only sees it if it reads the parameter while opening.
        UIParamManager.instance.SetParam("VIPPage", true);
        UIManager.Instance.OpenUIWindow(UITYPE.VIP, SHOW_EFFECT.NONE);
        UIParamManager.instance.RemoveParam("VIPPage");
    }

    public void OnClickChat()
    {
        UIManager.Instance.OpenUIWindow(UITYPE.CHAT, SHOW_EFFECT.NONE);
        base.OnClickButton("OnClickChat");
    }

    //竖向导航
    public void OnClickBRArrow()
    {
        // Opens when closed and closes when open. The guards inside each coroutine ignore clicks
        // made while an animation is running.
        base.OnClickButton("OnClickBRArrow");
        if (this.isFuncListOpen)
        {
            base.SendMessage("OnCloseList");
        }
        else
        {
            base.SendMessage("OnOpenList");
        }
    }

    public void FuncListClose()
    {
        if (this.isFuncListOpen)
        {
            base.SendMessage("OnCloseList");
        }
    }

    /// <summary>
    /// Decides whether the summary mark on the function button is shown. It is always hidden while
    /// the list is open or closing. While the list is closed it is shown if any mission mark or the
    /// hero point is active. The chat point is not part of this check.
    /// </summary>
    void isShowMark()
    {
        if (this.isFuncListOpen)
        {
            funcButtonMark.SetActive(false);
        }
        else
        {
            for (int i = 0; i < markObjs.Length; i++)
            {
                if (markObjs[i].activeSelf)
                {
                    funcButtonMark.SetActive(true);
                    return;
                }
            }

            if (spriteHeroPoint.activeSelf)
            {
                funcButtonMark.SetActive(true);
            }
            else
                funcButtonMark.SetActive(false);
        }

    }


    /// <summary>
    /// 开启任务列表
    /// </summary>
    public void OnClickCommonMission()
    {
        UIManager.Instance.OpenUIWindow(UITYPE.MISSION_COMMON, SHOW_EFFECT.NONE);
        base.OnClickButton("OnClickCommonMission");

        QHUI_Mission mission = UIManager.Instance.GetWindowScript<QHUI_Mission>(UITYPE.MISSION_COMMON);

        // The three analytics fields built here are player id, level as a string and VIP level as
        // a string. Several other click handlers send the same fields with their own event id.
        Dictionary<string, object> mapParam = new Dictionary<string, object>();
        mapParam.Add(TDAccount.APK_PLAYER_ID, DataManager.Instance.data_player.id);
        mapParam.Add(TDAccount.APK_PLAYER_LEVEL, DataManager.Instance.data_player.level.ToString());
        mapParam.Add(TDAccount.APK_VIP_LEVEL, DataManager.Instance.data_player.vipLevel.ToString());
        TDAccount.instance.onEvent(TDAccount.AID_CLICK_MF_MISSION_ICON, mapParam);
    }

    /// <summary>
    /// 开启每日任务列表
    /// </summary>
    public void OnClickDailyMission()
    {
        // The level gate reads the daily-mission opening level from config. Below that level the
        // prompt shows the required level, and the method returns before the window opens or the
        // analytics event is sent.
        int dailyMissionOpenLevel = ConfigLoaderUtils.Parse<int, int>(TableManager.Instance.TableMissionConfig, MissionConfigConstants.DAILY_MISSION);
        if (DataManager.Instance.data_player.level < dailyMissionOpenLevel)
        {
            UIManager.Instance.PushPrompt(string.Format(LanguageManager.GetValue("DailyTask.Unlock_Prompt"), dailyMissionOpenLevel));
            return;
        }

        UIManager.Instance.OpenUIWindow(UITYPE.MISSION_DAILY, SHOW_EFFECT.NONE);
        base.OnClickButton("OnClickDailyMission");

        Dictionary<string, object> mapParam = new Dictionary<string, object>();
        mapParam.Add(TDAccount.APK_PLAYER_ID, DataManager.Instance.data_player.id);
        mapParam.Add(TDAccount.APK_PLAYER_LEVEL, DataManager.Instance.data_player.level.ToString());
        mapParam.Add(TDAccount.APK_VIP_LEVEL, DataManager.Instance.data_player.vipLevel.ToString());
        TDAccount.instance.onEvent(TDAccount.AID_CLICK_MF_DAILYMISSION_ICON, mapParam);
    }

    /// <summary>
    /// 开启武将界面
    /// </summary>
    public void OnClickHero()
    {
        UIManager.Instance.OpenUIWindow(UITYPE.HEROTEAM, SHOW_EFFECT.NONE);
        base.OnClickButton("OnClickHero");

        Dictionary<string, object> mapParam = new Dictionary<string, object>();
        mapParam.Add(TDAccount.APK_PLAYER_ID, DataManager.Instance.data_player.id);
        mapParam.Add(TDAccount.APK_PLAYER_LEVEL, DataManager.Instance.data_player.level.ToString());
        mapParam.Add(TDAccount.APK_VIP_LEVEL, DataManager.Instance.data_player.vipLevel.ToString());
        TDAccount.instance.onEvent(TDAccount.AID_CLICK_MF_HERO_ICON, mapParam);
    }

    /// <summary>
    /// 移除动画实例
    /// </summary>
    /// <param name="go"></param>
    public void RemoveCommpnent(GameObject go)
    {
        // Removes at most one TweenPosition and one TweenScale from the object, because
        // GetComponent returns only the first of each. Unity's Destroy takes effect at the end of
        // the frame, not immediately. A null object is ignored.
        if (go != null)
        {
            if (go.GetComponent<TweenPosition>())
            {
                Destroy(go.GetComponent<TweenPosition>());
            }
            if (go.GetComponent<TweenScale>())
            {
                Destroy(go.GetComponent<TweenScale>());
            }
        }
    }

    /// <summary>
    /// 开启背包界面
    /// </summary>
    public void OnClickBag()
    {
        UIManager.Instance.OpenUIWindow(UITYPE.MAINBAG, SHOW_EFFECT.NONE);
        base.OnClickButton("OnClickBag");

        Dictionary<string, object> mapParam = new Dictionary<string, object>();
        mapParam.Add(TDAccount.APK_PLAYER_ID, DataManager.Instance.data_player.id);
        mapParam.Add(TDAccount.APK_PLAYER_LEVEL, DataManager.Instance.data_player.level.ToString());
        mapParam.Add(TDAccount.APK_VIP_LEVEL, DataManager.Instance.data_player.vipLevel.ToString());
        TDAccount.instance.onEvent(TDAccount.AID_CLICK_MF_BAG_ICON, mapParam);
    }

    /// <summary>
    /// 开启好友列表
    /// </summary>
    /// <returns></returns>
    public IEnumerator OnClickFriend()
    {
        yield break;
    }

    /// <summary>
    /// 开启GM界面
    /// </summary>
    public void OnClickGM()
    {
        UIManager.Instance.OpenUIWindow(UITYPE.GMWINDOW, SHOW_EFFECT.ZOOM);
    }

    /// <summary>
    /// 开启买体力界面
    /// </summary>
    public void OnClickAddEnergy()
    {
        GameCommon.PushPromptEnergyBuy();

        Dictionary<string, object> mapParam = new Dictionary<string, object>();
        mapParam.Add(TDAccount.APK_PLAYER_ID, DataManager.Instance.data_player.id);
        mapParam.Add(TDAccount.APK_PLAYER_LEVEL, DataManager.Instance.data_player.level.ToString());
        mapParam.Add(TDAccount.APK_VIP_LEVEL, DataManager.Instance.data_player.vipLevel.ToString());
        TDAccount.instance.onEvent(TDAccount.AID_CLICK_MF_ADDENERGY_BTN, mapParam);
    }

    /// <summary>
    /// 开启买钱界面
    /// </summary>
    public void OnClickAddMoney()
    {
        GameCommon.PushPromptMoneyBuy();
        Dictionary<string, object> mapParam = new Dictionary<string, object>();
        mapParam.Add(TDAccount.APK_PLAYER_ID, DataManager.Instance.data_player.id);
        mapParam.Add(TDAccount.APK_PLAYER_LEVEL, DataManager.Instance.data_player.level.ToString());
        mapParam.Add(TDAccount.APK_VIP_LEVEL, DataManager.Instance.data_player.vipLevel.ToString());
        TDAccount.instance.onEvent(TDAccount.AID_CLICK_MF_ADDMONEY_BTN, mapParam);
    }

    
    void OnChargeClick()
    {
        // The analytics event is sent whether or not the recharge switch is open.
        if (DataManager.Instance.data_FunctionSwitch.isFunctionOpen(functionSwitchType.Recharge))
        {
            UIManager.Instance.OpenUIWindow(UITYPE.VIP, SHOW_EFFECT.NONE);

        }
        else
        {
            UIManager.Instance.PushPrompt(LanguageManager.GetValue("Common.Recharge_Locked"));
        }

        Dictionary<string, object> mapParam = new Dictionary<string, object>();
        mapParam.Add(TDAccount.APK_PLAYER_ID, DataManager.Instance.data_player.id);
        mapParam.Add(TDAccount.APK_PLAYER_LEVEL, DataManager.Instance.data_player.level.ToString());
        mapParam.Add(TDAccount.APK_VIP_LEVEL, DataManager.Instance.data_player.vipLevel.ToString());
        TDAccount.instance.onEvent(TDAccount.AID_CLICK_MF_ADDGOLD_BTN, mapParam);
    }

    /// <summary>
    /// 开启新功能列表
    /// </summary>
    public void OnClickButtonFunction()
    {
        UIManager.Instance.OpenUIWindow(UITYPE.FunctionList, SHOW_EFFECT.NONE);
    }

    /// <summary>
    /// 开启历代名将排行榜界面
    /// </summary>
    public void OnclickButtonRank()
    {
        // The threshold here is the literal 15. It is separate from the configured level that
        // controls buttonRank's visibility in RefreshFunctionButton.
        if (DataManager.Instance.data_player.level < 15)
        {
            UIManager.Instance.PushPrompt(LanguageManager.GetValue("要到15级才开启哦！"));
            return;
        }

        UIManager.Instance.OpenUIWindow(UITYPE.SanguoRank, SHOW_EFFECT.NONE);

        Dictionary<string, object> mapParam = new Dictionary<string, object>();
        mapParam.Add(TDAccount.APK_PLAYER_ID, DataManager.Instance.data_player.id);
        mapParam.Add(TDAccount.APK_PLAYER_LEVEL, DataManager.Instance.data_player.level.ToString());
        mapParam.Add(TDAccount.APK_VIP_LEVEL, DataManager.Instance.data_player.vipLevel.ToString());
        TDAccount.instance.onEvent(TDAccount.AID_CLICK_MF_RANK_ICON, mapParam);
    }

    public void OnClickHead()
    {
        UIManager.Instance.OpenUIWindow(UITYPE.PLAYERINFO, SHOW_EFFECT.NONE);

        Dictionary<string, object> mapParam = new Dictionary<string, object>();
        mapParam.Add(TDAccount.APK_PLAYER_ID, DataManager.Instance.data_player.id);
        mapParam.Add(TDAccount.APK_PLAYER_LEVEL, DataManager.Instance.data_player.level.ToString());
        mapParam.Add(TDAccount.APK_VIP_LEVEL, DataManager.Instance.data_player.vipLevel.ToString());
        TDAccount.instance.onEvent(TDAccount.AID_CLICK_MF_HEAD_ICON, mapParam);
    }

    public override void Refresh()
    {
        // Fills the header from DataManager. Money receives its cap, the storehouse maximum,
        // before its value; wood is given no cap. Stamina goes through ChangeEnergyLbColor so its
        // colour follows the cap rules. labelName and spriteHead are null-checked here, but the
        // other bound widgets are used directly.
        SData_Player player = DataManager.Instance.data_player;

        SData_PlayerResource resource = DataManager.Instance.data_playerResource;

        //仓库资源
        listResource[1].GetComponent<QHUI_CityMain_NormalResource>().SetMaxValue(DataManager.Instance.data_buildingStoreHouse.maxMoneyNum);
        listResource[1].GetComponent<QHUI_CityMain_NormalResource>().SetData(resource.GetResourceNum(SData_PlayerResource.RESOURCE_DATA_ID.MONEY), true);
        listResource[2].GetComponent<QHUI_CityMain_NormalResource>().SetData(resource.GetResourceNum(SData_PlayerResource.RESOURCE_DATA_ID.WOOD), true);

        //体力
        ChangeEnergyLbColor();

        // NGUI colour markup: the hex in brackets colours the text until [-].
        labelLevel.text = string.Format("[01ffff]lv.{0}[-]", player.level);
        labelVipLevel.text = string.Format("{0}", player.vipLevel);
        barExp.value = DataManager.Instance.data_player.getExpPercent();
        if (labelName != null)
        {
            labelName.text = player.name;
        }

        if (spriteHead != null)
        {
            spriteHead.spriteName = GameCommon.GerPlayerHead();
        }
    }


    /// <summary>
    /// 将按钮展开
    /// </summary>
    /// <returns></returns>
    public IEnumerator OnOpenList()
    {
        // Leaves unless the list is fully closed and no animation is running. During a new-player
        // guide it also raises the ClickDevelopButton guide trigger before animating.
        if (isFuncListOpen) yield break;
        if (isTween) yield break;

        if (NewPlayerGuideManager.Instance.isGuideOpen)
        {
            NotifyManager.instance.OnTrigger(NOTIYFY_TYPE.OnTrigerNerPlayerEvent, new object[] { PlayerGuideType.ClickDevelopButton });
        }

        isTween = true;
        // Rotates the arrow to 180 degrees over 0.2 s and plays the scale tween forward;
        // OnCloseList reverses both.
        TweenRotation.Begin(this.buttonBRArrow.gameObject, 0.2f, Quaternion.Euler(0, 0, 180));
        mTweenScale.Play(true);


        // Each button is activated at local zero, then the grids re-lay out their now-active
        // children.
        for (int i = 0; i < funcListVertical.Count; i++)
        {
            funcListVertical[i].SetActive(true);
            funcListVertical[i].transform.localPosition = Vector3.zero;
        }

        for (int i = 0; i < funcListHorizontal.Count; i++)
        {
            funcListHorizontal[i].SetActive(true);
            funcListHorizontal[i].transform.localPosition = Vector3.zero;
        }

        gridVertical.Reposition();
        gridHorizontal.Reposition();

        // State is committed only after 0.5 s. Until then isTween blocks further toggles and
        // isFuncListOpen is still false.
        yield return new WaitForSeconds(0.5f);
        isFuncListOpen = true;
        isTween = false;

        isShowMark();


        yield break;
    }

    /// <summary>
    /// 收起按钮
    /// </summary>
    /// <returns></returns>
    public IEnumerator OnCloseList()
    {
        // Leaves unless the list is fully open and no animation is running.
        if (!isFuncListOpen) yield break;
        if (isTween) yield break;

        isTween = true;

        for (int i = 0; i < funcListVertical.Count; i++)
        {
            // Springs each button back to the grid origin with strength 15 while the arrow and
            // scale tween reverse. The buttons are hidden only after the 0.2 s wait.
            SpringPosition sp = SpringPosition.Begin(funcListVertical[i], Vector3.zero, 15);
            sp.updateScrollView = true;
        }
        for (int i = 0; i < funcListHorizontal.Count; i++)
        {
            SpringPosition sp = SpringPosition.Begin(funcListHorizontal[i], Vector3.zero, 15);
            sp.updateScrollView = true;
        }
        TweenRotation.Begin(this.buttonBRArrow.gameObject, 0.2f, Quaternion.Euler(0, 0, 0));
        mTweenScale.Play(false);

        yield return new WaitForSeconds(0.2f);
        for (int i = 0; i < funcListVertical.Count; i++)
        {
            funcListVertical[i].SetActive(false);
        }
        for (int i = 0; i < funcListHorizontal.Count; i++)
        {
            funcListHorizontal[i].SetActive(false);
        }
        isFuncListOpen = false;
        isTween = false;

        isShowMark();

        yield break;
    }

    //*********************************

    //test
    public void OnOpenGMPermission()
    {
        buttonGMWindow.SetActive(true);
    }
    
    public void OnCloseGMPermission()
    {
        buttonGMWindow.SetActive(false);
    }

    //*********************************
    //服务器时间
    private void UpdateToServerTime()
    {
        // The server time is shown only on Android. There the label and the day-change reset run
        // once per second, and both are skipped when serverTimeLb is not bound. On other platforms
        // the label is cleared every frame and ResetData is never called from here.
        if (Application.platform == RuntimePlatform.Android)
        {
            timeTick -= Time.deltaTime;

            if (timeTick < 0)
            {
                if (serverTimeLb != null)
                {
                    System.DateTime datetime = TimeUtils.GetServerDateTime();
                    string str = string.Format("{0:yyyy-MM-dd HH:mm:ss}", datetime);
                    // Wraps the formatted time in blue NGUI colour markup closed by [-].
                    serverTimeLb.text = string.Format("{0}{1}[-]", Common.ColorToUITextString(Color.blue), str);
                    ResetDataAtServerDayChanged.Instance.ResetData(datetime);
                }

                timeTick = 1.0f;
            }
        }
        else
        {
            if (serverTimeLb != null)
                serverTimeLb.text = string.Empty;
        }
    }

    /// <summary>
    /// 更新体力恢复
    /// </summary>
    private void UpdateEnergy()
    {
        // Handles the sentinels first. At -1, meaning the cap was reached, the label is recoloured
        // and the countdown goes idle (-10). At -10 nothing happens. Otherwise the countdown runs;
        // when it expires one stamina point is added and, unless AddEnergy hit the cap, the
        // countdown restarts at the configured speed in minutes. For example, a speed of 5 gives
        // 300 s.
        if (energyAutoRiseTick == -1)
        {
            energyAutoRiseTick = -10;
            ChangeEnergyLbColor();
            return;
        }

        if (energyAutoRiseTick == -10)
        {
            return;
        }

        energyAutoRiseTick -= Time.deltaTime;
        if (energyAutoRiseTick <= 0)
        {
            int tempValue = 1;

            AddEnergy(tempValue);

            ChangeEnergyLbColor();

            // AddEnergy sets the tick to -1 when this point fills stamina. Checking that here
            // keeps the countdown from being restarted over the sentinel.
            if (energyAutoRiseTick != -1)
            {
                int energySpeed = ConfigLoaderUtils.Parse<int, int>(TableManager.Instance.TablePVEConfig, PveConfigConstants.ENERGY_AUTO_RISE_SPEED);

                energyAutoRiseTick = energySpeed * 60;
            }
        }
    }

    /// <summary>
    /// Colours the stamina readout from the ENERGY_STATUS_COLOR config list, which needs at least
    /// three entries. Entry 0 is used at zero, entry 1 exactly at the cap, entry 2 above it, and
    /// values in between are shown uncoloured. For example, with a cap of 60: 0/60 uses entry 0,
    /// 60/60 entry 1, 75/60 entry 2, and 30/60 is plain.
    /// </summary>
    private void ChangeEnergyLbColor()
    {
        SData_PlayerResource mPlayerResource = DataManager.Instance.data_playerResource;
        int stamina = (int)mPlayerResource.GetResourceNum(SData_PlayerResource.RESOURCE_DATA_ID.STAMINA);
        int stamina_max = GetEnergyMaxValue();

        List<string> colorConfig = ConfigLoaderUtils.Parse<List<string>, string>(TableManager.Instance.TablePVEConfig, PveConfigConstants.ENERGY_STATUS_COLOR);

        if (stamina == 0)
        {
            listResource[0].GetComponent<QHUI_CityMain_StaminaResource>().SetData(string.Format("[{0}]{1}[-]/{2}",
                colorConfig[0], stamina, stamina_max));
        }
        else if (stamina == stamina_max)
        {
            listResource[0].GetComponent<QHUI_CityMain_StaminaResource>().SetData(string.Format("[{0}]{1}[-]/{2}",
                colorConfig[1], stamina, stamina_max));
        }
        else if (stamina > stamina_max)
        {
            listResource[0].GetComponent<QHUI_CityMain_StaminaResource>().SetData(string.Format("[{0}]{1}[-]/{2}",
                colorConfig[2], stamina, stamina_max));
        }
        else
        {
            listResource[0].GetComponent<QHUI_CityMain_StaminaResource>().SetData(string.Format("{0}/{1}", stamina, stamina_max));
        }
    }

    /// <summary>
    /// 该用户等级下的体力上限值
    /// </summary>
    /// <returns></returns>
    private int GetEnergyMaxValue()
    {
        int playerLevel = DataManager.Instance.data_player.level;
        
        string formula = ConfigLoaderUtils.Parse<string, string>(TableManager.Instance.TablePVEConfig, PveConfigConstants.ENERGY_TIMES_AUTO_RISE_FORMULA);

        FormulaStringFx fx = new FormulaStringFx(formula);
        Dictionary<string, float> param = new Dictionary<string, float>();
        param.Add("PlayerLevel", playerLevel);

        return (int)fx.GetData(param);
    }

    /// <summary>
    /// 检查英雄IOCN状态
    /// </summary>
    void CheckCanActiveHero()
    {
        // The hero point must be updated first, because isShowMark reads spriteHeroPoint's active
        // state.
        CheckHeroPoint();
        isShowMark();
    }

    /// <summary>
    /// 检查佩将提示
    /// </summary>
    void CheckHeroPoint()
    {
        QHList<QH_Data_HeroBase> heroBase = new QHList<QH_Data_HeroBase>(TableManager.Instance.TableHeroBase.Datas().Values);

        QHList<SData_Hero> hasHeroList = new QHList<SData_Hero>(DataManager.Instance.data_HeroTeam.mHasHeroList.Values);

        //检测剩余副将种类
        QHList<int> tempTypeList = new QHList<int>();
        // Collects the distinct professions of lieutenant items that no hero has equipped; an
        // equip hero id of -1 means unequipped.
        QHDictionary<int, SpecialItem> specialItems = DataManager.Instance.data_itemBag.specialItemNotInBagList;
        for (int i = 0; i < specialItems.Count; i++)
        {
            SpecialItem specialItem = specialItems[specialItems.keyList[i]];
            if (specialItem.mTableType != ITEM_TABLE_TYPE.Lieutenant)
            {
                continue;
            }

            if (specialItem.GetEquipHeroId() != -1)
            {
                continue;
            }
            QH_Data_ItemTemplate_Lieutenant lieutenantData = (QH_Data_ItemTemplate_Lieutenant)specialItem.mTableData;
            if (!tempTypeList.Contains(lieutenantData.Profession))
            {
                tempTypeList.Add(lieutenantData.Profession);
            }
        }

        // A comma-separated list of hero levels, one per lieutenant slot. The slot count below
        // assumes the list is in ascending order. int.Parse throws on any entry that is not an
        // integer.
        string[] levelConfig = TableManager.Instance.TableItemBagConfig.GetElement(105).Config.Split(',');

        //检测是否可穿戴装备
        for (int i = 0; i < hasHeroList.Count; i++)
        {
            SData_Hero hero = hasHeroList[i];
            // classLevel - 1 indexes the rise-cost list. When the hero has gone past the end of
            // the list, no rise cost is checked for it.
            if (hero.classLevel - 1 < hero.tableData.RisesClassConsume.Count)
            {    //检测进军消耗
                // field1 is the item id whose normal-item count is checked, and field2 is the
                // amount required.
                Int2 consumeData = hero.tableData.RisesClassConsume[hero.classLevel - 1];
                int haveNum = DataManager.Instance.data_itemBag.GetNormalItemNum(consumeData.field1);
                int needNum = consumeData.field2;
                if (haveNum >= needNum)
                {
                    spriteHeroPoint.SetActive(true);
                    return;
                }
            }

            //检测副将
            int canEquipNum = 0;
            // Counts the slots unlocked at the hero's level. For example, thresholds 10,20,30 and
            // hero level 25 give 2. The loop stops at the first threshold the hero has not
            // reached.
            for (int j = 0; j < levelConfig.Length; j++)
            {
                int level = int.Parse(levelConfig[j]);
                if (hero.level >= level)
                {
                    canEquipNum++;
                }
                else
                {
                    break;
                }
            }
            //小于可装备数
            if (hero.lieutenantList.Count < canEquipNum)
            {
                //检测背包副将种类
                if (tempTypeList.Count == 0)
                    continue;

                QHList<int> tempHeroTypeList = new QHList<int>();

                //武将已经装备副将种类
                for (int j = 0; j < hero.lieutenantList.Count; j++)
                {
                    int id = hero.lieutenantList[hero.lieutenantList.keyList[j]];
                    SpecialItem lieutenant = DataManager.Instance.data_itemBag.GetSpecialItem(id);
                    if (lieutenant == null || lieutenant.mTableType != ITEM_TABLE_TYPE.Lieutenant)
                    {
                        continue;
                    }

                    QH_Data_ItemTemplate_Lieutenant data = (QH_Data_ItemTemplate_Lieutenant)lieutenant.mTableData;
                    if (!tempHeroTypeList.Contains(data.Profession))
                    {
                        tempHeroTypeList.Add(data.Profession);
                    }
                }

                //check
                for (int j = 0; j < tempTypeList.Count; j++)
                {
                    int type = tempTypeList[j];
                    //装备类型不在已装备列表里
                    if (!tempHeroTypeList.Contains(type))
                    {
                        spriteHeroPoint.SetActive(true);
                        return;
                    }
                }
            }
        }


        // Only heroes flagged Enable == 1 that the player does not own are checked; the point is
        // shown when their fragment count reaches Er_FragmentCount.
        for (int i = 0; i < heroBase.Count; i++)
        {
            QH_Data_HeroBase heroData = heroBase[i];
            if (heroData.Enable != 1)
            {
                continue;
            }

            if (DataManager.Instance.data_HeroTeam.mHasHeroList.ContainsKey(heroData.Id))
            {
                continue;
            }

            int hasCount = DataManager.Instance.data_HeroTeam.GetFragmentByHeroId(heroData.Id);
            if (hasCount >= heroData.Er_FragmentCount)
            {
                spriteHeroPoint.SetActive(true);
                return;
            }
        }

        spriteHeroPoint.SetActive(false);
    }


    /// <summary>
    /// 体力定时恢复处理
    /// </summary>
    /// <param name="objs"></param>
    /// <returns></returns>
    public Coroutine OnSm_EnergyRuleReturn(params object[] objs)
    {
        // Receives every processed message. Only energy-rule, player and resource-point messages
        // trigger a recalculation. It returns null to fit the notify handler signature.
        GTCPMessage msg = objs[0] as GTCPMessage;
        if (msg.msgId == (int)GMessageDefine.MsgTypeGameServer.SM_ENERGY_RULE

            || msg.msgId == (int)GMessageDefine.MsgTypeGameServer.SM_PLAYER
            || msg.msgId == (int)GMessageDefine.MsgTypeGameServer.SM_RESOURCE_POINT)
        {
            OnSm_EnergyRuleCalculate();
        }
        return null;
    }



    /// <summary>
    /// 体力定时恢复
    /// 启动时
    /// 场景更新完毕后
    /// 后台返回前台时
    /// </summary>
    /// <param name="objs"></param>
    /// <returns></returns>
    public Coroutine OnSm_EnergyRuleCalculate(params object[] objs)
    {
        // Returns without touching the countdown when no energy rule has arrived or when its
        // RemainderTime is -1.
        if (DataManager.Instance.data_EnergyRule == null ||
            DataManager.Instance.data_EnergyRule.RemainderTime == -1)
        {
            return null;
        }

        // Milliseconds since the energy rule was received, measured with realtimeSinceStartup.
        int intermediate = (int)((long)(Time.realtimeSinceStartup * 1000) - (long)(DataManager.Instance.data_EnergyRule.ReceiveRealtime * 1000));
        int energySpeed = ConfigLoaderUtils.Parse<int, int>(TableManager.Instance.TablePVEConfig, PveConfigConstants.ENERGY_AUTO_RISE_SPEED);

        // Still inside the first interval: the countdown is whatever is left of it. For example,
        // RemainderTime 60000 and 20000 ms elapsed give a 40 s tick.
        if (intermediate < DataManager.Instance.data_EnergyRule.RemainderTime)
        {
            energyAutoRiseTick = (DataManager.Instance.data_EnergyRule.RemainderTime - intermediate) / 1000f;
        }
        else
        {
            // Past the first interval, count is the number of whole periods that followed it. For
            // example, with speed 5 the period is 300000 ms; with RemainderTime 60000 and 760000
            // ms elapsed, 700000 ms remain, so count is 2 with 100000 ms into the third period.
            int count = (intermediate - DataManager.Instance.data_EnergyRule.RemainderTime) / (energySpeed * 60 * 1000);
            // The countdown is set to what remains of the current period, in seconds; with
            // the example above 100000 ms into the period gives a tick of 200 s. energySpeed of zero makes both
            // divisions throw.
            energyAutoRiseTick = ((energySpeed * 60 * 1000) - (intermediate - DataManager.Instance.data_EnergyRule.RemainderTime) % (energySpeed * 60 * 1000)) / 1000f;
            // count + 1 is the total number of points earned since the rule arrived; subtracting
            // TimeAlreadyAdd avoids granting again what earlier calls already added. In the
            // example, 3 points are earned, so if 1 was already added, 2 are added now.
            AddEnergy(count + 1 - DataManager.Instance.data_EnergyRule.TimeAlreadyAdd);
        }

        ChangeEnergyLbColor();

        return null;
    }

    /// <summary>
    /// 添加自动涨体力
    /// </summary>
    /// <param name="incre"></param>
    private void AddEnergy(int incre)
    {
        // Adds stamina in the local resource data, capped at the level maximum, and records the
        // amount actually added in TimeAlreadyAdd. For example, stamina 58, cap 60 and incre 3 add
        // 2 and set the tick to -1. When stamina is already at or above the cap, only the tick
        // changes and TimeAlreadyAdd is left alone.
        int energyMax = GetEnergyMaxValue();
        SData_PlayerResource mPlayerResource = DataManager.Instance.data_playerResource;
        int stamina = (int)mPlayerResource.GetResourceNum(SData_PlayerResource.RESOURCE_DATA_ID.STAMINA);

        if (stamina >= energyMax)
        {
            energyAutoRiseTick = -1;
            return;
        }

        if (stamina + incre >= energyMax)
        {
            energyAutoRiseTick = -1;
            incre = energyMax - stamina;
        }

        // The stamina entry is created if the resource list has none yet, and overwritten
        // otherwise.
        if (mPlayerResource.resourceList.ContainsKey(SData_PlayerResource.RESOURCE_DATA_ID.STAMINA))
        {
            mPlayerResource.resourceList[SData_PlayerResource.RESOURCE_DATA_ID.STAMINA] = stamina + incre;
        }
        else
        {
            mPlayerResource.resourceList.Add(SData_PlayerResource.RESOURCE_DATA_ID.STAMINA, stamina + incre);
        }

        DataManager.Instance.data_EnergyRule.TimeAlreadyAdd = DataManager.Instance.data_EnergyRule.TimeAlreadyAdd + incre;

    }

    public bool isOpenFunList()
    {
        return isFuncListOpen;
    }

    /// <summary>
    /// Updates the money and wood values without resetting money's cap, recolours stamina, and
    /// re-runs the hero checks.
    /// </summary>
    public void OnReceivePlayerResource(GTCPMessage msg)
    {
        SData_PlayerResource mPlayerResource = DataManager.Instance.data_playerResource;

        listResource[1].GetComponent<QHUI_CityMain_NormalResource>().SetData(mPlayerResource.GetResourceNum(SData_PlayerResource.RESOURCE_DATA_ID.MONEY), false);
        listResource[2].GetComponent<QHUI_CityMain_NormalResource>().SetData(mPlayerResource.GetResourceNum(SData_PlayerResource.RESOURCE_DATA_ID.WOOD), false);

        ChangeEnergyLbColor();

        CheckCanActiveHero();
    }

    /// <summary>
    /// Only the money cap changes here; the value stays as last set.
    /// </summary>
    public void OnReceiveStoreHouse(GTCPMessage message)
    {
        listResource[1].GetComponent<QHUI_CityMain_NormalResource>().SetMaxValue(DataManager.Instance.data_buildingStoreHouse.maxMoneyNum);

    }

    public void OnReceiveChatMessage(GTCPMessage message)
    {
        // Only INIT chat actions are handled, and nothing changes while the chat window is open.
        // The chat point is shown exactly when private chats are waiting.
        NSM_Chat_Info chatInfo = message as NSM_Chat_Info;

        Sm_Chat chat = chatInfo.msg as Sm_Chat;
        if (chat == null || chat.action != Sm_Chat.Action.A_INIT)
        {
            return;
        }

        if (UIManager.Instance.IsOpen(UITYPE.CHAT))
        {
            return;
        }

        spriteChatPoint.SetActive(DataManager.Instance.data_chat.newPrivateChatNum > 0);
    }

    public void OnReceiveHeroInfo(GTCPMessage message)
    {
        NSMHeros heroInfo = message as NSMHeros;

        Sm_Heros hero = heroInfo.msg as Sm_Heros;
        // Only hero additions, class-up syncs and full hero syncs refresh the hero point and the
        // top-five fight power; other hero actions are ignored.
        if (hero.action == Sm_Heros.Action.ADD || hero.action == Sm_Heros.Action.CLASS_UP_SYNC || hero.action == Sm_Heros.Action.HERO_SYNC)
        {
            CheckCanActiveHero();
            RefreshTopFightPower();
            return;
        }
    }

    private void OnReceivePlayerInfo(GTCPMessage message)
    {
        // The full Refresh waits for the next Update through the flag. The upcoming-function
        // preview is refreshed immediately because it depends only on the player's level.
        isNeedRefresh = true;
        RefreshFunctionButton();
    }

    public void OnReceiItemInfo(GTCPMessage message)
    {
        // Item counts feed both the class-rise and lieutenant checks, so any bag update
        // re-evaluates the hero point.
        CheckCanActiveHero();
    }

}
