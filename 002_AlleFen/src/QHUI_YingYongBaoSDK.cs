/*
 * Login panel for two SDK login platforms. Each button handler first asks the SDK whether that
 * platform's app is installed. If it is, the handler shows a connecting prompt and calls the
 * native login function with the platform key; if not, it shows a localized not-installed prompt.
 */
using UnityEngine;

public class QHUI_YingYongBaoSDK : UIBase
{
    public GameObject buttonQQLogin;
    public GameObject buttonWXLogin;
    public UILabel labelqqLogin;
    public UILabel labelwxLogin;

    // Use this for initialization
    public override void OnStart()
    {
        labelqqLogin.text = LanguageManager.GetValue("SDK.Message_LoginSuccedQQ");
        labelwxLogin.text = LanguageManager.GetValue("SDK.Message_LoginSuccedMessage");
    }
	
    void Start()
    {
    }

    public void LoginQQ()
    {
        // The same key string goes to both the install check and the native login call, so the two
        // must stay in step.
        bool isQQInstall = YingYongBaoSDK.GetInstance().GetIsPlatformInstalled("loginqq");
        if(isQQInstall)
        {
            NetPromptManager.Instance.AddConnectingPrompt("YYB_LOGIN_RES", 5, null);
            RuntimePlugin.CallFunctionNoReturn("login", "loginqq");
        }
        else
        {
            UIManager.Instance.PushPrompt(LanguageManager.GetValue("SDK.Message_NotInstalledQQ"));
        }
    }

    public void LoginWX()
    {
        bool isQQInstall = YingYongBaoSDK.GetInstance().GetIsPlatformInstalled("loginwx");
        if(isQQInstall)
        {
            NetPromptManager.Instance.AddConnectingPrompt("YYB_LOGIN_RES", 5, null);
            RuntimePlugin.CallFunctionNoReturn("login", "loginwx");
        }
        else
        {
            UIManager.Instance.PushPrompt(LanguageManager.GetValue("SDK.Message_NotInstalledMessage"));
        }
    }
}
