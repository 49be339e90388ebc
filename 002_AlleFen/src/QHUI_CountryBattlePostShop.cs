/*
 * Runs the post shop panel, which lists goods from DataManager.Instance.data_Post and shows
 * details for one selected row. OnStart asks the server for the shop. While the panel is enabled,
 * replies to message 501 go to OnReceiveShopInfo, which calls RefreshShopContainer. That method
 * stores the refresh time, fills the pooled row widgets and then redraws the selected item. Update
 * starts polling only after that first reply and asks for a new sync once server time passes the
 * stored refresh time. Buying and restocking check resource 105 locally before sending requests,
 * and the view changes only when the next 501 reply arrives.
 */
using UnityEngine;
using System;
using AlleFen;
using soldaNia.mProject.gameServer.protos;

public class QHUI_CountryBattlePostShop : UIBase
{
	public UILabel labelNextRefreshTime;
	public UILabel labelChange;
	
	public GameObject copyShopItem;
	public QH_Grid shopGrid;
	
	public UILabel labelSimpleDescTitle;
	public UILabel labelSimpleDesc;
	public UILabel labelItemName;
	public UILabel labelItemDesc;
	public UILabel labelAttrTitle;
	public UILabel labelAttrValue;
	public UISprite spriteShopResourceIcon;
	public UILabel labelPrice;
	public UILabel labelBuy;
	
	public UISprite spriteItemQuality;
	public UISprite spriteItemIcon;

	public UILabel labelTitle;
	
	/// <summary>
	/// Built from the goods table in RefreshSelectItem; the detail labels and icons are read from
	/// it.
	/// </summary>
	protected ItemBase currentSelectItem;
	
	//增加按tick定时刷新商店。
	protected bool isInitShop = false;
	/// <summary>
	/// Adds up frame time so Update runs its refresh-time check about once a second instead of
	/// every frame.
	/// </summary>
	protected float tickTime = 0;
	/// <summary>
	/// Holds data_Post.lastRefreshTime as of the last reply; isNeedSyncShop compares server time
	/// against it.
	/// </summary>
	protected DateTime nextRefreshShopTime;
	
	/// <summary>
	/// Index into shopItemList of the highlighted row, or -1 when nothing is selected.
	/// </summary>
	protected int currentSelectShopItem = -1;
	/// <summary>
	/// Pool of row widgets that only grows; GetShopItemScript reuses entries and RefreshShopItem
	/// hides the surplus.
	/// </summary>
	protected QHList<QHUI_CountryBattlePostShop_Item> shopItemList = new QHList<QHUI_CountryBattlePostShop_Item>();

    public override void OnStart()
    {
		labelTitle.text = LanguageManager.GetValue("Pvp.Shop_Title");
		labelBuy.text = LanguageManager.GetValue("Common.Button_Buy");

        // Only requests the data; rows and details are drawn when the 501 reply reaches
        // OnReceiveShopInfo.
        GGameMsgProcess.Instance.RequestSyncPostShop();
		
		labelChange.text = LanguageManager.GetValue("Market.Button_InstantRestock");

		// The scroll view sits on the grid's parent; setting the scrollbar value to 0 and calling
		// UpdatePosition moves the list back to its start.
		UIScrollView sView = this.shopGrid.transform.parent.GetComponent<UIScrollView>();
		sView.verticalScrollBar.value = 0f;
		sView.UpdatePosition();
	}
	
	void OnEnable()
	{
		// The handler stays registered only while enabled and is removed with the same id in
		// OnDisable.
		GGameMsgProcess.Instance.AddMsgNotify(501, this.OnReceiveShopInfo);
	}
    void OnDisable() 
	{
		GGameMsgProcess.Instance.DeleteMsgNotify(501, this.OnReceiveShopInfo);
		// Clears the highlight and the index, so after reopening RefreshSelectItem picks row 0
		// again.
		if(this.currentSelectShopItem != -1)
		{
			this.shopItemList[this.currentSelectShopItem].SetUnSelect();
			this.currentSelectShopItem = -1;
		}

		// Stops the polling in Update until the next reply calls RefreshShopContainer.
		this.isInitShop = false;
	}
	
	void Update()
	{
	    if(isInitShop)
		{
		    this.tickTime += Time.deltaTime;
		    // Strictly greater than 1 s; the check repeats every time a little over one second has
		    // built up.
		    if(this.tickTime > 1)
		    {
			    this.tickTime = 0;
			    if(isNeedSyncShop())
			    {
				    GGameMsgProcess.Instance.RequestSyncPostShop();
				    // Clearing the flag prevents a new request every second while the reply is
				    // still pending.
				    this.isInitShop = false;
			    }
		    }
	    }
	}
	
