/*
 * Starts the native login as soon as this window opens, through the plugin's "login" call with no
 * return value.
 */
using UnityEngine;

public class QHUI_AnquSDK : UIBase
{
	public override void OnStart ()
	{
		base.OnStart();
		
		OnClickLogin();
	}
	
	void OnClickLogin()
	{
		RuntimePlugin.CallFunctionNoReturn("login");
	}
}
