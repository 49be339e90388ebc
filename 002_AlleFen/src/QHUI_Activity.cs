/*
 * Drives the activity window: on start it may ask the server for part or all of the activity data,
 * then builds one tab per qualifying activity group from the shared data and the group table, and
 * shows the template panel for the selected group. Tabs are recycled from the grid's children and
 * kept in tabPageDics by group id, which ShowMark and OnTabBtnClick both walk. Handlers subscribed
 * in OnEnable rebuild the tabs on refresh, toggle completion marks, pop reward toasts after an
 * award response, and show the template panel. Template type 1 only sends a request when its tab
 * is selected; ShowTempleteWindow, also bound to OnShowActivityWindow, fills the panel.
 */
using AlleFen;
using UnityEngine;
using System.Collections.Generic;
using soldaNia.mProject.gameServer.protos;

public class QHUI_Activity : UIBase
{
	public GameObject itemObj;
	public QH_Grid grid;
	public GameObject mToaster;
	public UIScrollView tabScrollView;
	public UILabel titleLabel;
	/// <summary>
	/// Panels indexed by the group table's TempleteType; ShowTempleteWindow activates only the one
	/// whose index matches, and only indices 0 and 1 are given data.
	/// </summary>
	public GameObject[] templeteObjs;
	[HideInInspector]
	public int curTabId;
	/// <summary>
	/// TempleteType of the current group, set in InitActivityInfo and read later by
	/// ShowTempleteWindow, which can also run from an event after the request.
	/// </summary>
	private int templeteIndex = 0;
	/// <summary>
	/// Maps group id to its tab; each rebuild adds or overwrites entries, and nothing here removes
	/// them.
	/// </summary>
	QHDictionary<int, QHUITabPage> tabPageDics = new QHDictionary<int, QHUITabPage>();
	private QHDictionary<int, QH_Data_ActivityGroups> tableActivityGroups;
	private SData_Activities data_Activities;

	public override void OnEnable()
	{
		// Present's Go picks a tab as soon as the window is loaded, before its OnStart.
		data_Activities = DataManager.Instance.data_Activities;
		tableActivityGroups = TableManager.Instance.TableActivityGroups.Datas();
		// Each += here has a matching -= in OnDisable.
		EventManager.Instance.OnRefreshActivities += InitUIData;
		EventManager.Instance.OnShowActivityMark += ShowMark;
		EventManager.Instance.OnGetAward_Activities += ReponseGeAward;
		EventManager.Instance.OnShowActivityWindow += ShowTempleteWindow;
	}

	public override void OnDisable()
	{
		EventManager.Instance.OnRefreshActivities -= InitUIData;
		EventManager.Instance.OnShowActivityMark -= ShowMark;
		EventManager.Instance.OnGetAward_Activities -= ReponseGeAward;
		EventManager.Instance.OnShowActivityWindow -= ShowTempleteWindow;

		// Drops any queued toasts when the window is disabled.
		mToaster.GetComponent<QHUI_ToasterManager>().Clear();
	}

	public override void OnStart()
	{
		// hasChange asks for a partial refresh and needSync for a full one; each flag is cleared
		// before its request so the next OnStart does not send it again.
		if (DataManager.Instance.data_Activities.hasChange)
		{
			DataManager.Instance.data_Activities.hasChange = false;
			GGameMsgProcess.Instance.RequestPartActivityData();
		}
		if (DataManager.Instance.data_Activities.needSync)
		{
			DataManager.Instance.data_Activities.needSync = false;
			GGameMsgProcess.Instance.RequestAllActivityData();
		}	

		titleLabel.text = LanguageManager.GetValue("Activity.Title_SuperActivity");    //狂欢

		// All panels start hidden; the tab selection in InitUIData turns on the matching one.
		for (int i = 0; i < templeteObjs.Length; i++)
		{
			templeteObjs[i].SetActive(false);
		}

		InitUIData();
	}

