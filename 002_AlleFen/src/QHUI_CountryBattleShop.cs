/*
 * Runs the country battle shop panel over DataManager's data_CountryBattle.marketInfo. While
 * enabled, it listens to three EventManager events: a full refresh, a data update and resource
 * changes. Refresh rebuilds the goods rows, selects goods idx 0 and shows its details. Update
 * ticks once per real second to redraw the restock hint, and it asks for a goods sync once the
 * refresh time has passed. Buying and restocking check resource 103 locally before sending
 * requests through QHUICtr_CountryBattle.
 */
using UnityEngine;
using AlleFen;
using soldaNia.mProject.gameServer.protos;
using System;

public class QHUI_CountryBattleShop : UIBase
{
	public GameObject ui_ItemObj;
	public UILabel nameLabel;
	public UILabel introducelabel;
	public UILabel levelLabel;
	public UILabel qualityLabel;
	//属性Title
	public UILabel attributeLabel1;
	public UILabel attributeLabel2;
	
	//花费积分
	public UILabel costScoreLabel;
	
	//刷新提示
	public UILabel hintLabel;
	public UILabel buyBtnLabel;
	public UILabel refreshBtnLabel;
	
	public QH_Grid grid;
	public GameObject copyItem;
	
	public GameObject buyZoneObj;

	/// <summary>
	/// Copied from DataManager on Refresh and UpdateData; a null value makes Refresh return without
	/// drawing.
	/// </summary>
	private SData_CountryWar_Market marketInfo;
	/// <summary>
	/// Goods shown in the detail area; the price checks and the buy request use it.
	/// </summary>
	private Sm_CountryWar_Goods goodData;
	/// <summary>
	/// A server goods idx used as the key into goodsItemDics, not a list position.
	/// </summary>
	private int curIdx;
	
	/// <summary>
	/// Rows keyed by server idx; the dictionary is cleared and refilled by each InitGoodsList.
	/// </summary>
	private QHDictionary<int,QHUI_CountryBattleShop_GoodsItem> goodsItemDics = new QHDictionary<int, QHUI_CountryBattleShop_GoodsItem>();
	/// <summary>
	/// Holds realtimeSinceStartup at the last tick, so the timer keeps counting regardless of
	/// Time.timeScale.
	/// </summary>
	private float timer = 0f;
	
	public QHUI_CountryBattleShop()
	{
	}
	
	public void Update()
	{
		if(Time.realtimeSinceStartup - timer >= 1)
		{
			timer = Time.realtimeSinceStartup;
			UpdateRefresh();
		}
	}
	
	//周期更新刷新时间
	private void UpdateRefresh()
	{
		// A negative gap means the refresh time has passed. The sync is then requested each second
		// until new data moves lastRefreshTime forward.
		if(GetSpan() < 0)
		{
			QHUICtr_CountryBattle.Instance.RequestSyncGoods();
		}
		else
		{
			// Only the day of the month is compared, which chooses between the "tomorrow" and
			// "today" hint text.
			if(RuleTimeIsToday() == false)
			{
				this.hintLabel.text = string.Format(LanguageManager.GetValue("Pvp.Shop_TommorrowStockTime"),GameCommon.GetHourTimeFormat(GetNextRefreshTime()));
			}
			else
			{
				this.hintLabel.text = string.Format(LanguageManager.GetValue("Pvp.Shop_StockTime"),GameCommon.GetHourTimeFormat(GetNextRefreshTime()));
			}
		}
		
	}
	
	//当前时间与下次刷新时间的间隔
	private int GetSpan()
	{
		DateTime serverNow =  TimeUtils.GetServerDateTime();
		//获取不同时间点时间差
		TimeSpan sp = GetNextRefreshTime().Subtract(serverNow);
		// TotalSeconds is rounded to the nearest integer, so -0.4 s gives 0 and no sync yet, while
		// -0.6 s gives -1.
		return Convert.ToInt32(sp.TotalSeconds);
	}
	
	//规则时间
	private bool RuleTimeIsToday()
	{
		DateTime nextRefreshTime = GetNextRefreshTime();
		DateTime serverNow =  TimeUtils.GetServerDateTime();
		
		if(nextRefreshTime.Day == serverNow.Day)
		{
			return true;
		}
		return false;
	}
	
