/*
 * Runs the market window: one tab per merchant held by QHUICtrl_Market, and a goods list for the
 * selected merchant. The list is drawn in one of two scroll containers, chosen by the merchant
 * table's MallFlag. Update polls the controller's IsNeedRefresh and IsNonSysnRefresh flags. A full
 * refresh rebuilds every tab and its restock time, then reselects the current tab; the lighter
 * refresh only refills the current goods list. Goods cells come from a pool of QHUI_MarketItem
 * instances and call back by message name into SetCurPresItemPos and ResetItemSelected, which keep
 * curPresItemPos and the highlighted cell in step.
 */
using System;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using AlleFen;

public class QHUI_Market : UIBase
{

	/// <summary>
	/// Template cloned once per merchant in RefreshAllTabPage.
	/// </summary>
	public GameObject bsmanTab = null;

	public GameObject bsmanTabGrid = null;
	/// <summary>
	/// Template cloned by GetItemScript when the pool has no free cell.
	/// </summary>
	public GameObject goodsObj = null;
	/// <summary>
	/// Grid filled for merchants whose MallFlag is non-zero; it lives in itemContainer, whose row
	/// also shows the next restock time.
	/// </summary>
	public QH_Grid goodsObjGrid = null;
	/// <summary>
	/// Grid filled for merchants whose MallFlag is 0; it lives in normalItemContainer.
	/// </summary>
	public QH_Grid normalGoodsGrid = null;
	public UILabel nextGetGoodsTime = null;
	public UILabel nextGetGoodsTimeValue = null;
	public UILabel labelWindowName = null;
	public UILabel labelWindowLevel = null;

	public GameObject itemContainer = null;
	public GameObject normalItemContainer = null;
	public GameObject scrollBar = null;

	public UIButton buttonRestock = null;
	public UILabel buttonRestockLb = null;
	public string buttonEnableName;
	public string buttonDisableName;

	public GameObject levelupInfo = null;
	//cur bsman tableId
	private int curBsmanId = 0;
	//cur bsman goods item list
	private QHList<QHUI_MarketItem> itemList = new QHList<QHUI_MarketItem>();

	private bool isInitialized = false;
	/// <summary>
	/// Goods Idx of the selected cell; cells set it through SetCurPresItemPos, and the refresh
	/// methods click the cell whose Idx matches it.
	/// </summary>
	private int curPresItemPos = 0;
	private QH_Grid qh_Bsman_Grid = null;

	private List<int> bsmanIdLis = new List<int>();
	/// <summary>
	/// Tab button per merchant id, rebuilt by RefreshAllTabPage; InitGoodsList walks it to mark the
	/// selected tab.
	/// </summary>
	private QHDictionary<int, QHUI_CommonTabButton> idToQHUITabPageLis = new QHDictionary<int, QHUI_CommonTabButton>();
	/// <summary>
	/// OnClickTab ignores a click whose id equals this value.
	/// </summary>
	private int lastestTabBsmanId = -1;
	/// <summary>
	/// Formatted next natural restock time per merchant id, written by ParseTime and shown by
	/// OnClickTab.
	/// </summary>
	private QHDictionary<int, string> bsmanNextRefreshTime = new QHDictionary<int, string>();

	private SData_Building sData;						// 市场数据
	private QH_Data_Building tableData;

	public override void OnStart()
	{
		// Sync is requested before the base start; the merchants come with its reply.
		if (QHUICtrl_Market.Instance.IsNeedRequest)
		{
			QHUICtrl_Market.Instance.SysnAll();
		}
		
		base.OnStart();

		curBsmanId = QHUICtrl_Market.Instance.FirstBsmanId;
		// With the merchants at hand the first Update rebuilds every tab; while their sync is on its
		// way, its reply raises the flag once they are in.
		QHUICtrl_Market.Instance.IsNeedRefresh = !QHUICtrl_Market.Instance.IsNeedRequest;
		isInitialized = true;
		qh_Bsman_Grid = bsmanTabGrid.GetComponent<QH_Grid>();
		QHUICtrl_Market.Instance.isHaveNewItem = false;

		// Both scroll views start at the top when the window opens.
		this.itemContainer.GetComponent<UIScrollView>().verticalScrollBar.value = 0;
		this.normalItemContainer.GetComponent<UIScrollView>().verticalScrollBar.value = 0;

		base.OnStart();
	}