	private void InitUIData()
	{
		// Event callbacks can arrive while the window is inactive; they are ignored, and the next
		// OnStart rebuilds.
		if (gameObject == null || gameObject.activeSelf == false)
		{
			return;
		}
		data_Activities = DataManager.Instance.data_Activities;
		tableActivityGroups = TableManager.Instance.TableActivityGroups.Datas();
		// A rebuild always resets the selection to the data's first activity id.
		curTabId = data_Activities.FirstActivityId();
		InitTabBtn();
	}
	/// <summary>
	/// 初始化活动的选项卡
	/// </summary>
	private void InitTabBtn()
	{
		// Tabs for this rebuild are drawn from this list through GetNewItemObj, and whatever
		// remains is passed to UnActiveUnuseItem after the loop.
		var canUseItemList = Common.GetCanUseItemList(grid.gameObject);
		for (int i = 0; i < data_Activities.activitiesGroups.keyList.Count; i++)
		{
			int groupId = data_Activities.activitiesGroups.keyList[i];
			// Groups 3 and 3000 never get a tab.
			if (groupId == 3 || groupId == 3000 ) continue;
			if (!tableActivityGroups.ContainsKey(groupId))
			{
				LogManager.Instance.LogWarning("Activity group key is invalid. key: " + groupId);
				continue;
			}

			var tableGroup = tableActivityGroups[groupId];
			var dataGroup = data_Activities.activitiesGroups[groupId];

			// Only groups flagged isCheapActivity are shown in this window.
			if (!dataGroup.isCheapActivity) continue;

			QHUITabPage newTab = Common.GetNewItemObj<QHUITabPage>(canUseItemList, grid.gameObject, itemObj);

			// The name zero-pads TabSort to four digits, e.g. TabSort 7 gives Tab0007, so the
			// names compare as strings in TabSort order.
			newTab.name = string.Format("Tab{0:D4}", tableGroup.TabSort);
			
			newTab.SetIconAndText(tableGroup.ActivityTabIcon, LanguageManager.GetValue(tableGroup.ActivityTabName));

			// A click calls OnTabBtnClick on this window's GameObject with the group id.
			newTab.SetEvent(gameObject, "OnTabBtnClick", groupId);

			if (!tabPageDics.Contains(groupId))
			{
				tabPageDics.Add(groupId, newTab);
			}
			else
			{
				tabPageDics[groupId] = newTab;
			}
		}
		Common.UnActiveUnuseItem(canUseItemList);
		grid.RePosition();
		// Scrolls the tab list back to the top after a rebuild.
		tabScrollView.verticalScrollBar.value = 0;
		// Selection runs after all tabs exist so the highlight loop can see them.
		OnTabBtnClick(curTabId);
		ShowMark();
	}

	/*显示提示标志*/
	private void ShowMark()
	{
		if (gameObject == null || gameObject.activeSelf == false) return;
		for (int i = 0; i < tabPageDics.keyList.Count; i++)
		{
			int groupId = tabPageDics.keyList[i];
			var tabPage = tabPageDics[groupId];
			// A tab's Mark child is shown while its group id is in completeGroupsId; each tab
			// needs a child named Mark.
			bool canShow = data_Activities.completeGroupsId.Contains(groupId);
			tabPage.transform.FindChild("Mark").gameObject.SetActive(canShow);
		}
	}

	private void DictonarySort(System.Collections.Generic.Dictionary<int, QHUITabPage> dic)
	{

	}


	public void OnTabBtnClick(int groupId)
	{
		curTabId = groupId;
		// Also stored on the shared data, so code reading curGroupId follows the selected tab.
		data_Activities.curGroupId = groupId;

		foreach (int key in tabPageDics.keyList)
		{
			var tabPage = tabPageDics[key];
			if (curTabId == key)
			{
				tabPage.SetSelected(true, TabType.CHECKBOX);
			}
			else
			{
				tabPage.SetSelected(false, TabType.CHECKBOX);
			}
		}
		InitActivityInfo();
		mToaster.GetComponent<QHUI_ToasterManager>().Clear();
	}

