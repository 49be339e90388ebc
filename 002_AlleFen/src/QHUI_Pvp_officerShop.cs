/*
 * Displays a rank-point shop: a grid of goods built from the server market data, a detail panel
 * for the selected good, and buy and restock buttons. Refresh reads the market from DataManager
 * and rebuilds one grid item per good through InitGoodsList. It then selects idx 0, which fills
 * the detail panel through InitGoodsIntroduce and sets the buy zone and hint text. Item clicks
 * come back through OnClickGoodItem keyed by each good's idx, so goodsItemDics and curIdx must
 * stay in step with the grid. Buying and restocking check OfficialWorthPoint before requests go
 * out through GGameMsgProcess, and the cost colour follows resource changes while the window is
 * enabled.
 */
using AlleFen;
using UnityEngine;
using System;
using System.Collections.Generic;
using soldaNia.mProject.gameServer.protos;
using ProtoBuf;


public class QHUI_Pvp_officerShop : UIBase
{
	public UILabel titleLabel;
	public GameObject ui_ItemObj; //商品信息
	public UILabel nameLabel;
	public UILabel introducelabel;
	public UILabel levelLabel;
	public UILabel qualityLabel;
	public UILabel starLabel;
	public UILabel attributeLabel1;
	public UILabel attributeLabel2;
	public UILabel costScoreLabel;

	public UILabel hintLabel;
	public UILabel buyBtnLabel;
	public UILabel refreshBtnLabel;
	public QH_Grid grid;
	public GameObject copyItem;
	public GameObject buyZoneObj;

	/// <summary>
	/// Current market snapshot. GetNextRefreshTime, GetPvpGoods and InitGoodsList all read it, so
	/// it must be set before they run.
	/// </summary>
	private Sm_MilitaryRank_Market marketInfo;
	/// <summary>
	/// Server record of the selected good; its count is the price used by the cost label, its
	/// colour and the buy check.
	/// </summary>
	private Sm_MilitaryRank_Goods marketGood;
	private QH_Table_CountryBattlePostMarketGoods info;

	/// <summary>
	/// Maps each good's idx to its grid item; it is filled by InitGoodsList and looked up by
	/// OnClickGoodItem.
	/// </summary>
	private QHDictionary<int, QHUI_Pvp_OfficerShopItem> goodsItemDics = new QHDictionary<int, QHUI_Pvp_OfficerShopItem>();
	/// <summary>
	/// idx of the selected good, or -1 before any selection, which makes OnClickGoodItem skip
	/// deselecting.
	/// </summary>
	private int curIdx = -1;

	/// <summary>
	/// realtimeSinceStartup at the last tick, so Update runs UpdateRefresh about once a second
	/// whatever the time scale.
	/// </summary>
	private float timer 	 = 0f;

	public UILabel labelDes;

	public void Update()
	{
		if(Time.realtimeSinceStartup - timer >= 1.0f) 
		{
			timer = Time.realtimeSinceStartup;
			UpdateRefresh();
		}
	}

	private void UpdateRefresh()
	{
		// A negative span means the refresh time has already passed, so the hint label is left
		// untouched.
		if(GetSpan() < 0)
			return;
		else 
		{
			if(!RuleTimeIsToday())
				hintLabel.text = string.Empty;
			else 
			{
				hintLabel.text = string.Empty;
			}
		}
	}

	private int GetSpan()
	{
		// Uses server time rather than device time, so the countdown matches the server.
		DateTime now 	= TimeUtils.GetServerDateTime();
		TimeSpan ts 	= GetNextRefreshTime().Subtract(now);
		// Seconds until the refresh time, rounded to the nearest whole second; e.g. a refresh 90.6
		// s away gives 91.
		return Convert.ToInt32(ts.TotalSeconds);
	}

	private bool RuleTimeIsToday()
	{
		// Only the day-of-month of the two dates is compared.
		if(GetNextRefreshTime().Day == TimeUtils.GetServerDateTime().Day)
			return true;
		else
			return false;
	}

	private DateTime GetNextRefreshTime()
	{
		long lfTime = marketInfo.lastRefreshTime;
		DateTime origin = TimeUtils.GetDateTime(lfTime.ToString());
		return origin;
	}