	//下次刷新时间
	private DateTime GetNextRefreshTime()
	{
		// lastRefreshTime is used as the next refresh moment and converted to a DateTime through
		// its string form.
		long serverTime = marketInfo.lastRefreshTime;
		DateTime dt = TimeUtils.GetDateTime(serverTime.ToString());
		
		return dt;
	}
	

	public override void OnEnable()
	{
		// Each subscription is removed in OnDisable, so a hidden panel does not react to these
		// events.
		EventManager.Instance.OnCountryBattleShop += this.Refresh;
		EventManager.Instance.OnCountryBattleShop_Update += UpdateData;
		EventManager.Instance.OnNoticeResPointChange += ChangeColor;
	}
	
	public override void OnDisable()
	{
		EventManager.Instance.OnCountryBattleShop -= this.Refresh;
		EventManager.Instance.OnCountryBattleShop_Update -= UpdateData;
		EventManager.Instance.OnNoticeResPointChange -= ChangeColor;
	}	
	
	public override void OnStart()
	{
		// Button captions are set only while isUIInitialized is false.
		if(!isUIInitialized)
		{
			this.buyBtnLabel.text = LanguageManager.GetValue("Common.Button_Buy");	
			this.refreshBtnLabel.text = LanguageManager.GetValue("Market.Button_InstantRestock");	
		}	
		base.OnStart();
		
			
		Refresh();
	}
	
	public override void Refresh()
	{
		marketInfo = DataManager.Instance.data_CountryBattle.marketInfo;
		if(marketInfo == null)
		{
			return;
		}
		
		InitGoodsList();
		// Resets the vertical scrollbar of the scroll view on the grid's parent to 0.
		grid.parent.GetComponent<UIScrollView>().verticalScrollBar.value = 0f;
		
		// Selects goods idx 0. If no goods has that idx, GetGoods returns null and the details
		// stay unchanged.
		curIdx = 0;
		InitGoodsIntroduce(GetGoods(curIdx));
		OnClickGoodItem(curIdx);
		
		UpdateRefresh();
	}
	
	public void UpdateData()
	{
		marketInfo = DataManager.Instance.data_CountryBattle.marketInfo;
		InitGoodsList();
		// Shows the goods object already held in goodData again after the list is rebuilt.
		InitGoodsIntroduce(goodData);
		UpdateRefresh();
	}

	
	private void InitGoodsList()
	{
		// All rows are destroyed and created again on every call; no rows are reused.
		Common.ClearChild(grid.gameObject);
		goodsItemDics.Clear();
		
		for(int i = 0; i < marketInfo.countryWarGoods.Count; i++)
		{
			Sm_CountryWar_Goods serverItem = marketInfo.countryWarGoods[i];
			GameObject gameObject = GameObject.Instantiate(copyItem) as GameObject;
			// The name is the idx padded to four digits, so idx 7 becomes "0007".
			gameObject.name = string.Format("{0:D4}", serverItem.idx);
			Common.AddChildToGameObject(grid.gameObject,gameObject);
			QHUI_CountryBattleShop_GoodsItem itemObj = gameObject.GetComponent<QHUI_CountryBattleShop_GoodsItem>();
			
			// Gives the row HideShowBuyZone so it can toggle the buy zone.
			itemObj.SetData(serverItem,HideShowBuyZone);
			itemObj.SetEvent(this.gameObject,"OnClickGoodItem", serverItem.idx);
			
			goodsItemDics.Add(serverItem.idx,itemObj);
		}
		
		grid.SetPosition();
	}
	
	private void HideShowBuyZone(bool state)
	{
		buyZoneObj.SetActive(state);
	}
	
