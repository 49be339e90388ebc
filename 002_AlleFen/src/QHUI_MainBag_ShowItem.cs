using UnityEngine;

/// <summary>
/// The bag's detail panel of the selected item, with its use, sell and details buttons; null clears it.
/// </summary>
public class QHUI_MainBag_ShowItem : UIBase
{
	public GameObject content;
	public QHUI_Item itemIcon;
	public UILabel labelName;
	public UILabel labelDesc;
	public UILabel labelCount;
	public UILabel labelPrice;
	public GameObject buttonSell;

	protected ItemBase mItem;

	public void SetData(ItemBase item)
	{
		mItem = item;
		content.SetActive(item != null);
		if (item == null)
			return;

		itemIcon.SetData(item, ItemUI_Type.Type_NoState);
		labelName.text = LanguageManager.GetValue(item.Name);
		labelDesc.text = LanguageManager.GetValue(item.Descripe);
		labelCount.text = item.size.ToString();
		labelPrice.text = item.BuyBackPrice.ToString();
		// Items without a sell price cannot be sold.
		buttonSell.SetActive(item.BuyBackPrice > 0);
	}

	public void OnClickUse()
	{
		if (mItem != null && UIManager.Instance.OpenUIWindow(UITYPE.ITEMUSE, SHOW_EFFECT.NONE))
		{
			UIManager.Instance.GetWindowScript<QHUI_ItemUse>(UITYPE.ITEMUSE).SetData(mItem);
		}
	}

	public void OnClickSell()
	{
		if (mItem != null && UIManager.Instance.OpenUIWindow(UITYPE.ITEMSALE, SHOW_EFFECT.NONE))
		{
			UIManager.Instance.GetWindowScript<QHUI_ItemSale>(UITYPE.ITEMSALE).SetData(mItem);
		}
	}

	/// <summary>
	/// An equipment's or antique's details: the item info window, without its equip change (its left
	/// button), which needs a hero; the bag has none.
	/// </summary>
	public void OnClickDetail()
	{
		if (mItem is SpecialItem && UIManager.Instance.OpenUIWindow(UITYPE.ITEMINFO, SHOW_EFFECT.NONE))
		{
			QHUI_ItemInfo info = UIManager.Instance.GetWindowScript<QHUI_ItemInfo>(UITYPE.ITEMINFO);
			info.SetData(mItem);
			info.labelLeft.transform.parent.gameObject.SetActive(false);
		}
	}
}
