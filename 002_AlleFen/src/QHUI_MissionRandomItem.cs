/*
 * Drives one row of the random-mission list. setData stores the player's mission state and its
 * table row, points both row buttons at OnClickGoOrGetRewards with the mission id, and then
 * initData fills the labels, icon and reward icons. initData also sets curMissionStatus, which
 * decides what a click does: for 0 (unfinished) it offers a paid refresh behind a confirmation
 * window, and for 1 (goal reached) it requests the reward. After a reward request is sent, the row
 * passes its table data back through the callback supplied by the list.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using soldaNia.mProject.gameServer.protos;


public class QHUI_MissionRandomItem : UIBase
{
    public UILabel name;
    public UILabel description;
    public UISprite spriteIcon;

    public UILabel labelRewards;
    public UILabel labelProgress;

    public UILabel LabelBtnTime;

    public UILabel buttonGoLbValue;
    public UIButton buttonGo;
    public GameObject uiItem;
    public GameObject resourceIcon;

    public QH_Grid rewardsGrid;
    public UIButton actionBtnGetRewards;
    public UILabel labelGain;
    public TweenScale CompleteMark;

    private SData_MissionPojo missionPojo;
    private QH_Data_MissionRandom missionData;
    /// <summary>
    /// Callback from the owning list. It is invoked with missionData after a reward request is
    /// sent.
    /// </summary>
    private Action<QH_Data_MissionRandom> function;
    /// <summary>
    /// Stays -1 until initData runs, and a click does nothing while it is -1. A value of 0 means
    /// unfinished, so a click offers a refresh; 1 means the goal is reached, so a click claims the
    /// reward.
    /// </summary>
    private int curMissionStatus = -1;

    /// <summary>
    /// Mission id kept for OnReClick's refresh request.
    /// </summary>
    private int idx = 0;

    private SceneAIBase mSceneAI = null;

    private void Update()
    {

    }

    public override void Refresh()
    {
        this.initData();
    }

    public void setData(SData_MissionPojo missionPojo, QH_Data_MissionRandom missionData, Action<QH_Data_MissionRandom> func)
    {
        this.idx = missionPojo.Id;
        this.missionPojo = missionPojo;
        this.missionData = missionData;
        // Hidden here; initData decides which button is visible.
        this.buttonGo.gameObject.SetActive(false);

        // Both buttons send the same method name and mission id, so the row's status, not the
        // button, picks the action. The component is added only when missing, so a reused row
        // keeps a single instance.
        QH_ButtonMessage goButton = this.buttonGo.GetComponent<QH_ButtonMessage>();
        if (goButton == null) {
            goButton = this.buttonGo.gameObject.AddComponent<QH_ButtonMessage>();
        }
        goButton.data.reciever = this.gameObject;
        goButton.data.function = "OnClickGoOrGetRewards";
        goButton.data.message = missionPojo.Id;

        var buttonGet = this.actionBtnGetRewards.GetComponent<QH_ButtonMessage>();
        this.actionBtnGetRewards.gameObject.SetActive(true);
        if (buttonGet == null) {
            buttonGet = this.actionBtnGetRewards.gameObject.AddComponent<QH_ButtonMessage>();
        }
        buttonGet.data.reciever = this.gameObject;
        buttonGet.data.function = "OnClickGoOrGetRewards";
        buttonGet.data.message = missionPojo.Id;

        function = func;
        //刷新界面
        Refresh();
    }

    /// <summary>
    /// For status 0, this reads the refresh price from config row 5 and opens a confirmation window
    /// whose button calls OnReClick. It then runs the balance check, which pushes a shortage prompt
    /// when the price is too high. For status 1, it starts claiming the reward.
    /// </summary>
    public void OnClickGoOrGetRewards(object message) {
        if (curMissionStatus == 0)
        {
            int missionId = (int)message;
            var cost = TableManager.Instance.TableMissionConfig.GetElement(5).Config;
            // The config value has the form type:amount, so "1:500" gives costType 1 and costNum
            // 500. int.Parse throws if either part isn't a number.
            var arr = cost.Split(':');
            var costType = int.Parse(arr[0]);
            var costNum = int.Parse(arr[1]);

            var message1 = string.Format(LanguageManager.GetValue("当前刷新花费{0}银币，确定刷新？"), costNum);
            var buttonData = new SecondConfirmData.ButtonData(RESOURCE_TYPE.MONEY, "", costNum, new SecondConfirmData.ButtonDele(this.OnReClick),null);
            var comData = new SecondConfirmData(LanguageManager.GetValue("Common.BagFull_Title"), message1, buttonData);
            UIManager.Instance.OpenSecondConfirmWindow(comData, SHOW_EFFECT.NONE);
            if (!IsEnoughMoney())
                return;
            
        } else if (curMissionStatus == 1) {
            int missionId = (int)message;
            GetRewards(missionId);

        }
    }

    public void OnReClick(params object[] objs)
    {
        // Sends a refresh request for this row's mission id; it is reached through the
        // confirmation window's button.
        QHUICtrl_Mission.Instance.RequestFreshRandom(this.idx);
    }

    bool IsEnoughMoney()
    {
        // Compares the configured price with the player's resource 1. costType only selects which
        // shortage prompt is pushed.
        long leftResource = DataManager.Instance.data_playerResource.GetResourceNum(1);
        var cost = TableManager.Instance.TableMissionConfig.GetElement(5).Config;
        var arr = cost.Split(':');
        var costType = int.Parse(arr[0]);
        var costNum = int.Parse(arr[1]);
        if (costNum > leftResource)
        {
            GameCommon.PushPromptResourceNotEnough(costType);
            return false;
        }
        return true;
    }

    //领取奖励
    public void GetRewards(int missionId)
    {
        // When all reward ids are in 0..99999, the request goes out directly. Otherwise it goes
        // out only if GameCommon reports enough bag cells; if not, nothing more happens here.
        if (!IsContainItem(missionId))
        {
            // While the guide is open, the guide's ClickGetMissionReward event is raised before
            // the request is sent.
            if (NewPlayerGuideManager.Instance.isGuideOpen)
            {
                NotifyManager.instance.OnTrigger(NOTIYFY_TYPE.OnTrigerNerPlayerEvent, PlayerGuideType.ClickGetMissionReward);
            }
            QHUICtrl_Mission.Instance.RequestRewardRandom(missionId);
            function(missionData);
        }
        else
        {
            if (GameCommon.IsItemBagCellEnough())
            {
                if (NewPlayerGuideManager.Instance.isGuideOpen)
                {
                    NotifyManager.instance.OnTrigger(NOTIYFY_TYPE.OnTrigerNerPlayerEvent, PlayerGuideType.ClickGetMissionReward);
                }
                QHUICtrl_Mission.Instance.RequestRewardRandom(missionId);
                function(missionData);
            }
        }
    }

    /// <summary>
    /// Returns true as soon as one reward id lies outside 0..99999; for example, ids {5, 120001}
    /// return true at the second entry. A missing table row or an empty reward list returns false.
    /// </summary>
    bool IsContainItem(int missionId)
    {
        QH_Data_MissionRandom data = TableManager.Instance.TableMissionRandom.GetElement(missionId);
        if (data == null)
        {
            return false;
        }
        List<Int2> itemList = data.PropsRewards;

        for (int i = 0; i < itemList.Count; ++i)
        {
            Int2 element = itemList[i];
            if ((element.field1 >= 0) && (element.field1 < 100000))
            {
                continue;
            }
            else
            {
                return true;
            }
        }

        return false;
    }

    private void initData()
    {
        // Nothing is drawn until setData has supplied both objects.
        if (missionPojo == null || missionData == null)
            return;

        labelGain.text = LanguageManager.GetValue("Common.Button_Receive");
        GetSetUtils.LabelText(name,LanguageManager.GetValue(missionData.Name));
        GetSetUtils.LabelText(description,LanguageManager.GetValue(missionData.Desc));

        GetSetUtils.LabelText(labelRewards,LanguageManager.GetValue("Common.Task_Reward"));

        GetSetUtils.LabelText(labelProgress,missionPojo.HasDoneValue.ToString() + "/" + missionPojo.AllNeedValue.ToString());
        GetSetUtils.LabelText(LabelBtnTime, LanguageManager.GetValue("DailyActivities.Notice_NoTime"));

        GetSetUtils.LabelText(buttonGoLbValue, LanguageManager.GetValue("RandomTasks.Button_Reload"));

        GetSetUtils.SpriteName(spriteIcon, missionData.IconName);

        // Visibility is first reset to a default, and each branch below turns on only what its
        // state needs.
        labelProgress.gameObject.SetActive(true);
        LabelBtnTime.gameObject.SetActive(false);
        buttonGo.gameObject.SetActive(false);
        actionBtnGetRewards.gameObject.SetActive(false);

        // When the goal is reached, the claim button shows. If the mission's IsComplete flag is
        // also set, the claim button and progress hide and the complete mark shows instead.
        if (IsComplet())
        {
            curMissionStatus = 1;
            actionBtnGetRewards.gameObject.SetActive(true);
            CompleteMark.gameObject.SetActive(false);
            GetSetUtils.LabelText(buttonGoLbValue, LanguageManager.GetValue("Common.Button_Award"));
            if (missionPojo.IsComplete)
            {
                actionBtnGetRewards.gameObject.SetActive(false);
                labelProgress.gameObject.SetActive(false);
                CompleteMark.gameObject.SetActive(true);
            }

        }
        else
        {
            CompleteMark.gameObject.SetActive(false);
            GetSetUtils.LabelText(buttonGoLbValue, LanguageManager.GetValue("RandomTasks.Button_Reload"));
            buttonGo.gameObject.SetActive(true);
            curMissionStatus = 0;
            GetSetUtils.LabelText(labelProgress,missionPojo.HasDoneValue.ToString() + "/" + missionPojo.AllNeedValue.ToString());
            
            // If the first registered message contains either server-time token, the time label
            // replaces the progress counter. RegisterInnerMsg needs at least one entry here.
            if (missionData.RegisterInnerMsg[0].Contains("ServerTime-YYYYMMDDHHMM") || missionData.RegisterInnerMsg[0].Contains("ServerTime-HHMM")) {
                LabelBtnTime.gameObject.SetActive(true);
                labelProgress.gameObject.SetActive(false);
            }

            if (missionData.GotoOpenWindow.field1 == 5)
            {
                buttonGo.gameObject.SetActive(true);
            }
        }
        int count = missionData.PropsRewards.Count;
        // Old reward icons are cleared first, so a reused row never shows the rewards of a
        // previous mission.
        Common.ClearChild(rewardsGrid.gameObject);
        for (int i = 0; i < count; ++i)
        {
            GameObject temp = null;
            Int2 element = missionData.PropsRewards[i];
            string resourceTypeIconName = GameCommon.GetNoFormIconName(element.field1);
            UILabel number = null;
            // An empty icon name means the reward is drawn with the item prefab; any other name is
            // drawn as a resource sprite. Both show the amount as X plus field2, e.g. X3.
            if (resourceTypeIconName == string.Empty)
            {
                temp = GameObject.Instantiate(uiItem) as GameObject;
                ItemBase itemData = new ItemBase();
                itemData.SetData(element.field1);
                itemData.size = element.field2;
                QHUI_Item itemUI = temp.GetComponent<QHUI_Item>();
                itemUI.SetData(itemData, ItemUI_Type.Type_Simple);
                Transform tran = temp.transform.FindChild("LabelXNum");
                number = tran.gameObject.GetComponent<UILabel>();
                GetSetUtils.LabelText(number,"X" + element.field2.ToString());
            }
            else
            {
                temp = GameObject.Instantiate(resourceIcon) as GameObject;
                UISprite sprite = temp.GetComponent<UISprite>();
                GetSetUtils.SpriteName(sprite, resourceTypeIconName);
                Transform tran = temp.transform.FindChild("LabelNum");
                number = tran.gameObject.GetComponent<UILabel>();
                GetSetUtils.LabelText(number, "X" + element.field2.ToString());
            }
            if (temp != null)
            {
                Common.AddChildToGameObject(rewardsGrid.gameObject, temp);
                temp.SetActive(true);
            }
        }
        rewardsGrid.RePosition();
    }

    /// <summary>
    /// True when the done value reaches or passes the needed value, as with 5/5 or 6/5. A null
    /// missionPojo logs an error and counts as not done.
    /// </summary>
    private bool IsComplet()
    {
        if (missionPojo == null)
        {
            LogManager.Instance.LogError("missionPojo is null");
            return false;
        }
        //已完成
        if (missionPojo.HasDoneValue >= missionPojo.AllNeedValue)
        {
            return true;
        }

        return false;
    }
}