	private void RefreshShopContainer()
	{
		if(!this.isInitShop)
		{
			this.isInitShop = true;
		}
		//刷新时间
		QH_Data_CountryBattlePostMarket data = TableManager.Instance.TableCountryBattlePostMarket.GetElement(1);
		DateTime dateTime = DataManager.Instance.data_Post.lastRefreshTime;
		// Only the day of the month is compared with server time. The same day uses the restock
		// label, any other day the tomorrow label. The hour and minute are padded to two digits,
		// so 9:05 shows as "09:05".
		if(dateTime.Day == TimeUtils.GetServerDateTime().Day)
		{
			this.labelNextRefreshTime.text = string.Format(LanguageManager.GetValue("Market.RestockTime"), dateTime.Hour.ToString().PadLeft(2, '0') + ":" + dateTime.Minute.ToString().PadLeft(2, '0'));
		}
		else
		{
			this.labelNextRefreshTime.text = string.Format(LanguageManager.GetValue("Pvp.Shop_TommorrowStockTime"), dateTime.Hour.ToString().PadLeft(2, '0') + ":" + dateTime.Minute.ToString().PadLeft(2, '0'));
		}
		
		// Becomes the threshold that the once-per-second check in Update compares against.
		this.nextRefreshShopTime = dateTime;
		
		// Rows must be filled first, because RefreshSelectItem reads SData and activeSelf from
		// those rows.
		this.RefreshShopItem();
		this.RefreshSelectItem();
	}
	
	private bool isNeedSyncShop()
	{
		// The server time is turned into a DateTime by passing its string form to
		// TimeUtils.GetDateTime.
		DateTime dateTime = TimeUtils.GetDateTime(DataManager.Instance.serverTime.ToString());
		return dateTime > this.nextRefreshShopTime;
	}
	
	private void RefreshShopItem()
	{
		// This local shares its name with the field; it is the server list, and this.shopItemList
		// is the widget pool.
		QHList<PostShopItem> shopItemList = DataManager.Instance.data_Post.shopItemList;
		int index = 0;
		for(int i = 0; i < shopItemList.Count; i++)
		{
			PostShopItem sData = shopItemList[i];
			QHUI_CountryBattlePostShop_Item script = GetShopItemScript(index);
			script.SetData(sData);
			index ++;
		}	
		// Hides pooled rows left over from a longer list. With 8 pooled rows and 6 items, rows 6
		// and 7 are deactivated.
		for(int i = index; i < this.shopItemList.Count; i++)
		{
			this.shopItemList[i].gameObject.SetActive(false);
		}
		
		shopGrid.SetPosition();
	}
	
