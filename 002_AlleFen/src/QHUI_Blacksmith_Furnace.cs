/*
 * Lists the unequipped bag items for one of two tabs (equipment or antiques), lets the player pick
 * up to ten of them, previews what decomposing them would return, and sends the decompose request.
 * Refresh rebuilds the item grid from the bag and clears the selection. RefreshGain recomputes the
 * preview from mSelectList, and clicks, AutoAdd and tab switches change the selection and then
 * redraw. The server message handlers are registered only while the window is enabled: a bag
 * update triggers Refresh and RefreshGain, and a decompose reply releases the wait flag and opens
 * the result window. Item widgets in both grids are pooled, reused by index, and hidden when
 * surplus.
 */
using UnityEngine;
using System.Collections.Generic;

using AlleFen;
using AlleFen.Formula;
using soldaNia.mProject.gameServer.protos;

public class QHUI_Blacksmith_Furnace : UIBase
{
	/// <summary>
	/// Parent of the pooled item widgets cloned from ItemCopy; it must carry a QH_Grid, because
	/// Refresh repositions through GetComponent&lt;QH_Grid&gt;().
	/// </summary>
	public GameObject mGrid;
	public GameObject ItemCopy;

	public UILabel labelEquipExplain;
	public UILabel labelAutoAdd;
	public UILabel labelAntiqueExplain;
	/// <summary>
	/// Indexed by (int)BlackSmith_TabType. RefreshTab loops over labelTab.Length and also indexes
	/// spriteTab, so spriteTab must be at least as long.
	/// </summary>
	public UILabel[] labelTab;
	public UISprite[] spriteTab;
	public UILabel labelWindowName;

	public UILabel labelSelectNum;

	public QH_Grid gainGrid;
	public GameObject gainItemCopy;

	public UILabel labelGainTitle;

	public UILabel labelAntiqueFurnaceRule;

	public UIScrollView scroll;

	//放入熔炉物品
	protected QHList<QHUI_Item> mItemList = new QHList<QHUI_Item>();
	//选择熔炉物品
	protected QHList<QHUI_Item> mSelectList = new QHList<QHUI_Item>();
	//产出物品
	protected QHList<QHUI_Item> mGainList = new QHList<QHUI_Item>();

	/// <summary>
	/// The selection cap used by OnClickItem and AutoAdd. Quality above highQuality asks for
	/// confirmation before decomposing, and quality at or below it is what AutoAdd picks.
	/// </summary>
	protected const int MaxSelectNum = 10;
	protected const int highQuality = 3;

	private BlackSmith_TabType mCurrentTab;
	/// <summary>
	/// Count of active widgets at the head of mItemList after the last Refresh; the hidden pooled
	/// widgets past it keep stale data, so AutoAdd scans only this many.
	/// </summary>
	private int itemNum;

	/// <summary>
	/// Set when a decompose request is sent; while true, OnClickExplain does nothing until an
	/// SM_BLACKSMITH Decompose reply clears it, whatever its result.
	/// </summary>
	private bool isWaitMsg = false;

	public override void OnStart ()
	{
		// Localized texts are filled only while isUIInitialized is false.
		if(!isUIInitialized){
			RefreshLabel();
		}
		labelEquipExplain.transform.parent.gameObject.SetActive(true);
		labelAutoAdd.transform.parent.gameObject.SetActive(true);
		labelAntiqueExplain.transform.parent.gameObject.SetActive(false);
		// The window always opens on the equipment tab, matching the visibility set above. Refresh
		// runs before RefreshGain so the preview is built from the emptied selection.
		mCurrentTab = BlackSmith_TabType.Equipment;
		Refresh();
		RefreshTab();
		RefreshGain();
		base.OnStart();
	}

	public override void OnEnable ()
	{
		// The handlers are removed again in OnDisable, so replies arriving while the window is
		// disabled are not seen.
		GGameMsgProcess.Instance.AddMsgNotify((int)GMessageDefine.MsgTypeGameServer.SM_ITEM_BAG, OnReceiveItemInfo);
		GGameMsgProcess.Instance.AddMsgNotify((int)GMessageDefine.MsgTypeGameServer.SM_BLACKSMITH, OnReceiveBlacksmithInfo);
		base.OnEnable();
	}