	private void InitActivityInfo()
	{
		// TempleteType 0 fills panel 0 at once, 1 first asks for discount and limit-buy data, and
		// other values do nothing here.
		templeteIndex = tableActivityGroups[curTabId].TempleteType;

		if (templeteIndex == 0)//普通
		{
			ShowTempleteWindow();
		}
		else if (templeteIndex == 1)//商城抢购
		{
			GGameMsgProcess.Instance.RequestSyncData_DiscountAndLimitBuy();
		}
	}

	/*显示各个模板*/
	private void ShowTempleteWindow()
	{
		for (int i = 0; i < templeteObjs.Length; i++)
		{
			if (templeteIndex == i)
			{
				templeteObjs[i].SetActive(true);
			}
			else
			{
				templeteObjs[i].SetActive(false);
			}
		}

		// The panel script receives the group id and fills itself from it.
		if (templeteIndex == 0)
		{
			QHUI_Activity_Templete1 script = templeteObjs[templeteIndex].GetComponent<QHUI_Activity_Templete1>();
			script.SetUIData(curTabId);

		}
			
		if (templeteIndex == 1)
		{
			QHUI_Activity_Templete2 script = templeteObjs[templeteIndex].GetComponent<QHUI_Activity_Templete2>();
			script.SetUIData(curTabId);
		}
			
	}
	
	/*处理收到领取活动奖励的协议*/
	private void ReponseGeAward()
	{
		ShowToaster();
		ShowMark();
	}

	/*显示咕咕鸡*/
	private void ShowToaster()
	{
		List<Sm_Activities_IdAndCount> rewardList = new List<Sm_Activities_IdAndCount>();
		var toastMgr = mToaster.GetComponent<QHUI_ToasterManager>() ;
		for (int i = 0; i < data_Activities.awardList.Count; i++)
		{
			Sm_Activities_IdAndCount item = data_Activities.awardList[i];
			// Ids from 410000 up to 419999 open the hero window one at a time instead of a toast,
			// passing isConvert along.
			if (item.id >= 410000 && item.id < 420000)    //武将奖励;
			{
				OpenGetHero(item.id, item.isConvert);
			}
			else
			{
				QHList<Int2> data = new QHList<Int2>();
				Int2 temp = new Int2(item.id, item.count);
				data.Add(temp);
				toastMgr.SetLabelColor(Color.green);
				toastMgr.AddGetItemToster(data);
			}
		}
		// Cleared after display so the next award response does not show these again.
		data_Activities.awardList.Clear();
	}

	/*显示武将界面*/
	private void OpenGetHero(int id, bool flag)
	{
		QH_Data_HeroBase heroData = TableManager.Instance.TableHeroBase.GetElement(id);
		// SetData runs only if the window opened and its script was found.
		if (UIManager.Instance.OpenUIWindow(UITYPE.TAVERNGETHERO, SHOW_EFFECT.NONE))
		{
			QHUI_Tavern_GetHero script = UIManager.Instance.GetWindowScript<QHUI_Tavern_GetHero>(UITYPE.TAVERNGETHERO);
			if (script != null)
			{
				script.SetData(heroData, flag);
			}
		}
	}

	/*点击关闭*/
	private void OnCloseBtnClick()
	{
		OnTween2();
	}

	private void OnTween2()
	{
		// CloseWindow is called by name when the 0.4 second slide to the left finishes.
		EventDelegate eventDel = new EventDelegate(this, "CloseWindow");
		TweenManager.PositionOutLeft(gameObject, 0.4f, eventDel);
	}

	private void CloseWindow()
	{
		// Tween components left by the slide are removed before the window is closed.
		if (GetComponent<TweenPosition>())
		{
			Destroy(GetComponent<TweenPosition>());
		}
		if (GetComponent<TweenScale>())
		{
			Destroy(GetComponent<TweenScale>());
		}

		UIManager.Instance.CloseUIWindow(UITYPE.Activity);
	}


}