	private void RefreshSelectItem()
	{
		QHUI_CountryBattlePostShop_Item script = null;
		// With no selection, row 0 is chosen only if it is active and holds data. Otherwise the
		// method returns and the details stay as they were. An empty pool leaves script null,
		// which ends the method at the null check.
		if(this.currentSelectShopItem == -1)
		{
			if(this.shopItemList.Count > 0)
			{
				script = this.shopItemList[0];
		    	if(script.gameObject.activeSelf && script.SData != null)
		    	{
			    	this.currentSelectShopItem = 0;
		    	}
				else
				{
					return;
				}
			}
		}
		else
		{
			// If the stored index is past the pool, the details of row 0 are shown instead.
			if(this.shopItemList.Count <= this.currentSelectShopItem)
			{
				if(this.shopItemList.Count == 0)
				{
					return;
				}
				script = this.shopItemList[0];
			}
			else
			{
				script = this.shopItemList[this.currentSelectShopItem];
			}
		}
		
		if(script == null)
		{
			return;
		}
		
		script.SetSelect();
		// State 0 means the item can still be bought, so the buy button and the price are shown;
		// any other state hides both.
		if(script.SData.state == 0)
		{
			labelBuy.transform.parent.gameObject.SetActive(true);
			labelPrice.transform.parent.gameObject.SetActive(true);
		}
		else
		{
			labelBuy.transform.parent.gameObject.SetActive(false);
			labelPrice.transform.parent.gameObject.SetActive(false);
		}

		QH_Data_CountryBattlePostMarketGoods element = TableManager.Instance.TableCountryBattlePostMarketGoods.GetElement(script.SData.id);
		Int3 goodsData;
		// Packs the goods entry: field1 is the item id passed to ItemBase, and field3 is the price
		// used below.
		goodsData = new Int3(element.FixedDrop, element.DropCount, element.GameMoney);
		this.currentSelectItem = new ItemBase(goodsData.field1);
		
		// The level line is always formatted with 0; the grade line is appended after a newline.
		labelSimpleDescTitle.text = string.Format(LanguageManager.GetValue("Common.Item_Level"), 0) + "\n";
		labelSimpleDescTitle.text += string.Format(LanguageManager.GetValue("Common.Item_Grade"), this.currentSelectItem.Quality);
		labelItemName.text = LanguageManager.GetValue(this.currentSelectItem.Name);
		labelItemDesc.text = LanguageManager.GetValue(this.currentSelectItem.Descripe);
		this.spriteItemIcon.spriteName = this.currentSelectItem.Icon;	
		
		// Hero fragments use a fixed frame sprite instead of the quality sprite.
		if(this.currentSelectItem.mTableType == ITEM_TABLE_TYPE.HeroFragment)
		{
			this.spriteItemQuality.spriteName = "com_GeZi_101_SuiPian";
		}
		else
		{
			this.spriteItemQuality.spriteName = GameCommon.GetQualitySprite(this.currentSelectItem.Quality);
		}
		
		// Both labels are cleared and then extended one line per base attribute, so each title
		// line matches its value line.
		labelAttrTitle.text = string.Empty;
		labelAttrValue.text = string.Empty;
		if(this.currentSelectItem.mTableType == ITEM_TABLE_TYPE.EQUIPMENT)
		{		  
		  QH_Data_ItemTemplate_Equipment Temp = (QH_Data_ItemTemplate_Equipment)this.currentSelectItem.mTableData;	
		  for (int i = 0; i < Temp.BaseAttrs.Count; i++)
		    {
		       Int2 a2 = Temp.BaseAttrs[i];
		       QH_Data_HeroAttrType AttT =  TableManager.Instance.TableHeroAttrType.GetElement(a2.field1);	
		       this.labelAttrTitle.text += LanguageManager.GetValue(AttT.LanguageKey)+":\n";
		       this.labelAttrValue.text += a2.field2  +"\n";
		    } 
		    
		}
		else if(this.currentSelectItem.mTableType == ITEM_TABLE_TYPE.ANTIQUE)
		{
		    QH_Data_ItemTemplate_Antique Temp = (QH_Data_ItemTemplate_Antique)this.currentSelectItem.mTableData;	
		  
		     for (int i = 0; i < Temp.BaseAttrs.Count; i++)
		    {
		       Int2 a2 = Temp.BaseAttrs[i];
		       
		       QH_Data_HeroAttrType AttT =  TableManager.Instance.TableHeroAttrType.GetElement(a2.field1);	
		       this.labelAttrTitle.text += LanguageManager.GetValue(AttT.LanguageKey)+":\n";
		       this.labelAttrValue.text += a2.field2 + "\n";
		    }
		}
		else
		{
			labelAttrTitle.text = string.Empty;
			labelAttrValue.text = string.Empty;
		}
		
		// The price turns red when resource 105 is below it. For example, holding 50 with a price
		// of 80 gives a red "80".
		int price = goodsData.field3;
		if(DataManager.Instance.data_playerResource.GetResourceNum(105) < price)
		{
			this.labelPrice.text = Common.ColorToUITextString(Color.red) + price.ToString();
		}
		else
		{
			this.labelPrice.text = price.ToString();
		}
	}

	/// <summary>
	/// Reactivates the pooled row at this index, or creates one from copyShopItem. A new row is
	/// named with a four-digit padded index (7 becomes "item0007") and parented to the grid. Its
	/// click is wired to OnClickShopItem with the index it was created at, which matches its
	/// position in the pool.
	/// </summary>
	private QHUI_CountryBattlePostShop_Item GetShopItemScript(int index)
	{
		QHUI_CountryBattlePostShop_Item script = null;
		if(index < this.shopItemList.Count)
		{
			script = this.shopItemList[index];
			script.gameObject.SetActive(true);
		}
		else
		{
			GameObject item = GameObject.Instantiate(this.copyShopItem) as GameObject;
			script = item.GetComponent<QHUI_CountryBattlePostShop_Item>();
			item.name = "item" + index.ToString().PadLeft(4, '0');
			this.shopItemList.Add(script);
			Common.AddChildToGameObject(this.shopGrid.gameObject, item);
			script.SetEvent(this.gameObject, "OnClickShopItem", index);
		}
		
		return script;
	}
	
	/// <summary>
	/// Removes the old highlight, stores the new index, then lets RefreshSelectItem highlight the
	/// row and fill the details.
	/// </summary>
	public void OnClickShopItem(int idx)
	{
		if(this.currentSelectShopItem != -1)
		{
			this.shopItemList[this.currentSelectShopItem].SetUnSelect();
		}
		this.currentSelectShopItem = idx;
		this.RefreshSelectItem();
	}
	