	public override void OnDisable ()
	{
		GGameMsgProcess.Instance.DeleteMsgNotify((int)GMessageDefine.MsgTypeGameServer.SM_ITEM_BAG, OnReceiveItemInfo);
		GGameMsgProcess.Instance.DeleteMsgNotify((int)GMessageDefine.MsgTypeGameServer.SM_BLACKSMITH, OnReceiveBlacksmithInfo);
		base.OnDisable();
	}

	/// <summary>
	/// Rebuilds the grid from scratch; any current selection is discarded, because widget order may
	/// change.
	/// </summary>
	public override void Refresh ()
	{
		//重置选择
		mSelectList.Clear();
		RefreshSelectNum ();

		int tmpCount = 0;
		QHUI_Item tmpItem = null;
		//筛选可熔炼物品
		QHList<SpecialItem> tmpList = new QHList<SpecialItem>(DataManager.Instance.data_itemBag.specialItemList.Values); 
		// Removes entries in place, and the i-- stops the following entry from being skipped.
		// Equipped items go on both tabs, the antique tab keeps antiques of star level 2 or more,
		// and the equipment tab keeps equipment.
		for(int i=0; i<tmpList.Count; i++){
			SpecialItem tmpSp = tmpList[i];
			//已装备物品
			if(tmpSp.GetEquipHeroId() != -1){
				tmpList.Remove(tmpSp);
				i--;
				continue;
			}
			if(mCurrentTab == BlackSmith_TabType.Antique){
				//古董只保留古董
				if(tmpSp.mTableType != ITEM_TABLE_TYPE.ANTIQUE){
					tmpList.Remove(tmpSp);
					i--;
					continue;
				}//除去1星古董
				else if(tmpSp.GetStarLevel() <= 1){
					tmpList.Remove(tmpSp);
					i--;
					continue;
				}
			}
			if(mCurrentTab == BlackSmith_TabType.Equipment){
				//装备只保留装备
				if(tmpSp.mTableType != ITEM_TABLE_TYPE.EQUIPMENT){
					tmpList.Remove(tmpSp);
					i--;
					continue;
				}
			}
		}
		// Equipped items are already gone, so this orders purely by ascending Quality.
		tmpList.Sort(SortRule);
		//根据dictionary将物品放入熔炉
		for(int i=0; i<tmpList.Count; i++){
			// Reuses or creates the widget at this index. SetEvent routes clicks to OnClickItem
			// with the widget as argument, and UnSelect clears a selected look left on a reused
			// widget.
			tmpItem = GetItemScript(tmpCount);
			tmpItem.SetData(tmpList[i]);
			tmpItem.index = tmpCount;
			tmpCount ++;
			tmpItem.SetEvent(gameObject, "OnClickItem", tmpItem);
			tmpItem.UnSelect();
		}
		itemNum = tmpCount;
		// The empty-list message differs by tab: the antique tab explains the one-star exclusion.
		if(itemNum == 0) {
			labelAntiqueFurnaceRule.gameObject.SetActive(true);
			if(mCurrentTab == BlackSmith_TabType.Antique) {
				labelAntiqueFurnaceRule.text = LanguageManager.GetValue("Common.Analyze_OneStar_UnablePrompt");
			}else {
				labelAntiqueFurnaceRule.text = LanguageManager.GetValue("Common.EmptyBag_Txt");
			}
		}else {
			labelAntiqueFurnaceRule.gameObject.SetActive(false);
		}
		//关闭其他物品
		for(int i=tmpCount; i<mItemList.Count; i++){
			QHUI_Item item = mItemList[i];
			item.gameObject.SetActive(false);
		}
		mGrid.GetComponent<QH_Grid>().SetPosition();
	}

