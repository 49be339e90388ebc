/*
 * Drives the main bag window: it merges normal and special items from the bag data, sorts them,
 * and shows those for the current tab in a pooled grid of item slots, with the selected item shown
 * in a detail panel. The all tab also gets empty slots up to the bag capacity, invisible padding
 * to finish a row of four, and four locked slots that open the paid expansion dialog. Selection is
 * kept by item id rather than by slot index, so it survives the re-sort that every Refresh
 * performs. Bag messages that arrive while the window is active trigger a refresh or the gift
 * result window. Opening and closing play 0.3-second move and scale tweens.
 */
using UnityEngine;
using System.Collections;
using AlleFen;
using soldaNia.mProject.gameServer.protos;

public class QHUI_MainBag : UIBase {

	/// <summary>
	/// The values double as indexes into labelTabNameList and spriteTabIconList, because RefreshTab
	/// compares them with the loop index.
	/// </summary>
	public enum TabEnum {
		ALL = 0,
		EQUIPMENT = 1,
		ANTIQUE = 2,
		MATERIAL = 3,
		LIEUTENANT = 4
	}
	
	public UILabel[] labelTabNameList;
	public UISprite[] spriteTabIconList;
	
	
	public UILabel labelWindowName;
	public UILabel labelSale;
	public UILabel labelUse;
	public UILabel labelDetailInfo;
	public UILabel labelAssistantHero;
	public GameObject AissistantHeroContainer;
	
	public GameObject mGrid;
	public GameObject copyItem;
	public GameObject mItemShow;
	public GameObject labelNoItem;
	public GameObject mToster;
	public UIScrollBar mScroll;
	
	
	
	TabEnum mCurrentTab;
	int mCurrentItemCount;              //当前背包中能显示的道具数量
	
	/// <summary>
	/// Slot pool: entries are reused by position and only ever added, never removed; unused entries
	/// are hidden.
	/// </summary>
	protected QHList<QHUI_Item> mItemList = new QHList<QHUI_Item>();
	
	/// <summary>
	/// mSelectIndex is the selected slot or -1. The two ids remember which item that slot held,
	/// with at most one of them not -1, so RefreshSelect can find the item again after a re-sort.
	/// </summary>
	int mSelectIndex = -1;
	int mNormalItemId = -1;
	int mSpecialItemId = -1;
	
	// Use this for initialization
	public override void OnStart () {
		if(!isUIInitialized){  //界面还没有加载过
			isUIInitialized = true;
			labelSale.text = LanguageManager.GetValue("Common.Button_Sale");
			labelUse.text = LanguageManager.GetValue("Common.Button_Use");
			labelWindowName.text = LanguageManager.GetValue("Common.Bag_Title");
			labelDetailInfo.text = LanguageManager.GetValue("Building_Detail");
			for(int i = 0;i < 4;i++){
				labelTabNameList[i].text = LanguageManager.GetValue("Common.Bag_SubTitle"+(i+1).ToString());
			}
			labelTabNameList[4].text = LanguageManager.GetValue("HeroList.Subtitle_Helper");
		}
		mItemShow.SetActive(false);
		AissistantHeroContainer.SetActive(false);
		// Flies in from an offset at zero scale; the data is filled only after the tween ends, in
		// InitUIData.
		TweenPosition tp = UITweener.Begin<TweenPosition>(gameObject,0.3f);
		tp.from = new UnityEngine.Vector3(166f,-310f,0f);
		tp.to = new UnityEngine.Vector3(0f,0f,0f);
		tp.method = UITweener.Method.EaseIn;
		tp.PlayForward();
		
		TweenScale ts = UITweener.Begin<TweenScale>(gameObject,0.3f);
		ts.from = new UnityEngine.Vector3(0f,0f,0f);
		ts.to = new UnityEngine.Vector3(1f,1f,1f);
		ts.method = UITweener.Method.EaseIn;
		ts.PlayForward();
		StartCoroutine(InitUIData());
	}
	
	public IEnumerator InitUIData(){
		// Waits out the 0.3-second opening tween, then fills the all tab, and only then runs the
		// base start.
		yield return new WaitForSeconds(0.3f);
		Refresh(TabEnum.ALL);
		mItemShow.SetActive(true);
		AissistantHeroContainer.SetActive(false);
		RefreshTab();
		ResetPanelPosition();
		base.OnStart();
	}
	
