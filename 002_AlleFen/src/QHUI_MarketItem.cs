/*
 * Draws one goods cell of the market. setData stores the merchant, its table row and the goods
 * key, and the next Update clears and refills the labels, icon and sold-out look. A click goes
 * through the configured event to OnClickItem, which hands the goods key to the market object,
 * fills the QHUI_MarketItemDetail there, and asks the market to highlight this cell by name.
 */
using UnityEngine;
using AlleFen;

public class QHUI_MarketItem : UIBase
{
	public UILabel itemNameLb;
	public UILabel itemNumLbName;
	public UILabel itemNumLbValue;
	
	public GameObject itemObj;

	public UISprite currencyIcon;
	public UILabel itemPriceNum;
	public GameObject market;
	public GameObject hasBuyGround = null;
	public GameObject content = null;

	public UISprite backGround = null;
	public GameObject selectEffect = null;
	/// <summary>
	/// Target for OnClick; the market points it at this cell's own OnClickItem.
	/// </summary>
	public EventRecieverData mEventData = new EventRecieverData(null, string.Empty);

	protected QH_Data_Businessman bsman;
	protected bool isInitialized = false;
	protected int goodsOrder;
	private BusinessmanPojo businessmanPojo;

	public override void OnStart()
	{	
		base.OnStart();
	}

	private void Update()
	{
		if (!isInitialized)
		{
			return;
		}
		
		if (needRefresh)
		{
			needRefresh = false;
			Refresh();
		}
	}
	
	public override void Refresh()
	{
		ResetAllInfo();
		initData();
	}

	// 传入数据函数
	public void setData(BusinessmanPojo businessmanPojo, QH_Data_Businessman bsman, int goodsOrder)
	{
		this.businessmanPojo = businessmanPojo;
		this.bsman = bsman;
		this.goodsOrder = goodsOrder;
		
		needRefresh = true;
		// The cell redraws on the next Update, not here.
		isInitialized = true;
	}

	private void ResetLb(UILabel lb, string str)
    {
        if (lb != null)
        {
            lb.text = str;
        }
    }
	
	private void ResetItemIconObj(ItemBase itemBase)
    {
        if (itemObj != null)
        {
            QHUI_Item iconUI = itemObj.GetComponent<QHUI_Item>();
            iconUI.SetData(itemBase, ItemUI_Type.Type_Simple);
        }
    }
	
	private void ResetCurrencyIcon(string spriteName)
    {
        if (currencyIcon != null)
        {
            currencyIcon.spriteName = spriteName;
        }
    }
	
	public void SetEvent(GameObject reciever, string function, object message)
    {
        mEventData.reciever = reciever;
        mEventData.function = function;
        mEventData.message = message;
    }

	public void OnClick()
    {
        if (mEventData.reciever != null && !string.IsNullOrEmpty(mEventData.function))
        {
            mEventData.reciever.SendMessage(mEventData.function, mEventData.message);
        }
    }

	public void OnClickItem()
    {
		// SendMessage reaches any component on the market object that has these methods, private
		// ones included; the cell's name identifies it for highlighting.
		market.SendMessage("SetCurPresItemPos", goodsOrder);
        QHUI_MarketItemDetail detail = market.GetComponent<QHUI_MarketItemDetail>();
		detail.setData(businessmanPojo, goodsOrder);
		market.SendMessage("ResetItemSelected", this.gameObject.name);
    }

	private void initData()
	{
		// goodsOrder is the GoodsDics key given by the market's refresh loop.
		GoodsPojo goodsPojo = businessmanPojo.GoodsDics[goodsOrder];

		if (goodsPojo == null || bsman == null)
		{
			return;
		}

		string currencyStr = GameCommon.GetNoFormIconName(goodsPojo.Item.BuyPrice.field1);
		int currencyPrice = goodsPojo.Item.BuyPrice.field2;

		ResetLb(itemNameLb, LanguageManager.GetValue(goodsPojo.Item.Name));

		backGround.depth = 10;
		content.SetActive(true);
		// A count of 0 shows the sold-out background and hides the cell's content.
		if(goodsPojo.Count == 0)
		{		
			hasBuyGround.SetActive(true);
			content.SetActive(false);

			this.backGround.spriteName = "com_BK_07_Samll";
		}
		else
		{	
			hasBuyGround.SetActive(false);
			this.backGround.spriteName = "com_BK_06_Samll";
		}

		ResetLb(itemNumLbName, LanguageManager.GetValue("Common.ItemCount") + ":");
		itemNumLbValue.text = goodsPojo.Count.ToString();

		// The price is unit price times remaining count, e.g. 50 each with 3 left shows 150.
		ResetLb(itemPriceNum,  (currencyPrice * goodsPojo.Count).ToString());

		//物品Icon
		ItemBase itemBase = new ItemBase();
		itemBase.SetData(goodsPojo.Item.tableId);
		ResetItemIconObj(itemBase);
		ResetCurrencyIcon(currencyStr);
	}

	private void ResetAllInfo()
	{
		ResetLb(itemNameLb, string.Empty);
		ResetLb(itemNumLbName, string.Empty);
		ResetLb(itemPriceNum, string.Empty);
		ResetItemIconObj(null);
		ResetCurrencyIcon(string.Empty);
	}

	public void Select()
	{
		// The selected size is 3 larger in both dimensions than the size UnSelect restores.
		backGround.SetDimensions(294, 141);
		selectEffect.SetActive(true);
	}

	public void UnSelect()
	{
		backGround.SetDimensions(291, 138);
		selectEffect.SetActive(false);
	}
}
