/// <summary>
/// The wash window opened from an item's info: the blacksmith's item panel, turned to its wash page.
/// </summary>
public class QHUI_EquipWash : UIBase
{
	public QHUI_Blacksmith_ShowItem showItem;

	public void SetData(ItemBase item)
	{
		showItem.SetData(item);
		showItem.OnClickWash();
	}

	public void OnClickClose()
	{
		UIManager.Instance.CloseUIWindow(UITYPE.EQUIPWASH);
	}
}