    public override void OnEnable()
    {        
		// OnReceiveBuildinginfo is registered only while the window is enabled; OnDisable removes
		// the same delegate.
		GGameMsgProcess.Instance.AddMsgNotify((int)GMessageDefine.MsgTypeGameServer.SM_BUILDINGS, OnReceiveBuildinginfo);
    }

    public override void OnDisable()
    {        
		GGameMsgProcess.Instance.DeleteMsgNotify((int)GMessageDefine.MsgTypeGameServer.SM_BUILDINGS, OnReceiveBuildinginfo);
    }

	public void RequestSynsAll()
	{
		QHUICtrl_Market.Instance.SysnAll();
	}

	private void Update()
	{
		if (!isInitialized)
		{
			return;
		}

		// Each flag is cleared before its work runs, so one raised flag gives one rebuild. A full
		// refresh resets the selection to goods 0. IsNonSysnRefresh redraws only the current
		// merchant's goods and keeps the selected cell.
		if (QHUICtrl_Market.Instance.IsNeedRefresh)
		{
			QHUICtrl_Market.Instance.IsNeedRefresh = false;
			curPresItemPos = 0;
			Refresh();
		}

		if (QHUICtrl_Market.Instance.IsNonSysnRefresh)
		{
			QHUICtrl_Market.Instance.IsNonSysnRefresh = false;
			InitGoodsList(curBsmanId);
		}
		
	}

	public override void Refresh()
	{
		Common.StartCoroutine(Refresh_impl());
	}

	public void UpdateInfo()
	{
		// Redraws the current merchant's goods and container visibility without rebuilding the
		// tabs.
		ClickTab(curBsmanId);
	}

	protected IEnumerator Refresh_impl()
	{
		yield return StartCoroutine(RefreshAllTabPage());
	}

	// 新手引导需要，添加功能
	public void SetData(SData_Building data, QH_Data_Building tData)
	{
		// OnReceiveBuildinginfo later reads sData.id, so this must run before an SM_BUILDINGS
		// message arrives.
		sData = data;
		tableData = tData;

		GetSetUtils.LabelText(labelWindowName, LanguageManager.GetValue("Building.Name_Market"));
		labelWindowLevel.text = string.Empty;
	}

	#region
	public void OnClickClose()
	{
		OnTweenPlay();
	}

	private void OnTweenPlay()
	{
		TweenScale ts = this.GetComponent<TweenScale>();
		
		// NGUI finds the callback by its method name, so renaming CloseWindow stops the close
		// without any compile error.
		EventDelegate ed = new EventDelegate(this, "CloseWindow");
		
		ts.PlayReverse();
		ts.onFinished.Add(ed);
	}

	private void CloseWindow()
	{
		UIManager.Instance.CloseUIWindow(UITYPE.MARKET);
	}
	#endregion

	#region
	// 当前页签更换时，刷新物品列表
	public void OnClickTab(int bsmanId)
	{
		if (lastestTabBsmanId == bsmanId)
		{
			return;
		}

		// Shows the chosen merchant's time, as saved by ParseTime during the last full refresh.
		GetSetUtils.LabelText(nextGetGoodsTimeValue, bsmanNextRefreshTime[bsmanId]);

		// A newly chosen tab starts with goods 0 selected.
		curPresItemPos = 0;
		ClickTab(bsmanId);
	}
	#endregion