	public override void OnStart ()
	{
		if (!isUIInitialized)
		{
			titleLabel.text 		= LanguageManager.GetValue("Pvp.Main_Shop_Button");
			buyBtnLabel.text 		= LanguageManager.GetValue("Common.Button_Buy");
			refreshBtnLabel.text 	= LanguageManager.GetValue("Market.Button_InstantRestock");
		}

		base.OnStart ();
		// Resets the tick so the first per-second update comes one second after opening.
		timer = Time.realtimeSinceStartup;
		Refresh();
	}

	public override void Refresh()
	{
		marketInfo = DataManager.Instance.data_MilitaryRank_Market.goods;
		// Without market data the grid and detail panel keep what they showed before.
		if(marketInfo == null)  return ;

		InitGoodsList();
		// Scrolls the rebuilt list back to the top.
		grid.parent.GetComponent<UIScrollView>().verticalScrollBar.value = 0;

		// Sets curIdx to 0 before OnClickGoodItem, which deselects and then reselects that same
		// item. goodsItemDics must therefore hold an entry for idx 0 here.
		curIdx = 0;
		InitGoodsIntroduce(GetPvpGoods(curIdx));
		OnClickGoodItem(curIdx);

		UpdateRefresh();
	}

	public void UpdateData()
	{
		// Selects idx 0 using the items still in goodsItemDics, before the list is rebuilt below.
		OnClickGoodItem(0);
		marketInfo = DataManager.Instance.data_MilitaryRank.goods;
		InitGoodsList();
		// Re-shows the details of the good stored before the rebuild.
		InitGoodsIntroduce(marketGood);
		UpdateRefresh();
	}

	private void InitGoodsList()
	{
		// Destroys the old item objects and clears their entries, so the same idx keys can be
		// added again.
		Common.ClearChild(grid.gameObject);
		goodsItemDics.Clear();

		List<Sm_MilitaryRank_Goods> pvpGoods = DataManager.Instance.data_MilitaryRank_Market.pvpGoods;

		for(int i=0; i<marketInfo.pvpGoods.Count; i++)
		{
			Sm_MilitaryRank_Goods goodsInfo = marketInfo.pvpGoods[i];

			// Status starts at 0 and is then copied from the entry with the same id in the stored
			// market list, if there is one; when several entries match, the last one wins.
			goodsInfo.status = 0;
			//保存上次战报上的商品兑换状态
			if(DataManager.Instance.data_MilitaryRank_Market.pvpGoods != null)
			{
				foreach(Sm_MilitaryRank_Goods itemGood in pvpGoods)
				{
					if(goodsInfo.id == itemGood.id)
						goodsInfo.status = itemGood.status;
				}
			}

			// Goods with no table row are logged and skipped, so the grid can hold fewer items
			// than pvpGoods.
			if (!TableManager.Instance.TableCountryBattlePostMarketGoods.Datas().ContainsKey(goodsInfo.id))
			{
				LogManager.Instance.LogError("MarketGoods not contain dict. id: " + goodsInfo.id);
				continue;
			}
			QH_Data_CountryBattlePostMarketGoods marketGood = TableManager.Instance.TableCountryBattlePostMarketGoods.Datas()[goodsInfo.id];
			if(marketGood == null)
			{
				LogManager.Instance.LogError("MarketGoods not found. id: "+goodsInfo.id + ", idx: "+goodsInfo.idx);
				continue ;
			}

			int startLv = marketGood.DropCount;
			int resLevel = marketGood.LimitRank;

			GameObject itemObj 	= (GameObject.Instantiate(copyItem) ) as GameObject;
			// Names the item by its idx padded to four digits, e.g. idx 7 becomes "0007".
			itemObj.name 		= string.Format("{0:D4}", goodsInfo.idx);
			Common.AddChildToGameObject(grid.gameObject, itemObj);

			QHUI_Pvp_OfficerShopItem item 		= itemObj.GetComponent<QHUI_Pvp_OfficerShopItem>() ;
			item.SetData(goodsInfo, marketGood, new QHUI_Pvp_OfficerShopItem.BoolFunc(HideShowBuyZone),new QHUI_Pvp_OfficerShopItem.BoolFunc(HidShowText), startLv, resLevel) ;
			// Registers OnClickGoodItem by name, with goodsInfo.idx as its argument.
			item.SetEvent(this.gameObject, "OnClickGoodItem", goodsInfo.idx);

			// Keyed by idx, which is the same key that OnClickGoodItem and GetPvpGoods use.
			goodsItemDics.Add(goodsInfo.idx, item);
		}

		grid.SetPosition();
	}