	private void InitGoodsIntroduce(Sm_CountryWar_Goods goods)
	{
		if(goods == null)
		{
			return;
		}		
		
		goodData = goods;
		
		ItemBase baseIB =  new ItemBase(goodData.id);
		if(baseIB == null)
		{
			return;
		}
		
		QHUI_Item itemObj = ui_ItemObj.GetComponent<QHUI_Item>();
		if(itemObj != null)
		{
			itemObj.SetData(baseIB,ItemUI_Type.Type_Simple);
		}
		
		//name 
		nameLabel.text = LanguageManager.GetValue(baseIB.Name);
		//介绍
		introducelabel.text = LanguageManager.GetValue(baseIB.Descripe);
		//等级
		levelLabel.text = string.Format(LanguageManager.GetValue("Common.Item_Level"),1);
		//品质
		qualityLabel.text = string.Format(LanguageManager.GetValue("Common.Item_Grade"),baseIB.Quality.ToString());
		
		//花费积分
		costScoreLabel.text = QHUICtr_CountryBattle.GetMarketPrice(marketInfo.goodBzId,goodData.id,goodData.count).ToString();
		ChangeColor();
		
		// Both attribute labels start hidden; only the first two BaseAttrs can show. Equipment
		// with one attribute shows only attributeLabel1.
		attributeLabel1.gameObject.SetActive(false);
		attributeLabel2.gameObject.SetActive(false);
		// 属性 1/2	
		if(baseIB.mTableType == ITEM_TABLE_TYPE.EQUIPMENT)
		{
			QH_Data_ItemTemplate_Equipment Q_A = baseIB.mTableData as QH_Data_ItemTemplate_Equipment;	
			if(Q_A != null && Q_A.BaseAttrs.Count >= 1)
			{
				attributeLabel1.gameObject.SetActive(true);
				Int2 attrInt = Q_A.BaseAttrs[0];			
				string key = TableManager.Instance.TableHeroAttrType.GetElement(attrInt.field1).LanguageKey;
				string attrValue = GameCommon.GetAttrValueStr(attrInt);
				// NGUI markup: the attribute name is drawn in one color, and "[-]" closes it
				// before the value's color.
				attributeLabel1.text = "[9c856c]" + LanguageManager.GetValue(key) + ":[-][fdf8cf]" + attrValue + "[-]";
			}
			
			if(Q_A != null && Q_A.BaseAttrs.Count >= 2)
			{
				attributeLabel2.gameObject.SetActive(true);
				Int2 attrInt = Q_A.BaseAttrs[1];			
				string key = TableManager.Instance.TableHeroAttrType.GetElement(attrInt.field1).LanguageKey;
				string attrValue = GameCommon.GetAttrValueStr(attrInt);
				attributeLabel2.text = "[9c856c]" + LanguageManager.GetValue(key) + ":[-][fdf8cf]" + attrValue + "[-]";
			}
		}
		
		if(baseIB.mTableType == ITEM_TABLE_TYPE.ANTIQUE)
		{
			QH_Data_ItemTemplate_Antique Q_A = baseIB.mTableData as QH_Data_ItemTemplate_Antique;	
			if(Q_A != null && Q_A.BaseAttrs.Count >= 1)
			{
				attributeLabel1.gameObject.SetActive(true);
				Int2 attrInt = Q_A.BaseAttrs[0];			
				string key = TableManager.Instance.TableHeroAttrType.GetElement(attrInt.field1).LanguageKey;
				string attrValue = GameCommon.GetAttrValueStr(attrInt);
				attributeLabel1.text = "[9c856c]" + LanguageManager.GetValue(key) + ":[-][fdf8cf]" + attrValue + "[-]";
			}
			
			if(Q_A != null && Q_A.BaseAttrs.Count >= 2)
			{
				attributeLabel2.gameObject.SetActive(true);
				Int2 attrInt = Q_A.BaseAttrs[1];			
				string key = TableManager.Instance.TableHeroAttrType.GetElement(attrInt.field1).LanguageKey;
				string attrValue = GameCommon.GetAttrValueStr(attrInt);
				attributeLabel2.text = "[9c856c]" + LanguageManager.GetValue(key) + ":[-][fdf8cf]" + attrValue + "[-]";
			}
		}
	}

	private void ChangeColor()
	{
		// The price is red when unaffordable and pale yellow (1, 1, 0.8) otherwise.
		if(!IsEnoughPoint_Exchange())
		{
			costScoreLabel.color = Color.red;
		}
		else
		{
			costScoreLabel.color = new Color(1f,1f,0.8f);
		}
	}
	
	/// <summary>
	/// Rows call this through SendMessage with their idx, and Refresh calls it directly. The
	/// matching row is highlighted, and the buy zone is shown only if that row is not yet bought.
	/// </summary>
	private void OnClickGoodItem(int idx)
	{
		curIdx = idx;
		for(int i = 0; i < goodsItemDics.keyList.Count; i++)
		{
			int index = goodsItemDics.keyList[i];
			if(index == curIdx)	
			{
				goodsItemDics[index].SetSelectState(true);
				HideShowBuyZone(!goodsItemDics[index].GetHasBuyState());
			}
			else
			{
				goodsItemDics[index].SetSelectState(false);
			}
		}
		
		InitGoodsIntroduce(GetGoods(curIdx));
	}
	
