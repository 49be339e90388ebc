/*
 * Lists the player's special items in a blacksmith bag window with two tabs, equipment and
 * antiques, and passes the chosen item to the show-item panel on mItemShow. Refresh sorts all bag
 * items with sortRule, filters them by tab and fills a pool of reused QHUI_Item rows. It then
 * calls RefreshSelect, which restores the selection by item id before falling back to an index.
 * mItemId and mSelectIndex are shared by the selection methods and must be cleared together
 * whenever the row they point at goes away. While enabled, the window listens for item-bag updates
 * and rebuilds the current tab on each add or sync.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using soldaNia.mProject.gameServer.protos;
using AlleFen;

/// <summary>
/// Rows past mCurrentItemCount stay in mItemList but are hidden, so every index lookup must be
/// checked against mCurrentItemCount rather than mItemList.Count.
/// </summary>
public class QHUI_BlacksmithBag : UIBase
{
    public UILabel[] labelTabNameList;
	public UISprite[] spriteTabBackList;
    public UILabel labelWash;
    public UILabel labelReinforce;
	public UILabel labelUpGrade;
    public UILabel labelRisesAstral;
    public UILabel labelAttrUp;
	public GameObject mGrid;
	public GameObject copyItem;
	public GameObject mItemShow;
    public UIScrollView scrollItemList;
    public UILabel labelNoItem;
	protected QHList<QHUI_Item> mItemList = new QHList<QHUI_Item>();
	private BlackSmith_TabType mCurrentTab;
	private int mItemId = -1;
	private int mSelectIndex = -1;
	private int mCurrentItemCount;
	private int mAntiqueMaxLevel;

    public override void OnStart()
    {
        // Label text is set only on the first start; later starts only reset the scroll bar and go
        // back to the equipment tab.
        if (!isUIInitialized)
        {
            mAntiqueMaxLevel = int.Parse(TableManager.Instance.TableItemBagConfig.GetElement(21).Config);
            RefreshLabel();
        }

        base.OnStart();
        UIScrollView scroll = mGrid.transform.parent.GetComponent<UIScrollView>();
        scroll.verticalScrollBar.value = 0;
        scroll.UpdatePosition();
        Refresh(BlackSmith_TabType.Equipment);
		RefreshTab();
    }

    public override void OnEnable()
    {
        // Registered here and removed in OnDisable, so bag messages only rebuild the list while
        // the window is active.
        GGameMsgProcess.Instance.AddMsgNotify(160, OnReceiveItemBagInfo);
        base.OnEnable();
    }
    public override void OnDisable()
    {
        GGameMsgProcess.Instance.DeleteMsgNotify(160, OnReceiveItemBagInfo);
        // Clears the highlight and stored id so that reopening the window does not restore an old
        // selection.
        if (mSelectIndex != -1)
        {
            mItemList[mSelectIndex].UnSelect();
            mSelectIndex = -1;
            mItemId = -1;
        }
        base.OnDisable(); 
    }
    

    public void RefreshLabel()
    {
        labelNoItem.text = LanguageManager.GetValue("Common.EmptyBag_Txt");
        labelWash.text = LanguageManager.GetValue("Common.Button_WashEquipment");
        labelReinforce.text = LanguageManager.GetValue("Common.Button_EnhanceEquipment");
        labelUpGrade.text = LanguageManager.GetValue("Common.Button_ComposeCimelia");
        labelRisesAstral.text = LanguageManager.GetValue("Common.Button_GetStarCimelia");
        labelAttrUp.text = LanguageManager.GetValue("Common.Attr_Preview");

		labelTabNameList[(int)BlackSmith_TabType.Equipment].text = LanguageManager.GetValue("Building.Blacksmith_Subtitle1");
		labelTabNameList[(int)BlackSmith_TabType.Antique].text = LanguageManager.GetValue("Building.Blacksmith_Subtitle2");
    }
	
	public void Refresh(BlackSmith_TabType type)
	{
		mCurrentTab = type;
        if (mCurrentTab == BlackSmith_TabType.Antique)
	    {
                labelWash.transform.parent.gameObject.SetActive(false);
                labelReinforce.transform.parent.gameObject.SetActive(false);
                labelRisesAstral.transform.parent.gameObject.SetActive(true);
                labelUpGrade.transform.parent.gameObject.SetActive(true);
	    }
	    else
        {
            labelWash.transform.parent.gameObject.SetActive(true);
            labelReinforce.transform.parent.gameObject.SetActive(true);
            labelRisesAstral.transform.parent.gameObject.SetActive(false);
            labelUpGrade.transform.parent.gameObject.SetActive(false);
	    }
		
		int count = 0;
		QHUI_Item item = null;
		
		// A fresh sorted copy is built on every refresh, so the row order can change after each
		// bag update; selection therefore follows mItemId rather than the row index.
		QHList<SpecialItem> sortList = new QHList<SpecialItem>(DataManager.Instance.data_itemBag.specialItemList.Values);
		sortList.Sort(sortRule);

		//新手保护
		if(!NewPlayerGuideManager.Instance.isFreeTime)
		{
			for(int i=0;i<sortList.Count;i++)
			{
				SpecialItem guideItem = sortList[i];
				// Moves the one matching item to the front and stores its id with no index, so
				// RefreshSelect finds and selects it by id after the rows are filled.
				if(guideItem.equipType == 5 
				   && guideItem.GetEquipHeroId() == 410024)
				{
					sortList.Remove(guideItem);
					sortList.Insert(0,guideItem);
					mItemId = guideItem.sId;
					mSelectIndex = -1;
					break;
				}
			}
		}

		int k = 0;
		SpecialItem sitem;
		while(k<sortList.Count)
		{
			sitem = sortList[k];
            // Antiques show only on the antique tab, and antiques whose item type is 9 are never
            // listed. Equipment shows only on its own tab. Items of any other table type pass both
            // checks and appear on either tab.
            if (sitem.mTableType == ITEM_TABLE_TYPE.ANTIQUE)
            {
                if (type != BlackSmith_TabType.Antique || sitem.mItemType == 9)
                {
                    k++;
                    continue;
                }
            }
            if (sitem.mTableType == ITEM_TABLE_TYPE.EQUIPMENT)
            {
                if (type != BlackSmith_TabType.Equipment)
                {
                    k++;
                    continue;
                }
            }

			item = GetItemScript(count);
            item.SetData(sitem);
			item.index = count;
			count++;
			k++;
			// Binding the click on each fill keeps a reused row pointing at itself with its new
			// index.
			item.SetEvent(gameObject,"OnClickItem",item);
		}
		
		mCurrentItemCount = count;
		// Pooled rows left over from a longer earlier list are hidden rather than destroyed.
		for(int i=count;i<mItemList.Count;i++)
		{
			QHUI_Item tempItem = mItemList[i];
			tempItem.gameObject.SetActive(false);
		}
		mGrid.GetComponent<QH_Grid>().SetPosition();
		RefreshSelect();
	}
	
	/// <summary>
	/// Comparison for Sort: items worn by a hero come before unworn ones (hero id -1). Worn items
	/// are grouped by hero, with the higher-level hero first; for example, levels 30 and 20 give 20
	/// - 30 = -10, so a sorts first. Ties fall to the lower hero tableID and then the lower
	/// equipType.
	/// </summary>
	private int sortRule(SpecialItem a,SpecialItem b)
	{
		int aWearHero = a.GetEquipHeroId();
		int bWearHero = b.GetEquipHeroId();
		if(aWearHero!=-1 && bWearHero ==-1)
		{
			return -1;
		}
		if(aWearHero ==-1 && bWearHero !=-1)
		{
			return 1;
		}
		if(aWearHero!=bWearHero)
		{
			SData_Hero a1 = DataManager.Instance.data_HeroTeam.mHasHeroList[aWearHero];
			SData_Hero b1 = DataManager.Instance.data_HeroTeam.mHasHeroList[bWearHero];
			if(a1.level!= b1.level)
			{
				return b1.level - a1.level;
			}
			if(b1.level!=a1.level)
			{
				return b1.level-a1.level;
			}
			if(a1.tableID!=b1.tableID)
			{
				return a1.tableID-b1.tableID;
			}
			return a.equipType-b.equipType;
		}
        else//同一英雄装备
		{
            // An antique of type 9 sorts after any item that is not such an antique. Otherwise the
            // lower Quality comes first, then the lower tableId.
            if (a.mTableType == ITEM_TABLE_TYPE.ANTIQUE)
            {
                QH_Data_ItemTemplate_Antique aitem = (QH_Data_ItemTemplate_Antique)a.mTableData;
                if (aitem._Type == 9 && !(b.mTableType == ITEM_TABLE_TYPE.ANTIQUE && ((QH_Data_ItemTemplate_Antique)b.mTableData)._Type == 9))
                {
                    return 1;
                }
            }
            if (b.mTableType == ITEM_TABLE_TYPE.ANTIQUE)
            {
                QH_Data_ItemTemplate_Antique bitem = (QH_Data_ItemTemplate_Antique)b.mTableData;
                if (bitem._Type == 9 && !(a.mTableType == ITEM_TABLE_TYPE.ANTIQUE && ((QH_Data_ItemTemplate_Antique)a.mTableData)._Type == 9))
                {
                    return -1;
                }
            }
			if(a.Quality!=b.Quality)
			{
				return a.Quality-b.Quality;
			}
			return a.tableId-b.tableId;
		}
	}
	
	/// <summary>
	/// Reuses the pooled row at this position if there is one, otherwise clones copyItem into the
	/// grid. Names are zero-padded to four digits, so position 3 becomes "Item_0003" and names keep
	/// row order when sorted as text.
	/// </summary>
	protected QHUI_Item GetItemScript(int count)
	{
		QHUI_Item script = null;
		if(count<mItemList.Count)
		{
			script = mItemList[count];
			script.gameObject.SetActive(true);
		}
		else
		{
			GameObject itemObject = Instantiate(copyItem) as GameObject;
			Common.AddChildToGameObject(mGrid.gameObject,itemObject);
			script = itemObject.GetComponent<QHUI_Item>();
			mItemList.Add(script);
		}
		
		script.gameObject.name = string.Format("Item_{0:d4}",count);
		
		return script;
	}
	
	private void OnClickItem(QHUI_Item item)
	{
		// In wash state, items of level 0 are rejected with a prompt and the current selection is
		// kept.
		if(mItemShow.GetComponent<QHUI_Blacksmith_ShowItem>().GetState() == BlackSmith_State.Wash)
		{
			SpecialItem sitem = (SpecialItem)item.mItem;
			if(sitem.GetItemLevel() == 0)
			{
				UIManager.Instance.PushPrompt(LanguageManager.GetValue("Common.UnableWash_Prompt"));
				return ;
			}
		}

		SelectItem(item.index,true);
	}
	
	/// <summary>
	/// Index -1 clears the selection and empties the show panel. A click on the row that is already
	/// selected is ignored, but refresh calls pass isClickItem false and re-send the data. An index
	/// at or past mCurrentItemCount also clears everything, which is what happens when
	/// SelectItem(0) is called on an empty list.
	/// </summary>
	private void SelectItem(int index,bool isClickItem = false)
	{
		if(index == -1)
		{
			if(mSelectIndex!=-1)
			{
				mItemList[mSelectIndex].UnSelect();
				mSelectIndex = -1;
				mItemId = -1;
			}
			mItemShow.GetComponent<QHUI_Blacksmith_ShowItem>().SetData(null);
			return ;
		}
		
		if(mSelectIndex == index && isClickItem)
		{
			return ;
		}
		
		if(mSelectIndex!=-1)
		{
			mItemList[mSelectIndex].UnSelect();
		}
		
		if(index >= mCurrentItemCount)
		{	
			mSelectIndex = -1;
			mItemId = -1;
			mItemShow.GetComponent<QHUI_Blacksmith_ShowItem>().SetData(null);
			return ;
		}
		
		mItemList[index].Select();
		ItemBase item = mItemList[index].mItem;
		mSelectIndex = index;
		SpecialItem sitem = (SpecialItem)item;
		mItemId = sitem.sId;
		mItemShow.GetComponent<QHUI_Blacksmith_ShowItem>().SetData(mItemList[index].mItem);
	}
	
	/// <summary>
	/// Tries three things in order: the row holding the stored mItemId, then the previous index if
	/// it is still in range, then row 0. With no rows, the last step ends up clearing the show
	/// panel.
	/// </summary>
	private void RefreshSelect()
	{
		if(mCurrentItemCount == 0)
		{
			mSelectIndex = -1;
			mItemId = -1;
        	labelNoItem.gameObject.SetActive(true);
		}
		else
		{
        	labelNoItem.gameObject.SetActive(false);
		}
		
		if(mItemId!=-1)
		{
			SpecialItem sitem = null;
			for(int i=0;i<mCurrentItemCount;i++)
			{
				if(mItemList[i].mItem.mType == ITEM_TYPE.SPECIAL_ITEM)
				{
					sitem = (SpecialItem)mItemList[i].mItem;
					if(mItemId == sitem.sId)
					{
						SelectItem(i);
						return ;
					}
				}
			}
		}
		
		if(mSelectIndex!=-1 && mSelectIndex<mCurrentItemCount)
		{
			SelectItem(mSelectIndex);
			return ;
		}
		
		SelectItem(0);
		return ;
	}
	
	public void RefreshTab()
	{
        // The active tab is shifted to x 28 and drawn above the others at depth 5. Inactive tabs
        // sit at x 16 with depth -1 and a muted label color. MakePixelPerfect then resizes each
        // sprite to its new image.
        for (int i = 0; i < spriteTabBackList.Length; i++)
        {
            if (i == (int)mCurrentTab)
            {
                Vector3 pos = spriteTabBackList[i].transform.localPosition;
                pos.x = 28f;
				spriteTabBackList[i].transform.localPosition = pos;
				spriteTabBackList[i].spriteName = "com_BT_08_Up";
                labelTabNameList[i].color = Color.white;
				spriteTabBackList[i].depth = 5;
            }
            else
            {
                Vector3 pos = spriteTabBackList[i].transform.localPosition;
                pos.x = 16f;
				spriteTabBackList[i].transform.localPosition = pos;
				spriteTabBackList[i].spriteName = "com_BT_07_Up";
                labelTabNameList[i].color = new Color32(156, 133, 108, 255);
				spriteTabBackList[i].depth = -1;
            }
            spriteTabBackList[i].MakePixelPerfect();
        }
	}

    public void ResetPanelPosition()
    {
        // Moving by minus the scroll view's local y brings it back to y 0, scrolling the list to
        // its top.
        mGrid.transform.parent.GetComponent<UIScrollView>().MoveRelative(new Vector3(0, -mGrid.transform.parent.localPosition.y,0));
        mGrid.transform.parent.GetComponent<UIScrollView>().UpdatePosition();
    }

	private void OnClickEquipTab()
	{
		if(mCurrentTab == BlackSmith_TabType.Equipment)
		{
			return ;
		}
		// Tab changes are refused while the show panel is animating, because SetState would change
		// its mode mid-tween.
		if(mItemShow.GetComponent<QHUI_Blacksmith_ShowItem>().isTweening)
		{
			return ;
		}
		mItemShow.GetComponent<QHUI_Blacksmith_ShowItem>().SetState(BlackSmith_State.Reinforce);
        // Only the index is cleared; mItemId is kept, so RefreshSelect can still pick the same
        // item if it appears on the new tab. The explicit SelectItem(0) that follows then forces
        // the first row anyway.
        if (mSelectIndex != -1)
        {
            mItemList[mSelectIndex].UnSelect();
            mSelectIndex = -1;
        }
        Refresh(BlackSmith_TabType.Equipment);
        scrollItemList.UpdateScrollbars();
        if (mCurrentItemCount > 0)
        {
            SelectItem(0);
        }
        ResetPanelPosition();
		RefreshTab();
	}
	
	private void OnClickAntiqueTab()
	{
		if(mCurrentTab == BlackSmith_TabType.Antique)
		{
			return ;
		}
		if(mItemShow.GetComponent<QHUI_Blacksmith_ShowItem>().isTweening)
		{
			return ;
		}
		mItemShow.GetComponent<QHUI_Blacksmith_ShowItem>().SetState(BlackSmith_State.Merge);

		// The guide trigger fires before the list is rebuilt for the antique tab.
		if(NewPlayerGuideManager.Instance.isGuideOpen)
		{
			NotifyManager.instance.OnTrigger(NOTIYFY_TYPE.OnTrigerNerPlayerEvent,PlayerGuideType.BlackSmith_AntiqueTab);
		}
		
        if (mSelectIndex != -1)
        {
            mItemList[mSelectIndex].UnSelect();
            mSelectIndex = -1;
        }
		Refresh(BlackSmith_TabType.Antique);
        scrollItemList.UpdateScrollbars();
        if (mCurrentItemCount > 0)
        {
            SelectItem(0);
        }
        ResetPanelPosition();
		RefreshTab();
	}
	
	public void OnClickClose()
	{
        UIManager.Instance.CloseUIWindow(UITYPE.BLACKSMITHBAG);
	}
	
	public void OnReceiveItemBagInfo (GTCPMessage msg)
	{
		NSMItemBag mItemBagInfo = msg as NSMItemBag;
		
        // Partial sync, partial delete and add each rebuild the current tab; any other bag action
        // leaves the list unchanged.
        if (mItemBagInfo.msg.action == Sm_ItemBag.Action.SYNC_PART)
        {
            Refresh(mCurrentTab);
        }
		
        if (mItemBagInfo.msg.action == Sm_ItemBag.Action.SYNC_PART_DELETE)
        {
            Refresh(mCurrentTab);
        }
		
        if (mItemBagInfo.msg.action == Sm_ItemBag.Action.ADD)
        {
            Refresh(mCurrentTab);
        }
	}
}
