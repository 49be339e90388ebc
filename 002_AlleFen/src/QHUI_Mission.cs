/*
 * Shows a scrolling list of one mission category, common or daily, picked by an inspector integer,
 * with one row per server mission entry that has a matching table row. Opening either asks the
 * controller for a partial sync when it reports new data or flags a redraw. The first Update
 * resolves the category and raises the controller's per-type refresh flag, and later Updates
 * consume that flag and rebuild through Refresh and initMission. Rows are pooled: initMission and
 * OnDisable hand them to a cache that later rebuilds pop from. While enabled, message 211 either
 * triggers a resync or shows a reward toaster for the mission whose reward button was clicked
 * last.
 */
using soldaNia.mProject.gameServer.protos;
using AlleFen;
using System;
using System.Collections.Generic;
using UnityEngine;

public class QHUI_Mission : UIBase
{
	public GameObject mission;

	public QH_Grid grid;

	public int missTypeInt;

	public UILabel windowNameLb;

	public GameObject mToaster;

	private SData_Mission sData_Mission;

	private MissionType missType;

	private bool isInited;

	protected int RefreshTimeCount;

	private QH_Data_Mission currentMisson;

	private float timer;

	protected QHList<QHUI_MissionItem> missionItemCache = new QHList<QHUI_MissionItem>();

	protected QHList<QHUI_MissionItem> missionItemList = new QHList<QHUI_MissionItem>();

	protected UIScrollView mScrollView;

	public override void OnStart()
	{
		// The scroll view must sit on the grid's parent; dragging stays off during new-player
		// guidance unless the guide reports free time.
		mScrollView = grid.transform.parent.GetComponent<UIScrollView>();
		if (!NewPlayerGuideManager.Instance.isFreeTime)
		{
			mScrollView.enabled = false;
		}
		else
		{
			mScrollView.enabled = true;
		}
		base.OnStart();
		// With pending server data the window waits for the sync, which reaches it through the
		// per-type flag; otherwise it redraws from cached data on the next Update.
		if (QHUICtrl_Mission.Instance.HasNewData)
		{
			QHUICtrl_Mission.Instance.RequestSysnPartData();
		}
		else
		{
			needRefresh = true;
		}
		// Grows from (266,-310) at zero scale to the centre at full size over 0.3 s; OnClickClose
		// plays the reverse.
		TweenPosition tweenPosition = UITweener.Begin<TweenPosition>(base.gameObject, 0.3f);
		tweenPosition.@from = new Vector3(266f, -310f, 0f);
		tweenPosition.to = new Vector3(0f, 0f, 0f);
		tweenPosition.method = UITweener.Method.EaseIn;
		tweenPosition.PlayForward();
		TweenScale tweenScale = UITweener.Begin<TweenScale>(base.gameObject, 0.3f);
		tweenScale.@from = new Vector3(0f, 0f, 0f);
		tweenScale.to = new Vector3(1f, 1f, 1f);
		tweenScale.method = UITweener.Method.EaseIn;
		tweenScale.PlayForward();
	}

	private void Update()
	{
		// The first Update only sets up, since missType must be resolved before any refresh;
		// raising the controller flag here makes the second Update rebuild the list.
		if (!isInited)
		{
			isInited = true;
			missType = EnumUtils<MissionType>.parse(missTypeInt);
			QHUICtrl_Mission.Instance.missionType = missType;
			QHUICtrl_Mission.Instance.SData_mission.SetTypeNeedRefresh(missType, need: true);
			if (missType == MissionType.COMMON)
			{
				windowNameLb.text = LanguageManager.GetValue("Mission.Name_CommonTasks");
			}
			else if (missType == MissionType.DAILY)
			{
				windowNameLb.text = LanguageManager.GetValue("Mission.Name_DailyActivities");
			}
		}
		else
		{
			// The flag is cleared before rebuilding, so one raised flag yields one rebuild.
			if (QHUICtrl_Mission.Instance.SData_mission.GetTypeNeedRefresh(missType))
			{
				QHUICtrl_Mission.Instance.SData_mission.SetTypeNeedRefresh(missType, need: false);
				needRefresh = true;
			}
			if (needRefresh)
			{
				Refresh();
			}
			// initMission arms timer at 0.5 s; when it runs out and this category's list is empty,
			// a notice says nothing is left. Example: frames of 0.2 s leave 0.3, 0.1, then -0.1,
			// so the check fires on the third frame.
			if (!(timer <= 0f))
			{
				timer -= Time.deltaTime;
				if (timer <= 0f && sData_Mission.MissionPojoDic[missType].Count == 0)
				{
					if (missType == MissionType.COMMON)
					{
						UIManager.Instance.PushPrompt(LanguageManager.GetValue("Mission. CommonTasks_Notice_TasksEnd"));
					}
					else if (missType == MissionType.DAILY)
					{
						UIManager.Instance.PushPrompt(LanguageManager.GetValue("Mission. DailyActivities_Notice_ActivitiesEnd"));
					}
				}
			}
		}
	}

