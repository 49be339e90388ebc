/*
 * Drives the activity buttons on the city main screen. About once per second, Update re-evaluates
 * each button's visibility and red mark from DataManager activity, sign-in, online-award,
 * life-long and mission data, and repositions the two grids. Click handlers open the matching
 * UIManager window, and most also send a TDAccount event carrying player id, level and VIP level.
 * OnStart registers a handler for message 451, which OnDestroy removes; that handler re-checks the
 * limited-hero button. The RedMark children and time label are looked up in OnStart only on first
 * initialization, and the periodic checks rely on those cached references.
 */
using System.Collections.Generic;
using UnityEngine;

public class QHUI_CityMain_ActivityFunc : UIBase {
    public GameObject signInBtnObj;
    public GameObject chargeBtnObj;
    public GameObject cheapActivityBtnObj;
    public GameObject onlineAwardBtnObj;
    public GameObject firstChargeBtnObj;
    public GameObject vipBag;
    public GameObject lifeMark;
    public GameObject discount;
    public GameObject present;
    public GameObject randomMission;
    public QH_Grid v_Grid;
    public QH_Grid h_Grid;
    private GameObject signInMark;
    private GameObject chargeMark;
    private GameObject cheapActivityMark;
    private GameObject onlineAwardMark;
    private GameObject firstRechargeMark;
    private UILabel onlineAwardTimeLabel;
    private GameObject randomMark;
    private GameObject vipRedMark;
    public GameObject limitGodHeroButton;

    #region 游戏秘籍


    public GameObject gameGuideBtn;

    #endregion
    /// <summary>
    /// Holds the realtimeSinceStartup of the last refresh. Starting at 0 makes the first refresh
    /// happen as soon as one second of real time has passed since startup.
    /// </summary>
    private float timer = 0;

    public override void OnStart() {
        if (!isUIInitialized) {
            // Each button is expected to have a child named "RedMark". Transform.FindChild returns
            // null when the child is absent, and .gameObject would then throw.
            signInMark = signInBtnObj.transform.FindChild("RedMark").gameObject;
            chargeMark = chargeBtnObj.transform.FindChild("RedMark").gameObject;
            cheapActivityMark = cheapActivityBtnObj.transform.FindChild("RedMark").gameObject;
            onlineAwardMark = onlineAwardBtnObj.transform.FindChild("RedMark").gameObject;
            firstRechargeMark = firstChargeBtnObj.transform.FindChild("RedMark").gameObject;
            randomMark = randomMission.transform.FindChild("RedMark").gameObject;
            onlineAwardTimeLabel = onlineAwardBtnObj.transform.FindChild("TimeLabel").GetComponent<UILabel>();
            gameGuideBtn = transform.Find("V_Grid/3_GameStrategy").gameObject;
            vipRedMark = vipBag.transform.FindChild("RedMark").gameObject;
        }
        // Paired with DeleteMsgNotify in OnDestroy so the handler is removed together with this
        // object.
        GGameMsgProcess.Instance.AddMsgNotify(451, OnReceiveActivityInfo);
        // Both buttons start hidden. The limited-hero button is changed only by the message 451
        // handler.
        limitGodHeroButton.SetActive(false);
        gameGuideBtn.SetActive(false);
    }

    private void OnDestroy() {

        GGameMsgProcess.Instance.DeleteMsgNotify(451, OnReceiveActivityInfo);
    }
    void Update() {

        // realtimeSinceStartup ignores Time.timeScale, so the one-second refresh keeps running
        // even when game time is scaled.
        if (Time.realtimeSinceStartup - timer >= 1) {
            timer = Time.realtimeSinceStartup;
            CheckSignInMark();
            CheckCheapActivityMark();
            CheckOnlineAwardMark();
            CheckFirstRechargeMark();
            CheckRandomMark();
            // Grids are repositioned after the first five checks. Visibility changes made by the
            // later checks are laid out on the next one-second tick.
            v_Grid.SetPosition();
            h_Grid.SetPosition();
            CheckVipBagredMark();
            CheckLifeMark();
            CheckVipActive();
            CheckDiscount();
            ChecPresent();
        }
    }

