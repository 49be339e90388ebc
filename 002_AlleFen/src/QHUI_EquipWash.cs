using System.Collections;
using UnityEngine;

/// <summary>
/// The wash window opened from an item's info: the blacksmith's item panel, turned to its wash page.
/// </summary>
public class QHUI_EquipWash : UIBase
{
	public GameObject mItemShow;

	public void SetData(ItemBase item)
	{
		StartCoroutine(ShowWash(item));
	}

	/// <summary>
	/// Waits a frame: the panel's own start turns it to its reinforce page.
	/// </summary>
	IEnumerator ShowWash(ItemBase item)
	{
		yield return null;
		QHUI_Blacksmith_ShowItem showItem = mItemShow.GetComponent<QHUI_Blacksmith_ShowItem>();
		showItem.SetData(item);
		showItem.OnClickWash();
	}

	public void OnClickClose()
	{
		UIManager.Instance.CloseUIWindow(UITYPE.EQUIPWASH);
	}
}
