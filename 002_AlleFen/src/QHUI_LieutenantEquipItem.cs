/*
 * A row that shows one lieutenant's name, profession, level, first attribute and icons, and
 * forwards the item through SendMessage when its equip button is clicked. SetEvent copies mItem
 * into the event data at call time, so SetData has to run first or the message carries the earlier
 * item, or null.
 */
using UnityEngine;
using AlleFen;

public class QHUI_LieutenantEquipItem : UIBase 
{
	public UILabel labelEquip;
	public UILabel labelName;
	public UILabel labelType;
	public UILabel labelLevel;
	public UILabel labelAttr;
	public UISprite spriteQuality;
	public UISprite spriteIcon;
	protected EventRecieverData mEventData = new EventRecieverData(null, string.Empty);
	protected SpecialItem mItem;

	public override void OnStart ()
	{
		labelEquip.text = LanguageManager.GetValue ("Hero.Helper_Equip");	
	}

	public void SetEvent(GameObject reciever, string function)
	{
		this.mEventData.reciever = reciever;
		this.mEventData.function = function;
		this.mEventData.message = this.mItem;
	}

	public void SetData(SpecialItem item)
	{
		mItem = item;
		labelName.text = LanguageManager.GetValue (item.Name);
		QH_Data_ItemTemplate_Lieutenant data = (QH_Data_ItemTemplate_Lieutenant)mItem.mTableData;
		labelType.text = GameCommon.GetLieutenantLanguage(data.Profession);
		int level = mItem.GetItemLevel();
		labelLevel.text = string.Format (LanguageManager.GetValue ("Hero.Helper_Level"), level.ToString ());
		Int2 attr = new Int2 (data.BaseAttrs [0].field1, data.BaseAttrs [0].field2);
		attr.field2 += (level -1) * data.UpgradeAttrIncrementsPerLevel[0].field2;
		labelAttr.text = GameCommon.GetAttrName (attr.field1) + ":" +  GameCommon.GetAttrValueStr (attr);
		spriteIcon.spriteName = mItem.Icon;
		spriteQuality.spriteName = GameCommon.GetQualitySprite (mItem.Quality);
	}

	public void OnClickEquip()
	{
		// Sends only when a receiver and method name were set.
		if(this.mEventData.reciever != null && !string.IsNullOrEmpty(this.mEventData.function))
		{
			this.mEventData.reciever.SendMessage(this.mEventData.function, this.mEventData.message);
		}
	}
}