	private void HideShowBuyZone(bool state)
	{
		buyZoneObj.SetActive(state);
	}

	private void HidShowText(bool state)
	{
		labelDes.gameObject.SetActive(state);
	}

	/// <summary>
	/// 初始化商品介绍
	/// </summary>
	/// <param name="goods">Goods.</param>
	private void InitGoodsIntroduce(Sm_MilitaryRank_Goods goods )
	{
		if(goods == null)
			return;
		// Stores the good so that buying and ChangeColor use its count.
		this.marketGood =  goods;
		QH_Data_CountryBattlePostMarketGoods marketGood = TableManager.Instance.TableCountryBattlePostMarketGoods.GetElement(this.marketGood.id);
		// The displayed item is built from the table row's FixedDrop, not from the server record.
		ItemBase bagInfo = new ItemBase(marketGood.FixedDrop);
		if(bagInfo == null)
			return;

		QHUI_Item itemButton = ui_ItemObj.GetComponent<QHUI_Item>();
		if(itemButton != null)
			itemButton.SetData(bagInfo, ItemUI_Type.Type_Simple);

		nameLabel.text      	= LanguageManager.GetValue(bagInfo.Name);
		introducelabel.text 	= LanguageManager.GetValue(bagInfo.Descripe);
		// The level line is always formatted with level 1.
		levelLabel.text     	= string.Format(LanguageManager.GetValue("Common.Item_Level"), 1);
		qualityLabel.text 	= string.Format(LanguageManager.GetValue("Common.Item_Grade"), bagInfo.Quality.ToString());
		costScoreLabel.text = this.marketGood.count.ToString();

		GameCommon.GetPvpMarketPrice(marketInfo.goodBzId
							 , marketGood.FixedDrop
							 , this.marketGood.count).ToString();

		starLabel.text 				= string.Empty;
		ChangeColor();

		// Both attribute labels are hidden first and then shown again only for attributes that
		// exist, so an item with one base attribute shows a single line.
		attributeLabel1.gameObject.SetActive(false);
		attributeLabel2.gameObject.SetActive(false);

		if(bagInfo.mTableType == ITEM_TABLE_TYPE.EQUIPMENT)
		{
			QH_Data_ItemTemplate_Equipment itemData = (QH_Data_ItemTemplate_Equipment)bagInfo.mTableData;
			if(itemData != null && itemData.BaseAttrs.Count >= 1)
			{
				attributeLabel1.gameObject.SetActive(true);
				Int2 attr 				= itemData.BaseAttrs[0] ;
				QH_Data_HeroAttrType attrData 	= TableManager.Instance.TableHeroAttrType.GetElement(attr.field1) ;
				string attributeString  = attrData.LanguageKey ;
				string valueString  	= GameCommon.GetAttrValueStr(attr);
				// NGUI colour tags: the attribute name gets one colour and the value another, and
				// each is closed with [-].
				this.attributeLabel1.text = "[9c856c]" + LanguageManager.GetValue(attributeString) + ":[-][fdf8cf]" + valueString + "[-]";
			}
			if(itemData != null && itemData.BaseAttrs.Count >= 2)
			{
				attributeLabel2.gameObject.SetActive(true);
				Int2 attr 				= itemData.BaseAttrs[1] ;
				QH_Data_HeroAttrType attrData 	= TableManager.Instance.TableHeroAttrType.GetElement(attr.field1) ;
				string attributeString 		= attrData.LanguageKey ;
				string valueString  		= GameCommon.GetAttrValueStr(attr);
				this.attributeLabel2.text = "[9c856c]" + LanguageManager.GetValue(attributeString) + ":[-][fdf8cf]" + valueString + "[-]";
			}
		}
		// Antique items get the same two-attribute display as equipment.
		if(bagInfo.mTableType == ITEM_TABLE_TYPE.ANTIQUE)
		{
			QH_Data_ItemTemplate_Antique itemData = (QH_Data_ItemTemplate_Antique)bagInfo.mTableData;
			if(itemData != null && itemData.BaseAttrs.Count >= 1)
			{
				attributeLabel1.gameObject.SetActive(true);
				Int2 attr 				= itemData.BaseAttrs[0] ;
				QH_Data_HeroAttrType attrData 	= TableManager.Instance.TableHeroAttrType.GetElement(attr.field1) ;
				string attributeString  = attrData.LanguageKey ;
				string valueString  	= GameCommon.GetAttrValueStr(attr);
				this.attributeLabel1.text = "[9c856c]" + LanguageManager.GetValue(attributeString) + ":[-][fdf8cf]" + valueString + "[-]";
			}
			if(itemData != null && itemData.BaseAttrs.Count >= 2)
			{
				attributeLabel2.gameObject.SetActive(true);
				Int2 attr 				= itemData.BaseAttrs[1] ;
				QH_Data_HeroAttrType attrData 	= TableManager.Instance.TableHeroAttrType.GetElement(attr.field1) ;
				string attributeString 		= attrData.LanguageKey ;
				string valueString  		= GameCommon.GetAttrValueStr(attr);
				this.attributeLabel2.text = "[9c856c]" + LanguageManager.GetValue(attributeString) + ":[-][fdf8cf]" + valueString + "[-]";
			}
		}
	}

