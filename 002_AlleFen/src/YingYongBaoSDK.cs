/*
 * Receives login, payment and activity-result callbacks on a GameObject named YYBSDK and passes
 * them on to `PluginNotify`, `NetPromptManager` and `PlatformTool`. The connecting prompt keyed
 * `YYB_LOGIN_RES` is removed on login success, on failure, and on an activity result with no
 * platform; a failed login starts `PlatformTool`'s login again.
 */
using UnityEngine;

/// <summary>
/// 应用宝SDK的回调.
/// </summary>
public class YingYongBaoSDK : MonoBehaviour
{
    public static readonly string YYBSdkGameObjectName = "YYBSDK";



    public string loginData;
    /// <summary>
    /// Finds the component by object name; `DontDestroyOnLoad` is applied only when this method
    /// creates the object.
    /// </summary>
    public static YingYongBaoSDK GetInstance()
    {

        GameObject findObj = GameObject.Find(YYBSdkGameObjectName);
        if (!findObj)
        {
            Debug.Log("GameObject " + YYBSdkGameObjectName + " not found.");
            Debug.Log("Create " + YYBSdkGameObjectName + " GameObject.");
            findObj = new GameObject(YYBSdkGameObjectName);
            DontDestroyOnLoad(findObj);
            return findObj.AddComponent<YingYongBaoSDK>();
        }
        YingYongBaoSDK sdk = findObj.GetComponent<YingYongBaoSDK>();
        if (!sdk)
        {
            Debug.LogError("YYBSdk not found.");
            return findObj.AddComponent<YingYongBaoSDK>();
        }
        return sdk;
    }

    void LoginSuccess(string data)
    {
        NetPromptManager.Instance.RemoveConnectingPrompt("YYB_LOGIN_RES");
        loginData = data;

        // The login data is stored either way, but `PluginNotify` is told only while the QHSDK
        // window is open.
        if (UIManager.Instance.IsOpen(UITYPE.QHSDK))
        {
            PluginNotify.Instance.LoginSuccess();
        }
    }

    public string GetLoginPlatForm()
    {
        return RuntimePlugin.CallFunctionReturnString("getPlatforms");
    }

    public void CallPayServer()
    {
        LogManager.Instance.Log("请求服务器获取未完成订单");
        RuntimePlugin.CallFunctionNoReturn("CallPayServer");
    }

    public bool GetIsPlatformInstalled(string _platform)
    {


        // Only the exact string true counts; any other reply, including True, gives false.
        return RuntimePlugin.CallFunctionReturnString("GetIsPlatformInstalled", _platform) == "true";
    }


    public void PayReturn(string data)
    {
        LogManager.Instance.Log("YYB PayReturn~~");
        PluginNotify.Instance.PayReturn(data);
    }

    public void LoginFailed(string _data)
    {
        Debug.Log("LoginFailed");
        NetPromptManager.Instance.RemoveConnectingPrompt("YYB_LOGIN_RES");
        PlatformTool.instance.Login();
    }

    public void onActivityResult(string _data)
    {
        // The connecting prompt is removed only when the plugin reports no platform; otherwise it
        // is left up.
        string platForm = GetLoginPlatForm();
        if (!string.IsNullOrEmpty(platForm))
        {
        }
        else
        {
            NetPromptManager.Instance.RemoveConnectingPrompt("YYB_LOGIN_RES");
        }
    }
}
