/*
 * Drives the SDK login flow for a login screen component. A click starts the SDK login, or reuses
 * data the SDK already holds, and the SDK answers through OnLoginSuccess, which parses the JSON
 * into a uid and a session token. In a plain login those values are stored and handed to the
 * standalone plugin. In a bind, the first saved visitor account is logged in over HTTP, then
 * BindAccount connects to the center server and asks it to bind the visitor to the SDK account.
 * The answer arrives in OnBindSuccess or OnBindFail, and the uid, session and account fields carry
 * state between these steps.
 */
using System.Collections;
using System.Text;
using System.Security.Cryptography;
using System.Text.RegularExpressions;

using UnityEngine;
using JsonFx.Json;

using soldaNia.mProject.centerServer.protos;
using System;

[AddComponentMenu("YijieSdk/Login UI")]
public class YijieLogin : MonoBehaviour
{
    /// <summary>
    /// Sibling UI component on the same GameObject; its saved account list supplies the visitor
    /// account for binding and fallback logins.
    /// </summary>
    private QHUI_YijieSDK _ui;
    /// <summary>
    /// Set by the two click handlers and read in OnLoginSuccess to choose between a plain login and
    /// a visitor-to-SDK bind.
    /// </summary>
    private bool _binding = false;
    /// <summary>
    /// Pending visitor-login request; while it is non-null a second request is not started, and
    /// every branch of LoginVisitorResult destroys and clears it.
    /// </summary>
    public HttpRequestWithBody mRequest;
    public struct LoginData
    {
        public string uid;
        public string sessionId;

        public override string ToString()
        {
            // Query-string form, e.g. uid 7 and sessionId ab give ?uid=7&sessionid=ab.
            return string.Format("?uid={0}&sessionid={1}", uid, sessionId);
        }
    }

    /// <summary>
    /// Filled in Start from runtime config; the visitor login request is sent to this address.
    /// </summary>
    protected string loginURL = string.Empty;

    protected string newSessionId = string.Empty;
    protected string visitorSessionId = string.Empty;

    protected string newUid = string.Empty;
    protected string visitorUid = string.Empty;
    protected string visitorAccount = string.Empty;

    /// <summary>
    /// Parsed visitor-login reply; reset to null at the start of every JsonToLoginData call.
    /// </summary>
    protected QHUI_YijieSDK.LoginResultData loginData;

    /// <summary>
    /// Static, so the last parsed SDK result is shared across instances and readable without a
    /// reference to this component.
    /// </summary>
    public static YijieLoginResult loginResult;

    /// <summary>
    /// Localized strings for the confirmation dialogs, looked up again on every read.
    /// </summary>
    private static class Language
    {
        public static string title_prompt
        {
            get {
                return LanguageManager.GetValue("Common.BagFull_Title");
            }
        }
        public static string button_yes
        {
            get {
                return LanguageManager.GetValue("SDK.Button_Yes");
            }
        }
        public static string button_no
        {
            get {
                return LanguageManager.GetValue("SDK.Button_No");
            }
        }
    }

    // Use this for initialization
    void Start()
    {
        _ui = GetComponent<QHUI_YijieSDK>();

        if (Application.platform == RuntimePlatform.Android)
        {
            // Only on Android is this GameObject registered as the SDK's event receiver.
            YijieSdk.GetInstance().eventReceiver = this.gameObject;
        }

        loginURL = RuntimeConfig.GetString(RuntimeConfig.LoginAddress);
    }
    
    //================================
    //测试接口
    void OnLoginSuccessTest()
    {
    }

    //================================
    //登录接口
    public void OnClickYijieLogin()
    {
        // The click event is reported before the platform check, so it is sent on every platform.
        YijieSdkPlugin.GetInstance().tdat_onCustEvent(YijieSdkPlugin.EVENT_CLICK_LOGIN);
        _binding = false;

        string channel = RuntimeConfig.GetString(RuntimeConfig.Channel);
        // Off Android the click only resets _binding and reports the event.
        if (Application.platform == RuntimePlatform.Android)
        {
            // If the SDK already holds login data, that data is parsed directly instead of opening
            // the SDK login again.
            if (!string.IsNullOrEmpty(YijieSdk.loginData))
            {
                OnLoginSuccess(YijieSdk.loginData);
            }
            else
            {
                YijieSdkPlugin sdk = YijieSdkPlugin.GetInstance();
                if (sdk == null)
                {
                    return;
                }

                sdk.Login();
                // One channel gets the prompt with a 4-second argument; every other channel uses
                // the default overload.
                if(!channel.Equals("Lenovo"))
                {
                    NetPromptManager.Instance.AddConnectingPrompt("QHSDK.Login");
                }
                else
                {
                    NetPromptManager.Instance.AddConnectingPrompt("QHSDK.Login", 4f);
                }
            }
        }
    }

