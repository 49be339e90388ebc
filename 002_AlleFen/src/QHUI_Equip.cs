/*
 * Sets up one item slot so that a click calls OpenTips, which shows the tips popup for that slot's
 * item at the slot's screen position and widget size.
 */
using UnityEngine;

public class QHUI_Equip : UIBase 
{
	public GameObject noEquip;
	public GameObject item ;
	void Start () 
	{
		Setdata ();
	}

	void Setdata()
	{
			QHUI_Item qitem = item.GetComponent<QHUI_Item> ();
			qitem.SetEvent (gameObject, "OpenTips", qitem.gameObject);
	}

	void OpenTips(GameObject obj)
	{
		ItemBase item = obj.GetComponent<QHUI_Item> ().mItem;
		Common.StartCoroutine (GameCommon.PushTips(item, obj.transform.position,
		                              obj.GetComponent<UIWidget>().localSize));
	}
}