	public override void OnEnable ()
	{
		// Registered here and removed in OnDisable, so the handler is bound only while the window
		// is enabled.
		GGameMsgProcess.Instance.AddMsgNotify(160,OnReceiveItemBagInfo);
		base.OnEnable();
	}
	
	public override void OnDisable ()
	{
		GGameMsgProcess.Instance.DeleteMsgNotify(160,OnReceiveItemBagInfo);
		// Closing drops the selection completely, so the next opening starts from the first item.
		if(mSelectIndex != -1){
			mItemList[mSelectIndex].UnSelect();
			mSelectIndex = -1;
			mNormalItemId = -1;
			mSpecialItemId = -1;
		}
		base.OnDisable();
	}
	
	public void Refresh(TabEnum type){
		mCurrentTab = type;
		
		ITEM_TABLE_TYPE tableType = ITEM_TABLE_TYPE.ALL;	
		if(type == TabEnum.EQUIPMENT){
			tableType = ITEM_TABLE_TYPE.EQUIPMENT;
		} else if(type == TabEnum.ANTIQUE){
			tableType = ITEM_TABLE_TYPE.ANTIQUE;
		} else if(type == TabEnum.MATERIAL){
			tableType = ITEM_TABLE_TYPE.MATERIAL;
		} else if(type == TabEnum.LIEUTENANT){
			tableType = ITEM_TABLE_TYPE.Lieutenant;
		}
		
		QHList<ItemBase> itemList = new QHList<ItemBase>(DataManager.Instance.data_itemBag.normalItemList.Values);

		QHList<SpecialItem> specialList = new QHList<SpecialItem>(DataManager.Instance.data_itemBag.specialItemList.Values);
		for(int i = 0;i < specialList.Count;i ++){
			itemList.Add(specialList[i]);	
		}
		
		itemList.Sort(CompareRule);
		
		int count = 0;
		
		// count is the next slot position and advances only for items that pass both filters, so
		// the slot index and the list index i differ once any item is skipped.
		for(int i = 0;i < itemList.Count;i ++){
			//除去掉不属于这个现实的道具
			if(type != TabEnum.ALL && tableType != itemList[i].mTableType ){
				continue;
			}
			
			//是否要在背包中显示
			if(itemList[i].isShowInBag == false){
				continue;
			}
			
			QHUI_Item script = GetItemScript(count);
			
			script.index = count;
			count ++;
			script.isLocked = false;
			script.SetData(itemList[i]);	
			script.SetEvent(gameObject,"OnClickItem",script);
			script.SetBackAlpha(1f);
			
			// The mark compares i, the position in the whole sorted list, with the bag capacity,
			// not the slot position.
			if(i >= DataManager.Instance.data_itemBag.maxCellCount){
				script.SetPoint(true);
			}else {
				script.SetPoint(false);
			}
		}		
		// Only the first mCurrentItemCount slots hold items; selection never goes past them.
		mCurrentItemCount = count;
		if(type == TabEnum.ALL){  //全部显示的话就写满
			for(; count < DataManager.Instance.data_itemBag.maxCellCount; count ++ ){
				QHUI_Item script = GetItemScript(count);
				script.isLocked = false;
				script.SetData(null);
				script.SetBackAlpha(1f);
				script.SetPoint(false);
			}
			
			// When items overflow the capacity, invisible slots finish the last row of four. For
			// example, 62 items give 62 % 4 = 2, so slots for i = 2 and 3 are added and count
			// becomes 64; a multiple of 4 starts at 0 and breaks at once.
			if(count > DataManager.Instance.data_itemBag.maxCellCount){
				for(int i = count % 4; i < 4; i++){
					if(i == 0){
						break;
					}
					QHUI_Item script = GetItemScript(count);
					script.isLocked = false;
					script.SetData((ItemBase)null);
					script.SetBackAlpha(0f);
					script.SetPoint(false);
					count++;
				}				
			}			
			
			//增加背包位置
			if(DataManager.Instance.data_itemBag.CanIncreaseItemBag()){
				// Adds one extra row of four locked slots, each calling UnLockItem when clicked.
				for(int i = 0;i < 4; i++){
					QHUI_Item script = GetItemScript(count);
					count ++;
					script.isLocked = true;
					script.SetData(null);
					script.SetEvent(gameObject,"UnLockItem");
					script.SetBackAlpha(1f);
					script.SetPoint(false);
				}
			}
		}
		
		// Pooled slots left over from an earlier, longer list are hidden, not destroyed.
		for(int i = count; i < mItemList.Count; i ++){
			QHUI_Item script = mItemList[i];
			script.gameObject.SetActive(false);
		}

		mGrid.GetComponent<QH_Grid>().SetPosition();
		// Runs after the grid is rebuilt, so the stored ids are matched against the new order.
		RefreshSelect();
	}
	