	#region
	// 立刻刷新按钮点击，花费红钻
	public void OnButtonRestock()
	{
		QHDictionary<int, BusinessmanPojo> tmpBsmanDic = QHUICtrl_Market.Instance.GetIdToBsman();
		// The daily cap is read from the merchant's table row, indexed by the player's VIP level.
		int dailyRestockMaxCount = TableManager.Instance.TableBusinessman.GetElement(curBsmanId).DailyRestockMaxCount[DataManager.Instance.data_player.vipLevel];
		int restockCount = tmpBsmanDic[curBsmanId].RestockCountToday;
		// Example: a cap of 5 with 2 restocks used leaves 3.
		int remainCount = dailyRestockMaxCount - restockCount;

		// 没有次数了，VIP次数不足，弹出提示
		if (remainCount <= 0)
		{
			GameCommon.PushPromptRechargeVip(restockCount);
			return;
		}
		
		// The cost is indexed by the number of restocks already used, so with 2 used the price is
		// RestockConsume[2], the cost of the third restock.
		int needVipMoney = TableManager.Instance.TableBusinessman.GetElement(curBsmanId).RestockConsume[restockCount];
		
		string descStr = string.Format(LanguageManager.GetValue("Market.InstantRestock_Desc"), needVipMoney,  remainCount);
		// The trailing values (cost, remaining, used) go with the button; OnButtonRestockRe reads
		// the cost back as the first of them.
		SecondConfirmData.ButtonData button = new SecondConfirmData.ButtonData(RESOURCE_TYPE.VIPMONEY, string.Empty, needVipMoney, OnButtonRestockRe, needVipMoney, remainCount, restockCount); 
		SecondConfirmData data = new SecondConfirmData(LanguageManager.GetValue("Common.BagFull_Title"), descStr, button);
		UIManager.Instance.OpenSecondConfirmWindow(data, SHOW_EFFECT.NONE);
	}

	public void OnButtonRestockRe(params object[] objs)
	{
		// A callback carrying fewer than those three values is ignored.
		if (objs == null || objs.Length < 3)
		{
			return;
		}

		int needVipMoney = (int)objs[0];
		// The balance is checked at confirm time, after the player accepts the dialog.
		if (!_IsHaveEnoughVipMoney(needVipMoney))
		{
			return;
		}

		// The restock applies to whichever merchant is current when the confirm arrives.
		QHUICtrl_Market.Instance.OnRestock(curBsmanId);
	}
	#endregion

	#region
	// 建筑升级
	public void OnBuildingUpgrade()
	{
		// The level-up window gets this window's building data only if it actually opened.
		if (UIManager.Instance.OpenUIWindow(UITYPE.BUILDINGLEVELUP, SHOW_EFFECT.NONE))
		{
			QHUI_CityBuildingLevelUp script = UIManager.Instance.GetWindowScript<QHUI_CityBuildingLevelUp>(UITYPE.BUILDINGLEVELUP);
			script.SetData(tableData, sData, UITYPE.MARKET);
		}
	}
	#endregion

	#region
	private IEnumerator RefreshAllTabPage()
	{
		// Restock times are recomputed below for every merchant, so old entries are dropped first.
		bsmanNextRefreshTime.Clear();

		UISprite buttonRestockSp = buttonRestock.gameObject.GetComponent<UISprite>();
		// The restock button gets its enabled look back on every full refresh.
		GetSetUtils.SpriteName(buttonRestockSp, buttonEnableName);
		GetSetUtils.LabelText(buttonRestockLb, LanguageManager.GetValue("Market.Button_InstantRestock"));

		QHDictionary<int, BusinessmanPojo> idToBsman = QHUICtrl_Market.Instance.GetIdToBsman();

		// If the current merchant is missing from the synced set, selection falls back to
		// FirstBsmanId. The goods index is then reset when it is past that merchant's goods, e.g.
		// position 6 with 4 goods becomes 0.
		if (!idToBsman.ContainsKey(curBsmanId))
		{
			curBsmanId = QHUICtrl_Market.Instance.FirstBsmanId;

			if (idToBsman.ContainsKey(curBsmanId))
			{
				if (idToBsman[curBsmanId].GoodsDics.Count <= curPresItemPos)
				{
					curPresItemPos = 0;
				}
			}
		}

		// All tab objects are destroyed and rebuilt in the controller's key order.
		Common.ClearChild(bsmanTabGrid);
		this.idToQHUITabPageLis.Clear();

		for (int i = 0; i < idToBsman.keyList.Count; i++ )
		{
			int bsmanId = idToBsman.keyList[i];

			GameObject obj = Instantiate(bsmanTab) as GameObject;
			QHUI_CommonTabButton t_item = obj.GetComponent<QHUI_CommonTabButton>();
			Common.AddChildToGameObject(bsmanTabGrid, obj);
			// Names are zero-padded ids, e.g. id 12 gives Bsman_0012.
			obj.name = string.Format("Bsman_{0:d4}", bsmanId);
			
			QH_Data_Businessman table_Businessman = TableManager.Instance.TableBusinessman.GetElement(bsmanId);
			t_item.SetUIData(LanguageManager.GetValue(table_Businessman.Name), this.gameObject, bsmanId);
			idToQHUITabPageLis.Add(bsmanId, t_item);

			// 格式化刷新时间
			ParseTime(idToBsman[bsmanId], table_Businessman);
		}

		// The grid is laid out once, after all tabs are added.
		qh_Bsman_Grid.SetPosition();

		// Reselecting the current tab fills its goods list and its restock-time label.
		OnClickTab(curBsmanId);

		yield break;
	}

