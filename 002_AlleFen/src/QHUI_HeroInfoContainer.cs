using UnityEngine;

/// <summary>
/// The hero container's info panel: name, level, type and fight power of the selected hero.
/// </summary>
public class QHUI_HeroInfoContainer : UIBase
{
	public UILabel labelName;
	public UILabel labelLevel;
	public UILabel labelFightPower;
	public UISprite spriteHeroType;

	SData_Hero mData;

	public void SetData(SData_Hero data)
	{
		mData = data;
		if (labelName != null)
			labelName.text = LanguageManager.GetValue(data.tableData.NameKey);
		if (labelLevel != null)
			labelLevel.text = data.level.ToString();
		if (labelFightPower != null)
			labelFightPower.text = data.fightPower.ToString();
		if (spriteHeroType != null)
			spriteHeroType.spriteName = GameCommon.GetHeroTypeIcon(data);
	}

	public override void OnDisable()
	{
		mData = null;
	}
}
