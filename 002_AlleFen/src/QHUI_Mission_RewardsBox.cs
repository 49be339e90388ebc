/*
 * Pop-up that lists one mission's rewards and lets the player claim them. SetData and OnStart only
 * raise a flag; the next Update then runs Init once, which lays out item widgets and shows the
 * mail notice when SendRewardsType is 1. GetRewards asks the mission controller for the reward
 * only when the bag check passes, and closes the window in either case.
 */
using UnityEngine;

public class QHUI_Mission_RewardsBox : UIBase {

    public GameObject rewardsGrid;
    public GameObject uiItem;

    public GameObject resourceIconItem;

    public UILabel labelTile;
    public UILabel labelGet;
    public UILabel labelGetType;
    private int missionId;

    private bool isNeedRefresh = false;
    private QH_Data_Mission missionData = null;

    public override void OnStart()
    {

        // The localized labels are set only on the first start.
        if (!isUIInitialized)
        {
            GetSetUtils.LabelText(labelGet, LanguageManager.GetValue("Common.Button_Receive"));
            GetSetUtils.LabelText(labelTile, LanguageManager.GetValue("Reward.Name_Reward"));
            labelGetType.text = LanguageManager.GetValue("Reward.Text_RewardsSentViaEmail");
        }
        isNeedRefresh = true;
        base.OnStart();
    }

    void Update()
    {
        if (isNeedRefresh)
        {
            isNeedRefresh = false;
            this.Init();
        }
    }

    public void OnClickClose() {
        UIManager.Instance.CloseUIWindow(UITYPE.MISSION_REWARDS);
    }

    public void OnClickMask() {
        // Tapping the mask closes the window only during guide free time.
        if (NewPlayerGuideManager.Instance.isFreeTime)
            UIManager.Instance.CloseUIWindow(UITYPE.MISSION_REWARDS);
    }

    public void GetRewards()
    {
        if (GameCommon.IsItemBagCellEnough())
        {
            if (NewPlayerGuideManager.Instance.isGuideOpen)
            {
                NotifyManager.instance.OnTrigger(NOTIYFY_TYPE.OnTrigerNerPlayerEvent, PlayerGuideType.ClickGetMissionReward);
            }
            QHUICtrl_Mission.Instance.GetRewards(missionId);
        }
        OnClickClose();

    }
    public void SetData(int missionId,QH_Data_Mission missionData) {
        this.missionId = missionId;
        this.missionData = missionData;
        isNeedRefresh = true;
    }
    void Init() {
        if (missionData == null) {
            return;
        }
        if (missionData.SendRewardsType == 1)
        {
            labelGetType.gameObject.SetActive(true);
        }
	    else
	    {
		    labelGetType.gameObject.SetActive(false);
	    }
        int count = missionData.PropsRewards.Count;
        for (int i = 0; i < count; ++i)
        {
            GameObject temp = null;
            Int2 element = missionData.PropsRewards[i];

            // widthValue is set to 0 before it is used, so every item sits at y = 0.
            float widthValue = 50f;
            
            temp = GameObject.Instantiate(uiItem) as GameObject;
            ItemBase itemData = new ItemBase();
            itemData.SetData(element.field1);
            itemData.size = element.field2;
            QHUI_Item itemUI = temp.GetComponent<QHUI_Item>();
            itemUI.SetData(itemData, ItemUI_Type.Type_Simple);
            widthValue = 0f;
            Transform tran = temp.transform.FindChild("LabelXNum");
            UILabel number = tran.gameObject.GetComponent<UILabel>();
            // The count is shown without the X prefix used by the list rows.
            GetSetUtils.LabelText(number, element.field2.ToString());

            if (temp != null)
            {
                Common.AddChildToGameObject(rewardsGrid, temp);
                // Only the first three items get an explicit x position. With count 3 they land at
                // -126, 0 and 126; with count 2 at -63 and 63; with count 1 at 0.
                if (i == 0)
                {
                    temp.transform.localPosition = new Vector3((count - 1) * -63, widthValue, 0);
                }
                else if (i == 1)
                {
                    temp.transform.localPosition = new Vector3(126 - (count - 1) * 63, widthValue, 0);
                }
                else if (i == 2)
                {
                    temp.transform.localPosition = new Vector3(126, widthValue, 0);
                }
                temp.SetActive(true);
            }
        }
    }
    //背包是否已经满
    private bool IsItemBagCellEnough()
    {
        // When the bag is full, this opens the bag-full window and returns false.
        if (DataManager.Instance.data_itemBag.IsFull())
        {
            UIManager.Instance.OpenUIWindow(UITYPE.MAINBAGFULL, SHOW_EFFECT.NONE);
            return false;
        }
        return true;
    }
}
