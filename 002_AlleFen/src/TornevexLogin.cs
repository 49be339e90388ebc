/*
 * Handles account login results on the standalone path, including binding a new account to a
 * stored visitor account. OnLoginSuccess parses the login data into uid and session pairs and
 * keeps the first pair. Without binding, it stores that login and reports success at once. With
 * binding, it logs in the first stored visitor account over HTTP; on success it connects to the
 * center server and asks it to bind the new account to the visitor session. The server's answer
 * arrives through OnBindSuccess or OnBindFail, which either finish the login as the new account or
 * fall back to the visitor login. newUid, newSessionId and the visitor fields carry state between
 * these steps.
 */
using JsonFx.Json;
using soldaNia.mProject.centerServer.protos;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using UnityEngine;

[AddComponentMenu("TornevexSdk/Login UI")]
public class TornevexLogin : MonoBehaviour
{
    /// <summary>
    /// The visitor login request in flight. While it is non-null no other request starts, and every
    /// result path destroys and clears it.
    /// </summary>
    public HttpRequestWithBody mRequest;
    private QHUI_TornevexSDK _ui;
    protected QHUI_TornevexSDK.LoginResultData loginData;
    protected string loginURL = string.Empty;
    protected string newSessionId = string.Empty;
    protected string visitorSessionId = string.Empty;
    protected string newUid = string.Empty;
    protected string visitorUid = string.Empty;
    protected string visitorAccount = string.Empty;
    /// <summary>
    /// Set by the click handlers; it picks plain login or binding in OnLoginSuccess.
    /// </summary>
    private bool _binding = false;

    public struct LoginData
    {
        public string uid;
        public string sessionId;

        public override string ToString()
        {
            // Example: uid "7" and sessionId "A_7" give "?uid=7&sessionid=A_7".
            return string.Format("?uid={0}&sessionid={1}", uid, sessionId);
        }
    }

    void Start()
    {
        _ui = GetComponent<QHUI_TornevexSDK>();
        // Empty when no login address is configured. LoginVisitorAccount sends its request to this
        // URL.
        loginURL = RuntimeConfig.GetString(RuntimeConfig.LoginAddress, string.Empty);
    }

    public void OnClickTornevexLogin()
    {
        // Each click handler passes the same fixed data string into OnLoginSuccess; only the
        // binding flag differs.
        _binding = false;
        OnLoginSuccess("appid:FACEBOOK_APP_ID,fbid:100000000000001");
    }

    public void OnClickTornevexChangeAccount()
    {
        _binding = false;
        OnLoginSuccess("appid:FACEBOOK_APP_ID,fbid:100000000000001");
    }

    public void OnClickTornevexBindAccount()
    {
        _binding = true;
        OnLoginSuccess("appid:FACEBOOK_APP_ID,fbid:100000000000001");
    }

    private void OnLoginSuccess(string data)
    {
        RuntimeCommon.Log("TorneVex login success. data: " + data);
        LogManager.Instance.Log("登录成功");
        List<LoginData> loginDatas = new List<LoginData>();
        // Groups are split by ';', pairs by ',', and key from value by ':'. Example:
        // "appid:A,fbid:7" gives uid "7" and sessionId "A_7". A missing key stays null, so
        // "fbid:7" alone yields sessionId "_7".
        string[] groups = data.Split(';');
        for (int groupIndex = 0; groupIndex < groups.Length; groupIndex++)
        {
            string[] users = groups[groupIndex].Split(',');
            string appId = null;
            string uid = null;
            for (int userIndex = 0; userIndex < users.Length; userIndex++)
            {
                string[] keyValues = users[userIndex].Split(':');
                // A pair with no ':' is skipped. A pair with more than one ':' uses only the
                // second field as its value.
                if (keyValues.Length < 2)
                {
                    RuntimeCommon.LogWarning("Facebook key value invalid. " + users[userIndex]);
                    continue;
                }

                if ("appid".Equals(keyValues[0]))
                {
                    appId = keyValues[1];
                }

                if ("fbid".Equals(keyValues[0]))
                {
                    uid = keyValues[1];
                }
            }
            LoginData loginData = new LoginData();
            loginData.uid = uid;
            loginData.sessionId = appId + "_" + uid;
            loginDatas.Add(loginData);
        }
        if (loginDatas.Count == 0)
        {
            RuntimeCommon.LogError("Facebook login fail.");
            return;
        }

        // Only the first group is used, even when several were parsed.
        newUid = loginDatas[0].uid;
        newSessionId = loginDatas[0].sessionId;
        if (_binding)
        {
            // Binding uses the first entry of the stored account list. If that entry is not a
            // visitor account, nothing further happens.
            QHUI_TornevexSDK.AccountInfo accountInfo = _ui.accountInfoList[_ui.accountInfoList.Keys[0]];
            if(accountInfo.isVisitor)
            {
                LoginVisitorAccount(accountInfo.account, accountInfo.password);
            }
        }
        else
        {
            // Records the new login in the standalone plugin and in local prefs before reporting
            // success.
            StandalonePlugin.Instance.SetLoginData(newUid, newSessionId, false);
            LocalPrefManager.SetStringValue(LocalPrefManager.playerID, loginDatas[0].uid);
            LocalPrefManager.SetStringValue(LocalPrefManager.loginType, LocalPrefManager.loginType_facebook);

            StandalonePlugin.Instance.LoginSuccess();
            RuntimePlugin.CallFunctionNoReturn("onLoginSucced", newUid, newUid);
        }
    }

