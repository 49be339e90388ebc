/*
 * Shows one bag item for sale, lets the player pick a quantity between 1 and the item's stack
 * size, shows the running total, and sends the sale request with that quantity. SetData must run
 * before the window is used: it stores the item, sets the limits and fills both the item labels
 * and the count and total labels.
 */
using UnityEngine;

public class QHUI_ItemSale : UIBase {
	
	public UILabel labelWindowName;
	public UILabel labelSaleWord;
	public UILabel labelItemName;
	public UILabel labelPrice;
	public UILabel labelPriceValue;
	
	public UISprite spriteQuality;
	public UISprite spriteIcon;
	public UILabel labelSaleMoneyNum;
	public UILabel labelSaleMoney;
	
	public GameObject saleNumContainer;
	public UILabel labelSaleNum;
	
	ItemBase mItem;
	int mPrice; //物品的售价
	int mCurrentSaleNum = 1;
	int mMaxNum = 1;
	
	// Use this for initialization
	public override void OnStart () {
		if(!isUIInitialized){  //界面还没有加载过
			labelWindowName.text = LanguageManager.GetValue("Common.SaleItem_Title");
			labelSaleWord.text = LanguageManager.GetValue("Common.Button_ConfirmSale");
			labelSaleMoney.text = LanguageManager.GetValue("Common.SaleItem_TotalValue");
		} 
		base.OnStart ();
	}
	
	public override void OnDisable(){
		// A count of 0 makes OnClickSale refuse until SetData sets the count back to 1.
		mCurrentSaleNum = 0;
	}
	
	/// <summary>
	/// The count starts at 1 and the limit is the stack size, raised to 1 when size is 0. Refresh
	/// must run before RefreshSaleNum because Refresh loads mPrice, which the total uses.
	/// </summary>
	public void SetData(ItemBase item){
		mCurrentSaleNum = 0;
		mItem = item;
		mMaxNum = item.size;
		if(mMaxNum == 0){
			mMaxNum = 1;
		}
		mCurrentSaleNum = 1;
		Refresh();
		RefreshSaleNum();
	} 
	
	public override void Refresh(){
		labelItemName.text = LanguageManager.GetValue(mItem.Name);
		labelPrice.text = LanguageManager.GetValue("Common.SaleItem_Value");
		labelPriceValue.text = mItem.BuyBackPrice.ToString();
		spriteQuality.spriteName = GameCommon.GetQualitySprite(mItem.Quality);
		spriteIcon.spriteName = mItem.Icon;
		mPrice = mItem.BuyBackPrice;
			
	} 
	
	void RefreshSaleNum(){
		// Example: 3 picked from a stack of 10 at a price of 25 shows "3/10" and a total of 75.
		labelSaleNum.text = mCurrentSaleNum.ToString() + "/" + mMaxNum.ToString();
		labelSaleMoneyNum.text = (mCurrentSaleNum * mPrice).ToString();
	}
	
	void OnClickClose(){
		UIManager.Instance.CloseUIWindow(UITYPE.ITEMSALE);
	} 
	
	void OnClickSale(){
		//发送出售物品包
		if(mCurrentSaleNum <= 0){
			return;
		}
		
		GGameMsgProcess.Instance.RequestSaleItem(mItem, mCurrentSaleNum);
		UIManager.Instance.CloseUIWindow(UITYPE.ITEMSALE);
	}
	
	void OnClickIncrease(){
		if(mCurrentSaleNum >= mMaxNum){
			return;
		}
		mCurrentSaleNum += 1;
		RefreshSaleNum();
	}  

	void OnClickReduce(){
		if(mCurrentSaleNum <= 1){
			return;
		}
		mCurrentSaleNum -= 1;
		RefreshSaleNum();
	}

	void OnClickIncreaseTen(){
		if(mCurrentSaleNum >= mMaxNum){
			return;
		}
		// Steps of ten clamp at the limit: 7 of 10 becomes 17, then 10.
		mCurrentSaleNum += 10;
		if(mCurrentSaleNum > mMaxNum){
			mCurrentSaleNum = mMaxNum;
		}
		RefreshSaleNum();
	}  

	void OnClickReduceTen(){
		if(mCurrentSaleNum <= 1){
			return;
		}
		mCurrentSaleNum -= 10;
		if(mCurrentSaleNum < 1){
			mCurrentSaleNum = 1;
		}
		RefreshSaleNum();
	}
}
