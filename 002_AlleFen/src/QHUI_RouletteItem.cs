/*
 * Shows one prize slot of the wheel. SetData stores the slot's Int3, where field1 is the item id
 * and field2 the count; the wheel reads it back for the won prize. SetData also draws the quality
 * frame, icon and count, and caches and hides the highlight and flash children.
 * SethigHtLightSprite toggles the cached highlight, so SetData must run first.
 */
using UnityEngine;

public class QHUI_RouletteItem : MonoBehaviour 
{
	public UISprite itemSprite;

	public Int3 itemId;

	private GameObject hightLightSprite;

	private GameObject flashLight;

	public void SetData(Int3 _data)
	{
		itemId = _data;
		ItemBase item = new ItemBase(_data.field1);
		if (item == null) {
			itemSprite.spriteName = string.Empty;
			return;
		}

		string spriteName = string.Empty;
		if (item.mTableType == ITEM_TABLE_TYPE.HeroFragment) 
		{
			spriteName = GameCommon.GetFragmentQualitySprite (item.Quality);
		} 
		else 
		{
			spriteName = GameCommon.GetQualitySprite (item.Quality);
		}
		gameObject.GetComponent<UISprite> ().spriteName = spriteName;
		itemSprite.spriteName = item.Icon;
		transform.Find("ItemNumLabel").GetComponent<UILabel>().text = _data.field2.ToString();

		Transform hightLight = transform.Find("HightLightSprite");
		if(hightLight != null)
		{
			hightLightSprite = hightLight.gameObject;
			hightLightSprite.SetActive(false);
		}

		Transform falshL = transform.Find("Mykuang");
		if(falshL != null)
		{
			flashLight = falshL.gameObject;
			flashLight.SetActive(false);
		}

		// Item ids 420000 to 429999, or exactly 2, turn on the flash frame for this slot.
		if((item.tableId >= 420000 && item.tableId <= 429999) || item.tableId == 2)
		{
			flashLight.SetActive(true);
		}
	}

	public void SethigHtLightSprite(bool active)
	{
		hightLightSprite.SetActive(active);
	}


}