    private void LoginVisitorAccount(string visitorAccount, string visitorPassWord)
    {
        // Stored even when the request is blocked, because OnBindSuccess uses it to drop this
        // account from storage.
        this.visitorAccount = visitorAccount;
        // A request still in flight blocks a new one; mRequest is cleared when the login
        // response arrives.
        if (mRequest != null)
        {
            return;
        }
        // Both values are URL-escaped, and null becomes empty. Example: account "a b" and password
        // "x" give "?account=a%20b&password=x".
        string requestData = string.Format("?account={0}&password={1}",
            Uri.EscapeDataString(visitorAccount ?? string.Empty),
            Uri.EscapeDataString(visitorPassWord ?? string.Empty));
        if (string.IsNullOrEmpty(requestData))
        {
            return;
        }

        RuntimeCommon.Log("url = {1}\n account: {0}", visitorAccount, loginURL);
        string url = loginURL;
        mRequest = HttpRequestWithBody.StartRequest(HttpRequestWithBody.HTTPREQUEST_TYPE.GET, url, LoginVisitorResult, requestData);
        // LoginVisitorResult removes this prompt on every path.
        NetPromptManager.Instance.AddConnectingPrompt("QHSDK.Login");
    }

    public void LoginVisitorResult(bool succeed, string jsonstring, string error)
    {
        NetPromptManager.Instance.RemoveConnectingPrompt("QHSDK.Login");
        // Passes only when succeed is true and error is exactly the empty string; a null error
        // also takes this branch.
        if (!succeed || error != string.Empty)
        {
            RuntimeCommon.Log("Response error. error = {0}", error);
            ShowMessage(LanguageManager.GetValue("SDK.Message_LoginFailed"), LanguageManager.GetValue("SDK.ErrorCode_ConnectError"));
            StandalonePlugin.Instance.LoginFailed();
            mRequest.Destroy();
            mRequest = null;
            return;
        }

        if (JsonToLoginData(jsonstring) == false)
        {
            RuntimeCommon.Log("JsonToLoginData jsonString is Null: " + jsonstring);
            ShowMessage(LanguageManager.GetValue("SDK.Message_LoginFailed"), LanguageManager.GetValue("SDK.ErrorCode_DecodeFailed"));
            StandalonePlugin.Instance.LoginFailed();
            mRequest.Destroy();
            mRequest = null;
        }
        else
        {
            // The visitor session and account id from the reply are kept for the bind request.
            if (loginData._success == true)
            {
                visitorSessionId = loginData.sessionId;
                visitorUid = loginData.accountId;
                mRequest.Destroy();
                mRequest = null;

                string text = LocalPrefManager.GetStringValue(QHUI_TornevexSDK.localAccountInfoKey, "null");
                if (text == "null") //本地账号存储失败的话则绑定失败
                {
                    return;
                }
                LocalPrefManager.SetStringValue(QHUI_TornevexSDK.localAccountInfoKey, text);
                // Binding starts only after the request is cleared and stored account text was
                // found.
                Common.StartCoroutine(BindAccount());
            }
            else
            {
                string errorMessage = string.Empty;
                // Codes 1 to 4 map to specific messages; any other code gets the unknown-error
                // text.
                switch (loginData._errorCode)
                {
                    case 1:
                        errorMessage = LanguageManager.GetValue("SDK.HTTP_ErrorCode_IDNull");
                        break;
                    case 2:
                        errorMessage = LanguageManager.GetValue("SDK.HTTP_ErrorCode_PassNull");
                        break;
                    case 3:
                        errorMessage = LanguageManager.GetValue("SDK.HTTP_ErrorCode_IDNotExist");
                        break;
                    case 4:
                        errorMessage = LanguageManager.GetValue("SDK.HTTP_ErrorCode_PassWrong");
                        break;
                    default:
                        errorMessage = LanguageManager.GetValue("SDK.HTTP_ErrorCode_Unknown");
                        break;
                }
                ShowMessage(LanguageManager.GetValue("SDK.Message_LoginFailed"), errorMessage);
                StandalonePlugin.Instance.LoginFailed();
                mRequest.Destroy();
                mRequest = null;
            }
        }
    }

