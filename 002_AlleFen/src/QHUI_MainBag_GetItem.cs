/*
 * Clears the grid, then adds one cell per pair, with the item id from field1 and the count from
 * field2. Clicking a cell shows that item's tips at the cell's position and size.
 */
using UnityEngine;
using AlleFen;

/// <summary>
/// Popup listing what opening a gift bag gave: one item cell per (item id, count).
/// </summary>
public class QHUI_MainBag_GetItem : UIBase
{
	public QH_Grid grid;
	public GameObject ui_ItemObj;

	public void SetData(QHList<Int2> itemList)
	{
		Common.ClearChild(grid.gameObject);
		for (int i = 0; i < itemList.Count; i++)
		{
			ItemBase item = new ItemBase(itemList[i].field1);
			item.size = itemList[i].field2;

			GameObject obj = (GameObject)Instantiate(ui_ItemObj);
			obj.name = i.ToString();
			QHUI_Item qhUIItem = obj.GetComponent<QHUI_Item>();
			qhUIItem.SetData(item);
			// The cell object itself is the message, so OpenTips can read its item, position and
			// widget size.
			qhUIItem.SetEvent(gameObject, "OpenTips", obj);
			Common.AddChildToGameObject(grid.gameObject, obj);
		}
		grid.SetPosition();
	}

	private void OpenTips(GameObject obj)
	{
		ItemBase item = obj.GetComponent<QHUI_Item>().mItem;
		Common.StartCoroutine(GameCommon.PushTips(item, obj.transform.position, obj.GetComponent<UIWidget>().localSize));
	}

	public void OnClickClose()
	{
		UIManager.Instance.CloseUIWindow(UITYPE.MainBagGetItem);
	}
}
