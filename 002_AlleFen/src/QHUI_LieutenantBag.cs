/*
 * Lists every lieutenant the player holds, highest quality and level first, and shows details for
 * one selected row. RefreshItemList fills pooled rows and toggles the empty-state label.
 * RefreshSelect then restores the selection by sId, falling back to the first row. OnClickLevelUp
 * opens the upgrade window for the shown item. While enabled, bag changes (160) and successful
 * upgrades (571) rebuild the list.
 */
using UnityEngine;
using AlleFen;
using soldaNia.mProject.gameServer.protos;

public class QHUI_LieutenantBag : UIBase 
{
	#region inspCtor
	public UILabel labelLevelUp;
	public GameObject copyItem;
	public QH_Grid mGrid;
	public GameObject currentItem;
	public UILabel labelSimpleInfo;
	public UILabel labelItemName;
	public UILabel labelItemDesc;
	public UILabel labelAttr;
	public UILabel labelNoItem;
	public GameObject selectForm;
	#endregion

	#region Property
	/// <summary>
	/// Selected item's sId, with -1 meaning none. It survives list rebuilds so the same item stays
	/// selected, and is reset on disable.
	/// </summary>
	public int currentSelectItemId = -1;
	public QHList<QHUI_Item> itemList = new QHList<QHUI_Item>();
	#endregion

	#region Method
	public override void OnStart ()
	{
		isUIInitialized = true;
	}

	/// <summary>
	/// Text and list setup is skipped until OnStart has set isUIInitialized. Subscribing happens
	/// regardless.
	/// </summary>
	public override void OnEnable ()
	{
		if(isUIInitialized)
		{
			labelLevelUp.text = LanguageManager.GetValue("Hero.Helper_Upgrade");
			labelNoItem.text = LanguageManager.GetValue ("HeroList.Subtitle_HelperDesc");
			RefreshItemList();
			ResetPanel ();
		}
		GGameMsgProcess.Instance.AddMsgNotify (160, OnReceiveItemInfo);
		GGameMsgProcess.Instance.AddMsgNotify (571, OnReceiveLieutenantInfo);
	}

	void OnDisable()
	{
		GGameMsgProcess.Instance.DeleteMsgNotify (160, OnReceiveItemInfo);
		GGameMsgProcess.Instance.DeleteMsgNotify (571, OnReceiveLieutenantInfo);
		currentSelectItemId = -1;
	}

	public void RefreshItemList()
	{
		QHDictionary<int, SpecialItem> specialItemList = DataManager.Instance.data_itemBag.specialItemNotInBagList;
		specialItemList.SortByValue(CompareRule);
		int index = 0;
		for(int i = 0; i < specialItemList.Count; ++i)
		{
			SpecialItem item = specialItemList[specialItemList.keyList[i]];
			if(item.mTableType != ITEM_TABLE_TYPE.Lieutenant)
				continue;

			QHUI_Item lieutenanItem = GetItemScript(index);
			index++;
			lieutenanItem.SetData(item);
		}
		// With no lieutenants, the empty label shows and the highlight frame is hidden.
		if(index == 0)
		{
			labelNoItem.gameObject.SetActive(true);
			selectForm.SetActive(false);
		}
		else
		{
			labelNoItem.gameObject.SetActive(false);
			selectForm.SetActive(true);
		}
		for(int i = index; i < itemList.Count; ++i)
		{
			itemList[i].gameObject.SetActive(false);
		}

		mGrid.SetPosition();

		RefreshSelect();
	}

	/// <summary>
	/// Descending by quality, then level, then ascending tableId. This is the reverse of the
	/// upgrade window's order for quality and level.
	/// </summary>
	int CompareRule(SpecialItem a, SpecialItem b)
	{
		if(a.Quality != b.Quality)
			return b.Quality - a.Quality;
		int a1 = a.GetItemLevel();
		int b1 = b.GetItemLevel();
		if(a1 != b1)
			return b1 - a1;

		return a.tableId - b.tableId;
	}

	QHUI_Item GetItemScript(int index)
	{
		QHUI_Item item = null;

		if(index < itemList.Count)
		{
			item = (QHUI_Item)itemList[index];
			item.gameObject.SetActive(true);
		}
		else
		{
			GameObject itemObj = Instantiate(copyItem) as GameObject;
			item = itemObj.GetComponent <QHUI_Item > ();
			item.SetEvent(gameObject, "OnClickItem", item);
			itemObj.name = "item" + index.ToString().PadLeft(4, '0');

			itemList.Add(item);
			Common.AddChildToGameObject(mGrid.gameObject, itemObj);
		}
		return item;
	}