	private void ChangeColor()
	{
		// Red when OfficialWorthPoint is below the selected good's count; e.g. 80 points against a
		// cost of 100 shows red.
		if(!IsEnoughPvpPoint_Exchange())
			costScoreLabel.color = Color.red;
		else
			costScoreLabel.color = new Color(1.0f, 1.0f, 0.8f);
	}

	/// <summary>
	/// 点击物品
	/// </summary> 
	/// <param name="idx">Index.</param>
	private void OnClickGoodItem(int idx)
	{
		//重置上一个选中状态
		if(curIdx >= 0)
			goodsItemDics[curIdx].SetSelectState(false);

		// The previous item has just been deselected, and curIdx moves to the new idx even when
		// the check below finds it invalid.
		curIdx = idx;
		if(!goodsItemDics.ContainsKey(idx))
		{
			LogManager.Instance.LogError("idx invalid. " + idx);
			return;
		}

		//设置按钮状态
		QHUI_Pvp_OfficerShopItem itemShow = goodsItemDics[idx];
		// Officer status shows the buy zone; without it, the buy zone is hidden and a prompt built
		// from the item's officer value is shown instead.
		if(itemShow.GetHasOfficerStatus())
		{
			HideShowBuyZone(true);
			HidShowText(false);
		}
		else 
		{
			HidShowText(true);
			string hascount = itemShow.officer;
			labelDes.text = string.Format(LanguageManager.GetValue("PVP.OfficialPost_ShopPrompt"), hascount);
			//兑换未开放状态
			HideShowBuyZone(false);
		}


		//已兑换状态
		if(itemShow.GetHasBuyState())
		{
			// An already bought good hides both the buy zone and the prompt, overriding the choice
			// made above.
			HideShowBuyZone(false);
			HidShowText(false);
		}

		goodsItemDics[idx].SetSelectState(true);
		// Details are looked up by idx in marketInfo rather than taken from the grid item.
		InitGoodsIntroduce(GetPvpGoods(curIdx));
	}

	private Sm_MilitaryRank_Goods GetPvpGoods(int idx)
	{
		for(int i=0; i<marketInfo.pvpGoods.Count; i++)
		{
			Sm_MilitaryRank_Goods itemInfo = marketInfo.pvpGoods[i];
			if(itemInfo.idx == idx)
				return itemInfo;
		}

		// Returns null when no good has this idx; InitGoodsIntroduce then returns without changing
		// anything.
		return null;
	}

	/// <summary>
	/// 点击购买按钮
	/// </summary> 
	public void OnClickBuyItem()
	{
		QH_Data_CountryBattlePostMarketGoods marketGood = TableManager.Instance.TableCountryBattlePostMarketGoods.GetElement(this.marketGood.id);
		int refreshCount = DataManager.Instance.data_MilitaryRank_Market.hasRefreshTimes;
		int needCost 	 = this.marketGood.count;

		// Checks rank points against the good's count.
		if (!IsEnoughPvpPoint_Refresh(needCost)) return ;
		// The purchase request goes out only when the bag has free cells.
		if (GameCommon.IsItemBagCellEnough())
		{
			// While the player guide is open, the exchange step is signalled before the request is
			// sent.
			if(NewPlayerGuideManager.Instance.isGuideOpen)
				NotifyManager.instance.OnTrigger(NOTIYFY_TYPE.OnTrigerNerPlayerEvent, new object[]{PlayerGuideType.ExchangePvpItem}) ;
			GGameMsgProcess.Instance.RequestOfficerBuy(this.marketGood);
		}
	}