	/// <summary>
	/// SpecialItem 排序规则
	/// </summary>
	public int SortRule(SpecialItem a, SpecialItem b){
		int aEquipHeroId = a.GetEquipHeroId();
		int bEquipHeroId = b.GetEquipHeroId();
		//处理已装备货物置顶显示
		if(aEquipHeroId != -1 && bEquipHeroId == -1){
			return -1;
		}
		else if(aEquipHeroId == -1 && bEquipHeroId != -1){
			return 1;
		}
		return a.Quality - b.Quality;
	}

	/// <summary>
	/// ---熔炉物品UI填充---
	/// </summary>
	/// <returns>The script.</returns>
	protected QHUI_Item GetItemScript(int count){
		QHUI_Item item = null;
		if(count < mItemList.Count){
			item = mItemList[count];
			item.gameObject.SetActive(true);
		}else{
			GameObject tmpObj = Instantiate(ItemCopy) as GameObject;
			Common.AddChildToGameObject(mGrid, tmpObj);
			item = tmpObj.GetComponent<QHUI_Item>();
			mItemList.Add(item);
		}
		item.name = string.Format("Item_{0:d4}", count);
		return item;
	}

	/// <summary>
	/// ---刷新导航面板---
	/// </summary>
	public void RefreshTab(){
		for(int i=0; i<labelTab.Length; i++){
			// The active tab gets the raised sprite, depth 5, x 36 and a white label, while the
			// others get depth -1, x 28 and a brown label. MakePixelPerfect resizes each sprite
			// after the swap.
			if(i == (int)mCurrentTab){
				spriteTab[i].spriteName = "com_BT_08_Up";
				spriteTab[i].depth = 5;
				Vector3 pos = spriteTab[i].transform.localPosition;
				pos.x = 36f;
				labelTab[i].color = Color.white;
				spriteTab[i].transform.localPosition = pos;
			}else{
				spriteTab[i].spriteName = "com_BT_07_Up";
				spriteTab[i].depth = -1;
				Vector3 pos = spriteTab[i].transform.localPosition;
				pos.x = 28f;
				labelTab[i].color = new Color32(156, 133, 108, 255);
				spriteTab[i].transform.localPosition = pos;
			}
			spriteTab[i].MakePixelPerfect();
		}
	}

	/// <summary>
	/// ---根据语言变换控件文字---
	/// </summary>
	public void RefreshLabel(){
		labelWindowName.text = LanguageManager.GetValue("Blacksmith.Smelter_Title");
		labelTab[0].text = LanguageManager.GetValue("Blacksmith.Smelter_Subtitle1");
		labelTab[1].text = LanguageManager.GetValue("Blacksmith.Smelter_Subtitle2");
		labelEquipExplain.text = LanguageManager.GetValue("Blacksmith.Smelter_Button_Decompose");
		labelAntiqueExplain.text = LanguageManager.GetValue("Blacksmith.Smelter_Button_Decompose");
		labelAutoAdd.text = LanguageManager.GetValue("Blacksmith.Smelter_Button_AutoLoad");
		labelGainTitle.text = LanguageManager.GetValue("Common.Resole_Checklist");
	}

