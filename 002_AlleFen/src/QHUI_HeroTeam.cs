/*
 * Shows heroes from the hero base table as pooled items in a two-column grid, sorted by weight,
 * with items in the NoActivate state laid out below a divider sprite. OnStart binds the close and
 * tab handlers once, resets the tab visuals, plays the opening tween, and starts a coroutine that
 * waits out the tween before building labels and items and refreshing them. Tabs filter items by
 * table Type, and tab 4 swaps in a separate container. Message handlers are added in OnEnable and
 * removed in OnDisable; they refresh the list, update prompt icons, or open a gained-hero window
 * after an exchange.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using soldaNia.mProject.gameServer.protos;
using AlleFen;

public class QHUI_HeroTeam : UIBase
{

	public UIButton[] tabList;				
	public UILabel[] tabLabelList;
	public UILabel labelExploit;
	public UIWidget widgetExploit;
	public UILabel labelWindowName;
	public GameObject heroCopy;
	public UIButton buttonClose;
	public GameObject heroContainer;
	public GameObject cutSprite;
	public UILabel labelNoActive;
	public UILabel labelCanUpGrade;
	public GameObject heroTeamContainer;
	public GameObject lieutenantContainer;
	public UIScrollBar scrollBar;

	/// <summary>
	/// Reset to 0 in OnStart; OnClickTab returns early when the clicked tab already equals this
	/// value.
	/// </summary>
	protected int mCurrentTabIndex = 0;
	/// <summary>
	/// Item pool whose order after RefreshHeroList is the display order; ResetHeroItemPos and
	/// OpenHeroItem both stop at the first NoActivate item, so they depend on the sort placing
	/// those items last.
	/// </summary>
	protected QHList<QHUI_HeroItem> mHeroList = new QHList<QHUI_HeroItem>();
	/// <summary>
	/// Local position of the first grid cell; the second column is xDistance to the right and each
	/// row is yDistance lower.
	/// </summary>
	protected Vector3 startPos = new Vector3(-212, 194, 0);

	protected const float xDistance = 428;
	protected const float yDistance = 180;
	/// <summary>
	/// Gap both above and below the divider sprite that separates the two groups of items.
	/// </summary>
	protected const float yCutDistance = 117;
	
	public override void OnStart()
	{
		// OnStart can run again on reopen; without this guard every run would add another copy of
		// the close and tab delegates.
		if(isUIInitialized == false)
		{
			isUIInitialized = true;	
			
			EventDelegate delegateOnClickClose = new EventDelegate(this,"OnClickClose");
			buttonClose.onClick.Add(delegateOnClickClose);
			
			for(int i = 0; i < tabList.Length;i++)
			{
				EventDelegate delegateOnClickTab = new EventDelegate(this,"OnClickTab");
				// Binds the loop index so OnClickTab(int) receives the tab number.
				delegateOnClickTab.parameters[0] = new EventDelegate.Parameter(i);
				tabList[i].onClick.Add(delegateOnClickTab);
			}
		}
		
		mCurrentTabIndex = 0;
		lieutenantContainer.SetActive(false);
		heroContainer.SetActive(true);
		
		// Same visuals as OnClickTab: the selected tab uses sprite 08 at x -6 with a white label
		// at its origin and depth 4; the others use sprite 07 at x -16 with a brown label offset
		// by 7 and depth -1.
		for(int i = 0; i < tabList.Length;i++)
		{
			if(i == mCurrentTabIndex)
			{
				tabList[i].gameObject.GetComponent<UISprite>().spriteName = "com_BT_08_Up";
				tabList[i].transform.localPosition = new Vector3(-6,tabList[i].transform.localPosition.y,tabList[i].transform.localPosition.z);
				tabList[i].normalSprite = "com_BT_08_Up";
				
				tabLabelList[i].transform.localPosition = new Vector3(0,0,0);
				tabLabelList[i].color = Color.white;
				
				tabList[i].gameObject.GetComponent<UISprite>().depth = 4;
			}
			else
			{
				tabList[i].gameObject.GetComponent<UISprite>().spriteName = "com_BT_07_Up";
				tabList[i].transform.localPosition = new Vector3(-16,tabList[i].transform.localPosition.y,tabList[i].transform.localPosition.z);
				tabList[i].normalSprite = "com_BT_07_Up";
				
				tabLabelList[i].color = new Color32(156, 133, 108, 255);
				tabLabelList[i].transform.localPosition = new Vector3(7,0,0);
				
				tabList[i].gameObject.GetComponent<UISprite>().depth = -1;
			}
		}
		
		ResetPanel();
		
		base.OnStart();  
		
		// Moves in from (66,-310) while scaling up from zero; OnClickClose plays the reverse.
		TweenPosition tw = UITweener.Begin<TweenPosition>(gameObject, 0.3f);
		tw.from = new Vector3(66,-310,0);
		tw.to = new Vector3(0,0,0);
		tw.method = UITweener.Method.EaseIn;
		tw.PlayForward();
		
		TweenScale ts = UITweener.Begin<TweenScale>(gameObject, 0.3f);
		ts.from = new Vector3(0,0,0);
		ts.to = new Vector3(1,1,1);
		ts.method = UITweener.Method.EaseIn;
		ts.PlayForward();
		
		// Building the list is deferred through the coroutine rather than done here.
		StartCoroutine(Initialize());
	}
	
	public override void OnEnable()
	{
		// Each subscription here has a matching DeleteMsgNotify in OnDisable, so handlers run only
		// while the window is enabled.
		GGameMsgProcess.Instance.AddMsgNotify(261, OnReceiveHeroMsg);
		GGameMsgProcess.Instance.AddMsgNotify(160, OnReceiveItemInfo);
		GGameMsgProcess.Instance.AddMsgNotify(171, OnReceiveResourceInfo);
		
		base.OnEnable();
	}
	
	public override void OnDisable()
	{
		GGameMsgProcess.Instance.DeleteMsgNotify(261, OnReceiveHeroMsg);
		GGameMsgProcess.Instance.DeleteMsgNotify(160, OnReceiveItemInfo);
		GGameMsgProcess.Instance.DeleteMsgNotify(171, OnReceiveResourceInfo);
		
		base.OnDisable();
	}


	private void Update ()
	{
		// Runs every frame so the scroll view is enabled only while NewPlayerGuideManager reports
		// free time, and disabled otherwise.
		if(NewPlayerGuideManager.Instance.isFreeTime && !heroContainer.GetComponent<UIScrollView>().enabled)
		{
			heroContainer.GetComponent<UIScrollView>().enabled = true;
		}
		else if(!NewPlayerGuideManager.Instance.isFreeTime && heroContainer.GetComponent<UIScrollView>().enabled)
		{
			heroContainer.GetComponent<UIScrollView>().enabled = false;
		}
	}
	
	public IEnumerator Initialize()
	{
		// Matches the 0.3 s opening tween duration.
		yield return new WaitForSeconds(0.3f);

		InitializeLabel();
		InitializeHeroList();
		Refresh();

		heroContainer.GetComponent<UIScrollView>().verticalScrollBar.value = 0;
		heroContainer.GetComponent<UIScrollView>().UpdatePosition();
	}
	
	public void InitializeHeroList()
	{
		// Only rows with Enable equal to 1 get an item; index counts just those rows, so on the
		// first call, with an empty pool, each enabled row creates one new item.
		QHList<QH_Data_HeroBase> tableHeroBaseList = new QHList<QH_Data_HeroBase>(TableManager.Instance.TableHeroBase.Datas().Values);
		
		
		int index = 0;
		for(int i = 0; i < tableHeroBaseList.Count; i++)
		{
			QH_Data_HeroBase tableHeroBaseCopy = tableHeroBaseList[i];
			if(tableHeroBaseCopy.Enable != 1)
			{
				continue;
			}
			

			QHUI_HeroItem heroItemCopy = GetHeroItem(index);
			index++;
			
			heroItemCopy.SetData(tableHeroBaseCopy);
			
		}
		
	}

	
	/// <summary>
	/// Returns the pooled item at index, reactivated, or instantiates heroCopy under heroContainer,
	/// routes its click to OnClickHeroItem and appends it. Callers must ask for indexes in
	/// ascending order from 0 so a new item lands at the index requested.
	/// </summary>
	private QHUI_HeroItem GetHeroItem(int index)
	{
		if(index < mHeroList.Count)
		{
			mHeroList[index].gameObject.SetActive(true);
			return mHeroList[index];
		}
		
		GameObject heroItemObj = (GameObject)GameObject.Instantiate(heroCopy);
		Common.AddChildToGameObject(heroContainer,heroItemObj);

		QHUI_HeroItem script = heroItemObj.GetComponent<QHUI_HeroItem>();

		script.SetEvent (gameObject, "OnClickHeroItem", script);
			
		mHeroList.Add(script);

		return script;
	}
	
	public void InitializeLabel()
	{
		labelCanUpGrade.text = LanguageManager.GetValue("Hero.Floor_CanRaise");	
		labelWindowName.text = LanguageManager.GetValue("Hero.HeroList_Title");
		labelNoActive.text = LanguageManager.GetValue("Hero.List_NoGet");
		tabLabelList[0].text = LanguageManager.GetValue("Hero.HeroList_SubTitle1");
		tabLabelList[1].text = LanguageManager.GetValue("Hero.HeroList_SubTitle2");
		tabLabelList[2].text = LanguageManager.GetValue("Hero.HeroList_SubTitle3");
		tabLabelList[3].text = LanguageManager.GetValue("Hero.HeroList_SubTitle4");
		// tabLabelList needs at least five entries.
		tabLabelList[4].text = LanguageManager.GetValue("HeroList.Subtitle_Helper");
	}
	
	public override void Refresh()
	{
		RefreshHeroList();
		// Shows the player's amount of resource 4 in labelExploit.
		labelExploit.text = DataManager.Instance.data_playerResource.GetResourceNum(4).ToString();
	}
	
	public void RefreshHeroList()
	{
		// Items refresh first so mWeight and mState are current before sorting and layout.
		for(int i = 0; i < mHeroList.Count; i++)
		{
			mHeroList[i].Refresh();
		}
		
		mHeroList.Sort(CompareRule);
		
		// Outside free time, hero 410024 is moved to the front and hero 410018 to the second slot
		// when owned or when its fragments reach Er_FragmentCount. Example: [A,B,410024,C,410018]
		// becomes [410024,A,B,C,410018], then [410024,410018,A,B,C].
		if(!NewPlayerGuideManager.Instance.isFreeTime)
		{
			for(int i = 0; i < mHeroList.Count; i++)
			{
				if(mHeroList[i].tableData.Id == 410024)
				{
					QHUI_HeroItem hero = mHeroList[i];
					mHeroList.RemoveAt(i);
					mHeroList.Insert(0,hero);
					break;
				}
			}
			
			for(int i = 0; i < mHeroList.Count; i++)
			{
				if(mHeroList[i].tableData.Id == 410018)
				{
					if(DataManager.Instance.data_HeroTeam.mHasHeroList.ContainsKey(410018)
					   ||DataManager.Instance.data_HeroTeam.GetFragmentByHeroId(410018)>=mHeroList[i].tableData.Er_FragmentCount)
					{
						QHUI_HeroItem hero = mHeroList[i];
						mHeroList.RemoveAt(i);
						mHeroList.Insert(1,hero);
						break;
					}
				}
			}
		}
		
		// Positions depend on list order, so layout is redone after every reorder.
		ResetHeroItemPos();
	}

	/// <summary>
	/// The first pass places active items until the first NoActivate one, whose index starts the
	/// second pass below the divider; hidden items are skipped in both passes without using a cell.
	/// </summary>
	public void ResetHeroItemPos()
	{
		int i = 0;
		int heroListDeactivateBeginIndex = mHeroList.Count;
		QHUI_HeroItem heroItem = null;
		float x = startPos.x;
		float y = startPos.y;
		for(int t = 0;t < mHeroList.Count; t++)
		{
			heroItem = mHeroList[t];
			
			if(!heroItem.gameObject.activeSelf)
			{
				continue;
			}
			if(heroItem.mState == HeroItemState.NoActivate)
			{
				heroListDeactivateBeginIndex = t;
				break;
			}
			
			heroItem.transform.localPosition = new Vector3(x,y,0);
			// Even counts place the left cell and step right; odd counts place the right cell and
			// wrap to the next row.
			if(i%2 == 0)
			{
				x += xDistance;
			}
			else
			{
				x -= xDistance;
				y -= yDistance;
			}
			
			i++;
		}
		x = startPos.x;
		// After the loop, an even count means the last row was full and y already moved down one
		// row, so it is moved back. Example with 3 items: cells at y 194, 194, 14, and y ends at
		// 14, so the divider goes to -103 and inactive items start at -220.
		if(i%2 == 0)
		{
			y += yDistance;
		}
		
		if(i != 0)
		{
			y -= yCutDistance;
		}
		else
		{
			// With no items above it, the divider sits at a fixed y of 234 and the inactive grid
			// starts at 117.
			y = 234;
		}
		
		cutSprite.transform.localPosition = new Vector3(0,y,0);
		y -= yCutDistance;
		
		i = 0;
		for(int t = heroListDeactivateBeginIndex; t < mHeroList.Count; t++)
		{
			heroItem = mHeroList[t];
			
			if(!heroItem.gameObject.activeSelf)
			{
				continue;
			}
			
			heroItem.transform.localPosition = new Vector3(x,y,0);
			if(i%2 == 0)
			{
				x += xDistance;
			}
			else
			{
				x -= xDistance;
				y -= yDistance;
			}
			i++;
		}
	}
	
	/// <summary>
	/// Higher mWeight sorts first; equal weights fall back to ascending table Id.
	/// </summary>
	public int CompareRule(QHUI_HeroItem a, QHUI_HeroItem b)
	{
		if(a.mWeight == b.mWeight)
		{
			return (a.tableData.Id - b.tableData.Id);
		}
		else if(a.mWeight < b.mWeight)
		{
			return 1;
		}
		else
		{
			return -1;
		}
	}
	
	public void ResetPanel()
	{
		// Scrolls the hero list back to the top.
		heroContainer.GetComponent<UIScrollView>().verticalScrollBar.value = 0;
		heroContainer.GetComponent<UIScrollView>().UpdatePosition();
	}
	
	void OnClickClose()
	{
		TweenPosition tw = UITweener.Begin<TweenPosition>(gameObject, 0.3f);
		tw.from = new Vector3(0,0,0);
		tw.to = new Vector3(66,-310,0);
		tw.method = UITweener.Method.EaseIn;
		tw.PlayForward();
		
		TweenScale ts = UITweener.Begin<TweenScale>(gameObject, 0.3f);
		ts.from = new Vector3(1,1,1);
		ts.to = new Vector3(0.1f,0.1f,0.1f);
		ts.method = UITweener.Method.EaseIn;
		ts.PlayForward();
		
		// OnFinish runs when the shrinking scale tween ends, so the window closes only after the
		// animation.
		EventDelegate ed = new EventDelegate(this,"OnFinish");
		ts.onFinished.Add(ed);    
	}
	
	/// <summary>
	/// Removes the tween components added by the animations, then closes the window through
	/// UIManager.
	/// </summary>
	public void OnFinish()
	{
		if(GetComponent<TweenPosition>())
		{
			Destroy(GetComponent<TweenPosition>());
		}
		
		if(GetComponent<TweenScale>())
		{
			Destroy(GetComponent<TweenScale>());
		}

		UIManager.Instance.CloseUIWindow(UITYPE.HEROTEAM);
	}
	
	void OnClickTab(int arg)
	{
		if(mCurrentTabIndex == arg)
		{
			return ;
		}

		mCurrentTabIndex = arg;	
		QHUI_HeroItem hero = null;
		for(int i = 0; i < tabList.Length;i++)
		{
			if(i == arg)
			{
				tabList[i].gameObject.GetComponent<UISprite>().spriteName = "com_BT_08_Up";
				tabList[i].transform.localPosition = new Vector3(-6,tabList[i].transform.localPosition.y,tabList[i].transform.localPosition.z);
				tabList[i].normalSprite = "com_BT_08_Up";
				tabLabelList[i].transform.localPosition = new Vector3(0,0,0);
				tabLabelList[i].color = Color.white;
				
				tabList[i].gameObject.GetComponent<UISprite>().depth = 4;
			}
			else
			{
				tabList[i].gameObject.GetComponent<UISprite>().spriteName = "com_BT_07_Up";
				tabList[i].transform.localPosition = new Vector3(-16,tabList[i].transform.localPosition.y,tabList[i].transform.localPosition.z);
				tabList[i].normalSprite = "com_BT_07_Up";
				
				tabLabelList[i].color = new Color32(156, 133, 108, 255);
				tabLabelList[i].transform.localPosition = new Vector3(7,0,0);
				
				tabList[i].gameObject.GetComponent<UISprite>().depth = -1;
			}
		}

		// Tab 4 shows lieutenantContainer in place of the hero grid and does not filter items.
		if(arg == 4)
		{
			//特殊选项卡处理
			lieutenantContainer.SetActive(true);
			heroContainer.SetActive(false);
		}
		else
		{
			lieutenantContainer.SetActive(false);
			heroContainer.SetActive(true);

			for(int i = 0; i < mHeroList.Count; i++)
			{
				hero = mHeroList[i];

				// Tab 0 shows every item; other tabs show only items whose table Type equals the
				// tab index.
				if(hero.tableData.Type == arg || arg == 0)
				{
					hero.gameObject.SetActive(true);
				}
				else
				{
					hero.gameObject.SetActive(false);
				}
			}
			
			// Layout is recomputed because hidden items are skipped, then the list scrolls to the
			// top.
			ResetHeroItemPos();
			ResetPanel();
		}
	}
	
	public void OnClickHeroItem(QHUI_HeroItem uiHero)
	{
		// Clicks are ignored while the hero info window is open.
		if(UIManager.Instance.IsOpen(UITYPE.HEROINFO) == true)
		{
			return ;
		}
		
		if(uiHero.mState == HeroItemState.CanActivate)//可以激活材料足够
		{
			string cancelPayStr = LanguageManager.GetValue("Hero.CallConfirmed_NoSummon_Button");
			string payAndEquipStr = LanguageManager.GetValue("Hero.CallConfirmed_Title");
			string titleStr = LanguageManager.GetValue("Hero.CallConfirmed_SummonTheGenerals_Text");
			
			// The first button carries ConfirmActiveHero with the hero Id as its argument; the
			// second button has no callback.
			SecondConfirmData.ButtonData cancelData = new SecondConfirmData.ButtonData(RESOURCE_TYPE.NONE,cancelPayStr,0,ConfirmActiveHero,new object[]{uiHero.tableData.Id});
			SecondConfirmData.ButtonData ok = new SecondConfirmData.ButtonData(RESOURCE_TYPE.NONE,payAndEquipStr,0,null,null);
			
			
			SecondConfirmData data = new SecondConfirmData(LanguageManager.GetValue ("Common.BagFull_Title"),titleStr,cancelData,ok);
			
			UIManager.Instance.OpenSecondConfirmWindow(data,SHOW_EFFECT.NONE);			
		}
		else if(uiHero.mState == HeroItemState.Activate)//激活状态
		{
			OpenHeroItem(uiHero);
		}
		else if(uiHero.mState == HeroItemState.NoActivate)//未激活
		{
			// Clicks on NoActivate items are ignored outside free time.
			if(!NewPlayerGuideManager.Instance.isFreeTime){return;}
			GameCommon.PushOutPutGuide(uiHero.tableData.HeroFragmentId, uiHero.tableData.Er_FragmentCount, uiHero.soulStoneValue);
		}

	}
	public void OnClickExploit()
	{
		if(UIManager.Instance.IsOpen(UITYPE.TIP))
		{
			return ;
		}
		Common.StartCoroutine(GameCommon.PushTips (RESOURCE_TYPE.EXPLOIT, widgetExploit.transform.position, widgetExploit.localSize));
	}
	/// <summary>
	/// arg[0] must be a boxed int hero Id; the exchange reply arrives in OnReceiveHeroMsg as
	/// RSEP_EXCHANGE.
	/// </summary>
	public void ConfirmActiveHero (params object [] arg)
	{
		if(arg == null)
		{
			return ;
		}
		int id = (int)arg[0];
		GGameMsgProcess.Instance.RequestExchangeHero(id);
	}
	
	/// <summary>
	/// 打开武将详细信息
	/// </summary>
	/// <param name="uiHero">Ui hero.</param>
	public void OpenHeroItem(QHUI_HeroItem uiHero)
	{
		if(UIManager.Instance.OpenUIWindow(UITYPE.HEROINFO,SHOW_EFFECT.NONE) == true)
		{
			// Collects Activate items in display order up to the first NoActivate item, and index
			// becomes the clicked item's position among them. If the clicked item is not found,
			// index stays 0.
			int index = 0;
			int i = 0;
			QHList<QH_Data_HeroBase> tableHeroBaseList = new QHList<QH_Data_HeroBase>();
			for(int t = 0; t < mHeroList.Count; t++)
			{
				if(mHeroList[t].mState == HeroItemState.Activate)
				{
					tableHeroBaseList.Add(mHeroList[t].tableData);
					
					if(uiHero == mHeroList[t])
					{
						index = i;
					}
					i++;
				}
				else if(mHeroList[t].mState == HeroItemState.NoActivate)
				{
					break;
				}
			}
			
			QHUI_HeroInfo heroInfo = UIManager.Instance.GetWindowScript<QHUI_HeroInfo>(UITYPE.HEROINFO);
			heroInfo.SetData(tableHeroBaseList,index);
		}
	}


#region 通讯
	
	public void OnReceiveHeroMsg(GTCPMessage msg)
	{
		NSMHeros entity = msg as NSMHeros;
		
		// These actions change hero data, so the whole list is refreshed and re-sorted.
		if(entity.msg.action == Sm_Heros.Action.calculate
			||entity.msg.action == Sm_Heros.Action.RSEP_RISES_ASTRAL 
			||entity.msg.action == Sm_Heros.Action.RSEP_MANUAL_UPGRADE 
			||entity.msg.action == Sm_Heros.Action.RSEP_UPGRADE_HERO_CLASS
			||entity.msg.action == Sm_Heros.Action.RSEP_REFRESH_HEROS)
		{
			Refresh();
		}
		
		// A successful exchange, with resultCode 0, opens the gained-hero window for
		// exchangeHeroId.
		if(entity.msg.action == Sm_Heros.Action.RSEP_EXCHANGE 
			&& entity.msg.resultCode == 0)
		{
			int heroId = entity.msg.exchangeHeroId;
			OpenGetHero(heroId);
		}
	}
	
	public void OnReceiveResourceInfo(GTCPMessage msg)
	{
		// On resource changes only Activate items update their prompt icons.
		for(int i = 0; i < mHeroList.Count; i++)
		{
			QHUI_HeroItem tempHero = mHeroList[i];
			
			if(tempHero.mState == HeroItemState.Activate)
			{
				tempHero.RefreshPromptIcon();
			}
		}
	}
	
	public void OnReceiveItemInfo(GTCPMessage msg)
	{
		// On item changes only Activate items update their prompt icons, the same as
		// OnReceiveResourceInfo.
		for(int i = 0; i < mHeroList.Count; i++)
		{
			QHUI_HeroItem tempHero = mHeroList[i];
			
			if(tempHero.mState == HeroItemState.Activate)
			{
				tempHero.RefreshPromptIcon();
			}
		}
	}
	
	private void OpenGetHero(int id)
	{
		QH_Data_HeroBase tableHeroBase = TableManager.Instance.TableHeroBase.GetElement(id);
		if(UIManager.Instance.OpenUIWindow(UITYPE.TAVERNGETHERO,SHOW_EFFECT.NONE))
		{
			QHUI_Tavern_GetHero getHero = UIManager.Instance.GetWindowScript<QHUI_Tavern_GetHero>(UITYPE.TAVERNGETHERO);
			// SetData is skipped when the window script is not found.
			if(getHero != null)
				getHero.SetData(tableHeroBase, false);
		}
	}
#endregion
}
