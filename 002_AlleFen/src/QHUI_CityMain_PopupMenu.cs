using UnityEngine;

/// <summary>
/// A button that pops a menu of entries open and shut; bAnim is true while the menu stands open.
/// </summary>
public class QHUI_CityMain_PopupMenu : UIBase
{
	public GameObject[] menuItems;
	public UIGrid grid;
	public bool bAnim;

	public void OnClick()
	{
		if (bAnim)
			Close();
		else
			Open();
	}

	public void Open()
	{
		for (int i = 0; i < menuItems.Length; i++)
			menuItems[i].SetActive(true);
		if (grid != null)
			grid.Reposition();
		bAnim = true;
	}

	public void Close()
	{
		for (int i = 0; i < menuItems.Length; i++)
			menuItems[i].SetActive(false);
		bAnim = false;
	}
}