    public void OnClickTornevexChangeAccount()
    {
        LogManager.Instance.LogWarning("Cannot support change account.");
    }

    public void OnClickTornevexBindAccount()
    {
        // Marks this login as a bind, so OnLoginSuccess logs in the saved visitor account instead
        // of finishing a plain login.
        _binding = true;
        if (Application.platform == RuntimePlatform.Android)
        {
            YijieSdkPlugin sdk = YijieSdkPlugin.GetInstance();
            if (sdk == null)
            {
                return;
            }

            sdk.Login();
        }
        else
        {
            OnLoginSuccessTest();
        }
    }
    //=================================
    //Yijie回调
    void OnLoginSuccess(string data)
    {
        
        Debug.Log("Yijie login success. data: " + data);
        // Clears the prompt added by OnClickYijieLogin under the same key.
        NetPromptManager.Instance.RemoveConnectingPrompt("QHSDK.Login");
        LogManager.Instance.Log("登录成功");

        // Object keys must be quoted and null value types are accepted when reading the SDK's
        // JSON.
        JsonReaderSettings jsonSetting = new JsonReaderSettings();
        jsonSetting.AllowNullValueTypes = true;
        jsonSetting.AllowUnquotedObjectKeys = false;
        JsonReader reader = new JsonReader(data,jsonSetting);
        loginResult = (YijieLoginResult)reader.Deserialize(typeof(YijieLoginResult));
        if (loginResult == null)
        {
            RuntimeCommon.LogWarning("Login fail.");
            return; 
        }

        // Builds the player id from the channel id and user id after removing braces and hyphens,
        // e.g. channelId {AB-12} and userId 42 give AB12_42.
        string uid = loginResult.channelId;
        uid = uid.Replace("{", string.Empty);
        uid = uid.Replace("}", string.Empty);
        uid = uid.Replace("-", string.Empty);
        newUid = uid + "_" + loginResult.userId;

        newSessionId = loginResult.token;

        // The original channel id is preferred for the center client; an empty one falls back to
        // channelId.
        if (string.IsNullOrEmpty(loginResult.channelIdOrg))
        {
            CenterClient.Instance.sdkId = loginResult.channelId;
        }
        else
        {
            CenterClient.Instance.sdkId = loginResult.channelIdOrg;
        }

        if (_binding)
        {
            // Uses the first entry of the saved account list; only a visitor entry continues the
            // bind, otherwise nothing further happens here.
            QHUI_YijieSDK.AccountInfo info = _ui.accountInfoList[_ui.accountInfoList.Keys[0]];
            if (info.isVisitor)
            {
                LoginVisitorAccount(info.account, info.password);
            }
        }
        else
        {
            Debug.Log("YiJieLogin  newUid:   " + newUid+"          newSessionId :"+newSessionId);
            // Plain login: the uid and token go to the standalone plugin and local prefs before
            // LoginSuccess, and newUid is passed twice to the native onLoginSucced call.
            StandalonePlugin.Instance.SetLoginData(newUid, newSessionId);
            LocalPrefManager.SetStringValue(LocalPrefManager.playerID, newUid);
            LocalPrefManager.SetStringValue(LocalPrefManager.loginType, LocalPrefManager.loginType_yijie);

            StandalonePlugin.Instance.LoginSuccess();

            RuntimePlugin.CallFunctionNoReturn("onLoginSucced", newUid,newUid);

            
            YijieSdkPlugin.GetInstance().tdat_onRegister(newUid);
        }
    }

    #region 登录游客账户
    /// <summary>
    /// 登录游客账户
    /// </summary>
    /// <param name="visitorAccount"></param>
    /// <param name="visitorPassWord"></param>
    private void LoginVisitorAccount(string visitorAccount,string visitorPassWord)
    {
        // Stored before the pending-request check, so OnBindSuccess can later remove this account
        // from the saved list.
        this.visitorAccount = visitorAccount;

        if(mRequest!=null)
            return;

        // The credentials are appended as a query string and sent with a GET request to loginURL.
        string Body = string.Format("?account={0}&password={1}",visitorAccount,visitorPassWord);

        if (string.IsNullOrEmpty(Body))
            return;

        RuntimeCommon.Log("url = {1}\n account:\n{0}", visitorAccount, loginURL);

        string url = loginURL;
        mRequest = HttpRequestWithBody.StartRequest(
            HttpRequestWithBody.HTTPREQUEST_TYPE.GET, url,
            LoginVisitorResult, Body);

		// The prompt key matches the one removed at the top of LoginVisitorResult.
		NetPromptManager.Instance.AddConnectingPrompt("QHSDK.Login");
    }

