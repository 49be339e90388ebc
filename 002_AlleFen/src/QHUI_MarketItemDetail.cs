/*
 * Shows the detail and buy button for the goods picked in the market, and sends the purchase.
 * setData stores the merchant and goods key and looks up the merchant's table row. initData runs
 * on the next Update and on every resource-change event while enabled. It resets the panel, fills
 * in the name, description, up to two base attributes and the total price, and caches the currency
 * type and amount. OnClickButtonBuy uses those cached values for its VIP, funds, bag-space and
 * stack checks before asking QHUICtrl_Market to buy.
 */
using System;
using UnityEngine;

public class QHUI_MarketItemDetail : UIBase
{

	public UILabel labelDesc = null;
	public UILabel labelSimpleDesc = null;
	public UILabel labelAttrDesc = null;

	public GameObject itemObj = null;
	
	public UIButton detailInfo = null;

	public UIButton buttonGotoBuy = null;
	public UILabel buttonGotoBuyLb = null;

	public UILabel buyPriceLb = null;
	public UISprite spriteCurrencyIcon = null;

	public UILabel labelItemName = null;
	public GameObject itemValueInfo = null;
	public string buttonEnableName;
	public string buttonDisableName;

	private BusinessmanPojo businessmanPojo;
	/// <summary>
	/// Key of the shown goods in businessmanPojo.GoodsDics.
	/// </summary>
	private int goodsOrder;

	private bool isInitialized = false;
	/// <summary>
	/// Cached by initData and read by OnClickButtonBuy; currencyNum holds the total price and is
	/// updated only for goods that still have stock.
	/// </summary>
	private int currencyType;
	private int currencyNum;
	private ItemBase curItemBase;
	private QH_Data_Businessman curBusiTableData;

	public override void OnStart()
	{
		base.OnStart();
		// Update does nothing until OnStart has run, so data set earlier is drawn on the first
		// frame after it.
		isInitialized = true;
	}
	
	private void Update()
	{
		if (!isInitialized)
		{
			return;
		}

		if (needRefresh)
		{
			Refresh();
			needRefresh = false;
		}
	}

	public void setData(BusinessmanPojo businessmanPojo, int goodsOrder)
	{
		this.businessmanPojo = businessmanPojo;
		this.goodsOrder = goodsOrder;	
		needRefresh = true;
		// The table row is resolved here because OnClickButtonBuy and _IsHaveEnoughVipMoney check
		// its VipLevel.
		curBusiTableData = TableManager.Instance.TableBusinessman.GetElement(businessmanPojo.Id);
	}

	public override void Refresh()
	{
		initData();
	}

	// 物品ICON赋值
	private void ResetItemIconObj(ItemBase itemBase)
	{
		if (itemObj != null)
		{
			QHUI_Item iconUI = itemObj.GetComponent<QHUI_Item>();
			iconUI.SetData(itemBase, ItemUI_Type.Type_Simple);
		}
	}

	public void OnClickDetailInfo()
	{
		if (businessmanPojo == null)
		{
			return;
		}

		if (businessmanPojo.GoodsDics[goodsOrder] == null)
		{
			return;
		}

		ItemBase itemBase = businessmanPojo.GoodsDics[goodsOrder].Item;
		if (itemBase == null)
		{
			return;
		}

		if (UIManager.Instance.OpenUIWindow(UITYPE.ITEMINFO, SHOW_EFFECT.NONE))
		{
			QHUI_ItemInfo script = UIManager.Instance.GetWindowScript<QHUI_ItemInfo>(UITYPE.ITEMINFO);
			if (script != null)
			{
				script.SetData(itemBase, false);
			}
		}
	}