	/// <summary>
	/// Orders items for the grid. When both items are special and either is equipped (hero id not
	/// -1), they sort by hero id. Otherwise lower mSortOrder comes first, then higher tableId, then
	/// higher level. Levels are read only when both items are special, so for other pairs they stay
	/// 0 and a full tie returns 0. Example: sort orders 2 and 5 return -3, so a comes first.
	/// </summary>
	public int CompareRule(ItemBase a,ItemBase b){
		int aLevel = 0;
		int bLevel = 0;
		if(a.mType == ITEM_TYPE.SPECIAL_ITEM && b.mType == ITEM_TYPE.SPECIAL_ITEM){
			int aHero = ((SpecialItem)a).GetEquipHeroId();
			int bHero = ((SpecialItem)b).GetEquipHeroId();
			aLevel = ((SpecialItem)a).GetItemLevel();
			bLevel = ((SpecialItem)b).GetItemLevel();
			if(aHero != -1 || bHero != -1){
				return (aHero - bHero);
			}
	    }
		if(a.mSortOrder == b.mSortOrder) {
			if(a.tableId == b.tableId)
				return bLevel-aLevel;
			else
				return b.tableId - a.tableId;
		}
		return a.mSortOrder -b.mSortOrder;
	}
	
	/// <summary>
	/// Reuses and reactivates pool entry count if it exists; otherwise it clones copyItem under the
	/// grid and appends the clone. Refresh asks for slots in order from 0, so count never skips
	/// past the pool size. Names are zero-padded to four digits, for example Item_0007.
	/// </summary>
	protected QHUI_Item GetItemScript(int count){
		QHUI_Item script = null;
		if(count < mItemList.Count){
			script = mItemList[count];
			script.gameObject.SetActive(true);
		}else {
			GameObject obj = Object.Instantiate(copyItem) as GameObject;
			script = obj.GetComponent<QHUI_Item>();
			mItemList.Add(script);
			Common.AddChildToGameObject(mGrid, obj);
		}
		script.gameObject.name = string.Format("Item_{0:d4}",count);
		return script;
	}
	
	public void RefreshTab(){
		for(int i = 0; i < spriteTabIconList.Length; i++){
			// The current tab gets the raised sprite, white text centred on the button, an x of
			// 491 and depth 5. The other tabs get the other sprite, a brown-grey caption offset by
			// 12, an x of 482.5 and depth -4.
			if(i == (int)mCurrentTab){
				spriteTabIconList[i].spriteName = "com_BT_08_Up";
				spriteTabIconList[i].transform.GetComponent<UIButton>().normalSprite = "com_BT_08_Up";
				labelTabNameList[i].transform.localPosition = new Vector3(0f,0f,0f);
				labelTabNameList[i].color = Color.white;
				
				Vector3 pos = spriteTabIconList[i].transform.localPosition;
				spriteTabIconList[i].transform.localPosition = new Vector3(491f,pos.y,pos.z);
				spriteTabIconList[i].depth = 5;
			}else {
				spriteTabIconList[i].spriteName = "com_BT_07_Up";
				spriteTabIconList[i].transform.GetComponent<UIButton>().normalSprite = "com_BT_07_Up";
				labelTabNameList[i].transform.localPosition = new Vector3(12f,0f,0f);
				labelTabNameList[i].color = new Color32(156,133,108,255);
				
				Vector3 pos = spriteTabIconList[i].transform.localPosition;
				spriteTabIconList[i].transform.localPosition = new Vector3(482.5f,pos.y,pos.z);
				spriteTabIconList[i].depth = -4;
			}
		}	
	}
	