	/// <summary>
	/// 刷新产出物品
	/// </summary>
	private void RefreshGain(){
		// Item id to total count, summed over all selected items. The casts below rely on Refresh
		// having limited the grid to the current tab's table type.
		QHDictionary<int, int> gainDict = new QHDictionary<int, int>();
		//根据选择物品计算得到的总物品列表
		if(mCurrentTab == BlackSmith_TabType.Antique){
			QHList<QH_Data_ItemTemplate_Antique> yinJinanList = new QHList<QH_Data_ItemTemplate_Antique>();
			QHList<QH_Data_ItemTemplate_Antique> joyousList = new QHList<QH_Data_ItemTemplate_Antique>();
			//joyous
			string[] configs = TableManager.Instance.TableItemBagConfig.GetElement(100).Config.Split(',');
			for(int i = 0; i < configs.Length; i++){
				int id = int.Parse(configs[i]);
				QH_Data_ItemTemplate_Antique joyous = TableManager.Instance.TableItemTemplate_Antique.GetElement(id);
				joyousList.Add(joyous);
			}
			joyousList.Sort(expItemSort);
			//yinjinan
			configs = TableManager.Instance.TableItemBagConfig.GetElement(101).Config.Split(',');
			for(int i = 0; i < configs.Length; i++){
				int id = int.Parse(configs[i]);
				QH_Data_ItemTemplate_Antique yinJinan = TableManager.Instance.TableItemTemplate_Antique.GetElement(id);
				yinJinanList.Add(yinJinan);
			}
			yinJinanList.Sort(expItemSort);

			for(int i = 0; i < mSelectList.Count; i++){
				SpecialItem antique = (SpecialItem)mSelectList[i].mItem;
				QH_Data_ItemTemplate_Antique tempAntique = (QH_Data_ItemTemplate_Antique)antique.mTableData;
				int star = antique.GetStarLevel();
				// For each star up to the item's star level, RisesAstralConsume[x] holds
				// "id:count" pairs joined by '&'; for example "5:2&6:1" adds 2 to id 5 and 1 to id
				// 6.
				for(int x = 0; x < star; x++){
					string[] temp = tempAntique.RisesAstralConsume[x].Split('&');
					for(int y = 0; y < temp.Length; y ++){
						string[] temp2 = temp[y].Split(':');
						int gainID = int.Parse(temp2[0]);
						int gainNum = int.Parse(temp2[1]);
						if(gainDict.ContainsKey(gainID)){
							gainDict[gainID] += gainNum;
						}else{
							gainDict.Add(gainID, gainNum);
						}
					}
				}
				FormulaStringFx formula = new AlleFen.Formula.FormulaStringFx(tempAntique.UpgradeExp);
				Dictionary<string, float> tempDict = new Dictionary<string, float>();
				int expGain = 0;
				int level = antique.GetItemLevel();
				// Sums the UpgradeExp formula at equip_lv 0 to level-1, flooring each term, then
				// adds the item's current experience and BaseExp. The total goes through the
				// decompose formula as AntiqueSumExp and is truncated to int.
				for(int y = 0; y < level; y ++){
					tempDict.Clear();
					tempDict.Add("equip_lv", (float)y);
					expGain += Mathf.FloorToInt(formula.GetData(tempDict));
				}
				//计算还原可以得到的经验
				expGain += antique.GetExperience();
				expGain +=  tempAntique.BaseExp;
				//折算为术士之尘
				FormulaStringFx tempFormula = new FormulaStringFx(TableManager.Instance.TableItemBagConfig.GetElement(QH_Table_ItemBagConfig.DECOMPOSE_ANTIQUE_EXP_FORMULA).Config);
				Dictionary<string, float> tmpDict = new Dictionary<string, float>();
				tmpDict.Add("AntiqueSumExp", expGain);
				expGain = (int)tempFormula.GetData(tmpDict);
				QHList<QH_Data_ItemTemplate_Antique> tmpList = null;
				// EquipmentType 5 converts into the list from row 100, and every other type into
				// the list from row 101.
				if(tempAntique.EquipmentType == 5){
					tmpList = joyousList;
				}else{
					tmpList = yinJinanList;
				}
				//充分利用经验
				for(int x = 0; x < tmpList.Count; x++){
					int num = expGain / tmpList[x].BaseExp;
					if(num > 0){
						expGain -= num * tmpList[x].BaseExp;
						if(gainDict.ContainsKey(tmpList[x].Id)){
							gainDict[tmpList[x].Id] += num;
						}else{
							gainDict.Add(tmpList[x].Id, num);
						}
					}
				}
			}
		}else{
			for(int i = 0; i < mSelectList.Count; i++){
				SpecialItem tempEquip = (SpecialItem)mSelectList[i].mItem;
				QH_Data_ItemTemplate_Equipment tempData = (QH_Data_ItemTemplate_Equipment)tempEquip.mTableData;
				// Wash count times WashConsume, floored, is fed to the wash formula as
				// sumWashCons. DecomposeWashStone is then added, and the total is credited to id
				// 100000 only when positive.
				int gold = Mathf.FloorToInt((float)tempEquip.GetItemWashNum() * (float)tempData.WashConsume);
				//折算为强化石
				FormulaStringFx washFormula = new FormulaStringFx(TableManager.Instance.TableItemBagConfig.GetElement(QH_Table_ItemBagConfig.DECOMPOSE_EQUIPMENT_WASH_FORMULA).Config);
				Dictionary<string, float> washDict = new Dictionary<string, float>();
				washDict.Add("sumWashCons", gold);
				gold = (int)washFormula.GetData(washDict);
				gold += tempData.DecomposeWashStone;
				if(gold > 0){
					if(gainDict.ContainsKey(100000)){
						gainDict[100000] += gold;
					}else{
						gainDict.Add(100000, gold);
					}
				}
				FormulaStringFx formula = new AlleFen.Formula.FormulaStringFx(tempData.ReinforceConsume);
				Dictionary<string, float> tempDict = new Dictionary<string, float>();
				int expGain = 0;
				int level = tempEquip.GetItemLevel();
				// Sums the ReinforceConsume formula over levels 0 to level-1, halves it with
				// floor, and adds _SellPrice; costs 10, 15 and 20 give 45, then 22 plus the price,
				// credited to id 1 when positive.
				for(int y = 0; y < level; y ++){
					tempDict.Clear();
					tempDict.Add("equip_lv", (float)y);
					expGain += Mathf.FloorToInt(formula.GetData(tempDict));
				}
				expGain = Mathf.FloorToInt((float)expGain * 0.5f);
				expGain += tempData._SellPrice;
				if(expGain > 0){
					if(gainDict.ContainsKey(1)){
						gainDict[1] += expGain;
					}else{
						gainDict.Add(1, expGain);
					}
				}
			}
		}
		int gainCount = 0;
		// Keys are shown in descending id order.
		gainDict.SortByKey(furnaceItemSortRule);
		for(int i = 0; i < gainDict.keyList.Count; i++){
			QHUI_Item tmpItem = getGainItemUI(gainCount);
			ItemBase tmpData = new ItemBase(gainDict.keyList[i]);
			tmpItem.SetData(tmpData, ItemUI_Type.Type_Simple);
			int num = (int)gainDict[gainDict.keyList[i]];
			// The gainItemCopy prefab must have children named itemNum and itemName with UILabel
			// components.
			tmpItem.transform.FindChild("itemNum").GetComponent<UILabel>().text = num.ToString();
			tmpItem.transform.FindChild("itemName").GetComponent<UILabel>().text = LanguageManager.GetValue(tmpData.Name);
			tmpItem.name = "item_" + i.ToString();
			gainCount ++;
		}
		// Hides surplus preview widgets left from a larger earlier selection.
		for(int i = gainCount; i < mGainList.Count; i++){
			mGainList[i].gameObject.SetActive(false);
		}
		gainGrid.SetPosition();
	}