	/// <summary>
	/// 判断pvp声望是否足够
	/// </summary>
	/// <returns><c>true</c>, if enough pvp point was ised, <c>false</c> otherwise.</returns>
	private bool IsEnoughPvpPoint_Exchange()
	{
		long pvpResource = DataManager.Instance.data_playerResource.GetResourceNum(EnumResType.OfficialWorthPoint);

		int needCost = this.marketGood.count;
		if(pvpResource < needCost)
		{
			return false;
		}
		return true;
	}

	/// <summary>
	/// 点击刷新按钮
	/// </summary> 
	public void OnClickRefreshBtn()
	{
		OpenBuyWindow();
	}

	/// <summary>
	/// Opens the buy window.
	/// </summary>
	private void OpenBuyWindow()
	{
		// Restock limits and costs both come from row 1 of the market table.
		QH_Data_CountryBattlePostMarket marketData 	= TableManager.Instance.TableCountryBattlePostMarket.GetElement(1);
		int refreshCount 		= DataManager.Instance.data_MilitaryRank_Market.hasRefreshTimes;
		int vipLevel 			= DataManager.Instance.data_player.vipLevel;
		// vipLevel is clamped to the last entry; e.g. with 10 entries, VIP 12 reads index 9.
		if(vipLevel >= marketData.DailyRestockMaxCount.Count)
			vipLevel = marketData.DailyRestockMaxCount.Count - 1;
		int vipMaxRefreshCount 	= marketData.DailyRestockMaxCount[vipLevel];
		// Restocks left today. Only exactly zero stops here and shows the VIP recharge prompt.
		int remainCount 		= vipMaxRefreshCount - refreshCount;
		if(remainCount == 0)
		{
			GameCommon.PushPromptRechargeVip(remainCount);
			return ;
		}


		// The cost list is clamped the same way, so refreshes beyond its length reuse the last
		// cost.
		if(refreshCount >= marketData.RestockConsume.Count)
			refreshCount = marketData.RestockConsume.Count - 1;
		int needCost 			= marketData.RestockConsume[refreshCount];
		string desc 			= string.Format(LanguageManager.GetValue("CountryBattle.Shop_Stock_Prompt"), needCost, remainCount);

		// The confirm button passes needCost to OnButtonNotice as its first argument.
		SecondConfirmData.ButtonData bt1 = new SecondConfirmData.ButtonData(RESOURCE_TYPE.VIPMONEY, "", needCost,  OnButtonNotice, needCost);
		SecondConfirmData tipData = new SecondConfirmData(LanguageManager.GetValue("Common.BagFull_Title"), desc, bt1);
		UIManager.Instance.OpenSecondConfirmWindow(tipData, SHOW_EFFECT.NONE);
	}

	/// <summary>
	/// 判断pvp声望是否足够
	/// </summary>
	/// <returns><c>true</c>, if enough pvp point was ised, <c>false</c> otherwise.</returns>
	private bool IsEnoughPvpPoint_Refresh(int needCost)
	{
		if(DataManager.Instance.data_playerResource.GetResourceNum(EnumResType.OfficialWorthPoint) < needCost)
		{
			GameCommon.PushPromptResourceNotEnough((int)EnumResType.OfficialWorthPoint);
			return false;
		}

		return true;
	}

	/// <summary>
	/// 购买提示确定按钮
	/// </summary>
	public void OnButtonNotice(params object[] objs)
	{
		// objs[0] must be the boxed int cost supplied by OpenBuyWindow, because the cast below
		// needs an int.
		if(objs == null || objs.Length < 1)
			return;

		int needCost = (int)objs[0];
		// OfficialWorthPoint is checked against the restock cost before the restock request is
		// sent.
		if (!IsEnoughPvpPoint_Refresh(needCost)) return ;

		GGameMsgProcess.Instance.RequestRefeshOfficerGoods();
	}
	
	/// <summary>
	/// 点击关闭按钮
	/// </summary> 
	public void OnClickCloseBtn()
	{
		UIManager.Instance.CloseUIWindow(UITYPE.PvpOfficerShop);
	}

	public override void OnEnable()
	{
		// Subscribed on enable and removed on disable, so the cost colour updates only while the
		// window is enabled.
		EventManager.Instance.OnNoticeResPointChange += ChangeColor;
	}

	public override void OnDisable()
	{
		EventManager.Instance.OnNoticeResPointChange -= ChangeColor;
	}
}