	public override void Refresh()
	{
		initMission(QHUICtrl_Mission.Instance.SData_mission);
		needRefresh = false;
	}

	public void OnClickClose()
	{
		// Daily windows shrink toward x 366 and common ones toward x 266; OnFinish runs once the
		// scale tween ends. Other types do nothing.
		if (missType == MissionType.COMMON)
		{
			TweenPosition tweenPosition = UITweener.Begin<TweenPosition>(base.gameObject, 0.3f);
			tweenPosition.@from = new Vector3(0f, 0f, 0f);
			tweenPosition.to = new Vector3(266f, -310f, 0f);
			tweenPosition.method = UITweener.Method.EaseIn;
			tweenPosition.PlayForward();
			TweenScale tweenScale = UITweener.Begin<TweenScale>(base.gameObject, 0.3f);
			tweenScale.@from = new Vector3(1f, 1f, 1f);
			tweenScale.to = new Vector3(0.1f, 0.1f, 0.1f);
			tweenScale.method = UITweener.Method.EaseIn;
			tweenScale.PlayForward();
			EventDelegate item = new EventDelegate(this, "OnFinish");
			tweenScale.onFinished.Add(item);
		}
		else if (missType == MissionType.DAILY)
		{
			TweenPosition tweenPosition2 = UITweener.Begin<TweenPosition>(base.gameObject, 0.3f);
			tweenPosition2.@from = new Vector3(0f, 0f, 0f);
			tweenPosition2.to = new Vector3(366f, -310f, 0f);
			tweenPosition2.method = UITweener.Method.EaseIn;
			tweenPosition2.PlayForward();
			TweenScale tweenScale2 = UITweener.Begin<TweenScale>(base.gameObject, 0.3f);
			tweenScale2.@from = new Vector3(1f, 1f, 1f);
			tweenScale2.to = new Vector3(0.1f, 0.1f, 0.1f);
			tweenScale2.method = UITweener.Method.EaseIn;
			tweenScale2.PlayForward();
			EventDelegate item2 = new EventDelegate(this, "OnFinish");
			tweenScale2.onFinished.Add(item2);
		}
	}

	/// <summary>
	/// Removes the tween components that Begin added, so the next opening starts from new tweens,
	/// then closes the window for this category.
	/// </summary>
	public void OnFinish()
	{
		if (base.GetComponent<TweenPosition>() != null)
		{
			UnityEngine.Object.Destroy(base.GetComponent<TweenPosition>());
		}
		if (base.GetComponent<TweenScale>() != null)
		{
			UnityEngine.Object.Destroy(base.GetComponent<TweenScale>());
		}
		if (missType == MissionType.COMMON)
		{
			UIManager.Instance.CloseUIWindow(UITYPE.MISSION_COMMON);
		}
		else if (missType == MissionType.DAILY)
		{
			UIManager.Instance.CloseUIWindow(UITYPE.MISSION_DAILY);
		}
	}

	/// <summary>
	/// Uses the mission recorded by the last reward click; SendRewardsType 1 means a single "sent
	/// by mail" line, any other value toasts each reward pair.
	/// </summary>
	private void ShowToaster()
	{
		if (currentMisson == null)
		{
			return;
		}
		QHUI_ToasterManager component = mToaster.GetComponent<QHUI_ToasterManager>();
		if (currentMisson.SendRewardsType == 1)
		{
			QHList<string> qHList = new QHList<string>();
			qHList.Add(LanguageManager.GetValue("Reward.Text_RewardsSentViaEmails"));
			component.SetLabelColor(Color.green);
			component.AddStringToaster(qHList);
		}
		else
		{
			QHList<Int2> qHList2 = new QHList<Int2>();
			qHList2.AddRange(currentMisson.PropsRewards);
			component.SetLabelColor(Color.green);
			component.AddGetItemToster(qHList2);
		}
	}

	public void OnHeadFor()
	{
	}

	/// <summary>
	/// The Contains check stops an item from being pooled twice; pooled items are hidden until
	/// reused.
	/// </summary>
	protected void InCache(QHUI_MissionItem item)
	{
		if (!missionItemCache.Contains(item))
		{
			missionItemCache.Add(item);
			item.gameObject.SetActive(value: false);
		}
	}

