using UnityEngine;
using AlleFen;

/// <summary>
/// Shown when a hero's class goes up: the hero, the new class, and each attribute before and after.
/// </summary>
public class QHUI_UpGradeComplete : UIBase
{
	public UISprite spriteHead;
	public UISprite spriteForm;
	public UILabel labelName;
	public UILabel[] labelAttrName;
	public UILabel[] labelLeftValue;
	public UILabel[] labelRightValue;

	public void SetData(int heroId, int classLevel, QHList<Int2> leftAttr, QHList<Int2> rightAttr)
	{
		QH_Data_HeroBase tableData = TableManager.Instance.TableHeroBase.GetElement(heroId);
		if (tableData != null)
		{
			spriteHead.spriteName = tableData.HeadResource;
			labelName.text = LanguageManager.GetValue(tableData.NameKey);
		}
		spriteForm.spriteName = GameCommon.GetHeroForm(classLevel);

		// Rows past the attributes given are hidden.
		for (int i = 0; i < labelAttrName.Length; i++)
		{
			bool show = i < leftAttr.Count && i < rightAttr.Count;
			labelAttrName[i].gameObject.SetActive(show);
			labelLeftValue[i].gameObject.SetActive(show);
			labelRightValue[i].gameObject.SetActive(show);
			if (!show)
				continue;
			labelAttrName[i].text = GameCommon.GetAttrName(leftAttr[i].field1);
			labelLeftValue[i].text = GameCommon.GetAttrValueStr(leftAttr[i]);
			labelRightValue[i].text = GameCommon.GetAttrValueStr(rightAttr[i]);
		}
	}

	public void OnClickClose()
	{
		UIManager.Instance.CloseUIWindow(UITYPE.HEROUPGRADE);
	}
}