    /// <summary>
    /// 登录游客账户回调
    /// </summary>
    /// <param name="succeed"></param>
    /// <param name="jsonstring"></param>
    /// <param name="error"></param>
    public void LoginVisitorResult(bool succeed, string jsonstring, string error)
    {
        NetPromptManager.Instance.RemoveConnectingPrompt("QHSDK.Login");

        // A transport failure or any non-empty error string ends the attempt with a connect-error
        // prompt and reports the failure to the plugin.
        if (!succeed || error != string.Empty)
        {
            RuntimeCommon.Log("Response error. error = {0}", error);
            mRequest.Destroy();
            mRequest = null;
            ShowMessage(LanguageManager.GetValue("SDK.Message_LoginFailed"), LanguageManager.GetValue("SDK.ErrorCode_ConnectError"));
            StandalonePlugin.Instance.LoginFailed();
            return;
        }

        // A reply that strips down to empty or {}, or that does not deserialize, is treated as a
        // decode failure.
        if(!JsonToLoginData(jsonstring))
        {
            RuntimeCommon.Log("JsonToLoginData jsonString is Null: " + jsonstring);
            mRequest.Destroy();
            mRequest = null;
            ShowMessage(LanguageManager.GetValue("SDK.Message_LoginFailed"), LanguageManager.GetValue("SDK.ErrorCode_DecodeFailed"));
            StandalonePlugin.Instance.LoginFailed();
            return;
        }

        if (loginData._success)
        {
            // These visitor ids become the old side of the bind request sent by BindAccount.
            visitorSessionId = loginData.sessionId;
            visitorUid = loginData.accountId;

            mRequest.Destroy();
            mRequest = null;

            // Without saved account info the flow stops here and no bind is requested; otherwise
            // the stored value is written back unchanged before binding starts.
            string a = LocalPrefManager.GetStringValue(QHUI_YijieSDK.localAccountInfoKey, "null");
            if (a == "null")
                return;

            LocalPrefManager.SetStringValue(QHUI_YijieSDK.localAccountInfoKey, a);

            // Started through the shared Common coroutine runner rather than on this
            // MonoBehaviour.
            Common.StartCoroutine(BindAccount());
        }
        else
        {
            string errmsg = string.Empty;
            // Server error codes 1 to 4 each map to their own message; any other code shows the
            // unknown-error text.
            switch(loginData._errorCode)
            {
                case 1: errmsg = LanguageManager.GetValue("SDK.HTTP_ErrorCode_IDNull"); break;
                case 2: errmsg = LanguageManager.GetValue("SDK.HTTP_ErrorCode_PassNull"); break;
                case 3: errmsg = LanguageManager.GetValue("SDK.HTTP_ErrorCode_IDNotExist"); break;
                case 4: errmsg = LanguageManager.GetValue("SDK.HTTP_ErrorCode_PassWrong"); break;
                default: errmsg = LanguageManager.GetValue("SDK.HTTP_ErrorCode_Unknown"); break;
            }
            mRequest.Destroy();
            mRequest = null;
            ShowMessage(LanguageManager.GetValue("SDK.Message_LoginFailed"), errmsg);
            StandalonePlugin.Instance.LoginFailed();
        }
    }

    //Json到登录数据结构
    public bool JsonToLoginData(string jsonstring)
    {
        loginData = null;

        //去除所有空格和回车
        jsonstring = Regex.Replace(jsonstring, "\\s", string.Empty);

        // All whitespace has been removed, including any inside string values, before this empty
        // check.
        if (string.IsNullOrEmpty(jsonstring) || jsonstring == "{}")
            return false; 

        JsonReaderSettings jsonSetting = new JsonReaderSettings();
        jsonSetting.AllowNullValueTypes = true;
        jsonSetting.AllowUnquotedObjectKeys = false;
        JsonReader reader = new JsonReader(jsonstring,jsonSetting);
        loginData = (QHUI_YijieSDK.LoginResultData)reader.Deserialize(typeof(QHUI_YijieSDK.LoginResultData));
        if (loginData == null)
            return false;

        return true;
    }
    #endregion