	/// <summary>
	/// Pops from the end, so the most recently pooled row is reused first; null tells the caller to
	/// instantiate a new one.
	/// </summary>
	protected QHUI_MissionItem GetItemFromCache()
	{
		if (missionItemCache.Count > 0)
		{
			QHUI_MissionItem result = missionItemCache[missionItemCache.Count - 1];
			missionItemCache.RemoveAt(missionItemCache.Count - 1);
			return result;
		}
		return null;
	}

	public void initMission(SData_Mission sData_Mission)
	{
		// Every shown row goes back to the pool before the rebuild, so instances are reused rather
		// than piling up under the grid.
		for (int i = 0; i < missionItemList.Count; i++)
		{
			if (missionItemList[i] != null)
			{
				InCache(missionItemList[i]);
			}
		}
		missionItemList.Clear();
		this.sData_Mission = sData_Mission;
		// With no data or no entry for this category the list stays empty and timer is not armed.
		if (sData_Mission != null && sData_Mission.MissionPojoDic.ContainsKey(missType))
		{
			List<SData_MissionPojo> list = sData_Mission.MissionPojoDic[missType];
			for (int j = 0; j < list.Count; j++)
			{
				SData_MissionPojo sData_MissionPojo = list[j];
				int id = sData_MissionPojo.Id;
				// Server entries without a table row are skipped, so the numbers in row names can
				// be shorter than the server list.
				if (TableManager.Instance.TableMission.Contains(id))
				{
					QH_Data_Mission element = TableManager.Instance.TableMission.GetElement(id);
					QHUI_MissionItem qHUI_MissionItem = GetItemFromCache();
					if (qHUI_MissionItem == null)
					{
						GameObject gameObject = UnityEngine.Object.Instantiate(mission) as GameObject;
						qHUI_MissionItem = gameObject.GetComponent<QHUI_MissionItem>();
						Common.AddChildToGameObject(grid.gameObject, qHUI_MissionItem.gameObject);
					}
					// Names use j+1 padded to four digits: j=0 gives "Mission_0001", j=11 gives
					// "Mission_0012".
					qHUI_MissionItem.gameObject.name = string.Format("Mission_{0:d4}", j + 1);
					qHUI_MissionItem.gameObject.SetActive(value: true);
					qHUI_MissionItem.setData(sData_MissionPojo, element, OnClickGetReward);
					missionItemList.Add(qHUI_MissionItem);
				}
			}
			// Arms the empty-list notice that Update checks.
			timer = 0.5f;
		}
		LogManager.Instance.Log("Refresh at {0}", Time.time);
		// After the grid lays out the rows, the scroll bar is reset to value 0.
		grid.SetPosition();
		mScrollView.verticalScrollBar.value = 0f;
		mScrollView.UpdatePosition();
	}

	/// <summary>
	/// Callback given to every row; it remembers the mission whose reward was requested so
	/// ShowToaster can show it when the server confirms.
	/// </summary>
	private void OnClickGetReward(QH_Data_Mission mission)
	{
		currentMisson = mission;
	}

	/// <summary>
	/// Subscribes while enabled; OnDisable removes the same handler.
	/// </summary>
	public override void OnEnable()
	{
		GGameMsgProcess.Instance.AddMsgNotify(211, OnReponseMsg);
	}

	public override void OnDisable()
	{
		// Returns rows to the pool so the next opening reuses them.
		for (int i = 0; i < missionItemList.Count; i++)
		{
			if (missionItemList[i] != null)
			{
				InCache(missionItemList[i]);
			}
		}
		missionItemList.Clear();
		GGameMsgProcess.Instance.DeleteMsgNotify(211, OnReponseMsg);
	}

	public void OnReponseMsg(GTCPMessage msg)
	{
		// Ignores the message when this category's window is not open.
		if ((missType == MissionType.COMMON && !UIManager.Instance.IsOpen(UITYPE.MISSION_COMMON)) || (missType == MissionType.DAILY && !UIManager.Instance.IsOpen(UITYPE.MISSION_DAILY)))
		{
			return;
		}
		NSMMission nSMMission = msg as NSMMission;
		if (nSMMission.msg.action == Sm_Mission.Action.TELL_HAS_CHANGE)
		{
			QHUICtrl_Mission.Instance.RequestSysnPartData();
		}
		else if (nSMMission.msg.action == Sm_Mission.Action.GET_MISSION_REWARDS)
		{
			ShowToaster();
		}
	}
}
