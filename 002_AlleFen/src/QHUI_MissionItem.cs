/*
 * One row of the mission list. setData stores the server progress entry, the table row and a
 * reward callback, wires both buttons to OnClickGoOrGetRewards with the mission id, then initData
 * draws texts, state and reward icons. initData sets curMissionStatus to 1 for complete missions
 * (claim) and 0 otherwise (go), and the click handler branches on that value. Going reads the
 * table's GotoOpenWindow pair: the first field picks the kind of target (building, stage, window,
 * external link), the second its id. Claiming asks the controller for the reward and reports the
 * mission back to the list through the callback.
 */
using AlleFen;
using System;
using System.Collections.Generic;
using UnityEngine;

public class QHUI_MissionItem : UIBase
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

	private SData_MissionPojo missionPojo;

	private QH_Data_Mission missionData;

	private Action<QH_Data_Mission> function;

	private int curMissionStatus;

	private SceneAIBase mSceneAI;

	private string url = "https://play.google.com/store/apps/details?id=com.example.cardgame";

	private void Update()
	{
	}

	public override void Refresh()
	{
		initData();
	}

	public void setData(SData_MissionPojo missionPojo, QH_Data_Mission missionData, Action<QH_Data_Mission> func)
	{
		this.missionPojo = missionPojo;
		this.missionData = missionData;
		// The go button starts hidden; initData decides its final visibility.
		buttonGo.gameObject.SetActive(value: false);
		QH_ButtonMessage qH_ButtonMessage = buttonGo.GetComponent<QH_ButtonMessage>();
		if (qH_ButtonMessage == null)
		{
			qH_ButtonMessage = buttonGo.gameObject.AddComponent<QH_ButtonMessage>();
		}
		// Both buttons send the mission id to the same handler, which branches on curMissionStatus
		// rather than on which button was pressed.
		qH_ButtonMessage.data.reciever = base.gameObject;
		qH_ButtonMessage.data.function = "OnClickGoOrGetRewards";
		qH_ButtonMessage.data.message = missionPojo.Id;
		actionBtnGetRewards.gameObject.SetActive(value: true);
		QH_ButtonMessage qH_ButtonMessage2 = actionBtnGetRewards.GetComponent<QH_ButtonMessage>();
		if (qH_ButtonMessage2 == null)
		{
			qH_ButtonMessage2 = actionBtnGetRewards.gameObject.AddComponent<QH_ButtonMessage>();
		}
		qH_ButtonMessage2.data.reciever = base.gameObject;
		qH_ButtonMessage2.data.function = "OnClickGoOrGetRewards";
		qH_ButtonMessage2.data.message = missionPojo.Id;
		function = func;
		Refresh();
	}

	/// <summary>
	/// message is the boxed mission id stored in setData.
	/// </summary>
	public void OnClickGoOrGetRewards(object message)
	{
		if (curMissionStatus == 0)
		{
			// During the auto-open guide step any click only closes every window.
			if (NewPlayerGuideManager.Instance.mCurrentEvent == PlayerGuideType.isAutoOpenUI)
			{
				UIManager.Instance.CloseAllUIWindow();
				return;
			}
			// Kind 1 clears canGain and sends OnClickBuilding to the city scene with the building
			// id.
			if (missionData.GotoOpenWindow.field1 == 1)
			{
				QHUICtrl_Mission.Instance.canGain = false;
				mSceneAI = SceneManager.Instance.mSceneAI;
				(mSceneAI as SceneCityMain).SendMessage("OnClickBuilding", missionData.GotoOpenWindow.field2);
			}
			else if (missionData.GotoOpenWindow.field1 == 2)
			{
				// Kind 2 checks player level and stage unlock first; a failure shows a prompt and
				// returns before the windows close.
				if (!IsEnoughLevel(missionData.GotoOpenWindow.field2))
				{
					return;
				}
				if (!GameCommon.IsOpenStage(missionData.GotoOpenWindow.field2))
				{
					UIManager.Instance.PushPrompt(LanguageManager.GetValue("OutPut.Carbon_Chapter_Notice_NotLock"));
					return;
				}
				OpenUI(missionData.GotoOpenWindow.field2);
			}
			else if (missionData.GotoOpenWindow.field1 == 3)
			{
				// Kind 3 casts the second field straight to a window type.
				UITYPE windowType = (UITYPE)missionData.GotoOpenWindow.field2;
				UIManager.Instance.OpenUIWindow(windowType, SHOW_EFFECT.NONE);
			}
			else if (missionData.GotoOpenWindow.field1 == 5 && !string.IsNullOrEmpty(url))
			{
				Application.OpenURL(url);
				GGameMsgProcess.Instance.RequestGooglePlay();
			}
			// Both mission windows close, whatever this row's category, unless the first field is
			// 4 and the whole pair equals Int2.MaxValue.
			if (missionData.GotoOpenWindow.field1 != 4 || missionData.GotoOpenWindow != Int2.MaxValue)
			{
				UIManager.Instance.CloseUIWindow(UITYPE.MISSION_DAILY);
				UIManager.Instance.CloseUIWindow(UITYPE.MISSION_COMMON);
			}
		}
		else if (curMissionStatus == 1)
		{
			int missionId = (int)message;
			GetRewards(missionId);
		}
	}

	/// <summary>
	/// 0 and -1 stand for the latest common and elite stage; other ids take their chapter from the
	/// first three digits, so 101005 gives "101" and chapter 101.
	/// </summary>
	private bool IsEnoughLevel(int stageId)
	{
		int num;
		if (stageId == 0)
		{
			num = QHUICtrl_Pve.Instance.FirstChapterId(HardType.CommonLevel);
			stageId = QHUICtrl_Pve.Instance.WillOpenStageId(HardType.CommonLevel);
		}
		else if (stageId == -1)
		{
			num = QHUICtrl_Pve.Instance.FirstChapterId(HardType.EliteLevel);
			stageId = QHUICtrl_Pve.Instance.WillOpenStageId(HardType.EliteLevel);
		}
		else
		{
			num = Convert.ToInt32(stageId.ToString().Substring(0, 3));
		}
		QH_Data_PVEChapter element = TableManager.Instance.TablePVEChapter.GetElement(num);
		int level = DataManager.Instance.data_player.level;
		if (element.LevelRequire > level)
		{
			UIManager.Instance.PushPrompt(string.Format(LanguageManager.GetValue("Campaign.Chapter_Text_PlayerLevel"), element.LevelRequire));
			return false;
		}
		return true;
	}

	/// <summary>
	/// Rewards with no bag items are claimed directly; rewards with bag items are claimed only when
	/// GameCommon.IsItemBagCellEnough returns true, otherwise nothing is sent from here.
	/// </summary>
	public void GetRewards(int missionId)
	{
		if (!IsContainItem(missionId))
		{
			if (NewPlayerGuideManager.Instance.isGuideOpen)
			{
				NotifyManager.instance.OnTrigger(NOTIYFY_TYPE.OnTrigerNerPlayerEvent, PlayerGuideType.ClickGetMissionReward);
			}
			QHUICtrl_Mission.Instance.GetRewards(missionId);
			function(missionData);
		}
		else if (GameCommon.IsItemBagCellEnough())
		{
			if (NewPlayerGuideManager.Instance.isGuideOpen)
			{
				NotifyManager.instance.OnTrigger(NOTIYFY_TYPE.OnTrigerNerPlayerEvent, PlayerGuideType.ClickGetMissionReward);
			}
			QHUICtrl_Mission.Instance.GetRewards(missionId);
			function(missionData);
		}
	}

	/// <summary>
	/// Reward ids from 0 to 99999 count as not needing bag space, so 100001 or -1 returns true; an
	/// unknown mission id returns false.
	/// </summary>
	private bool IsContainItem(int missionId)
	{
		QH_Data_Mission element = TableManager.Instance.TableMission.GetElement(missionId);
		if (element == null)
		{
			return false;
		}
		List<Int2> propsRewards = element.PropsRewards;
		for (int i = 0; i < propsRewards.Count; i++)
		{
			Int2 int2 = propsRewards[i];
			if (int2.field1 >= 0 && int2.field1 < 100000)
			{
				continue;
			}
			return true;
		}
		return false;
	}

	/// <summary>
	/// 0 opens the PVE window on the latest common stage, -1 on the latest elite stage, and any
	/// other id opens that stage's content as a task instance.
	/// </summary>
	private void OpenUI(int stageId)
	{
		if (stageId == 0)
		{
			if (UIManager.Instance.OpenUIWindow(UITYPE.PVE, SHOW_EFFECT.NONE))
			{
				QHUI_Pve windowScript = UIManager.Instance.GetWindowScript<QHUI_Pve>(UITYPE.PVE);
				windowScript.SetData(HardType.CommonLevel, InstanceType.Normal, ParamType.LatestStage);
			}
		}
		else if (stageId == -1)
		{
			if (UIManager.Instance.OpenUIWindow(UITYPE.PVE, SHOW_EFFECT.NONE))
			{
				QHUI_Pve windowScript2 = UIManager.Instance.GetWindowScript<QHUI_Pve>(UITYPE.PVE);
				windowScript2.SetData(HardType.EliteLevel, InstanceType.Normal, ParamType.LatestStage);
			}
		}
		else if (UIManager.Instance.OpenUIWindow(UITYPE.PVE_STAGE, SHOW_EFFECT.NONE))
		{
			QHUI_StageContent windowScript3 = UIManager.Instance.GetWindowScript<QHUI_StageContent>(UITYPE.PVE_STAGE);
			windowScript3.SetData(stageId, InstanceType.Task);
		}
	}

	/// <summary>
	/// Opens the rewards box and passes it this row's mission and the given index.
	/// </summary>
	private void HndleOpenRewardsWindow(int idx)
	{
		if (UIManager.Instance.OpenUIWindow(UITYPE.MISSION_REWARDS, SHOW_EFFECT.NONE))
		{
			QHUI_Mission_RewardsBox windowScript = UIManager.Instance.GetWindowScript<QHUI_Mission_RewardsBox>(UITYPE.MISSION_REWARDS);
			if (windowScript != null)
			{
				windowScript.SetData(idx, missionData);
			}
		}
	}

	private void initData()
	{
		// Without both data objects the row keeps whatever it showed before.
		if (missionPojo == null || missionData == null)
		{
			return;
		}
		labelGain.text = LanguageManager.GetValue("Common.Button_Receive");
		GetSetUtils.LabelText(name, LanguageManager.GetValue(missionData.Name));
		GetSetUtils.LabelText(description, LanguageManager.GetValue(missionData.Desc));
		GetSetUtils.LabelText(labelRewards, LanguageManager.GetValue("Common.Task_Reward"));
		GetSetUtils.LabelText(labelProgress, missionPojo.HasDoneValue.ToString() + "/" + missionPojo.AllNeedValue.ToString());
		GetSetUtils.LabelText(LabelBtnTime, LanguageManager.GetValue("DailyActivities.Notice_NoTime"));
		GetSetUtils.LabelText(buttonGoLbValue, LanguageManager.GetValue("Common.Button_Go"));
		GetSetUtils.SpriteName(spriteIcon, missionData.IconName);
		labelProgress.gameObject.SetActive(value: true);
		LabelBtnTime.gameObject.SetActive(value: false);
		buttonGo.gameObject.SetActive(value: false);
		actionBtnGetRewards.gameObject.SetActive(value: false);
		// A complete mission shows only the claim button; missions triggered by server time also
		// hide the progress text.
		if (missionPojo.IsComplete)
		{
			curMissionStatus = 1;
			actionBtnGetRewards.gameObject.SetActive(value: true);
			GetSetUtils.LabelText(buttonGoLbValue, LanguageManager.GetValue("Common.Button_Award"));
			if (missionData.RegisterInnerMsg[0].Contains("ServerTime-YYYYMMDDHHMM") || missionData.RegisterInnerMsg[0].Contains("ServerTime-HHMM"))
			{
				labelProgress.gameObject.SetActive(value: false);
			}
		}
		else
		{
			curMissionStatus = 0;
			GetSetUtils.LabelText(labelProgress, missionPojo.HasDoneValue.ToString() + "/" + missionPojo.AllNeedValue.ToString());
			// An unfinished mission triggered by server time shows the no-time label instead of
			// progress, and the go button stays hidden.
			if (missionData.RegisterInnerMsg[0].Contains("ServerTime-YYYYMMDDHHMM") || missionData.RegisterInnerMsg[0].Contains("ServerTime-HHMM"))
			{
				labelProgress.gameObject.SetActive(value: false);
				LabelBtnTime.gameObject.SetActive(value: true);
			}
			else
			{
				GetSetUtils.LabelText(buttonGoLbValue, LanguageManager.GetValue("Common.Button_Go"));
				// A MaxValue destination or the country-battle scene hides the go button.
				if (missionData.GotoOpenWindow == Int2.MaxValue || SceneManager.Instance.currentScene == SCENETYPE.COUNTRYBATTLE)
				{
					buttonGo.gameObject.SetActive(value: false);
				}
				else
				{
					buttonGo.gameObject.SetActive(value: true);
				}
			}
			// Kind 5 always shows the go button, even for missions triggered by server time.
			if (missionData.GotoOpenWindow.field1 == 5)
			{
				buttonGo.gameObject.SetActive(value: true);
			}
		}
		int count = missionData.PropsRewards.Count;
		// Old reward icons are cleared on each redraw before new ones are built.
		Common.ClearChild(rewardsGrid.gameObject);
		for (int i = 0; i < count; i++)
		{
			GameObject gameObject = null;
			Int2 int2 = missionData.PropsRewards[i];
			// An empty icon name means the reward is an item drawn by QHUI_Item; otherwise a
			// resource sprite is used. Both show the count as "X" plus the amount.
			string noFormIconName = GameCommon.GetNoFormIconName(int2.field1);
			UILabel uILabel = null;
			if (noFormIconName == string.Empty)
			{
				gameObject = (UnityEngine.Object.Instantiate(uiItem) as GameObject);
				ItemBase itemBase = new ItemBase();
				itemBase.SetData(int2.field1);
				itemBase.size = int2.field2;
				gameObject.GetComponent<QHUI_Item>().SetData(itemBase, ItemUI_Type.Type_Simple);
				uILabel = gameObject.transform.FindChild("LabelXNum").gameObject.GetComponent<UILabel>();
				GetSetUtils.LabelText(uILabel, "X" + int2.field2);
			}
			else
			{
				gameObject = (UnityEngine.Object.Instantiate(resourceIcon) as GameObject);
				GetSetUtils.SpriteName(gameObject.GetComponent<UISprite>(), noFormIconName);
				uILabel = gameObject.transform.FindChild("LabelNum").gameObject.GetComponent<UILabel>();
				GetSetUtils.LabelText(uILabel, "X" + int2.field2);
			}
			if (gameObject != null)
			{
				Common.AddChildToGameObject(rewardsGrid.gameObject, gameObject);
				gameObject.SetActive(value: true);
			}
		}
		rewardsGrid.RePosition();
	}
}