	/// <summary>
	/// ---刷新选择物品数量---
	/// </summary>
	private void RefreshSelectNum(){
		// Shows the count against the cap, e.g. prefix then "3/10".
		labelSelectNum.text = LanguageManager.GetValue("Common.Resole_Selected") + mSelectList.Count.ToString() + "/" + MaxSelectNum.ToString();
	}

	/// <summary>
	/// Same pooling as GetItemScript but on gainGrid; the caller sets the name.
	/// </summary>
	private QHUI_Item getGainItemUI(int index){
		QHUI_Item ret;
		if(index < mGainList.Count){
			ret = mGainList[index];
			ret.gameObject.SetActive(true);
		}else{
			GameObject tmpObj = Instantiate(gainItemCopy) as GameObject;
			Common.AddChildToGameObject(gainGrid.gameObject, tmpObj);
			ret = tmpObj.GetComponent<QHUI_Item>();
			mGainList.Add(ret);
		}
		return ret;
	}

	//升星材料的排序规则
	private int expItemSort(QH_Data_ItemTemplate_Antique item1, QH_Data_ItemTemplate_Antique item2){
		// Orders antiques by descending BaseExp.
		return item2.BaseExp - item1.BaseExp;
	}

	private int furnaceItemSortRule(int id1, int id2){
		// Orders item ids in descending order.
		return id2 - id1;
	}

