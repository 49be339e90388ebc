/*
 * Hides the home-screen logo at start when the runtime plugin's readMetaData call returns exactly
 * "true" for the given key; any other result, null included, leaves it shown.
 */
using System;
using UnityEngine;
/// <summary>
/// //首页UI
/// </summary>
public class QHUI_MainUIRoot2 : UIBase
{
	//==============================================================
	// Editor Variables
	//==============================================================
	public GameObject logo;
	//==============================================================
	// Methods
	//==============================================================
	public override void OnStart()
	{
		string hideLogo = RuntimePlugin.CallFunctionReturnString("readMetaData", new object[] {"com.qh.game.hidelogo"});
		if("true".Equals(hideLogo) && logo != null)
		{
			logo.gameObject.SetActive(false);
		}
	}
}