    /// <summary>
    /// 在线活动
    /// </summary>
    private void CheckOnlineAwardMark() {
        // The button first follows the configured open limit, then is forced hidden once the award
        // is complete. SetComplete runs before complete is read, so the flag reflects the current
        // state.
        bool isActive = GameCommon.ActivityOpenLimit("Activity.Online");
        onlineAwardBtnObj.SetActive(isActive);
        DataManager.Instance.data_OnlineAward.SetComplete();
        if (DataManager.Instance.data_OnlineAward.complete) {
            UIManager.Instance.CloseUIWindow(UITYPE.OnLineAward);
            onlineAwardBtnObj.SetActive(false);

        }
        else {
            bool isComplete = DataManager.Instance.data_Activities.IsCompleteActivity(ActivityType.OnLine);
            // Mark and button animation change only when the mark's state differs. The countdown
            // label shows the remaining span only while the reward is not yet claimable.
            if (onlineAwardMark.activeSelf != isComplete) {
                onlineAwardMark.SetActive(isComplete);
                onlineAwardBtnObj.animation.enabled = isComplete;
            }
            onlineAwardTimeLabel.gameObject.SetActive(!isComplete);
            onlineAwardTimeLabel.text = GameCommon.GetTimeFormat(DataManager.Instance.data_OnlineAward.GetSpan());
        }
    }

    private void CheckCheapActivityMark() {
        bool isActive = DataManager.Instance.data_Activities.HasOpenActivity();
        cheapActivityBtnObj.SetActive(isActive);
        // With no open activity the button is hidden and its mark is left as it was.
        if (!isActive) return;
        bool isComplete = DataManager.Instance.data_Activities.HasCompleteActivity();
        if (cheapActivityMark.activeSelf != isComplete)
        {
            cheapActivityMark.SetActive(isComplete);
            cheapActivityBtnObj.animation.enabled = isComplete;
        }
    }

    private void CheckSignInMark() {
        bool isComplete = DataManager.Instance.data_SignIn.isSignInToday;
        // The mark shows when the player has not signed in today, which is the inverse of
        // isSignInToday.
        if (signInMark.activeSelf != !isComplete) {
            signInMark.SetActive(!isComplete);
            signInBtnObj.animation.enabled = !isComplete;
        }
    }

    private void CheckFirstRechargeMark() {
        //先检查活动是否开启
        //再检查功能是否开启
        if (DataManager.Instance.data_Activities.IsOpenActivity(4) && DataManager.Instance.data_FunctionSwitch.isFunctionOpen(functionSwitchType.Recharge)) {
            firstChargeBtnObj.SetActive(true);
        }
        else {
            firstChargeBtnObj.SetActive(false);
        }
    }
    private void CheckLimitGodHero() {
        // Runs on each message 451 and sets the limited-hero button active from flag after
        // scanning the activity group keys.
        var templaist = DataManager.Instance.data_Activities.activitiesGroups.keyList;
        bool flag = false;
        for (int i = 0; i < templaist.Count; i++) {
            if (templaist[i] >= 2000 && templaist[i] <= 2000) {
                flag = false;
                break;
            }
        }
        if (flag) {
            limitGodHeroButton.SetActive(true);
        }
        else {
            limitGodHeroButton.SetActive(false);
        }

    }
    private void CheckRandomMark() {
        // The random-mission red mark follows CheckRandomState on every tick.
        if (QHUICtrl_Mission.Instance.CheckRandomState()) {
            randomMark.SetActive(true);
        }
        else {
            randomMark.SetActive(false);
        }
    }

    void OnSignInClick() {
        UIManager.Instance.OpenUIWindow(UITYPE.SIGNIN, SHOW_EFFECT.NONE);
        // Analytics payload: the raw player id, plus level and VIP level as strings, sent with the
        // sign-in click event id.
        Dictionary<string, object> MessageChannelDicToTD = new Dictionary<string, object>();
        MessageChannelDicToTD.Add(TDAccount.APK_PLAYER_ID, DataManager.Instance.data_player.id);
        MessageChannelDicToTD.Add(TDAccount.APK_PLAYER_LEVEL, DataManager.Instance.data_player.level.ToString());
        MessageChannelDicToTD.Add(TDAccount.APK_VIP_LEVEL, DataManager.Instance.data_player.vipLevel.ToString());
        TDAccount.instance.onEvent(TDAccount.AID_CLICK_MF_SIGN_ICON, MessageChannelDicToTD);
    }

    /// <summary>
    /// Called by name through an EventDelegate when the Present slide-in tween finishes. It strips
    /// TweenPosition and TweenScale from the window and does nothing for null. Renaming it means
    /// also changing the string in OnClickPresent.
    /// </summary>
    public void RemoveCommpnent(GameObject go) {
        if (go != null) {
            if (go.GetComponent<TweenPosition>()) {
                Destroy(go.GetComponent<TweenPosition>());
            }
            if (go.GetComponent<TweenScale>()) {
                Destroy(go.GetComponent<TweenScale>());
            }
        }
    }


