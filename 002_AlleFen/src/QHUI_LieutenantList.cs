/*
 * Lists the lieutenant items in the special item list whose GetEquipHeroId is -1, sorted by
 * CompareRule. Item cells are reused between refreshes, and the surplus is hidden. SetData stores
 * the hero and slot index before its first Refresh; a click sends an equip request for that hero
 * and slot, then closes the window.
 */
using UnityEngine;
using AlleFen;

/// <summary>
/// Picker of the helpers no hero wears, best first; a click puts the helper into the hero's slot
/// the window was opened for.
/// </summary>
public class QHUI_LieutenantList : UIBase
{
	public UILabel labelNoItem;
	public GameObject copyItem;
	public QH_Grid mGrid;

	protected int mindex;
	protected SData_Hero heroData;
	protected QHList<QHUI_Item> itemList = new QHList<QHUI_Item>();

	public void SetData(SData_Hero hero, int index)
	{
		heroData = hero;
		mindex = index;
		Refresh();
	}

	public override void Refresh()
	{
		QHList<SpecialItem> list = new QHList<SpecialItem>();
		foreach (SpecialItem item in DataManager.Instance.data_itemBag.specialItemNotInBagList.Values)
		{
			if (item.mTableType == ITEM_TABLE_TYPE.Lieutenant && item.GetEquipHeroId() == -1)
				list.Add(item);
		}
		list.Sort(CompareRule);

		// Cells are pooled in itemList. Existing cells are reactivated and missing ones are copied
		// from copyItem, so a refresh with fewer helpers only hides the extra cells.
		for (int i = 0; i < list.Count; ++i)
		{
			QHUI_Item script;
			if (i < itemList.Count)
			{
				script = itemList[i];
				script.gameObject.SetActive(true);
			}
			else
			{
				GameObject itemObj = Instantiate(copyItem) as GameObject;
				itemObj.name = "item" + i.ToString().PadLeft(4, '0');
				Common.AddChildToGameObject(mGrid.gameObject, itemObj);
				script = itemObj.GetComponent<QHUI_Item>();
				// Each cell passes itself as the message, so OnClickItem gets the clicked
				// QHUI_Item.
				script.SetEvent(gameObject, "OnClickItem", script);
				itemList.Add(script);
			}
			script.SetData(list[i]);
		}
		for (int i = list.Count; i < itemList.Count; ++i)
		{
			itemList[i].gameObject.SetActive(false);
		}
		if (labelNoItem != null)
		{
			labelNoItem.text = LanguageManager.GetValue("HeroList.Subtitle_HelperDesc");
			// The hint shows only when no helper is listed.
			labelNoItem.gameObject.SetActive(list.Count == 0);
		}
		mGrid.SetPosition();
	}

	/// <summary>
	/// Sorts higher quality first, then higher item level, then lower table id. For example, two
	/// quality-3 items at levels 5 and 7 put the level-7 item first.
	/// </summary>
	int CompareRule(SpecialItem a, SpecialItem b)
	{
		if (a.Quality != b.Quality)
			return b.Quality - a.Quality;
		int a1 = a.GetItemLevel();
		int b1 = b.GetItemLevel();
		if (a1 != b1)
			return b1 - a1;
		return a.tableId - b.tableId;
	}

	public void OnClickItem(QHUI_Item item)
	{
		// Ignores clicks on cells without item data, or before SetData has given a hero.
		if (item == null || item.mItem == null || heroData == null)
			return;
		SpecialItem sItem = (SpecialItem)item.mItem;
		// Slot numbers sent to the server are offset by firstLieutenantNumber, as on unequip.
		GGameMsgProcess.Instance.RequestEquipItem(heroData.tableID, sItem.sId, mindex + GameCommon.firstLieutenantNumber);
		UIManager.Instance.CloseUIWindow(UITYPE.LIEUTENANTLIST);
	}

	public void OnClickClose()
	{
		UIManager.Instance.CloseUIWindow(UITYPE.LIEUTENANTLIST);
	}
}