	/// <summary>
	/// With no selection it takes the first visible row, or clears the panel when none is visible.
	/// Otherwise it searches the visible rows for the stored sId. If that item is gone, it resets
	/// to -1 and recurses once into the first branch, so the recursion is at most two deep.
	/// </summary>
	void RefreshSelect()
	{
		if(currentSelectItemId == -1)
		{
			if(itemList.Count == 0 || !itemList[0].gameObject.activeSelf)
			{
				SelectItem(null);
				return ;
			}
			SpecialItem mData = (SpecialItem)itemList[0].mItem;
			currentSelectItemId = mData.sId;
			SelectItem(itemList[0]);
		}
		else
		{
			for(int i = 0; i < itemList.Count; ++i)
			{
				if(!itemList[i].gameObject.activeSelf)
					break;
				SpecialItem mData = (SpecialItem)itemList[i].mItem;
				if(mData.sId == currentSelectItemId)
				{
					SelectItem(itemList[i]);
					return ;
				}
			}
			currentSelectItemId = -1;
			RefreshSelect();
		}
	}

	public void OnClickItem(QHUI_Item item)
	{
		if(item != null)
			SelectItem(item);
	}

	/// <summary>
	/// A null row, empty row or non-lieutenant row clears the detail panel, hides the level-up
	/// button's parent and drops the selection.
	/// </summary>
	void SelectItem(QHUI_Item item)
	{
		if(item == null || item.mItem == null || item.mItem.mTableType != ITEM_TABLE_TYPE.Lieutenant)
		{
			currentSelectItemId = -1;
			currentItem.SetActive(false);
			labelSimpleInfo.text = string.Empty;
			labelItemName.text = string.Empty;
			labelItemDesc.text = string.Empty;
			labelAttr.text = string.Empty;
			labelLevelUp.transform.parent.gameObject.SetActive(false);
		}
		else
		{
			// The single selectForm highlight is reparented under the chosen row, moving it off
			// the previous one.
			Common.AddChildToGameObject(item.gameObject, selectForm);
			currentItem.SetActive(true);
			labelLevelUp.transform.parent.gameObject.SetActive(true);
			SpecialItem specialItem = (SpecialItem)item.mItem;
			currentItem.GetComponent<QHUI_Item>().SetData(specialItem, ItemUI_Type.Type_Simple);
			labelItemName.text = LanguageManager.GetValue(specialItem.Name);

			QH_Data_ItemTemplate_Lieutenant data = (QH_Data_ItemTemplate_Lieutenant)specialItem.mTableData;
			labelSimpleInfo.text = LanguageManager.GetValue("Hero.Helper_Occupation") + GameCommon.GetLieutenantLanguage(data.Profession) + "\n";
			int level = specialItem.GetItemLevel();
			labelSimpleInfo.text += string.Format(LanguageManager.GetValue("Hero.Helper_Level"), level);
            
			labelItemDesc.text = LanguageManager.GetValue(specialItem.Descripe);
            
			// Same first-attribute formula as the upgrade window: base + (level - 1) × increment.
			Int2 attr = new Int2(data.BaseAttrs[0].field1, data.BaseAttrs[0].field2);
			attr.field2 += (level - 1) * data.UpgradeAttrIncrementsPerLevel[0].field2;
			labelAttr.text = GameCommon.GetAttrName(attr.field1) + ":" + GameCommon.GetAttrValueStr(attr);

			currentSelectItemId = specialItem.sId;
		}
	}

	void ResetPanel()
	{
		UIScrollView mScrollView = this.mGrid.transform.parent.GetComponent<UIScrollView > ();
		mScrollView.verticalScrollBar.value = 0;
		mScrollView.UpdatePosition ();
	}

	/// <summary>
	/// Takes the item from the detail widget rather than the list, so it upgrades exactly what the
	/// panel shows.
	/// </summary>
	public void OnClickLevelUp()
	{
		if(currentSelectItemId == -1) 
			return ;
		ItemBase item = currentItem.GetComponent<QHUI_Item>().mItem;
		if(item == null || item.mTableType != ITEM_TABLE_TYPE.Lieutenant)
			return ;

		if(UIManager.Instance.OpenUIWindow(UITYPE.LIEUTENANTLEVELUP))
		{
			QHUI_LevelUpLieutenant script = UIManager.Instance.GetWindowScript <QHUI_LevelUpLieutenant > (UITYPE.LIEUTENANTLEVELUP);
			script.SetData((SpecialItem)item);
		}
	}

	public void OnReceiveItemInfo(GTCPMessage message)
	{
		NSMItemBag recvMsg = message as NSMItemBag;
		if(recvMsg.msg.action == Sm_ItemBag.Action.SYNC_PART_DELETE || 
		   recvMsg.msg.action == Sm_ItemBag.Action.SPLIT ||
		   recvMsg.msg.action == Sm_ItemBag.Action.GOT_BACK)
		{
			RefreshItemList();
		}
	}

	public void OnReceiveLieutenantInfo(GTCPMessage message)
	{
		NSMLieutenant recvMsg = message as NSMLieutenant;
		if(recvMsg.msg.action == Sm_Lieutenant.Action.RSEP_UPGRADE && recvMsg.msg.resultCode == SMsg.SMsgResultCode.OK)
		{
			RefreshItemList ();
		}
	}
	#endregion
}