	/// <summary>
	/// Linear search by idx that returns null when the idx is missing.
	/// </summary>
	private Sm_CountryWar_Goods GetGoods(int idx)
	{
		for(int i = 0; i < marketInfo.countryWarGoods.Count; i++)
		{
			Sm_CountryWar_Goods serverItem = marketInfo.countryWarGoods[i];		
			if (serverItem.idx == idx) 
			{
				return serverItem;
			}
		}
		
		return null;
	}
	
	public void OnClickBuyItem()
	{
		if(!IsEnoughPoint_Exchange())
		{
			UIManager.Instance.PushPrompt(LanguageManager.GetValue("Pvp.Shop_NoCredits_Prompt"));
			return;
		}
		// The exchange request is sent only when GameCommon reports enough bag cells.
		if(GameCommon.IsItemBagCellEnough())
		{
			QHUICtr_CountryBattle.Instance.RequestPointExchange(goodData);
		}	
	}
	
	private bool IsEnoughPoint_Exchange()
	{
		long myPoint = DataManager.Instance.data_playerResource.GetResourceNum(103);
		
		// The price is recomputed from the current goodData on every check.
		int price = QHUICtr_CountryBattle.GetMarketPrice(marketInfo.goodBzId,goodData.id,goodData.count);
		
		if(myPoint  < price)
		{	
			return false;
		}
		return true;
	}
	
	public void OnClickRefreshBtn()
	{
		OpenBuyWindow();
	}
	
	private void OpenBuyWindow()
	{
		QH_Data_CountryBattleMarket data = TableManager.Instance.CheckTableCountryBattleMarket.GetElement(1);
	
		int hasRefreshTimes = marketInfo.hasRefreshTimes;
		int vipLevel = DataManager.Instance.data_player.vipLevel;
		// Clamps the VIP level to the last entry of DailyRestockMaxCount.
		if(vipLevel >= data.DailyRestockMaxCount.Count)
		{
			vipLevel = data.DailyRestockMaxCount.Count -1;
		}
		
		int LeftTimes = data.DailyRestockMaxCount[vipLevel] - hasRefreshTimes;
		// Only exactly zero remaining stops here, and then the VIP prompt is shown.
		if(LeftTimes == 0)
		{
			GameCommon.PushPromptRechargeVip(LeftTimes);
			return;
		}
		
		// The cost index is clamped to the last entry. With costs [10,20,50] and 5 restocks done,
		// the cost is 50.
		if(hasRefreshTimes >= data.RestockConsume.Count)
		{
			hasRefreshTimes = data.RestockConsume.Count - 1;
		}
		int refreshCost = data.RestockConsume[hasRefreshTimes];
		
		//弹出二次确定
		string text =  string.Format(LanguageManager.GetValue("Pvp.Shop_Stock_Prompt"), refreshCost, LeftTimes);
		
		// refreshCost and LeftTimes return to OnButtonNotice as objs[0] and objs[1].
		SecondConfirmData.ButtonData okButtonData = new SecondConfirmData.ButtonData(RESOURCE_TYPE.COUNTRYBATTLE, string.Empty, refreshCost, OnButtonNotice, refreshCost, LeftTimes);
		SecondConfirmData sData = new SecondConfirmData(
			LanguageManager.GetValue("Common.BagFull_Title"),
			text,
			okButtonData
			);
		UIManager.Instance.OpenSecondConfirmWindow(sData);
	}
	
	private bool IsEnoughPoint_Refresh(int needCost)
	{
		long myPoint = DataManager.Instance.data_playerResource.GetResourceNum(103);
		if(myPoint  <  needCost)
		{
			UIManager.Instance.PushPrompt(LanguageManager.GetValue("Nation.Shop_NoNationCoin"));
			return false;
		}
		return true;
	}
	
	public void OnButtonNotice(params object[] objs)
	{
		// Returns when there are fewer than two arguments, since both values are cast below.
		if(objs == null || objs.Length < 2)
		{
			return;
		}
		
		int refreshCost = (int)objs[0];
		int LeftTimes = (int)objs[1];
		
		// The balance is checked again at confirm time, and a prompt is shown if it falls short.
		if(!IsEnoughPoint_Refresh(refreshCost))
		{
			return;
		}
		
		QHUICtr_CountryBattle.Instance.RequestRefreshGoods();
	}

	public void OnClickCloseBtn()
	{
		UIManager.Instance.CloseUIWindow(UITYPE.CountryBattle_Shop);
	}
}