	/// <summary>
	/// Prices the next expansion. The capacity minus element 1's value, divided by element 3's
	/// value, picks an entry of element 4's comma list, clamped to the last entry. Each entry is
	/// "resourceType:cost". Example: capacity 60, element 1 of 40 and element 3 of 10 pick entry 2.
	/// </summary>
	public static void OpenIncreaseBagUI(){
		//查询需要花费的钻石价格
		int num = DataManager.Instance.data_itemBag.maxCellCount - int.Parse(TableManager.Instance.TableItemBagConfig.GetElement(1).Config);
		num = num / int.Parse(TableManager.Instance.TableItemBagConfig.GetElement(3).Config);
		string[] config = TableManager.Instance.TableItemBagConfig.GetElement(4).Config.Split(',');
		if(num >= config.Length){
			 num = config.Length - 1;
		}
		
		string[] arrCost = config[num].Split(':');
			
		RESOURCE_TYPE reason = (RESOURCE_TYPE)System.Enum.ToObject(typeof(RESOURCE_TYPE),(int.Parse(arrCost[0])));
		int cost = int.Parse(arrCost[1]);
		
		QHList<object> arg = new QHList<object>();
		arg.Add(reason);
		arg.Add(cost);
		// The resource type and the cost travel in a list that IncreaseBag receives when the
		// player confirms.
		SecondConfirmData.ButtonData bData = new SecondConfirmData.ButtonData(reason,
			string.Empty,
			cost,
			IncreaseBag,
			arg);
			
		SecondConfirmData data = new SecondConfirmData( LanguageManager.GetValue("Common.ExpandBag_Title"),string.Format(LanguageManager.GetValue("Common.ExpandBag_Desc"),cost),bData);	
				
		UIManager.Instance.OpenSecondConfirmWindow(data,SHOW_EFFECT.NONE);
		
	}
	
	public static void IncreaseBag(params object[] arg){
		if(arg == null){
			return;
		}
		// The first argument is the list built in OpenIncreaseBagUI, holding the resource type and
		// then the cost.
		QHList<object> data = (QHList<object>)arg[0];
		RESOURCE_TYPE diamondType = (RESOURCE_TYPE)data[0];
		int cost = (int)data[1];
		
		//判断钻石是否足够
		if(cost > DataManager.Instance.data_playerResource.GetResourceNum((int)diamondType)){
			GameCommon.PushPromptResourceNotEnough((int)diamondType);
			return;
		}
		// Only the request is sent here; the grid updates when the bag message with action 6 comes
		// back.
		GGameMsgProcess.Instance.RequestIncreaseMainBag(null);
	}
	
	public void OnReceiveItemBagInfo(GTCPMessage msg){
		if(!gameObject.activeSelf){
			return;
		}
		NSMItemBag itemBag = msg as NSMItemBag;
		if(itemBag.msg.action == (Sm_ItemBag.Action)4){//使用礼包
			if(itemBag.msg.resultCode == 0){
				QHList<Int2> itemList = new QHList<Int2>();
				for(int i = 0; i < itemBag.msg.useCreateItems.Count; i++){
					Int2 v = new Int2(itemBag.msg.useCreateItems[i].id, itemBag.msg.useCreateItems[i].count);
					itemList.Add(v);
				}
				if(UIManager.Instance.OpenUIWindow(UITYPE.MainBagGetItem, SHOW_EFFECT.NONE)){
					QHUI_MainBag_GetItem uiMsg = UIManager.Instance.GetWindowScript<QHUI_MainBag_GetItem>(UITYPE.MainBagGetItem);			
					uiMsg.SetData(itemList);
				}
			}
		} else if(itemBag.msg.action == (Sm_ItemBag.Action)6){//扩容背包
			if(itemBag.msg.resultCode == 0){
				// Only the slot index is cleared; the stored ids remain, so RefreshSelect
				// reselects the same item after the rebuild.
				if(mSelectIndex != -1){
					mItemList[mSelectIndex].UnSelect();
					mSelectIndex = -1;
				} 
				Refresh(mCurrentTab);
				mGrid.transform.parent.GetComponent<UIScrollView>().verticalScrollBar.value = 1f;
				mGrid.transform.parent.GetComponent<UIScrollView>().UpdatePosition();
			}
		} else {
			if(mSelectIndex != -1){
				mItemList[mSelectIndex].UnSelect();
				mSelectIndex = -1;
			}
			Refresh(mCurrentTab);
		}
		
		//道具页面不再计算上阵军师，直接隐藏提示军师的道具
		if(mCurrentTab == TabEnum.LIEUTENANT){
			HideNoItemLabel();
		}
			
	}	
	