	// ***************
	// 购买货物
	// ***************
	public void OnClickButtonBuy()
	{
		if (curBusiTableData == null)
		{
			return;
		}

		// Coin purchases check the merchant's VIP level before the coin balance; VIP money checks
		// both inside _IsHaveEnoughVipMoney; any other currency skips the funds check.
		if (currencyType == (int)RESOURCE_TYPE.COIN)
		{
			if (DataManager.Instance.data_player.vipLevel < curBusiTableData.VipLevel)
			{
				GameCommon.RechargeVip_VIPNotEnough(curBusiTableData.VipLevel);
				return;
			}
			if (!_IsHaveEnoughMoney(currencyNum))
			{
				return;
			}
		}
		else if (currencyType == (int)RESOURCE_TYPE.VIPMONEY)
		{
			if (!_IsHaveEnoughVipMoney(currencyNum))
			{
				return;
			}
		}

		if (!GameCommon.IsItemBagCellEnough() )
		{
            return;
		}

		// Stackable items must fit their stack limit: owning 95 and buying 10 with maxSize 99
		// gives 105, so the purchase is refused. Equipment and antiques skip this check.
		if (curItemBase.mTableType != ITEM_TABLE_TYPE.EQUIPMENT && curItemBase.mTableType != ITEM_TABLE_TYPE.ANTIQUE)		
		{
			int itemNum = DataManager.Instance.data_itemBag.GetNormalItemNum(curItemBase.tableId);
			if (((itemNum + businessmanPojo.GoodsDics[goodsOrder].Count) > curItemBase.maxSize))
			{
				UIManager.Instance.PushPrompt(LanguageManager.GetValue("Common.Notice_Err04"));
				return;
			}
		}

		// The guide event fires before the buy request is sent.
		if (NewPlayerGuideManager.Instance.isGuideOpen)
		{
			NotifyManager.instance.OnTrigger(NOTIYFY_TYPE.OnTrigerNerPlayerEvent, new object[] { PlayerGuideType.Market_Buy });
		}

		QHUICtrl_Market.Instance.OnBuy(businessmanPojo.Id, goodsOrder);
	}