    public bool JsonToLoginData(string jsonstring)
    {
        // Cleared first, so a failed parse leaves loginData null.
        loginData = null;
        // Removes all whitespace, including any inside string values, before the empty and "{}"
        // checks.
        jsonstring = Regex.Replace(jsonstring, @"\s", string.Empty);
        if (string.IsNullOrEmpty(jsonstring) || jsonstring == "{}")
        {
            return false;
        }
        JsonReaderSettings settings = new JsonReaderSettings();
        settings.AllowNullValueTypes = true;
        settings.AllowUnquotedObjectKeys = false;
        JsonReader jsonData = new JsonReader(jsonstring, settings);
        loginData = jsonData.Deserialize<QHUI_TornevexSDK.LoginResultData>();
        if (loginData == null)
        {
            return false;
        }
        return true;
    }

    private IEnumerator BindAccount()
    {
        string centerIP = RuntimeConfig.GetString(RuntimeConfig.CenterIP, GameMain.centerServerIp);
        int centerPort = RuntimeConfig.GetInt(RuntimeConfig.CenterPort, GameMain.centerServerPort);
        // Reconnects only when the client is neither connected nor connecting, after pointing it
        // at the configured or default center address.
        if (CenterClient.Instance.state != CONNECTION_STATE.CONNECTED && CenterClient.Instance.state != CONNECTION_STATE.CONNECTING)
        {
            CenterClient.Instance.ip = centerIP;
            CenterClient.Instance.port = centerPort;
            CenterClient.Instance.ReConnect();
        }

        // Waits frame by frame until connected. Each CONNECTFAIL triggers another reconnect and a
        // 2-second pause.
        while (CenterClient.Instance.state != CONNECTION_STATE.CONNECTED)
        {
            if (CenterClient.Instance.state == CONNECTION_STATE.CONNECTFAIL)
            {
                CenterClient.Instance.ReConnect();
                yield return new WaitForSeconds(2);
            }
            yield return new WaitForEndOfFrame();
        }
        yield return new WaitForEndOfFrame();

        MainMonobehaviour.skdLoginSuccess = true;
        // Sends both the new and the visitor session and uid so the server can link them.
        CenterServerMsgProcess.Instance.RequestBindAccount(PlatformType.Tornevex, newSessionId, visitorSessionId, newUid, visitorUid);
    }
    /// <summary>
    /// Its name matches TornevexPlugin's default loginFailFunctionName, so SendMessage calls it
    /// when this GameObject is that plugin's eventReceiver.
    /// </summary>
    private void OnLoginFail()
    {
        NetPromptManager.Instance.RemoveConnectingPrompt("QHSDK.Login");
        ShowMessage(LanguageManager.GetValue("SDK.Message_LoginFailed"), LanguageManager.GetValue("SDK.ErrorCode_ConnectError"));
        StandalonePlugin.Instance.LoginFailed();
    }

    /// <summary>
    /// Matches the default cancel callback name. A cancelled login falls back to the first stored
    /// account.
    /// </summary>
    private void OnLoginCancel()
    {
        VisitorLogin();
    }

    public void OnBindSuccess(int code)
    {
        RuntimeCommon.Log("Facebook bind success");
        string text = LocalPrefManager.GetStringValue(QHUI_TornevexSDK.localAccountInfoKey, "null");
        string encode = string.Empty;
        if (text != "null")
        {
            // Stored accounts are '|'-separated entries of ','-separated fields. Entries with
            // fewer than 3 fields are dropped, and so is the one whose first field is the bound
            // visitor account. Example: "a,p,x|b,q,y" with visitorAccount "a" becomes "b,q,y".
            string[] array = text.Split(new char[] { '|' });
            for (int i = 0; i < array.Length; i++)
            {
                string[] array2 = array[i].Split(new char[] { ',' });
                if (array2.Length < 3)
                {
                    continue;
                }
                if (array2[0] == this.visitorAccount)
                {
                    continue;
                }
                if (encode == string.Empty)
                {
                    encode += array[i];
                    continue;
                }
                encode = encode + "|" + array[i];
            }
            // Written even when every entry was dropped, which leaves an empty string.
            LocalPrefManager.SetStringValue(QHUI_TornevexSDK.localAccountInfoKey, encode);
        }
        StandalonePlugin.Instance.SetLoginData(newUid, newSessionId, false);
        LocalPrefManager.SetStringValue(LocalPrefManager.playerID, newUid);
        LocalPrefManager.SetStringValue(LocalPrefManager.loginType, LocalPrefManager.loginType_facebook);

        //直接绑定成功
        StandalonePlugin.Instance.LoginSuccess();
        // Reports the visitor uid and the new uid after the new login is stored.
        RuntimePlugin.CallFunctionNoReturn("onLogBindSucced", visitorUid, newUid);
    }

