/*
 * Lets the player choose how many of one bag item to use at once, between 1 and its stack size. It
 * sends the use request after checking bag space and any item the use consumes. SetData stores the
 * item and resets the count, then Refresh lays out the sentence labels and the count label. Every
 * enable replays a scale tween from its start.
 */
using UnityEngine;

public class QHUI_ItemUse : UIBase {
	
	public UILabel labelWindowName;
	public UILabel labelNum;
	public UILabel labelItem1;
	public UILabel labelItem2;
	public UILabel labelItemName;
	public UILabel labelUse;
	
	protected ItemBase mItem;
	protected int currentNum;
	protected int maxNum;

	// Use this for initialization
	public override void OnStart () {
		if(!isUIInitialized){  //界面还没有加载过
			InitLabel();
		}
		base.OnStart ();
	}
	
	void InitLabel(){
		labelWindowName.text = LanguageManager.GetValue("Common.Button_AllUse");
		labelUse.text = LanguageManager.GetValue("Common.Button_Use");
		labelItem1.text = LanguageManager.GetValue("Common.AllUse_Txt1");
		labelItem2.text = LanguageManager.GetValue("Common.AllUse_Txt2");
	}
	
	public void SetData(ItemBase item){
		mItem = item;
		// A stack size of 0 or less still allows one use.
		maxNum = (item.size > 0? item.size : 1);
		currentNum = 1;
		Refresh ();
	} 
	
	public override void Refresh(){
		labelItemName.text = "[FFCC00]"+LanguageManager.GetValue(mItem.Name)+"[-]";
		
		// Places the leading text, the name and the trailing text in a row at a fixed height with
		// 20-unit gaps. If labelItem1 sits at x -100 with width 80, the name goes to x 0, and a
		// name 50 wide puts labelItem2 at x 70.
		float posX = labelItem1.transform.localPosition.x + labelItem1.width + 20;
		labelItemName.transform.localPosition = new Vector3(posX,96.7f,0f);
			
		posX += labelItemName.width + 20f;
		labelItem2.transform.localPosition = new Vector3(posX,96.7f,0f);
			
		RefreshNum();
	} 
	
	void RefreshNum(){
		labelNum.text = currentNum.ToString()+"/"+maxNum.ToString();
	}
	
	public void OnClickIncrease(){
		if(currentNum >= maxNum){
			return;
		}
		currentNum ++;
		RefreshNum();
	}  
	
	public void OnClickIncreaseTen(){
		if(currentNum >= maxNum){
			return;
		}
		currentNum += 10;
		if(currentNum > maxNum){
			currentNum = maxNum;
		}
		RefreshNum();
	}  
	
	public void OnClickReduce(){
		if(currentNum == 1){
			return;
		}
		currentNum --;
		RefreshNum();
	}  
	
	public void OnClickReduceTen(){
		if(currentNum == 1){
			return;
		}
		currentNum -= 10;
		if(currentNum <= 0){
			currentNum = 1;
		}
		RefreshNum();
	}
	
	public void OnClickUse(){
		//网络背包存储容量不足
		if(DataManager.Instance.data_itemBag.IsFull()){
			UIManager.Instance.OpenUIWindow(UITYPE.MAINBAGFULL, SHOW_EFFECT.NONE);
			UIManager.Instance.CloseUIWindow(UITYPE.ITEMUSE);
			return;
		}
		// Only material items go further; other items return without a request or a message.
		if(mItem.mTableType != ITEM_TABLE_TYPE.MATERIAL){
			return;
		}
		QH_Data_ItemTemplate_Material materialData = (QH_Data_ItemTemplate_Material)mItem.mTableData;
		//如果使用道具时，需要其它道具的话
		if(!TABLE.IsInvalid(materialData._ActionCost)){
			int count = materialData._ActionCost.field2;
			int num = DataManager.Instance.data_itemBag.GetNormalItemNum(materialData._ActionCost.field1);
			// The cost applies per use, so using 5 with a cost of 2 of item field1 needs at least
			// 10 of that item in the bag.
			if(num < count * currentNum){
				ItemBase iList = new ItemBase(materialData._ActionCost.field1);
				if(iList != null){
					UIManager.Instance.PushPrompt(string.Format(LanguageManager.GetValue("Item.UseItem_err01"),LanguageManager.GetValue(iList.Name)));	
				}
				return;
			}
		}
		GGameMsgProcess.Instance.RequestUseItem(mItem,currentNum);
		OnClickClose();
	} 
	
	public void OnClickClose(){
		Close();
	}
	
	public void Close(){
		UIManager.Instance.CloseUIWindow(UITYPE.ITEMUSE);
	}
	
	public void OnClickMask(){
		UIManager.Instance.CloseUIWindow(UITYPE.ITEMUSE);
	}
	
	public override void OnEnable ()
	{
		TweenScale tp = GetComponent<TweenScale>();
		// Resetting the factor to 0 makes the tween start from its beginning on every enable.
		tp.tweenFactor = 0f;
		tp.Play(true);
	}
	
	public void Onfinish(){
		if(GetComponent<TweenPosition>()){
			Destroy(GetComponent<TweenPosition>());
		}
		if(GetComponent<TweenScale>()){
			Destroy(GetComponent<TweenScale>());
 		}	
	}
}