    #region 绑定账户
    /// <summary>
    /// 绑定账户
    /// </summary>
    IEnumerator BindAccount()
    {
        // The center address comes from runtime config, falling back to the values held in
        // GameMain.
        string centerIP   = RuntimeConfig.GetString(RuntimeConfig.CenterIP, GameMain.centerServerIp);
        int    centerPort = RuntimeConfig.GetInt(RuntimeConfig.CenterPort, GameMain.centerServerPort);
        
        // A reconnect is started only when the client is neither connected nor already connecting.
        if (CenterClient.Instance.state != CONNECTION_STATE.CONNECTED && CenterClient.Instance.state != CONNECTION_STATE.CONNECTING)
        {
            CenterClient.Instance.ip = centerIP;
            CenterClient.Instance.port = centerPort;
            CenterClient.Instance.ReConnect();
        }

		// Polls once per frame until connected; after a failed attempt it reconnects and waits 2
		// seconds before checking again, so the bind request is only sent once the state is
		// CONNECTED.
		while(CenterClient.Instance.state!=CONNECTION_STATE.CONNECTED)
        {
            if (CenterClient.Instance.state == CONNECTION_STATE.CONNECTFAIL)
            {
                CenterClient.Instance.ReConnect();
                yield return new WaitForSeconds(2f);
            }
			yield return new WaitForEndOfFrame();
		}

        // One more frame passes before the success flag is set; the bind request then carries both
        // the SDK and the visitor uids and sessions.
        yield return new WaitForEndOfFrame();
        MainMonobehaviour.skdLoginSuccess = true;
        CenterServerMsgProcess.Instance.RequestBindAccount(PlatformType.PT_YIJIE, newSessionId, visitorSessionId, newUid, visitorUid);
    }

    /// <summary>
    /// Same failure path as a transport error in LoginVisitorResult, with the login prompt cleared
    /// first.
    /// </summary>
    private void OnLoginFail()
    {
        NetPromptManager.Instance.RemoveConnectingPrompt("QHSDK.Login");
        ShowMessage(LanguageManager.GetValue("SDK.Message_LoginFailed"), LanguageManager.GetValue("SDK.ErrorCode_ConnectError"));
        StandalonePlugin.Instance.LoginFailed();
    }

    /// <summary>
    /// Cancelling the SDK login falls back to logging in the first saved account.
    /// </summary>
    void OnLoginCancel()
    {
        VisitorLogin();
    }

    public void OnBindSuccess(int code)
    {
        RuntimeCommon.Log("Yijie bind success");
        // Saved accounts are records separated by |, with comma-separated fields whose first field
        // is the account. The bound visitor is dropped, as is any record with fewer than three
        // fields; e.g. v1,p,a|v2,p,b with visitorAccount v1 becomes v2,p,b.
        string a = LocalPrefManager.GetStringValue(QHUI_YijieSDK.localAccountInfoKey, "null");
        string newa = string.Empty;
        if (a != "null")
        {
            string[] ss = a.Split('|');
            for (int i = 0; i < ss.Length; i++)
            {
                string[] ssss = ss[i].Split(',');
                if (ssss.Length < 3)
                {
                    continue;
                }
                if (ssss[0] == visitorAccount)
                {
                    continue;
                }

                if (newa == string.Empty)
                {
                    newa += ss[i];
                }
                else
                {
                    newa = newa + "|" + ss[i];
                }
            }
            LocalPrefManager.SetStringValue(QHUI_YijieSDK.localAccountInfoKey, newa);
        }

        // After the list is trimmed, the SDK account is finished like a plain login, then the
        // native side receives the old visitor uid and the new uid.
        StandalonePlugin.Instance.SetLoginData(newUid, newSessionId);
        LocalPrefManager.SetStringValue(LocalPrefManager.playerID, newUid);
        LocalPrefManager.SetStringValue(LocalPrefManager.loginType, LocalPrefManager.loginType_yijie);

        StandalonePlugin.Instance.LoginSuccess();

        RuntimePlugin.CallFunctionNoReturn("onLogBindSucced", visitorUid, newUid);
    }