	public void OnClickBuy()
	{
		if(this.currentSelectShopItem == -1)
		{
			return ;
		}
		PostShopItem sData = this.shopItemList[this.currentSelectShopItem].SData;
		// Any state other than 0 counts as sold out and only shows a prompt.
		if(sData.state != 0)
		{
			UIManager.Instance.PushPrompt(LanguageManager.GetValue("CountryBattle.PostShop_SellOut"));
			return;
		}
		QH_Data_CountryBattlePostMarketGoods element = TableManager.Instance.TableCountryBattlePostMarketGoods.GetElement(sData.id);
		int costValue = element.GameMoney;
		// Local check of resource 105 against the goods' GameMoney; the server handles the
		// request, and the panel redraws on the reply.
		if(DataManager.Instance.data_playerResource.GetResourceNum(105) < costValue)
		{
			UIManager.Instance.PushPrompt(LanguageManager.GetValue("CountryBattle.PostShop_Prompt"));
			return;
		}
		GGameMsgProcess.Instance.RequestBuyPostShopItem(sData);
	}
	
	public void OnClickRefreshShop()
	{
		QH_Data_CountryBattlePostMarket element = TableManager.Instance.TableCountryBattlePostMarket.GetElement(1);
		int vipLv = DataManager.Instance.data_player.vipLevel;
		// Clamps the VIP level to the last entry of the table. With 3 entries and VIP 5, index 2
		// is used.
		if(vipLv >= element.DailyRestockMaxCount.Count)
		{
			vipLv = element.DailyRestockMaxCount.Count - 1;
		}
		int canRefreshTime = element.DailyRestockMaxCount[vipLv];
		int needDeplete = 0;
		// The cost is indexed by restocks already done and clamped to the last entry. With costs
		// [10,20,50] and 4 done, the cost is 50.
		if(DataManager.Instance.data_Post.hasRefreshShopTime >= element.RestockConsume.Count)
		{
			needDeplete = element.RestockConsume[element.RestockConsume.Count - 1];
		}
		else
		{
			needDeplete = element.RestockConsume[DataManager.Instance.data_Post.hasRefreshShopTime];
		}
		
		int left = canRefreshTime - DataManager.Instance.data_Post.hasRefreshShopTime;
		// Only an exact zero stops here; the VIP prompt receives the number of restocks already
		// done.
		if(left == 0)
		{
			GameCommon.PushPromptRechargeVip(DataManager.Instance.data_Post.hasRefreshShopTime);
			return;
		}
		// The trailing needDeplete and left come back to ConfirmRefreshShop as arg[0] and arg[1].
		SecondConfirmData.ButtonData okButtonData = new SecondConfirmData.ButtonData(RESOURCE_TYPE.POSTPOINT, string.Empty, needDeplete, new SecondConfirmData.ButtonDele(this.ConfirmRefreshShop), needDeplete, left);
		SecondConfirmData sData = new SecondConfirmData(
			LanguageManager.GetValue("Common.BagFull_Title"),
			string.Format(LanguageManager.GetValue("CountryBattle.PostShop_ImmediatelyStock"), needDeplete, left),
			okButtonData
			);
		
		UIManager.Instance.OpenSecondConfirmWindow(sData);
	}
	
	private void ConfirmRefreshShop(object[] arg)
	{
		int deplete = (int)arg[0];
		int left = (int)arg[1];
		// Checks the balance again at confirm time, because it may have changed while the dialog
		// was open.
		if(DataManager.Instance.data_playerResource.GetResourceNum(105) < deplete)
		{
			UIManager.Instance.PushPrompt(LanguageManager.GetValue("CountryBattle.PostShop_Prompt"));
			return;
		}
		GGameMsgProcess.Instance.RequestRefreshPostShop();
	}
	
	public void OnClickClose()
	{
		UIManager.Instance.CloseUIWindow(UITYPE.POSTSHOP);
	}
	
	/// <summary>
	/// 接收Packet数据
	/// </summary>
	public void OnReceiveShopInfo(GTCPMessage message)
	{
	  soldaNia.mProject.gameServer.protos.NSMPost stream = message as soldaNia.mProject.gameServer.protos.NSMPost;

	  // Any of these three actions rebuilds the rows and the selection from the latest data_Post.
	  if(stream.msg.action == Sm_CountryWarPost.Action.S_replyMsg || 
		 stream.msg.action == Sm_CountryWarPost.Action.RESP_REFRESH_GOODS || 
		 stream.msg.action == Sm_CountryWarPost.Action.S_refreshMagicPostMarket)
	  {
	    this.RefreshShopContainer();
		
		// The list scrolls back to the top only after a successful restock reply (resultCode 0).
		if(stream.msg.action == Sm_CountryWarPost.Action.RESP_REFRESH_GOODS && stream.msg.resultCode == 0)
		{
			UIScrollView sView = this.shopGrid.transform.parent.GetComponent<UIScrollView>();
			sView.verticalScrollBar.value = 0f;
			sView.UpdatePosition();
		}
	  }
	}
}