    public void OnBindFail(int code)
    {
        RuntimeCommon.Log("Facebook bind fail. code: " + code);
        // Code 203 offers a yes/no choice. Any other code shows a single OK button that returns to
        // visitor login.
        if(code == 203)
        {
            SecondConfirmData.ButtonData data1 = new SecondConfirmData.ButtonData(RESOURCE_TYPE.NONE, Language.button_yes, 0, OnBindFailLoginFacebookButtonClick);
            SecondConfirmData.ButtonData data2 = new SecondConfirmData.ButtonData(RESOURCE_TYPE.NONE, Language.button_no, 0, OnBindFailCloseButtonClick);
            SecondConfirmData data = new SecondConfirmData(Language.title_prompt, LanguageManager.GetValue("SDK.Prompt_FacebookData"), data1, data2);
            data.mHideCloseButton = true;
		    UIManager.Instance.OpenSecondConfirmWindow(data);
        }
        else
        {
            SecondConfirmData.ButtonData data1 = new SecondConfirmData.ButtonData(RESOURCE_TYPE.NONE, LanguageManager.GetValue("Common.Button_OK"), 0, OnBindFailCloseButtonClick);
            SecondConfirmData data = new SecondConfirmData(Language.title_prompt, "綁定Facebook失敗！", data1);
            data.mHideCloseButton = true;
		    UIManager.Instance.OpenSecondConfirmWindow(data);
        }
    }

    private void OnBindFailLoginFacebookButtonClick(params object[] arg)
    {
        // A second yes/no prompt. Yes logs in as the new account without binding; no returns to
        // visitor login.
        SecondConfirmData.ButtonData data1 = new SecondConfirmData.ButtonData(RESOURCE_TYPE.NONE, Language.button_yes, 0, OnBindFailLoginFacebookConfirmButtonClick);
        SecondConfirmData.ButtonData data2 = new SecondConfirmData.ButtonData(RESOURCE_TYPE.NONE, Language.button_no, 0, OnBindFailCloseButtonClick);
        SecondConfirmData data = new SecondConfirmData(Language.title_prompt, LanguageManager.GetValue("SDK.Prompt_FacebookDataLose"), data1, data2);
        data.mHideCloseButton = true;
		UIManager.Instance.OpenSecondConfirmWindow(data);
    }

    private void OnBindFailLoginFacebookConfirmButtonClick(params object[] arg)
    {
        // Uses newUid and newSessionId from OnLoginSuccess; the visitor account stays in storage.
        StandalonePlugin.Instance.SetLoginData(newUid, newSessionId, false);
        LocalPrefManager.SetStringValue(LocalPrefManager.playerID, newUid);
        LocalPrefManager.SetStringValue(LocalPrefManager.loginType, LocalPrefManager.loginType_facebook);

        StandalonePlugin.Instance.LoginSuccess();
    }

    private void OnBindFailCloseButtonClick(params object[] arg)
    {
        VisitorLogin();
    }

    private void VisitorLogin()
    {
        // Takes the first entry of the stored account list, as the binding path does.
        QHUI_TornevexSDK.AccountInfo accountInfo = _ui.accountInfoList[_ui.accountInfoList.Keys[0]];
        _ui.Login(accountInfo);
    }

    protected void ShowMessage(string title, string message, params object[] objects)
    {
        // The prompt shows the raw message. The log line formats it with objects, so any braces in
        // the message must match those arguments.
        UIManager.Instance.PushPrompt(message);
        LogManager.Instance.Log(string.Format(message, objects));
    }

    /// <summary>
    /// Each property looks its text up on every read rather than caching it.
    /// </summary>
    private static class Language  
	{
		public static string title_prompt{    
			get{		
				return LanguageManager.GetValue ("Common.BagFull_Title");
			}
		}

        public static string button_yes
        {
            get
            {
                return LanguageManager.GetValue("SDK.Button_Yes");
            }
        }

        public static string button_no
        {
            get
            {
                return LanguageManager.GetValue("SDK.Button_No");
            }
        }
	}	
}