	private void RefreshBsmanContainer()
	{
		QHDictionary<int, BusinessmanPojo> idToBsman = QHUICtrl_Market.Instance.GetIdToBsman();

		// Reached through InitGoodsList only for an id that has a tab, and the tabs are built from
		// this same dictionary.
		BusinessmanPojo businessmanPojo = idToBsman[curBsmanId];
		QHDictionary<int, GoodsPojo> goodsDicLis = businessmanPojo.GoodsDics;

		QHUI_MarketItem resSpc = null;
		int activeNum = 0;

		for (int j = 0; j < goodsDicLis.keyList.Count; j++)                   
		{
			int goodsIdx = goodsDicLis.keyList[j];
			GoodsPojo goodsPojo = goodsDicLis[goodsIdx];

			GoodsPojo goodsPojoTmp = goodsPojo;
			// Cells are taken from the pool by a running count, so the n-th goods reuses pool slot
			// n and keeps the item name that ResetItemSelected matches on.
			QHUI_MarketItem item = GetItemScript(activeNum);
			activeNum++;
			QH_Data_Businessman tableBsman = TableManager.Instance.TableBusinessman.GetElement(curBsmanId);
			Common.AddChildToGameObject(goodsObjGrid.gameObject, item.gameObject);
			item.setData(businessmanPojo, tableBsman, goodsPojoTmp.Idx);

			item.SetEvent(item.gameObject, "OnClickItem", null);
			// Every cell starts unselected; the one matching curPresItemPos is clicked after
			// layout.
			item.UnSelect();
			if (curPresItemPos == goodsPojoTmp.Idx)
			{
				resSpc = item;
			}
		}
		
		// 隐藏无用的
		for (int i = activeNum; i < itemList.Count; i++)
		{
			itemList[i].gameObject.SetActive(false);
		}
		
		goodsObjGrid.SetPosition();
		
		// Clicking the matched cell fills the detail panel and highlights the cell; if no goods
		// Idx matches, nothing is selected.
		if (resSpc != null)
		{
			resSpc.OnClickItem();
		}
	}

