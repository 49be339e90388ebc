/*
 * Pops up the country-war battle report and leaves the battle scene when it is closed. The popup
 * scales in over half a second, and the close button does nothing until that tween has finished.
 */
using UnityEngine;
using soldaNia.mProject.gameServer.protos;

public class QHUI_AutoFightEnd : UIBase
{
	public UILabel label;
	private bool flag;
	private Sm_CountryWar_City_Info_In_Battle_Message data;

	public override void OnEnable()
	{
		data = DataManager.Instance.data_CountryBattle.reportMsgData;
		flag = false;
		
		// Starting from zero scale and ignoring time scale lets the pop-in play even while the
		// game's time scale is zero.
		gameObject.transform.localScale = Vector3.zero;
		TweenScale tween = TweenScale.Begin(gameObject, 0.5f, Vector3.one);
		tween.method = UITweener.Method.EaseInOut;
		tween.ignoreTimeScale = true;
		tween.AddOnFinished(SetFlag);
	}
	
	public void SetData(string[] names)
	{
		string format = LanguageManager.GetValue("CountryBattle.Report_War");
		// names must hold at least two entries, one for each placeholder.
		label.text = string.Format(format, names[0], names[1]);
	}
	
	private void SetFlag()
	{
		flag = true;
	}
	
	private void OnCloseBtnClick()
	{
		if (!flag)
			return;
		if (SceneManager.Instance.currentScene == SCENETYPE.BATTLE_WAR)
		{
			SceneManager.Instance.ChangeScene(LocalGameConfig.GetIntValue("CountryBattle.SceneID"));
		}
		// From PVP, the PVP window is queued to open after the scene change, so the notify is
		// added before moving to the city.
		if (SceneManager.Instance.currentScene == SCENETYPE.BATTLE_PVP)
		{
			NotifyManager.instance.AddNotify(NOTIYFY_TYPE.SCENE_CHANGE_AFTER, QHUICtr_Pvp.Instance.OpenPvp, true);
			SceneManager.Instance.ChangeSceneToCityMain();
		}
	}
}