	/// <summary>
	/// ---重置滚动列表---
	/// </summary>
	public void ResetPanel(){
		// Sets the scrollbar value to 0, and UpdatePosition applies it to the scroll view.
		scroll.verticalScrollBar.value = 0f;
		scroll.UpdatePosition();
	}

	/// <summary>
	/// ---选择or放弃选择物品---
	/// </summary>
	/// <param name="item">Item.</param>
	public void OnClickItem(QHUI_Item item){
		SpecialItem temp = (SpecialItem)item.mItem;
		if(temp.GetEquipHeroId () != -1){
			return;
		}
		if(mSelectList.Contains(item)){
			mSelectList.Remove(item);
			item.UnSelect();
		}else{
			if(mSelectList.Count >= MaxSelectNum){
				UIManager.Instance.PushPrompt(LanguageManager.GetValue("Common.Prompt_ChossenToLimit"));
				return;
			}
			mSelectList.Add(item);
			item.Select();
		}
		RefreshGain();
		RefreshSelectNum();
	}

	/// <summary>
	/// ---打开装备熔炉---
	/// </summary>
	public void OnClickEuquipTab(){
		// Clicking the current tab keeps the selection. Switching clears it through Refresh, and
		// RefreshGain must follow so the preview empties too.
		if(mCurrentTab == BlackSmith_TabType.Equipment)
			return;
		labelEquipExplain.transform.parent.gameObject.SetActive(true);
		labelAutoAdd.transform.parent.gameObject.SetActive(true);
		labelAntiqueExplain.transform.parent.gameObject.SetActive(false);
		mCurrentTab = BlackSmith_TabType.Equipment;
		RefreshTab();
		Refresh();
		RefreshGain();
		ResetPanel();
	}

	//打开古董熔炉
	public void OnClickAntiqueTab(){
		if(mCurrentTab == BlackSmith_TabType.Antique)
			return;
		labelEquipExplain.transform.parent.gameObject.SetActive(false);
		labelAutoAdd.transform.parent.gameObject.SetActive(false);
		labelAntiqueExplain.transform.parent.gameObject.SetActive(true);
		mCurrentTab = BlackSmith_TabType.Antique;
		RefreshTab();
		Refresh();
		RefreshGain();
		ResetPanel();
	}

	//自动添加物品到转换器(低品质装备)
	public void AutoAdd(){
		// Walks the visible widgets in grid order (ascending quality), so the lowest qualities
		// fill first. Items already selected are kept, and it stops at the cap. Its button is
		// hidden on the antique tab.
		for(int i=0; i<itemNum; i++){
			if(mSelectList.Count >= MaxSelectNum)
				break;
			SpecialItem item = (SpecialItem)mItemList[i].mItem;
			if(item.Quality <= highQuality && 
				!mSelectList.Contains(mItemList[i]) && 
				item.GetEquipHeroId() == -1){
				mItemList[i].Select();
				mSelectList.Add(mItemList[i]);
			}
		}
		RefreshSelectNum ();
		RefreshGain();
	}

	/// <summary>
	/// ---分解---
	/// </summary>
	public void OnClickExplain(){
		// Counts selected items above highQuality; any such item opens a confirmation showing that
		// count, otherwise the request goes out directly.
		if(isWaitMsg)
			return;
		//未选择分解
		if(mSelectList.Count == 0){
			UIManager.Instance.PushPrompt(LanguageManager.GetValue("Blacksmith.Smelter_Notice_NothingSelected"));
			return;
		}
		int tmpCount = 0;
		for(int i=0; i<mSelectList.Count; i++){
			if(mSelectList[i].mItem.Quality > highQuality){
				tmpCount ++;
			}
		}
		if(tmpCount > 0){
			OpenExplainHighQualityConfirm(tmpCount);
		}else{
			ConfirmExplain (null);
		}
	}