	/// <summary>
	/// Same steps as RefreshBsmanContainer but for the MallFlag 0 grid; both share itemList, so
	/// each cell is added to whichever grid is being filled.
	/// </summary>
	private void RefreshNormalBsmanContainer()
	{
		QHDictionary<int, BusinessmanPojo> idToBsman = QHUICtrl_Market.Instance.GetIdToBsman();
		
		BusinessmanPojo businessmanPojo = idToBsman[curBsmanId];
		QHDictionary<int, GoodsPojo> goodsDicLis = businessmanPojo.GoodsDics;
		
		QHUI_MarketItem resSpc = null;
		int activeNum = 0;
		
		for (int j = 0; j < goodsDicLis.keyList.Count; j++)                   
		{
			int goodsIdx = goodsDicLis.keyList[j];
			GoodsPojo goodsPojo = goodsDicLis[goodsIdx];
			
			GoodsPojo goodsPojoTmp = goodsPojo;
			QHUI_MarketItem item = GetItemScript(activeNum);
			activeNum++;
			QH_Data_Businessman tableBsman = TableManager.Instance.TableBusinessman.GetElement(curBsmanId);
			Common.AddChildToGameObject(normalGoodsGrid.gameObject, item.gameObject);
			item.setData(businessmanPojo, tableBsman, goodsPojoTmp.Idx);
			
			item.SetEvent(item.gameObject, "OnClickItem", null);
			item.UnSelect();
			if (curPresItemPos == goodsPojoTmp.Idx)
			{
				resSpc = item;
			}
		}
		
		// 隐藏无用的
		for (int i = activeNum; i < itemList.Count; i++)
		{
			itemList[i].gameObject.SetActive(false);
		}
		
		normalGoodsGrid.SetPosition();
		
		if (resSpc != null)
		{
			resSpc.OnClickItem();
		}
	}

	private QHUI_MarketItem GetItemScript(int index)
	{
		// A pooled cell is reactivated because an earlier, shorter list may have hidden it.
		if (index < itemList.Count)
		{
			itemList[index].gameObject.SetActive(true);
			return itemList[index];
		}
		
		GameObject obj = (GameObject)Instantiate(goodsObj);
		// Index 3 gives item0003, one distinct name per pool slot.
		obj.name = "item" + index.ToString().PadLeft(4, '0');
		QHUI_MarketItem item = obj.GetComponent<QHUI_MarketItem>();
		itemList.Add(item);
		
		return item;
	}

	/// <summary>
	/// 资源点刷新列表后，选中不需要自行更新
	/// </summary>
	private void ResetItemSelected(string goodsTfName)
	{		
		QH_Data_Businessman tableBsman = TableManager.Instance.TableBusinessman.GetElement(curBsmanId);
		if (tableBsman == null)
		{
			return;
		}

		// Uses the same grid that ClickTab shows for this MallFlag, then highlights only the child
		// whose name matches the clicked cell.
		Transform containerTf = null;
		if (tableBsman.MallFlag == 0)
		{
			containerTf = normalGoodsGrid.transform;
		}
		else 
		{
			containerTf = goodsObjGrid.transform;
		}

		int childCount = containerTf.childCount;

		for (int i = 0; i < childCount; i++)
		{
			Transform itemTf = containerTf.GetChild(i);

			if (itemTf.name == goodsTfName)
			{
				itemTf.GetComponent<QHUI_MarketItem>().Select();
			}
			else 
			{
				itemTf.GetComponent<QHUI_MarketItem>().UnSelect();
			}
		}
	}

	public void SetCurPresItemPos(int curPresItemPosTmp)
	{
		curPresItemPos = curPresItemPosTmp;
	}

	// 格式化时间，是否立刻更新
	private void ParseTime(BusinessmanPojo businessmanPojo, QH_Data_Businessman bsmanData)
	{
		string timeStr = string.Empty;
		if (businessmanPojo == null)
		{
			return;
		}

		// Times are packed as hour*100 + minute, so 21:30 becomes 2130 and plain integer
		// comparison orders times within a day.
		int lowerTimeTmp = int.Parse(businessmanPojo.NextRestoreNatureHour.ToString()) * 100 + int.Parse(businessmanPojo.NextRestoreNatureMinute.ToString());
		int upperTimeTmp = int.Parse(bsmanData.DailyRestockTime[0].field1.ToString()) * 100 + int.Parse(bsmanData.DailyRestockTime[0].field2.ToString());

		// nextGetGoodsTime is one label written on each call, so after RefreshAllTabPage's loop it
		// holds the text set for the last merchant in key order.
		GetSetUtils.LabelText(nextGetGoodsTime, string.Format(LanguageManager.GetValue("Market.RestockTime"), string.Empty));
		// 立刻刷新
		if (lowerTimeTmp == upperTimeTmp)
		{
			DateTime curDateTimeTmp = TimeUtils.GetServerDateTime();
			
			int curTime = int.Parse(curDateTimeTmp.Hour.ToString()) * 100 + int.Parse(curDateTimeTmp.Minute.ToString());
			// Happens when the next natural restock equals the first daily restock time and the
			// server clock is already at or past it, e.g. 2130 against a current 2205; the label
			// then says the restock is tomorrow.
			if (curTime >= lowerTimeTmp)
			{
				GetSetUtils.LabelText(nextGetGoodsTime, string.Format(LanguageManager.GetValue("Market.RestockTime"), LanguageManager.GetValue("Market.RestockTime_Tomorrow")));
			}
		}

		// Two-digit fields, e.g. hour 9 and minute 5 give 09:05.
		timeStr += string.Format("{0:d2}", businessmanPojo.NextRestoreNatureHour) + ":" + string.Format("{0:d2}", businessmanPojo.NextRestoreNatureMinute);
		bsmanNextRefreshTime.Add(businessmanPojo.Id, timeStr);
	}

