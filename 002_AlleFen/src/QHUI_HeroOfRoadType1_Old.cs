/*
 * Hero-road chapter panel where choosing a difficulty previews its rewards instead of starting at
 * once. SetUIData loads the chapter row and builds the difficulty buttons; clicking an unlocked
 * one marks it selected and fills a second grid with the item ids dropped at that difficulty.
 * Starting needs a selected difficulty in curHardIndex, enough energy and bag space, and then
 * opens hero selection with the chapter id and difficulty. Energy refresh events recolor the cost
 * label while the panel is enabled.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using soldaNia.mProject.gameServer.protos;
using AlleFen;

public class QHUI_HeroOfRoadType1_Old : UIBase
{
	public UILabel energyLabel;
	public UILabel dropTitleLabel;
	public UILabel hintLabel;
	public QH_Grid grid1;
	public QH_Grid grid2;
	public GameObject hardLevelItemObj;
	public GameObject uiItemObj;
	
	private QH_Data_HeroOfRoad_Content tableData;
	private Sm_HeroOfRoad_ChapterInfo chapterInfo;
	private int costEnergy;
	/// <summary>
	/// 0 means no difficulty is selected; difficulty numbers start at 1 because they index lists at
	/// number - 1.
	/// </summary>
	private int curHardIndex;//选中的难度
	private int funcId;
	
	private QHDictionary<int,QHUI_HeroOfRoadDetail_HardItem> OpenItemList = new QHDictionary<int, QHUI_HeroOfRoadDetail_HardItem>();
	
	public void SetUIData(int id)
	{
		funcId = id;
		if(TableManager.Instance.TableHeroOfRoad_Content.Contains(funcId) == false)
			return;
		tableData = TableManager.Instance.TableHeroOfRoad_Content.GetElement(id);
		costEnergy = tableData.Energy;
		energyLabel.text = costEnergy.ToString();
		hintLabel.text=LanguageManager.GetValue(tableData.hint);
		ChangeColor();
		InitHardLevel();
	}
	void ChangeColor()
	{
		if(IsNotEnoughEnergy())
			energyLabel.color = Color .red;
		else
			energyLabel.color = new Color(1,1,0.8f);
	}
	void InitHardLevel()
	{
		int mLevel = DataManager.Instance.data_player.level;
		List<GameObject> list = Common.GetCanUseItemList(grid1.gameObject);
		OpenItemList.Clear();
		// field1 is the 1-based difficulty number used as the dictionary key and list index, and
		// field2 is the required player level; an entry above the player's level gets the closed
		// background and is locked.
		for(int i = 0;i < tableData.Level_limit.Count;i++)
		{
			Int2 limitHard = tableData.Level_limit[i];
			QHUI_HeroOfRoadDetail_HardItem item = Common.GetNewItemObj<QHUI_HeroOfRoadDetail_HardItem>(list,grid1.gameObject,hardLevelItemObj);
			item.gameObject.name = string.Format("Item{0:D4}",limitHard.field1);
			if(limitHard.field2 <= mLevel)
			{
				item.SetData(tableData.openBgList[limitHard.field1 - 1],limitHard,false,tableData.HardDes[limitHard.field1 - 1]);
			}
			else
			{
				item.SetData(tableData.closeBgList[limitHard.field1 - 1],limitHard,true,tableData.HardDes[limitHard.field1 - 1]);
			}
			item.SetEvent(this.gameObject,"OnClickItem",limitHard.field1);
			OpenItemList.Add(limitHard.field1,item);
		}
		Common.UnActiveUnuseItem(list);
		grid1.SetPosition();
		grid1.parent.GetComponent<UIScrollView>().horizontalScrollBar.value = 0f;
		// Selects the first listed difficulty so the drop list is filled on open; if that
		// difficulty is locked nothing is selected, curHardIndex is 0 and the drop list is emptied.
		// An empty Level_limit throws here.
		curHardIndex = 0;
		OnClickItem(tableData.Level_limit[0].field1);
		if(curHardIndex == 0)
			InitDrop(new List<Int3>(),new List<Int2>());
	}
	public void OnClickItem(int index)
	{
		if(OpenItemList.ContainsKey(index) == false)
			return;
		if(OpenItemList[index].isLock == false)
		{
			curHardIndex = index;
			// A click here only highlights the item and refreshes the drops; the fight starts from
			// OnClickStartBtn.
			SetSelectState(index);
			SetDropList(index);
		}
	}
	void SetDropList(int index)
	{
		// Difficulty n maps to Hard_Level[n - 1], the drop-table row id, and dropTitle uses the
		// same offset, so both lists must follow Level_limit's numbering.
		int hardId = tableData.Hard_Level[index - 1];
		QH_Data_HardLevelDropGoods tableLevel = TableManager.Instance.TableHardLevelDropGoods.GetElement(hardId);
		dropTitleLabel.text = LanguageManager.GetValue(tableData.dropTitle[index - 1]);
		List<Int3> list1 = tableLevel.Random_drop_goods;//系数类掉落
		List<Int2> list2 = tableLevel.Drop_goods;		//固定掉落
		InitDrop(list1,list2);
	}
	void InitDrop(List<Int3> dataList1,List<Int2> dataList2)
	{
		// Fixed drops are collected first, then random ones, keeping only the first occurrence of
		// each item id. Example: fixed ids 101, 102 and random ids 102, 205 give 101, 102, 205.
		List<int> tempIdList = new List<int>();
		for(int i = 0;i < dataList2.Count;i++)
		{
			Int2 temp = dataList2[i];
			if(IsContainId(tempIdList,temp.field1) == false)
				tempIdList.Add(temp.field1);
		}
		
		for(int i = 0;i < dataList1.Count;i++)
		{
			Int3 temp = dataList1[i];
			if(IsContainId(tempIdList,temp.field1) == false)
				tempIdList.Add(temp.field1);
		}
		List<GameObject> list = Common.GetCanUseItemList(grid2.gameObject);
		for(int i = 0;i < tempIdList.Count;i++)
		{
			int dataid = tempIdList[i];
			QHUI_Item uiItem = Common.GetNewItemObj<QHUI_Item>(list,grid2.gameObject,uiItemObj);
			// Names follow the position in the merged list, not the item id, so Item0000 is the
			// first merged id.
			uiItem.gameObject.name = string.Format("Item{0:D4}",i);
			ItemBase item = new ItemBase (dataid);
			// Each cell passes its own GameObject, and OpenTips reads the item back from that
			// cell's QHUI_Item.
			uiItem.SetEvent(this.gameObject,"OpenTips",uiItem.gameObject);
			uiItem.SetData (item);
		}
		Common.UnActiveUnuseItem(list);
		grid2.SetPosition();
	}
	/// <summary>
	/// Linear search, so the merge in InitDrop grows quadratically with the number of drops.
	/// </summary>
	private bool IsContainId(List<int> list,int id)
	{
		for(int i = 0;i < list.Count;i++)
		{
			int tempId = list[i];
			if(tempId == id)
				return true;
		}
		return false;
	}
	private void OpenTips(GameObject obj)
	{
		ItemBase itemBase = obj.GetComponent<QHUI_Item> ().mItem;
		// The tip is placed using the cell's world position and its widget size.
		Common.StartCoroutine (GameCommon.PushTips (itemBase, obj.transform.position, obj.GetComponent<UIWidget> ().localSize));
	}
	void SetSelectState(int index)
	{
		for(int i = 0;i < OpenItemList.keyList.Count;i++)
		{
			int curIndex = OpenItemList.keyList[i];
			if(curIndex == index)
			{
				OpenItemList[curIndex].SetSelectState(true);
			}
			else
			{
				OpenItemList[curIndex].SetSelectState(false);
			}
		}
	}
	bool IsNotEnoughEnergy()
	{
		int energy = (int)DataManager.Instance.data_playerResource.GetResourceNum(PlayerResourceType.Energy);
		if(energy < costEnergy)
			return true;
		return false;
	}
	public void OnClickStartBtn()
	{
		// Stops both when the first difficulty was locked on open and when no unlocked difficulty
		// has been clicked since.
		if(curHardIndex == 0)
			return;
		if(IsNotEnoughEnergy())
		{
			GameCommon.PushPromptEnergyBuy();
			return;
		}
		if(GameCommon.IsItemBagCellEnough() == false)
			return;
		if (UIManager.Instance.OpenUIWindow (UITYPE.PVE_SELECTHERO)) 
		{
			QHUI_Pve_SelectHero script;
			script = UIManager.Instance.GetWindowScript<QHUI_Pve_SelectHero>(UITYPE.PVE_SELECTHERO);
			script.SetHeroOfRoadData(funcId,curHardIndex);
		}
	}
	
	public void OnCloseBtnClick()
	{
		UIManager.Instance.CloseUIWindow(UITYPE.HEROOFROADTYPE1);
	}
	
	public override void OnEnable ()
	{
		EventManager.Instance.OnRefreshEnergy += ChangeColor;
	}
	public override void OnDisable ()
	{
		EventManager.Instance.OnRefreshEnergy -= ChangeColor;
	}
}