	void SelectItem(int index){
		SelectItem(index,false);
	}
	
	void SelectItem(int index,bool isClickItem){
		if(index == -1){ //取消选择
			if(mSelectIndex != -1){
				mItemList[mSelectIndex].UnSelect();
				mSelectIndex = -1;
				mNormalItemId = -1;
				mSpecialItemId = -1;
			}
			mItemShow.GetComponent<QHUI_MainBag_ShowItem>().SetData(null);
			return;
		}
		
		// A repeated click on the selected slot does nothing.
		if(mSelectIndex == index && isClickItem){
			return;
		}
		
		if(mSelectIndex != -1){
			mItemList[mSelectIndex].UnSelect();
		}
		
		// Padding, empty and locked slots lie past mCurrentItemCount, so choosing one clears the
		// selection and the detail panel. This also covers an empty tab when RefreshSelect asks
		// for slot 0.
		if(index >= mCurrentItemCount){
			mSelectIndex = -1;
			mNormalItemId = -1;
			mSpecialItemId = -1;
			mItemShow.GetComponent<QHUI_MainBag_ShowItem>().SetData(null);
			return;
		}
		mItemList[index].Select();
		ItemBase item = mItemList[index].mItem;
		mSelectIndex = index;
		
		if(item.mType == ITEM_TYPE.NORMAL_ITEM){
			mNormalItemId = (int)item.tableId;
			mSpecialItemId = -1;
		} else if(item.mType == ITEM_TYPE.SPECIAL_ITEM){
			mNormalItemId = -1;
			SpecialItem i = (SpecialItem)item;
			mSpecialItemId = (int)i.sId;
		}
		mItemShow.GetComponent<QHUI_MainBag_ShowItem>().SetData(mItemList[index].mItem);
	}
	
	//刷新当前选择的道具
	void RefreshSelect(){
		if(mNormalItemId != -1){
			for(int i = 0; i < mCurrentItemCount; i ++){
				if(mItemList[i].mItem.mType != ITEM_TYPE.NORMAL_ITEM){
					continue;
				}
				if(mNormalItemId == (int)mItemList[i].mItem.tableId){
					SelectItem(i);
					return;
				}
			}
		}
		
		if(mSpecialItemId != -1){
			SpecialItem item = null;
			for(int i = 0; i < mCurrentItemCount; i ++){
				if(mItemList[i].mItem.mType != ITEM_TYPE.SPECIAL_ITEM){
					continue;
				}
				item = (SpecialItem)mItemList[i].mItem;
				if(mSpecialItemId == (int)item.sId){
					SelectItem(i);
					return;
				}
			}
		}
	
		// Falls back to the same slot position while it still holds an item, and otherwise to the
		// first slot with the scroll reset.
		if(mSelectIndex != -1 && mSelectIndex <  mCurrentItemCount){
			SelectItem(mSelectIndex);
			return;
		}
		
		SelectItem(0);
		ResetPanelPosition();
	}
	
	public void ResetPanelPosition(){
		UIScrollView scrollView = mGrid.transform.parent.GetComponent<UIScrollView>();
		mScroll.value = 0;
		
		scrollView.UpdatePosition();
	}
	
	void OnClickItem(QHUI_Item item){
		SelectItem(item.index,true);
	}
	
	void UnLockItem(){
		OpenIncreaseBagUI();
	}
	