	/// <summary>
	/// OK calls ConfirmExplain. Cancel has no callback, so the selection stays as it was.
	/// </summary>
	public void OpenExplainHighQualityConfirm(int arg){
		SecondConfirmData.ButtonData okButton = new SecondConfirmData.ButtonData(RESOURCE_TYPE.NONE, 
		                                                                         LanguageManager.GetValue("Common.Button_OK"), 0, ConfirmExplain, null);
		SecondConfirmData.ButtonData notButton = new SecondConfirmData.ButtonData(RESOURCE_TYPE.NONE,
		                                                                          LanguageManager.GetValue("Common.Button_Cancel"), 0, null, null);
		notButton.SetButtonSprite("com_BT_05_Up", "com_BT_05_Up", "com_BT_05_Up", "com_BT_05_Up");
		SecondConfirmData data = new SecondConfirmData(LanguageManager.GetValue("Blacksmith.ConfirmDecompose_Title"), string.Format(LanguageManager.GetValue("Blacksmith.ConfirmDecompose_Desc"), arg),
		                                               new SecondConfirmData.ButtonData[2] { okButton, notButton});
		UIManager.Instance.OpenSecondConfirmWindow(data, SHOW_EFFECT.NONE);
	}

	/// <summary>
	/// On the antique tab a full bag opens the bag-full window, sends no request and leaves
	/// isWaitMsg unchanged. The selection is not cleared here; it stays until Refresh runs, for
	/// example on an SM_ITEM_BAG message.
	/// </summary>
	public void ConfirmExplain(params object[] arg){
		//古董熔炉背包已满清仓
		if(mCurrentTab == BlackSmith_TabType.Antique){
			if(DataManager.Instance.data_itemBag.IsFull()){
				UIManager.Instance.OpenUIWindow(UITYPE.MAINBAGFULL, SHOW_EFFECT.NONE);
				return;
			}
		}
		QHList<int> sid = new QHList<int>();
		for(int i=0; i<mSelectList.Count; i++){
			SpecialItem item = (SpecialItem)mSelectList[i].mItem;
			sid.Add(item.sId);
		}
		isWaitMsg = true;
		//发送熔解消息
		GGameMsgProcess.Instance.RequestExplain(sid);
	}

	public void OnClickClose(){
		UIManager.Instance.CloseUIWindow (UITYPE.BLACKSMITHFURNACE);
	}

	/// <summary>
	/// Ignores other blacksmith actions. Any Decompose reply releases the wait flag, and a nonzero
	/// resultCode ends silently. On success the id/count pairs are copied into Int2 values, the
	/// sound plays and the result window opens.
	/// </summary>
	public void OnReceiveBlacksmithInfo(GTCPMessage msg){
		NSMBlacksmith netMsg = msg as NSMBlacksmith;
		if(netMsg.msg.action != Sm_Blacksmith.Action.Decompose){
			return;
		}
		isWaitMsg = false;
		//操作失败
		if(netMsg.msg.resultCode != 0){
			return;
		}
		QHList<Int2> itemList = new QHList<Int2>();
		for(int i=0;i<netMsg.msg.idAndCounts.Count; i++){
			Int2 item = new Int2(netMsg.msg.idAndCounts[i].itemId, netMsg.msg.idAndCounts[i].count);
			itemList.Add(item);
		}
		PlayFurnaceSound();
		OpenFurnaceItem(itemList);
	}

	//打开熔炉获得物品
	protected void OpenFurnaceItem(QHList<Int2> itemList){
		// Data is passed only when OpenUIWindow reports that the window opened.
		if(UIManager.Instance.OpenUIWindow(UITYPE.BLACKSMITHFURNACEITEM)){
			QHUI_BlackSmith_FurnaceItem script = UIManager.Instance.GetWindowScript<QHUI_BlackSmith_FurnaceItem>(UITYPE.BLACKSMITHFURNACEITEM);
			script.SetData(itemList);
		}
	}

	private void PlayFurnaceSound(){
		SoundManager.StaticPlaySE("Sound/SE/UISE_decompose");
	}

	//收到Item消息后刷新
	public void OnReceiveItemInfo(GTCPMessage msg){
		// Any bag update rebuilds the grid and discards the current selection.
		Refresh();
		RefreshGain();
	}
}
