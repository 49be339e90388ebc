/*
 * Shows the entry panel for one hero-road chapter. SetUIData looks up the chapter row by id, fills
 * in the energy cost and a hint that carries the chapter's localized country name, then builds one
 * button per difficulty. Clicking an unlocked difficulty records it and goes straight to
 * OnStartFight, which checks energy and bag space before opening hero selection with the chapter
 * id and difficulty. While the panel is enabled, energy refresh events recolor the cost label.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using soldaNia.mProject.gameServer.protos;
using AlleFen;

public class QHUI_HeroOfRoadType1 : UIBase
{
	public UILabel costEnergyLabel;
	public UILabel hintLabel;
	public QH_Grid grid;
	public GameObject hardLevelItemObj;
	public UILabel energyLabel;
	
	private QH_Data_HeroOfRoad_Content tableData;
	private int costEnergy;
	private int curHardIndex;//选中的难度
	private int funcId;
	
	private QHDictionary<int,QHUI_HeroOfRoadDetail_HardItem> OpenItemList = new QHDictionary<int, QHUI_HeroOfRoadDetail_HardItem>();
	
	public void SetUIData(int id)
	{
		funcId = id;
		// funcId is stored before the check, so an unknown id leaves the earlier tableData and
		// labels untouched.
		if(TableManager.Instance.TableHeroOfRoad_Content.Contains(funcId) == false)
			return;
		tableData = TableManager.Instance.TableHeroOfRoad_Content.GetElement(id);
		costEnergy = tableData.Energy;
		costEnergyLabel.text = costEnergy.ToString();
		energyLabel.text = LanguageManager.GetValue("HeroOfLoad.ActivityCost");
		int countryNum = (int)DataManager.Instance.data_HeroOfRoad.chapterInfoDics[funcId].country;
		string countryStr = string.Empty;
		// A country outside the three cases leaves countryStr empty, so the hint's placeholder is
		// filled with nothing.
		switch(countryNum)
		{
		case (int)Sm_HeroOfRoad_ChapterInfo.Country.WEI:
			countryStr = LanguageManager.GetValue("CountryBattle_Wei");
			break;
		case (int)Sm_HeroOfRoad_ChapterInfo.Country.SHU:
			countryStr = LanguageManager.GetValue("CountryBattle_Shu");
			break;
		case (int)Sm_HeroOfRoad_ChapterInfo.Country.WU:
			countryStr = LanguageManager.GetValue("CountryBattle_Wu");
			break;
		}
		hintLabel.text = string.Format(LanguageManager.GetValue(tableData.hint),countryStr);
		ChangeColor();
		InitHardLevel();
	}
	void ChangeColor()
	{
		if(IsNotEnoughEnergy())
			costEnergyLabel.color = Color .red;
		else
			costEnergyLabel.color = new Color(1,1,0.8f);
	}
	void InitHardLevel()
	{
		int mLevel = DataManager.Instance.data_player.level;
		List<GameObject> list = Common.GetCanUseItemList(grid.gameObject);
		OpenItemList.Clear();
		// Each Level_limit pair holds the 1-based difficulty number in field1, which indexes
		// openBgList, closeBgList and HardDes at field1 - 1, and the required player level in
		// field2. For example, (2, 30) for a level-25 player is locked and uses closeBgList[1].
		for(int i = 0;i < tableData.Level_limit.Count;i++)
		{
			Int2 limitHard = tableData.Level_limit[i];
			QHUI_HeroOfRoadDetail_HardItem item = Common.GetNewItemObj<QHUI_HeroOfRoadDetail_HardItem>(list,grid.gameObject,hardLevelItemObj);
			// D4 zero-pads the difficulty number, so 3 becomes Item0003 and the names compare in
			// the same order as the numbers.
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
		// Entries still left in list after the loop were not used for any difficulty and go to
		// UnActiveUnuseItem.
		Common.UnActiveUnuseItem(list);
		grid.SetPosition();
		grid.parent.GetComponent<UIScrollView>().horizontalScrollBar.value = 0f;
	}
	public void OnClickItem(int index)
	{
		if(OpenItemList.ContainsKey(index) == false)
			return;
		if(OpenItemList[index].isLock == false)
		{
			// curHardIndex must be written before OnStartFight, which forwards it to hero
			// selection; locked or unknown indexes change nothing.
			curHardIndex = index;
			OnStartFight();
		}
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
	public void OnStartFight()
	{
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
		// Each enable adds ChangeColor once and each disable removes it, so handlers do not pile
		// up across show/hide cycles.
		EventManager.Instance.OnRefreshEnergy += ChangeColor;
	}
	public override void OnDisable ()
	{
		EventManager.Instance.OnRefreshEnergy -= ChangeColor;
	}
}