	/// <summary>
	/// Each tab handler ignores a click on the current tab and clears the selection ids, so
	/// RefreshSelect falls back to slot 0. It then rebuilds the grid before restyling the tabs and
	/// resetting the scroll.
	/// </summary>
	void OnClickAllTab(){
		if(mCurrentTab == TabEnum.ALL){
			return;
		}
		if(mSelectIndex != -1){
			mItemList[mSelectIndex].UnSelect();
			mSelectIndex = -1;
			mNormalItemId = -1;
			mSpecialItemId = -1;
		}
		Refresh(TabEnum.ALL);
		RefreshTab();
		mGrid.transform.parent.GetComponent<UIScrollView>().UpdateScrollbars();
		ResetPanelPosition();
		AissistantHeroContainer.SetActive(false);
	}
	
	void OnClickEquipTab(){
		if(mCurrentTab == TabEnum.EQUIPMENT){
			return;
		}
		if(mSelectIndex != -1){
			mItemList[mSelectIndex].UnSelect();
			mSelectIndex = -1;
			mNormalItemId = -1;
			mSpecialItemId = -1;
		}
		Refresh(TabEnum.EQUIPMENT);
		RefreshTab();
		mGrid.transform.parent.GetComponent<UIScrollView>().UpdateScrollbars();
		ResetPanelPosition();
		AissistantHeroContainer.SetActive(false);
	}
	void OnClickANTIQUETab(){
		if(mCurrentTab == TabEnum.ANTIQUE){
			return;
		}
		if(mSelectIndex != -1){
			mItemList[mSelectIndex].UnSelect();
			mSelectIndex = -1;
			mNormalItemId = -1;
			mSpecialItemId = -1;
		}
		Refresh(TabEnum.ANTIQUE);
		RefreshTab();
		mGrid.transform.parent.GetComponent<UIScrollView>().UpdateScrollbars();
		ResetPanelPosition();
		AissistantHeroContainer.SetActive(false);
	}
	void OnClickMATERIALTab(){
		if(mCurrentTab == TabEnum.MATERIAL){
			return;
		}
		if(mSelectIndex != -1){
			mItemList[mSelectIndex].UnSelect();
			mSelectIndex = -1;
			mNormalItemId = -1;
			mSpecialItemId = -1;
		}
		Refresh(TabEnum.MATERIAL);
		RefreshTab();
		mGrid.transform.parent.GetComponent<UIScrollView>().UpdateScrollbars();
		ResetPanelPosition();
		AissistantHeroContainer.SetActive(false);
	}
	/// <summary>
	/// Unlike the other tabs, this handler neither checks the current tab nor clears the selection,
	/// so the stored ids can reselect an item still shown on this tab. It also shows the assistant
	/// hero container.
	/// </summary>
	void OnClickFuHero(){
		AissistantHeroContainer.SetActive(true);
		Refresh(TabEnum.LIEUTENANT);
		RefreshTab();
		ResetPanelPosition();
		labelNoItem.SetActive(false);
	}
	
	void HideNoItemLabel()
	{
		StartCoroutine(HideNoItemlabelRoutine());
	}
	
	IEnumerator HideNoItemlabelRoutine()
	{
		// Resumes at the end of the current frame, after this frame's other script updates.
		yield return new WaitForEndOfFrame();
		
		labelNoItem.SetActive(false);
	}
	
	void OnClickClose(){
		TweenPosition tp = UITweener.Begin<TweenPosition>(gameObject,0.3f);
		tp.from = new UnityEngine.Vector3(0f,0f,0f);
		tp.to = new UnityEngine.Vector3(166f,-310f,0f);
		tp.method = UITweener.Method.EaseIn;
		tp.PlayForward();
		
		TweenScale ts = UITweener.Begin<TweenScale>(gameObject,0.3f);
		ts.from = new UnityEngine.Vector3(1f,1f,1f);
		ts.to = new UnityEngine.Vector3(0f,0f,0f);
		ts.method = UITweener.Method.EaseIn;
		ts.PlayForward();
		
		EventDelegate dele = new EventDelegate(this,"OnFinish");
		ts.onFinished.Add(dele);
	}
	
	/// <summary>
	/// Removes both tween components before closing, so the window closes with no tween component
	/// left on it.
	/// </summary>
	public void OnFinish(){
		if(GetComponent<TweenPosition>()){
			Destroy(GetComponent<TweenPosition>());
		}
		if(GetComponent<TweenScale>()){
			Destroy(GetComponent<TweenScale>());
		}	
		UIManager.Instance.CloseUIWindow(UITYPE.MAINBAG);
	}
}
