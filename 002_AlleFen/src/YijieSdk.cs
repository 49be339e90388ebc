/*
 * Handles login callbacks on a persistent GameObject that must be named YijieSdk. `OnLoginSuccess`
 * parses the JSON data, derives a user id from its channel and user ids, and either forwards the
 * raw data to `eventReceiver` or completes the login itself. That id, kept in `newUid`, decides
 * whether a success counts as a first login, a re-login on the DengLu scene, or an account switch
 * that logs the player out.
 */
using UnityEngine;
using System;
using JsonFx.Json;

public class YijieSdk : MonoBehaviour
{
    public static readonly string YijieSdkGameObjectName = "YijieSdk";

    /// <summary>
    /// When set, login outcomes are passed on to it by `SendMessage` under the function names
    /// below; on success this replaces the local login handling.
    /// </summary>
    public GameObject eventReceiver;

    /// <summary>
    /// 登录返回的信息.NULL则失败
    /// </summary>
    public YijieLoginResult loginResult;

    public static string loginData = string.Empty;

    public string loginSuccessFunctionName = "OnLoginSuccess";

    public string loginFailFunctionName = "OnLoginFail";

    public string loginCancelFunctionName = "OnLoginCancel";

    /// <summary>
    /// The derived user id of the current session: `channelId` without braces and hyphens, plus "_"
    /// plus `userId`. An empty value means no login yet.
    /// </summary>
    private string newUid = string.Empty;

    /// <summary>
    /// Lookup is by object name, so the component only counts if it sits on the object called
    /// YijieSdk; a missing object or component is created.
    /// </summary>
    public static YijieSdk GetInstance()
    {
        GameObject findObj = GameObject.Find(YijieSdkGameObjectName);
        if (!findObj)
        {
            Debug.Log("GameObject " + YijieSdkGameObjectName + " not found.");
            Debug.Log("Create " + YijieSdkGameObjectName + " GameObject.");
            findObj = new GameObject(YijieSdkGameObjectName);
            return findObj.AddComponent<YijieSdk>();
        }
        YijieSdk sdk = findObj.GetComponent<YijieSdk>();
        if (!sdk)
        {
            Debug.LogError("YijieSdk not found.");
            return findObj.AddComponent<YijieSdk>();
        }
        return sdk;
    }

    void Awake()
    {
        // `GetInstance` finds the SDK by this name, so an object with another name would be missed
        // and a second one created.
        if (!YijieSdkGameObjectName.Equals(name))
        {
            Debug.LogError("The gameObjet name must be " + YijieSdkGameObjectName);
        }

        // Keeping the object across scene loads preserves `newUid`, which later successes are
        // compared against.
        DontDestroyOnLoad(gameObject);

        RuntimePlugin.RegisterPlugin(new TalkingDataPlugin());
    }