    public void OnBindFail(int code)
    {
        RuntimeCommon.Log("Yijie bind fail. code: " + code);
        // Code 203 opens a yes/no dialog where yes leads to a second confirmation. No, like the
        // single OK button shown for other codes, falls back to the visitor login.
        if(code == 203)
        {
            SecondConfirmData.ButtonData buttonYes = new SecondConfirmData.ButtonData(RESOURCE_TYPE.NONE, Language.button_yes, 0, OnBindFailLoginYijieButtonClick);
            SecondConfirmData.ButtonData buttonNo = new SecondConfirmData.ButtonData(RESOURCE_TYPE.NONE, Language.button_no, 0, OnBindFailCloseButtonClick);
            SecondConfirmData secondConfirm = new SecondConfirmData(Language.title_prompt, LanguageManager.GetValue("SDK.Prompt_FacebookData"), new SecondConfirmData.ButtonData[] { buttonYes, buttonNo });
            secondConfirm.mHideCloseButton = true;
            UIManager.Instance.OpenSecondConfirmWindow(secondConfirm, SHOW_EFFECT.NONE);
        }
        else
        {
            SecondConfirmData.ButtonData buttonClose = new SecondConfirmData.ButtonData(RESOURCE_TYPE.NONE, LanguageManager.GetValue("Common.Button_OK"), 0, OnBindFailCloseButtonClick);
            SecondConfirmData secondConfirm = new SecondConfirmData(Language.title_prompt, "綁定失敗！", new SecondConfirmData.ButtonData[] { buttonClose });
            secondConfirm.mHideCloseButton = true;
            UIManager.Instance.OpenSecondConfirmWindow(secondConfirm, SHOW_EFFECT.NONE);
        }
    }

    void OnBindFailLoginYijieButtonClick(params object[] arg)
    {
        SecondConfirmData.ButtonData buttonYes = new SecondConfirmData.ButtonData(RESOURCE_TYPE.NONE, Language.button_yes, 0, OnBindFailLoginYijieConfirmButtonClick);
        SecondConfirmData.ButtonData buttonNo = new SecondConfirmData.ButtonData(RESOURCE_TYPE.NONE, Language.button_no, 0, OnBindFailCloseButtonClick);
        SecondConfirmData secondConfirm = new SecondConfirmData(Language.title_prompt, LanguageManager.GetValue("SDK.Prompt_FacebookDataLose"), new SecondConfirmData.ButtonData[] { buttonYes, buttonNo });
        secondConfirm.mHideCloseButton = true;
        UIManager.Instance.OpenSecondConfirmWindow(secondConfirm, SHOW_EFFECT.NONE);
    }

    void OnBindFailLoginYijieConfirmButtonClick(params object[] arg)
    {
        // Final yes: logs in with the SDK account without binding, leaving the saved visitor list
        // unchanged.
        StandalonePlugin.Instance.SetLoginData(newUid, newSessionId);
        LocalPrefManager.SetStringValue(LocalPrefManager.playerID, newUid);
        LocalPrefManager.SetStringValue(LocalPrefManager.loginType, LocalPrefManager.loginType_yijie);
        StandalonePlugin.Instance.LoginSuccess();
    }

    void OnBindFailCloseButtonClick(params object[] arg)
    {
        VisitorLogin();
    }

    private void VisitorLogin()
    {
        // Always uses whichever account sits at the first key of the list.
        QHUI_YijieSDK.AccountInfo info = _ui.accountInfoList[_ui.accountInfoList.Keys[0]];
        _ui.Login(info);
    }
    #endregion

    #region  显示信息
    protected void ShowMessage(string title, string message,params object[] objects)
    {
        // The message is pushed as it is and formatted with objects only for the log; then
        // ShowFirstLogin is sent to the components on this GameObject.
        UIManager.Instance.PushPrompt(message);
        LogManager.Instance.Log(string.Format(message,objects));
        SendMessage("ShowFirstLogin");
    }
    #endregion
}

/// <summary>
/// Shape of the SDK login JSON; field names must match its keys for the reader to fill them, and
/// string fields default to empty.
/// </summary>
public class YijieLoginResult
{
    public long   id                = 0;
    public string channelId         = string.Empty;
    public string channelIdOrg      = string.Empty;
    public string userId            = string.Empty;
    public string userName          = string.Empty;
    public string token             = string.Empty;

    public YijieLoginResult()
    {
    }
    public override string ToString()
    {
        return string.Format("YijieLoginResult(id:{0}, channelId:\"{1}\", userId:\"{2}\", userName:\"{3}\", token:\"{4}\", channelIdOrg:\"{5}\")", id, channelId, userId, userName, token, channelIdOrg);
    }

    public static string GetTestJson()
    {
        // Sample reply in the same shape OnLoginSuccess parses.
        return "{\r\n\t\"id\":362875305,\r\n\t\"channelId\":\"{B101363C-A00933D2}\",\r\n\t\"channelIdOrg\":\"{B101363C-A00933D2}\",\r\n\t\"userId\":\"64084\",\r\n\t\"userName\":\"TestUser\",\r\n\t\"token\":\"TOKEN_PLACEHOLDER\"\r\n}";
    }
}