    void OnChargeClick() {
        // The VIP window opens only when the recharge switch is on, otherwise a locked prompt is
        // pushed. The analytics event is sent in both cases.
        if (DataManager.Instance.data_FunctionSwitch.isFunctionOpen(functionSwitchType.Recharge)) {
            if (UIManager.Instance.OpenUIWindow(UITYPE.VIP, SHOW_EFFECT.NONE)) {
            }
        }
        else {
            UIManager.Instance.PushPrompt(LanguageManager.GetValue("Common.Recharge_Locked"));
        }

        Dictionary<string, object> MessageChannelDicToTD = new Dictionary<string, object>();
        MessageChannelDicToTD.Add(TDAccount.APK_PLAYER_ID, DataManager.Instance.data_player.id);
        MessageChannelDicToTD.Add(TDAccount.APK_PLAYER_LEVEL, DataManager.Instance.data_player.level.ToString());
        MessageChannelDicToTD.Add(TDAccount.APK_VIP_LEVEL, DataManager.Instance.data_player.vipLevel.ToString());
        TDAccount.instance.onEvent(TDAccount.AID_CLICK_MF_RECHARGE_ICON, MessageChannelDicToTD);
    }

    /// <summary>
    /// 在线登录
    /// </summary>
    public void OnOnlineAwardClick() {
        UIManager.Instance.OpenUIWindow(UITYPE.OnLineAward, SHOW_EFFECT.NONE);

        Dictionary<string, object> MessageChannelDicToTD = new Dictionary<string, object>();
        MessageChannelDicToTD.Add(TDAccount.APK_PLAYER_ID, DataManager.Instance.data_player.id);
        MessageChannelDicToTD.Add(TDAccount.APK_PLAYER_LEVEL, DataManager.Instance.data_player.level.ToString());
        MessageChannelDicToTD.Add(TDAccount.APK_VIP_LEVEL, DataManager.Instance.data_player.vipLevel.ToString());
        TDAccount.instance.onEvent(TDAccount.AID_CLICK_MF_ONLINE_BONUS_ICON, MessageChannelDicToTD);
    }
    /// <summary>
    /// 聚宝盆
    /// </summary>
    public void OnCheapActivityClick() {
        UIManager.Instance.OpenUIWindow(UITYPE.Activity, SHOW_EFFECT.NONE);

        Dictionary<string, object> MessageChannelDicToTD = new Dictionary<string, object>();
        MessageChannelDicToTD.Add(TDAccount.APK_PLAYER_ID, DataManager.Instance.data_player.id);
        MessageChannelDicToTD.Add(TDAccount.APK_PLAYER_LEVEL, DataManager.Instance.data_player.level.ToString());
        MessageChannelDicToTD.Add(TDAccount.APK_VIP_LEVEL, DataManager.Instance.data_player.vipLevel.ToString());
        TDAccount.instance.onEvent(TDAccount.AID_CLICK_MF_CHEAPACTIVITY_ICON, MessageChannelDicToTD);
    }
    /// <summary>
    /// 首充
    /// </summary>
    public void OnFirstChargeClick() {
        UIManager.Instance.OpenUIWindow(UITYPE.FirstCharge, SHOW_EFFECT.NONE);

        Dictionary<string, object> MessageChannelDicToTD = new Dictionary<string, object>();
        MessageChannelDicToTD.Add(TDAccount.APK_PLAYER_ID, DataManager.Instance.data_player.id);
        MessageChannelDicToTD.Add(TDAccount.APK_PLAYER_LEVEL, DataManager.Instance.data_player.level.ToString());
        MessageChannelDicToTD.Add(TDAccount.APK_VIP_LEVEL, DataManager.Instance.data_player.vipLevel.ToString());
        TDAccount.instance.onEvent(TDAccount.AID_CLICK_MF_FIRST_RECHARGE_ICON, MessageChannelDicToTD);
    }

    /// <summary>
    /// 限时神将
    /// </summary>
    public void OnClickLimitGodHero() {
        UIManager.Instance.OpenUIWindow(UITYPE.LimitGodHero, SHOW_EFFECT.NONE);
        Dictionary<string, object> MessageChannelDicToTD = new Dictionary<string, object>();
        MessageChannelDicToTD.Add(TDAccount.APK_PLAYER_ID, DataManager.Instance.data_player.id);
        MessageChannelDicToTD.Add(TDAccount.APK_PLAYER_LEVEL, DataManager.Instance.data_player.level.ToString());
        MessageChannelDicToTD.Add(TDAccount.APK_VIP_LEVEL, DataManager.Instance.data_player.vipLevel.ToString());
        TDAccount.instance.onEvent(TDAccount.AID_CLICK_MF_LIMIT_HERO_ICON, MessageChannelDicToTD);
    }