    // Use this for initialization
    void Start()
    {

    }
    /// <summary>
    /// 登录成功时的动作.data 是Json 格式的.登录成功
    /// </summary>
    /// <param name="data"></param>
    void OnLoginSuccess(string data)
    {
        Debug.Log("OnLoginSuccess. data: " + data);
        YijieSdk.loginData = data;

        // Deserialize. Convert Json to YijieLoginResult
        var rs = new JsonFx.Json.JsonReaderSettings();
        rs.AllowNullValueTypes = true;
        rs.AllowUnquotedObjectKeys = false;

        JsonReader reader = new JsonReader(data, rs);
        loginResult = (YijieLoginResult)reader.Deserialize(typeof(YijieLoginResult));

        // A null result ends here without touching `newUid` or notifying anyone.
        if (loginResult == null)
        {
            RuntimeCommon.LogWarning("Login fail.");
            return;
        }

        string firstStr = loginResult.channelId;
        firstStr = firstStr.Replace("{", string.Empty);
        firstStr = firstStr.Replace("}", string.Empty);
        firstStr = firstStr.Replace("-", string.Empty);
        // Example: `channelId` "{AB-CD}" and `userId` "42" give "ABCD_42".
        string middleStr = firstStr + "_" + loginResult.userId;

        // This is the first success since start, or since `onLogout` cleared `newUid`: record the
        // id and log in.
        if (string.IsNullOrEmpty(newUid))
        {
            newUid = middleStr;
            // 直接通知登录成功
            if (eventReceiver && !string.IsNullOrEmpty(loginSuccessFunctionName))
            {
                eventReceiver.SendMessage(loginSuccessFunctionName, data);
            }
            else if (eventReceiver == null)
            {
                // With no receiver, the login is completed here: the token becomes the session id,
                // and the player id and login type are saved to local preferences.
                string newSessionId = loginResult.token;
                CenterClient.Instance.sdkId = loginResult.channelId;
                Debug.Log(" YiJieSDK 1  newUid:   " + newUid + "          newSessionId :" + newSessionId);
                StandalonePlugin.Instance.SetLoginData(newUid, newSessionId, false);

                LocalPrefManager.SetStringValue(LocalPrefManager.playerID, newUid);
                LocalPrefManager.SetStringValue(LocalPrefManager.loginType, LocalPrefManager.loginType_yijie);
                RuntimePlugin.CallFunctionNoReturn("onLoginSucced", newUid, newUid);

                YijieSdkPlugin.GetInstance().tdat_onRegister(newUid);
            }
        }
        else if (Application.loadedLevelName == "DengLu") //登陆场景
        {
            // On the DengLu scene every success replaces the id, even one for another account, and
            // also completes the login if the SelectArea window is open.
            newUid = middleStr;
            // 直接通知登录成功
            if (eventReceiver && !string.IsNullOrEmpty(loginSuccessFunctionName))
            {
                eventReceiver.SendMessage(loginSuccessFunctionName, data);
            }
            else if (eventReceiver == null)
            {
                string newSessionId = loginResult.token;
                CenterClient.Instance.sdkId = loginResult.channelId;
                Debug.Log(" YiJieSDK 2  newUid:   " + newUid + "          newSessionId :" + newSessionId);
                StandalonePlugin.Instance.SetLoginData(newUid, newSessionId, false);
                LocalPrefManager.SetStringValue(LocalPrefManager.playerID, newUid);
                LocalPrefManager.SetStringValue(LocalPrefManager.loginType, LocalPrefManager.loginType_yijie);

                if (UIManager.Instance.IsOpen(UITYPE.SelectArea))
                {
                    StandalonePlugin.Instance.LoginSuccess();
                }
                RuntimePlugin.CallFunctionNoReturn("onLoginSucced", newUid, newUid);

                YijieSdkPlugin.GetInstance().tdat_onRegister(newUid);
            }
        }
        else
        {
            // On any other scene, the same account succeeding again is ignored, while a different
            // one replaces `newUid` and logs the current player out.
            if (newUid == middleStr)
            {
                return;
            }
            newUid = middleStr;
            GameMain.LogOut();
        }
    }

    /// <summary>
    /// 登录失败.
    /// </summary>
    void OnLoginFail()
    {
        YijieSdkPlugin.GetInstance().tdat_onCustEvent(YijieSdkPlugin.EVENT_LOGIN_FAIL);
        RuntimeCommon.Log("OnLoginFail.");
        if (eventReceiver && !string.IsNullOrEmpty(loginFailFunctionName))
        {
            eventReceiver.SendMessage(loginFailFunctionName);
        }
    }

    void onLogout()
    {
        // On the DengLu scene `newUid` is kept, since successes there take the DengLu branch
        // anyway. Elsewhere, clearing it makes the next success count as a first login.
        loginData = string.Empty;
        if (Application.loadedLevelName != "DengLu")
        {
            newUid = string.Empty;
            GameMain.LogOut();
        }
    }

    /// <summary>
    /// 登录取消.
    /// </summary>
    void OnLoginCancel()
    {
        RuntimeCommon.Log("OnLoginCancel.");

        if (eventReceiver && !string.IsNullOrEmpty(loginCancelFunctionName))
        {
            eventReceiver.SendMessage(loginCancelFunctionName);
        }
    }
}