	public void ClickTab(int bsmanId)
	{
		curBsmanId = bsmanId;
		
		InitGoodsList(curBsmanId);

		QH_Data_Businessman table_Businessman = TableManager.Instance.TableBusinessman.GetElement(curBsmanId);
		if (table_Businessman != null)
		{
			// MallFlag 0 hides the restock-time row and the other container; either way, the shown
			// scroll view returns to the top.
			if (table_Businessman.MallFlag == 0)
			{
				nextGetGoodsTime.transform.parent.gameObject.SetActive(false);
				itemContainer.transform.parent.gameObject.SetActive(false);
				normalItemContainer.transform.parent.gameObject.SetActive(true);

				UIScrollView scrollView = normalItemContainer.GetComponent<UIScrollView>();
				scrollView.verticalScrollBar.value = 0;
			}
			else 
			{
				nextGetGoodsTime.transform.parent.gameObject.SetActive(true);
				itemContainer.transform.parent.gameObject.SetActive(true);
				normalItemContainer.transform.parent.gameObject.SetActive(false);
				
				UIScrollView scrollView = itemContainer.GetComponent<UIScrollView>();
				scrollView.verticalScrollBar.value = 0;
			}
		}

	}

	private void InitGoodsList(int bsmanId)
	{
		curBsmanId = bsmanId;
		
		QH_Data_Businessman tableBsman = TableManager.Instance.TableBusinessman.GetElement(curBsmanId);

		// Goods are drawn only for a merchant that has a tab; with no matching tab the lists stay
		// as they were.
		for (int i = 0; i < idToQHUITabPageLis.keyList.Count; i++)
		{
			int bsmanTableId = idToQHUITabPageLis.keyList[i];

			if (curBsmanId == bsmanTableId)
			{
				idToQHUITabPageLis[bsmanTableId].SelectState(34);

				if (tableBsman.MallFlag == 0)
				{
					RefreshNormalBsmanContainer();
				}
				else 
				{
					RefreshBsmanContainer();
				}

			} 
			else 
			{
				idToQHUITabPageLis[bsmanTableId].UnSelectState(34);
			}
		}
	}

	#endregion


	/// <summary>
	/// Shows a shortage prompt and returns false when VIP money is below the cost; an equal balance
	/// is enough.
	/// </summary>
	private bool _IsHaveEnoughVipMoney(int needVipMoney)
	{
		if (DataManager.Instance.data_playerResource.GetResourceNum(RESOURCE_TYPE.VIPMONEY) < needVipMoney)
		{
			GameCommon.PushPromptResourceNotEnough(RESOURCE_TYPE.VIPMONEY);
			return false;
		}

		return true;
	}

	private void OnReceiveBuildinginfo(GTCPMessage msg)
	{
		// The building record is re-read by the id of the data given to SetData, so SetData must
		// have run first.
		sData = DataManager.Instance.data_buildings.buildingList[sData.id];

		tableData = TableManager.Instance.TableBuilding.GetElement(sData.id);

		GetSetUtils.LabelText(labelWindowName, LanguageManager.GetValue("Building.Name_Market"));
	}
}