	// ***************
	// 初始化
	// ***************
	private void initData()
	{
		// The buy button and text fields are reset first, so goods without stock end up with no
		// buy button.
		itemValueInfo.SetActive(false);

		buttonGotoBuy.gameObject.SetActive(false);
		buttonGotoBuy.isEnabled = false;

		UISprite sprite = buttonGotoBuy.gameObject.GetComponent<UISprite>();
		GetSetUtils.SpriteName(sprite, buttonDisableName);
		buttonGotoBuyLb.text = LanguageManager.GetValue("Common.Button_Buy");

		labelDesc.text = string.Empty;
		labelSimpleDesc.text = string.Empty;
		labelAttrDesc.text = string.Empty;

		if (businessmanPojo == null)
		{
			return;
		}

		ItemBase itemBase = businessmanPojo.GoodsDics[goodsOrder].Item;

		if (itemBase == null)
		{
			return;
		}

		// 物品ICON
		ResetItemIconObj(itemBase);
		curItemBase = itemBase;

		// Only goods with stock left enable and show the buy button and the value row.
		if (businessmanPojo.GoodsDics[goodsOrder].Count > 0)
		{
			buttonGotoBuy.isEnabled = true;
			GetSetUtils.SpriteName(sprite, buttonEnableName);

			itemValueInfo.SetActive(true);

			buttonGotoBuy.gameObject.SetActive(true);
		}

		// 物品名
		GetSetUtils.LabelText(labelItemName, LanguageManager.GetValue(itemBase.Name));

		labelDesc.text = LanguageManager.GetValue(itemBase.Descripe);
		// The label was emptied above, so these appends rebuild it on each call; the level is
		// always shown as 0.
		labelSimpleDesc.text += string.Format(LanguageManager.GetValue("Common.Item_Level"), "0") + "\n";
		labelSimpleDesc.text += string.Format(LanguageManager.GetValue("Common.Item_Grade"), itemBase.Quality.ToString()) + "\n\n";
		
		detailInfo.gameObject.SetActive(false);

		if (itemBase.mTableType == ITEM_TABLE_TYPE.EQUIPMENT)
		{
			// At most the first two base attributes are listed, one line each; the antique branch
			// below does the same.
			QH_Data_ItemTemplate_Equipment tabData_Equ = (QH_Data_ItemTemplate_Equipment)itemBase.mTableData;
			
			if (tabData_Equ != null)
			{
				if(tabData_Equ.BaseAttrs.Count >= 1)
				{
					Int2 t_attr = tabData_Equ.BaseAttrs[0];
					
					string nameStr = TableManager.Instance.TableHeroAttrType.GetElement(t_attr.field1).LanguageKey;

					string valueStr = GameCommon.GetAttrValueStr(t_attr);

					labelAttrDesc.text += LanguageManager.GetValue(nameStr) + ":" + valueStr + "\n";
				}

				if(tabData_Equ.BaseAttrs.Count >= 2)
				{
					Int2 t_attr = tabData_Equ.BaseAttrs[1];
					
					string nameStr = TableManager.Instance.TableHeroAttrType.GetElement(t_attr.field1).LanguageKey;
					
					string valueStr = GameCommon.GetAttrValueStr(t_attr);
					
					labelAttrDesc.text += LanguageManager.GetValue(nameStr) + ":" + valueStr + "\n";
				}
			}
		}

		if (itemBase.mTableType == ITEM_TABLE_TYPE.ANTIQUE)
		{
			QH_Data_ItemTemplate_Antique tabData_Antique = (QH_Data_ItemTemplate_Antique)itemBase.mTableData;
			
			if (tabData_Antique != null)
			{
				if(tabData_Antique.BaseAttrs.Count >= 1)
				{
					Int2 t_attr = tabData_Antique.BaseAttrs[0];
					
					string nameStr = TableManager.Instance.TableHeroAttrType.GetElement(t_attr.field1).LanguageKey;
					
					string valueStr = GameCommon.GetAttrValueStr(t_attr);
					
					labelAttrDesc.text += LanguageManager.GetValue(nameStr) + ":" + valueStr + "\n";
				}
				
				if(tabData_Antique.BaseAttrs.Count >= 2)
				{
					Int2 t_attr = tabData_Antique.BaseAttrs[1];
					
					string nameStr = TableManager.Instance.TableHeroAttrType.GetElement(t_attr.field1).LanguageKey;
					
					string valueStr = GameCommon.GetAttrValueStr(t_attr);
					
					labelAttrDesc.text += LanguageManager.GetValue(nameStr) + ":" + valueStr + "\n";
				}
			}
		}

		// 购买价格
		string currencyIconStr = string.Empty;
		currencyType = itemBase.BuyPrice.field1;
		currencyIconStr = GameCommon.GetNoFormIconName(currencyType);
		
		if (businessmanPojo.GoodsDics[goodsOrder].Count > 0)
		{
			// Total price is unit price times remaining count, e.g. 20 x 5 = 100; it turns red
			// when the player holds less of that currency.
			int needMoney = itemBase.BuyPrice.field2 * businessmanPojo.GoodsDics[goodsOrder].Count;
			if (needMoney > DataManager.Instance.data_playerResource.GetResourceNum(currencyType))
			{
				buyPriceLb.text = Common.ColorToUITextString(Color.red) + needMoney.ToString() + "[-]";
			}
			else
			{
				buyPriceLb.text = Common.ColorToUITextString(Color.white) + needMoney.ToString() + "[-]";
			}

			spriteCurrencyIcon.spriteName = currencyIconStr;
			currencyNum = needMoney;
		}
	}

	private bool _IsHaveEnoughVipMoney(int needVipMoney)
	{
		// The VIP level is checked before the balance, so a low VIP level shows the VIP prompt
		// even when funds suffice.
		if (DataManager.Instance.data_player.vipLevel < curBusiTableData.VipLevel)
		{
			GameCommon.RechargeVip_VIPNotEnough(curBusiTableData.VipLevel);
			return false;
		}
		else if (DataManager.Instance.data_playerResource.GetResourceNum(RESOURCE_TYPE.VIPMONEY) < needVipMoney)
		{
			GameCommon.PushPromptResourceNotEnough(RESOURCE_TYPE.VIPMONEY);
			return false;
		}
		
		return true;
	}

	private bool _IsHaveEnoughMoney(int needMoney)
	{
		if (DataManager.Instance.data_playerResource.GetResourceNum(RESOURCE_TYPE.COIN) < needMoney)
		{
			GameCommon.PushPromptResourceNotEnough(RESOURCE_TYPE.COIN);
			return false;
		}
		
		return true;
	}

	public override void OnEnable()
	{
		// initData reruns on each resource-point change while the panel is enabled, so the price
		// colour follows the player's balance.
		EventManager.Instance.OnNoticeResPointChange += initData;
	}
	
	public override void OnDisable()
	{
		EventManager.Instance.OnNoticeResPointChange -= initData;
	}
}
