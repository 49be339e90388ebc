/*
 * Hero-road chapter panel that also lists recommended heroes for the current server weekday.
 * SetUIData loads the chapter row, shows the cost and hint, builds the difficulty buttons and then
 * the hero-head grid. Clicking an unlocked difficulty stores it and calls OnStartFight right away,
 * which checks energy and bag space before opening hero selection with the chapter id and
 * difficulty. While the panel is enabled, energy refresh events recolor the cost label.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using soldaNia.mProject.gameServer.protos;
using AlleFen;

public class QHUI_HeroOfRoadType2 : UIBase
{
	public UILabel costEnergyLabel;
	public UILabel dropTitleLabel;
	public UILabel hintLabel;
	public QH_Grid grid1;
	public QH_Grid grid2;
	public GameObject hardLevelItemObj;
	public GameObject heroItemObj;
	public UILabel energyLabel;
	
	private QH_Data_HeroOfRoad_Content tableData;
	private int costEnergy;
	private int curHardIndex;//选中的难度
	private int funcId;
	
	private QHDictionary<int,QHUI_HeroOfRoadDetail_HardItem> OpenItemList = new QHDictionary<int, QHUI_HeroOfRoadDetail_HardItem>();
	
	public void SetUIData(int id)
	{
		funcId = id;
		// An id missing from the table returns before any label or grid is touched, so the
		// previous content stays.
		if(TableManager.Instance.TableHeroOfRoad_Content.Contains(funcId) == false)
			return;
		tableData = TableManager.Instance.TableHeroOfRoad_Content.GetElement(id);
		costEnergy = tableData.Energy;
		costEnergyLabel.text = costEnergy.ToString();
		energyLabel.text = LanguageManager.GetValue("HeroOfLoad.ActivityCost");
		hintLabel.text=LanguageManager.GetValue(tableData.hint);
		ChangeColor();
		InitHardLevel();
		InitHeroList();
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
		List<GameObject> list = Common.GetCanUseItemList(grid1.gameObject);
		OpenItemList.Clear();
		// Each Level_limit pair gives the 1-based difficulty number in field1, which indexes the
		// background and description lists at field1 - 1, and the required player level in field2.
		// For example, (1, 10) is unlocked for a level-10 player and uses openBgList[0].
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
			// The handler is passed by name as a string, so the method must keep the name
			// OnClickItem; the compiler will not flag a rename.
			item.SetEvent(this.gameObject,"OnClickItem",limitHard.field1);
			OpenItemList.Add(limitHard.field1,item);
		}
		Common.UnActiveUnuseItem(list);
		grid1.SetPosition();
		grid1.parent.GetComponent<UIScrollView>().horizontalScrollBar.value = 0f;
	}
	
	void OnClickItem(int index)
	{
		if(OpenItemList.ContainsKey(index) == false)
			return;
		if(OpenItemList[index].isLock == false)
		{
			// curHardIndex is written first because OnStartFight forwards it to hero selection.
			curHardIndex = index;
			OnStartFight();
		}
	}
	
	private void InitHeroList()
	{
		dropTitleLabel.text = LanguageManager.GetValue("HeroOfLoad_RecommendHero");
		List<GameObject> list = Common.GetCanUseItemList(grid2.gameObject);
		// Ids missing from TableHeroBase are skipped, so the grid can hold fewer heads than the
		// config lists.
		List<int> tempRecoHeroList = GetHeroList();
		for(int i = 0;i < tempRecoHeroList.Count;i++)
		{
			int heroId = tempRecoHeroList[i];
			if(TableManager.Instance.TableHeroBase.Contains(heroId) == false)
				continue;
			QH_Data_HeroBase heroInfo = TableManager.Instance.TableHeroBase.GetElement(heroId);
			// A fresh SData_Hero gets only the table id and the table's initial class level and is
			// shown in Simple mode at 1.2 times scale.
			SData_Hero hero = new SData_Hero ();
			hero.tableID = heroInfo.Id;
			hero.classLevel = heroInfo.InitClassLevel;
			QHUI_HeroHead headItem = Common.GetNewItemObj<QHUI_HeroHead>(list,grid2.gameObject,heroItemObj);
			headItem.transform.localScale = Vector3.one * 1.2f;
			headItem.SetData(hero,UI_HeroHead_Type.Simple);
		}
		Common.UnActiveUnuseItem(list);
		grid2.SetPosition();
	}
	private List<int> GetHeroList()
	{
		// Server time is used, so the weekday follows the server clock rather than the device
		// clock.
		DateTime timeNow = TimeUtils.GetServerDateTime ();
		List<int> tempList = new List<int> ();
		// DayOfWeek numbers Sunday as 0, so each day is mapped explicitly to config keys 1 to 7
		// from Monday to Sunday; Sunday, for example, reads key 7. All seven days are covered, so
		// the empty default list is always replaced.
		switch(timeNow.DayOfWeek)
		{
		case DayOfWeek.Monday:
			tempList = ConfigLoaderUtils.Parse<List<int>,int>(TableManager.Instance.TableHeroOfRoadConfig ,1);
			break;
		case DayOfWeek.Tuesday:
			tempList = ConfigLoaderUtils.Parse<List<int>,int>(TableManager.Instance.TableHeroOfRoadConfig ,2);
			break;
		case DayOfWeek.Wednesday:
			tempList = ConfigLoaderUtils.Parse<List<int>,int>(TableManager.Instance.TableHeroOfRoadConfig ,3);
			break;
		case DayOfWeek.Thursday:
			tempList = ConfigLoaderUtils.Parse<List<int>,int>(TableManager.Instance.TableHeroOfRoadConfig ,4);
			break;
		case DayOfWeek.Friday:
			tempList = ConfigLoaderUtils.Parse<List<int>,int>(TableManager.Instance.TableHeroOfRoadConfig ,5);
			break;
		case DayOfWeek.Saturday:
			tempList = ConfigLoaderUtils.Parse<List<int>,int>(TableManager.Instance.TableHeroOfRoadConfig ,6);
			break;
		case DayOfWeek.Sunday:
			tempList = ConfigLoaderUtils.Parse<List<int>,int>(TableManager.Instance.TableHeroOfRoadConfig ,7);
			break;
		}
		return tempList;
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
		// Without enough energy, the method returns after GameCommon.PushPromptEnergyBuy; if the
		// bag check fails, it returns without opening hero selection.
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
		UIManager.Instance.CloseUIWindow(UITYPE.HEROOFROADTYPE2);
	}
	
	public override void OnEnable ()
	{
		// Paired with the removal in OnDisable, so each enabled period leaves one ChangeColor
		// handler.
		EventManager.Instance.OnRefreshEnergy += ChangeColor;
	}
	public override void OnDisable ()
	{
		EventManager.Instance.OnRefreshEnergy -= ChangeColor;
	}
}
