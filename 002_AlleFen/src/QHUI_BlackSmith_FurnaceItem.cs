/*
 * Shows the items produced by resolving. Each pair gives an item id (field1) and a count (field2),
 * shown as an icon with an "x" count.
 */
using UnityEngine;


public class QHUI_BlackSmith_FurnaceItem : UIBase
{	
	public GameObject itemCopy;
	public GameObject itemContainer;
	
	public UILabel labelGetItem;
	public UILabel labelConfirm;
	#region 基本函数
	public override void OnStart()
	{
		if(!isUIInitialized)
			RefreshLabel();
		base.OnStart();
	}
	#endregion
	
	public void RefreshLabel()
	{
		labelGetItem.text = LanguageManager.GetValue("Common.ResolveProduction");
		labelConfirm.text = LanguageManager.GetValue("Common.Button_OK");
	}
	
	public void SetData(AlleFen.QHList<Int2> itemList)
	{
		RefreshItem(itemList);
	}
	
	public void RefreshItem(AlleFen.QHList<Int2> itemList)
	{		
		// Each call clones new rows and removes none that already exist.
		for(int i = 0; i < itemList.Count ; i ++ )
		{
			GameObject copy = GameObject.Instantiate(itemCopy) as GameObject;			
			Common.AddChildToGameObject(itemContainer,copy);
			// Rows hold three items, at x of -135, 0 and 135, and each row steps 129 down from y
			// 87. For example, i = 4 lands at (0, -42).
			copy.transform.localPosition = new Vector3(-135 + (i%3)*135,87 - (i/3)*129,0);
			ItemBase item = new ItemBase();
			item.SetData(itemList[i].field1);
			copy.GetComponent<QHUI_Item>().SetData(item,ItemUI_Type.Type_Simple);
			UILabel labelNum = copy.transform.FindChild("LabelItemNum").GetComponent<UILabel>();
			labelNum.text = "x" + itemList[i].field2.ToString();
		}
	}
	
	public void OnClickClose()
	{
		UIManager.Instance.CloseUIWindow(UITYPE.BLACKSMITHFURNACEITEM);
	}
}