    public void OnClickDailyReward() {
        UIManager.Instance.OpenUIWindow(UITYPE.MissionOfferReward, SHOW_EFFECT.NONE);
    }

    public void OnclickLifeLong() {
        UIManager.Instance.OpenUIWindow(UITYPE.LifeLong, SHOW_EFFECT.NONE);
        Dictionary<string, object> MessageChannelDicToTD = new Dictionary<string, object>();
        MessageChannelDicToTD.Add(TDAccount.APK_PLAYER_ID, DataManager.Instance.data_player.id);
        MessageChannelDicToTD.Add(TDAccount.APK_PLAYER_LEVEL, DataManager.Instance.data_player.level.ToString());
        MessageChannelDicToTD.Add(TDAccount.APK_VIP_LEVEL, DataManager.Instance.data_player.vipLevel.ToString());
        TDAccount.instance.onEvent(TDAccount.AID_CLICK_MF_EVERCARD_ICON, MessageChannelDicToTD);
    }
    public void OnClickVipBag() {
        UIManager.Instance.OpenUIWindow(UITYPE.VipBag, SHOW_EFFECT.NONE);

    }

    private void CheckVipActive() {
        // The VIP bag button follows whether activity group key 3 exists.
        if (DataManager.Instance.data_Activities.activitiesGroups.Contains(3)) {
            vipBag.SetActive(true);
        }
        else {
            vipBag.SetActive(false);
        }
    }

    private void CheckDiscount() {
        // The discount button follows whether activity group key 3000 exists.
        if (DataManager.Instance.data_Activities.activitiesGroups.Contains(3000)) {
            discount.SetActive(true);
        }
        else {
            discount.SetActive(false);
        }
    }

    public void OnClickDiscount() {
        UIManager.Instance.OpenUIWindow(UITYPE.Discount, SHOW_EFFECT.NONE);
    }


    /// <summary>
    /// 幸运抽奖
    /// </summary>
    public void OnClickLuck() {
        UIManager.Instance.OpenUIWindow(UITYPE.Luck, SHOW_EFFECT.TRANSLATION);
    }


    private void CheckVipBagredMark() {
        SData_Activities activity = DataManager.Instance.data_Activities;
        // The VIP bag red mark shows while group 3 is listed in completeGroupsId.
        bool flag = activity.completeGroupsId.Contains(3);
        vipRedMark.SetActive(flag);

    }

    void OnReceiveActivityInfo(GTCPMessage message) {
        CheckLimitGodHero();
    }

    //检查终身卡红点
    private void CheckLifeMark() {
        SData_LifeLong lifelong = DataManager.Instance.data_LifeLong;
        // The life-long card mark shows when todayVipMoney is zero or negative.
        if (lifelong.todayVipMoney <= 0) {
            lifeMark.SetActive(true);
        }
        else {
            lifeMark.SetActive(false);
        }
    }

    //检查直购
    private void ChecPresent() {
        // The group indexer below is reached only after this Contains check for key 8.
        if (!DataManager.Instance.data_Activities.activitiesGroups.Contains(8)) {
            present.SetActive(false);
            return;
        }
        SData_ActivitiesGroup presentGroup = DataManager.Instance.data_Activities.activitiesGroups[8];
        // Both branches set the button from HasOpenActivity, so isCheapActivity does not change
        // the result.
        bool isActive = DataManager.Instance.data_Activities.HasOpenActivity();
        if (!presentGroup.isCheapActivity) {
            present.SetActive(isActive);
        }
        else {
            present.SetActive(isActive);
        }
    }

    public void OnClickPresent()
    {
        // The slide-in is attached only when OpenUIWindow reports success, and the window script
        // is then fetched for its GameObject.
        if (UIManager.Instance.OpenUIWindow(UITYPE.Present, SHOW_EFFECT.NONE))
        {
            QHUI_Present ins = UIManager.Instance.GetWindowScript<QHUI_Present>(UITYPE.Present);


            // Slides the window in from x = -2000 to 0 over 0.4 s with ease-in-out. onFinished
            // then calls RemoveCommpnent with the window object as parameter 0.
            TweenPosition tween = UITweener.Begin<TweenPosition>(ins.gameObject, 0.4f);
            tween.from = new Vector3(-2000, 0, 0);
            tween.to = new Vector3(0, 0, 0);
            tween.method = UITweener.Method.EaseInOut;
            tween.PlayForward();
            EventDelegate eventDelegate = new EventDelegate(this, "RemoveCommpnent");
            eventDelegate.parameters[0] = new EventDelegate.Parameter(ins.gameObject);
            tween.onFinished.Add(eventDelegate);
        }
    }
}
