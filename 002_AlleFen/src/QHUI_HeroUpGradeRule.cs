/*
 * Fills a rule window's title and body from the language table on start while isUIInitialized is
 * false, and closes it through UIManager.
 */
using UnityEngine;

public class QHUI_HeroUpGradeRule : UIBase {

	public UILabel showText;
	public UILabel titleLabel;
	public override void OnStart()
	{
		if(!isUIInitialized)
		{

			titleLabel.text =  LanguageManager.GetValue("Pvp.Main_Rule_Button");
			showText.text = LanguageManager.GetValue ("Hero.Skill_AdvanceExplain_Txt");
		}
		base.OnStart();  
	}
	public void OnClickClose()
	{
		UIManager.Instance.CloseUIWindow(UITYPE.HEROUPGRADE_RULE);
	}
}
