/*
 * Popup for a lieutenant equipped in one of a hero's slots, with unequip, upgrade, replace and
 * close buttons. SetData stores the hero, item and slot index and draws the item, and every button
 * uses that stored state. Upgrade and replace close this window only after their own window opened
 * and received its data; unequip sends its request and closes straight away.
 */
using UnityEngine;
using AlleFen;

public class QHUI_LieutenantInfo : UIBase 
{
	#region inspCtor
	public UISprite spriteQuality;
	public UISprite spriteIcon;
	public UILabel labelName;
	public UILabel labelType;
	public UILabel labelLevel;
	public UILabel labelAttr;
	public UILabel labelDesc;
	
	public UILabel labelUnEquip;
	public UILabel labelLevelUp;
	public UILabel labelEquip;
	#endregion

	#region Property
	protected int mindex;
	protected ItemBase mItem;
	protected SData_Hero heroData;
	#endregion

	#region Method
	public override void OnStart ()
	{
		labelUnEquip.text = LanguageManager.GetValue ("Hero.Helper_Unload");
		labelLevelUp.text = LanguageManager.GetValue ("Hero.Helper_Upgrade");
		labelEquip.text = LanguageManager.GetValue ("Hero.Helper_Replace");	
	}

	public void SetData(SData_Hero hero, ItemBase item, int index)
	{
		heroData = hero;
		mItem = item;
		mindex = index;
		// The item must be a SpecialItem with a lieutenant template, or these casts throw.
		SpecialItem sItem = (SpecialItem)item;
		QH_Data_ItemTemplate_Lieutenant data = (QH_Data_ItemTemplate_Lieutenant)item.mTableData;
		labelName.text = LanguageManager.GetValue (item.Name);
		spriteIcon.spriteName = item.Icon;
		spriteQuality.spriteName = GameCommon.GetQualitySprite (item.Quality);
		labelType.text = LanguageManager.GetValue ("Hero.Helper_Occupation") + GameCommon.GetLieutenantLanguage(data.Profession);
		int level = sItem.GetItemLevel();
		labelLevel.text = string.Format (LanguageManager.GetValue ("Hero.Helper_Level"), level);
		// Attribute shown as base + (level - 1) × increment; base 50, increment 10 and level 4
		// give "+80".
		Int2 attr = new Int2 (data.BaseAttrs [0].field1, data.BaseAttrs [0].field2);
		attr.field2 += (level -1) * data.UpgradeAttrIncrementsPerLevel[0].field2;
		labelAttr.text = GameCommon.GetAttrName (attr.field1) + ":+" +  GameCommon.GetAttrValueStr (attr);
		labelDesc.text = LanguageManager.GetValue (item.Descripe);
	}

	public void OnClickUnEquip()
	{
		// Slot indices are offset by firstLieutenantNumber, so local index 0 becomes
		// firstLieutenantNumber in the request.
		GGameMsgProcess.Instance.RequestUnEquipItem (heroData.tableID, mindex + GameCommon.firstLieutenantNumber);
		UIManager.Instance.CloseUIWindow (UITYPE.LIEUTENANT);
	}

	public void OnClickLevelUp()
	{
		if(UIManager.Instance.OpenUIWindow(UITYPE.LIEUTENANTLEVELUP))
		{
			QHUI_LevelUpLieutenant script = UIManager.Instance.GetWindowScript <QHUI_LevelUpLieutenant > (UITYPE.LIEUTENANTLEVELUP);
			script.SetData((SpecialItem)mItem);
			UIManager.Instance.CloseUIWindow (UITYPE.LIEUTENANT);
		}
	}

	public void OnClickChange()
	{
		if(UIManager.Instance.OpenUIWindow(UITYPE.LIEUTENANTLIST))
		{
			QHUI_LieutenantList script = UIManager.Instance.GetWindowScript <QHUI_LieutenantList > (UITYPE.LIEUTENANTLIST);
			// Hands the hero and slot index to the list window so the replacement goes into the
			// same slot.
			script.SetData(heroData, mindex);
			UIManager.Instance.CloseUIWindow (UITYPE.LIEUTENANT);
		}
	}

	public void OnClickClose()
	{
		UIManager.Instance.CloseUIWindow (UITYPE.LIEUTENANT);
	}
	#endregion 
}
