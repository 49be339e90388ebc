/*
 * Shows the player profile panel and lets a visitor account be bound to an external social login.
 * OnStart and Refresh fill the labels from DataManager and the level tables, and game-server
 * message 120 updates the name, head or whole panel while the window is enabled. Binding runs from
 * OnClickBindFacebook to ReadAccountInfo, OnLoginSuccess, LoginVisitorAccount, LoginVisitorResult
 * and finally BindAccount. These steps share accountInfo, the two facebook id fields and the
 * single in-flight mRequest. OnBindSuccess and OnBindFail report the center server's answer to the
 * user.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text.RegularExpressions;

using soldaNia.mProject.centerServer.protos;
using soldaNia.mProject.gameServer.protos;

public class QHUI_PlayerInfo:UIBase
{
    public UILabel labelWindowName;
    public UILabel labelPlayerName;
    public UISprite spritePlayerHead;
    public UILabel labelDetailInfo;
    public UILabel labelChangeName;
    public UILabel labelChangeHead;
    public UILabel labelSoundControl;
    public UISprite spriteLB;
    public UILabel labelChatBlackList;
    public UILabel labelExchange;
	public UILabel labelQuit;
    public UILabel labelFQ;

    public GameObject facebook;
    /// <summary>
    /// Set by OnClickBindFacebook before OnLoginSuccess reads isVisitor, so that order of calls is
    /// required.
    /// </summary>
    private AccountInfo accountInfo;
    /// <summary>
    /// Filled from the first parsed login entry in OnLoginSuccess, then sent by BindAccount and
    /// saved as playerID by OnBindSuccess.
    /// </summary>
    private string facebookUid;
    private string facebookSessionId;
    /// <summary>
    /// Non-null while a login request is running; LoginVisitorAccount refuses to start another, and
    /// every branch of LoginVisitorResult destroys and clears it.
    /// </summary>
    private HttpRequestWithBody mRequest;

    /// <summary>
    /// Opened in the browser by OnClickChatBlackList; it is unrelated to the local url in
    /// LoginVisitorAccount, which shadows it.
    /// </summary>
    public string url = "https://social.example/gamepage/?fref=ts";

    /// <summary>
    /// Filled by JsonToLoginData from the server's JSON reply. The defaults (_success false,
    /// _errorCode -1) remain when keys are absent, so a reply without them is treated as a failure
    /// with the unknown-error text.
    /// </summary>
    public class LoginResultData
    {
        public bool _success = false;
        public long timestamp = -1;
        public string sessionId = string.Empty;//访客登陆后得到的serversessionid
        public int _errorCode = -1;
        public string accountId = string.Empty;//登陆账户的ID
    }

    /// <summary>
    /// One account record parsed by ReadAccountInfo from the stored "account,password,flag" string.
    /// </summary>
    public class AccountInfo
    {
        public bool isVisitor = false;
        public string account = string.Empty;
        public string password = string.Empty;
    }

    public struct LoginData
    {
        public string uid;
        public string sessionId;

        /// <summary>
        /// Produces a query string; for uid "B" and sessionId "A_B" it returns
        /// "?uid=B&amp;sessionid=A_B".
        /// </summary>
        public override string ToString()
        {
            return string.Format("?uid={0}&sessionid={1}", uid, sessionId);
        }
    }

    /// <summary>
    /// LocalPrefManager key under which the visitor account record is stored as '|'-separated
    /// entries.
    /// </summary>
    private static string localAccountInfoKey = "LocalAccountInfo";

    public override void OnStart()
    {
        // The static texts and the exchange-button visibility are set only on the first start;
        // Refresh below runs on every start.
        if (!isUIInitialized)
        {
            labelWindowName.text = LanguageManager.GetValue("PlayerInfo_Title");
            labelChangeName.text = LanguageManager.GetValue("PlayerInfo_ChangeName");
            labelChangeHead.text = LanguageManager.GetValue("PlayerInfo_ChangeHead");
            labelChatBlackList.text = LanguageManager.GetValue("PlayerInfo_BlackList");
            labelExchange.text = LanguageManager.GetValue("PlayerInfo_ExchangeCode");
            if (labelFQ !=null)
            labelFQ.text = LanguageManager.GetValue("PlayerInfo_ContactGM");

			// The exchange entry's parent object is shown or hidden according to the Package
			// function switch.
			if (DataManager.Instance.data_FunctionSwitch.isFunctionOpen(functionSwitchType.Package))
			{
				labelExchange.transform.parent.gameObject.SetActive(true);
			}
			else
			{
				labelExchange.transform.parent.gameObject.SetActive(false);
			}
		}

        Refresh();
        base.OnStart();

        // The bind button is shown only for visitor logins; any other or missing login type hides
        // it.
        string currentLogin = LocalPrefManager.GetStringValue(LocalPrefManager.loginType, LocalPrefManager.loginType_none);
        if (!currentLogin.Equals(LocalPrefManager.loginType_visitor))
        {
            facebook.SetActive(false);
        }

    }

    public override void OnEnable()
    {
        // Added here and removed in OnDisable, so the handler only runs while the window is
        // enabled and is not registered twice.
        GGameMsgProcess.Instance.AddMsgNotify(120, OnReceivePlayerInfo);
        base.OnEnable();
    }

    public override void OnDisable()
    {
        GGameMsgProcess.Instance.DeleteMsgNotify(120, OnReceivePlayerInfo);
        base.OnDisable();
    }

    public override void Refresh()
    {
        labelPlayerName.text = DataManager.Instance.data_player.name;
        spritePlayerHead.spriteName = GameCommon.GetPlayerHeadById(DataManager.Instance.data_player.headId);

        // Builds the detail text one line at a time: player level, hero level cap, current and
        // required exp, then the ID.
        labelDetailInfo.text = LanguageManager.GetValue("PlayerInfo_PlayerLv") + DataManager.Instance.data_player.level.ToString() + "\n";

        labelDetailInfo.text += LanguageManager.GetValue("PlayerInfo_HeroLvTop");

        // The hero level cap and the exp needed are both looked up by the player's current level.
        QH_Data_HeroLevelLimit heroLevelLimit = TableManager.Instance.TableHeroLevelLimit.GetElement(DataManager.Instance.data_player.level);

        labelDetailInfo.text += (heroLevelLimit.HeroMaxLevel.ToString() + "\n");

        labelDetailInfo.text += LanguageManager.GetValue("PlayerInfo_PlayerExp")
                                + DataManager.Instance.data_player.exp.ToString();

        QH_Data_PlayerExp playerExp = TableManager.Instance.TablePlayerExp.GetElement(DataManager.Instance.data_player.level);
        labelDetailInfo.text += ("/" + playerExp.Exp.ToString() + "\n");
        labelDetailInfo.text += LanguageManager.GetValue("Common.Txt_ID");
        string TemporaryIdTemp = DataManager.Instance.data_player.TemporaryId.ToString();
        // Short IDs are padded with zeros to five digits, for example 42 becomes "00042"; IDs of
        // five or more digits stay unchanged.
        if (TemporaryIdTemp.Length <= 5)
        {
            TemporaryIdTemp = TemporaryIdTemp.PadLeft(5, '0');
        }
         labelDetailInfo.text += TemporaryIdTemp;


        // The sound label and icon follow only seVolume, matching the test in OnClickSoundSwitch.
        if (SoundManager.instance.seVolume > 0)
        {
            labelSoundControl.text = LanguageManager.GetValue("PlayerInfo_GameSound_On");
            spriteLB.spriteName = "image_XiaoLaBa_01";
        }
        else
        {
            labelSoundControl.text = LanguageManager.GetValue("PlayerInfo_GameSound_Off");
            spriteLB.spriteName = "image_XiaoLaBa_02";
        }
    }

    void OnClickChangeName()
    {
        UIManager.Instance.OpenUIWindow(UITYPE.CHANGENAME, SHOW_EFFECT.NONE);
    }

    void OnClickChangeHead()
    {
        UIManager.Instance.OpenUIWindow(UITYPE.CHANGEHEAD, SHOW_EFFECT.NONE);
    }

    void OnClickSoundSwitch()
    {
        // Toggles all three volumes together, keyed on seVolume alone, and sets them to 0 or 1 so
        // Refresh shows the same state.
        if (SoundManager.instance.seVolume > 0)
        {
            SoundManager.instance.seVolume = 0f;
            SoundManager.instance.bgmVolume = 0f;
            SoundManager.instance.bgsVolume = 0f;
            labelSoundControl.text = LanguageManager.GetValue("PlayerInfo_GameSound_Off");
            spriteLB.spriteName = "image_XiaoLaBa_02";
        }
        else
        {
            SoundManager.instance.seVolume = 1;
            SoundManager.instance.bgmVolume = 1f;
            SoundManager.instance.bgsVolume = 1f;
            labelSoundControl.text = LanguageManager.GetValue("PlayerInfo_GameSound_On");
            spriteLB.spriteName = "image_XiaoLaBa_01";
        }
    }

    void OnReceivePlayerInfo(GTCPMessage message)
    {
        NSMPlayer nSMPlayer = message as NSMPlayer;
        // The player's data has already been updated before this handler runs; each action
        // refreshes only the part of the panel it affects.
        if (nSMPlayer.msg.action == Sm_Player.Action.RSEP_RENAME)
        {
            // A rename updates the label only when resultCode is 0; any other code leaves the old
            // name shown.
            if (nSMPlayer.msg.resultCode == 0)
            {
                labelPlayerName.text = DataManager.Instance.data_player.name;
            }
        }
        else if(nSMPlayer.msg.action == Sm_Player.Action.RSEP_REICON)
        {
            spritePlayerHead.spriteName = GameCommon.GetPlayerHeadById(DataManager.Instance.data_player.headId);
        }
        else
        {
            // Any other player action rebuilds the whole panel.
            Refresh();
        }
    }

    void OnClickClose()
    {
        UIManager.Instance.CloseUIWindow(UITYPE.PLAYERINFO);
    }

    void OnClickMask()
    {
        UIManager.Instance.CloseUIWindow(UITYPE.PLAYERINFO);
    }

    void OnClickExchange()
    {
        UIManager.Instance.OpenUIWindow(UITYPE.EXCHANGE_PACKEGE, SHOW_EFFECT.NONE);
    }

    void OnClickChatBlackList()
    {
        // Opens the url field in the browser.
        Application.OpenURL(url);
    }
    void OnClickFQ()
    {
        UIManager.Instance.OpenUIWindow(UITYPE.FandQ, SHOW_EFFECT.NONE);
    }
	
	void OnClickLogOut()
    {
		GameMain.LogOut();
	}
		
		void OnClickBindFacebook()
    {
        // The stored account is read on every click; without one, binding stops here.
        accountInfo = ReadAccountInfo();
        if (accountInfo == null)
        {
            RuntimeCommon .LogError("accountInfo is null");
            return;
        }
		
		// Passes a fixed "appid:...,fbid:..." string through the same parser OnLoginSuccess uses
		// for login data.
		OnLoginSuccess("appid:YOUR_FACEBOOK_APP_ID,fbid:YOUR_FACEBOOK_USER_ID");
    }


    #region 账户信息相关
    /// <summary>
    /// 读取AccountInfo
    /// </summary>
    private AccountInfo ReadAccountInfo()
    {
        // The stored value is expected as "account,password,flag" entries joined by '|'.
        string realAccount = LocalPrefManager.GetStringValue(localAccountInfoKey, string.Empty);
        if (realAccount == string.Empty)
        {
            RuntimeCommon.LogWarning("Visitor account not found.");
            return null;
        }

        AccountInfo returnValue = null;
        // Only the first entry is used, because both paths through the loop break on the first
        // pass. For example, "acc,pw,1|x,y,0" yields account "acc", password "pw" and isVisitor
        // true.
        string[] realAccountArray = realAccount.Split('|');
        for (int i = 0; i < realAccountArray.Length; ++i)
        {
            string[] dataArray = realAccountArray[i].Split(',');
            returnValue = new AccountInfo();
            // With fewer than three fields, the method still returns a new AccountInfo with empty
            // strings and isVisitor false rather than null, so OnLoginSuccess then logs the
            // not-visitor error.
            if (dataArray.Length < 3)
            {
                RuntimeCommon.LogWarning("Account string is invalid. " + dataArray);
                break;
            }

            returnValue.account = dataArray[0];
            returnValue.password = dataArray[1];
            // Only the flag "1" marks a visitor; any other value means false.
            returnValue.isVisitor = dataArray[2] == "1" ? true : false;
            break;
        }

        return returnValue;
    }
    #endregion



    #region 绑定facebook相关

    private void OnLoginSuccess(string data)
    {
        RuntimeCommon.Log("TorneVex login success. data: " + data);
        LogManager.Instance.Log("登录成功");
		
        System.Collections.Generic.List<LoginData> dataList = new System.Collections.Generic.List<LoginData>();
        // Entries are separated by ';', each entry holds ','-separated key:value pairs, and pairs
        // without ':' are skipped.
        string[] gdataArray = data.Split(';');
        for (int i = 0; i < gdataArray.Length; ++i)
        {
            string[] dataArray = gdataArray[i].Split(',');
            string appid = null;
            string fbid = null;
            for (int j = 0; j < dataArray.Length; ++j)
            {
                string[] keyValueArray = dataArray[j].Split(':');
                // A pair such as "appid" with no ':' splits into one part and is skipped; unknown
                // keys are ignored.
                if (keyValueArray.Length < 2)
                {
                    RuntimeCommon.LogWarning("Facebook key value invalid. " + dataArray[j]);
                    continue;
                }

                if ("appid".Equals(keyValueArray[0]))
                {
                    appid = keyValueArray[1];
                }

                if ("fbid".Equals(keyValueArray[0]))
                {
                    fbid = keyValueArray[1];
                }
            }

            // A missing key leaves its value null. For example, "appid:A,fbid:B" gives uid "B" and
            // sessionId "A_B".
            dataList.Add(new LoginData() { uid = fbid, sessionId = appid + "_" + fbid });
        }

        if (dataList.Count == 0)
        {
            RuntimeCommon.LogError("Facebook login fail.");
            return;
        }

        // Only the first entry's ids are kept for BindAccount and OnBindSuccess.
        facebookUid = dataList[0].uid;
        facebookSessionId = dataList[0].sessionId;

        // Only visitor accounts continue to the HTTP login; any other account just logs an error
        // and the bind stops.
        if (accountInfo.isVisitor)
        {
            //visitor
            LoginVisitorAccount(accountInfo.account, accountInfo.password);
        }
        else
        {
            RuntimeCommon.LogError("Current account is not visitor. account: " + accountInfo.account);
        }
    }

    private void OnLoginFail()
    {
        NetPromptManager.Instance.RemoveConnectingPrompt("QHSDK.Login");
        ShowMessage(LanguageManager.GetValue("SDK.Message_LoginFailed"),
                    LanguageManager.GetValue("SDK.ErrorCode_ConnectError"));
        StandalonePlugin.Instance.LoginFailed();
    }

    #region HTTP服务器登录访客账户
    /// <summary>
    /// 登陆访客账户
    /// </summary>
    private void LoginVisitorAccount(string visitorAccount, string visitorPassWord)
    {
        // Acts as a guard against a second click starting a parallel request; it is cleared only
        // in LoginVisitorResult.
        if (mRequest != null)
        {
            RuntimeCommon.Log("mRequest is not null");
            return;
        }

        //账号和密码检查
        string requestData = string.Format(@"?account={0}&password={1}", visitorAccount, visitorPassWord);
        if (string.IsNullOrEmpty(requestData))
        {
            return;
        }

        // The login server address comes from RuntimeConfig, and requestData is sent with it as a
        // GET query.
        string url = RuntimeConfig.GetString(RuntimeConfig.LoginAddress, string.Empty);

        RuntimeCommon.Log("url = {0}", url);
        // LoginVisitorResult is the callback; the connecting prompt added next is removed there
        // under the same "QHSDK.Login" key.
        mRequest = HttpRequestWithBody.StartRequest(HttpRequestWithBody.HTTPREQUEST_TYPE.GET, url, LoginVisitorResult, requestData);

        //连接登陆服务器提示
        NetPromptManager.Instance.AddConnectingPrompt("QHSDK.Login");
    }

    public void LoginVisitorResult(bool succeed, string jsonstring, string error)
    {
        NetPromptManager.Instance.RemoveConnectingPrompt("QHSDK.Login");

        // A transport failure or any non-empty error string counts as failure, even if succeed is
        // true.
        if (!succeed || error != string.Empty)
        {
            RuntimeCommon.Log("Response error. error = {0}", error);
            mRequest.Destroy();
            mRequest = null;
            ShowMessage(LanguageManager.GetValue("SDK.Message_LoginFailed"),
                        LanguageManager.GetValue("SDK.ErrorCode_ConnectError"));
            StandalonePlugin.Instance.LoginFailed();
            return;
        }

        LoginResultData loginData;
        // A reply that is empty, only whitespace, "{}" or not decodable is reported with the
        // decode-failed text.
        if (!JsonToLoginData(jsonstring, out loginData))
        {
            RuntimeCommon.Log("JsonToLoginData jsonString is Null: " + jsonstring);
            mRequest.Destroy();
            mRequest = null;
            ShowMessage(LanguageManager.GetValue("SDK.Message_LoginFailed"), LanguageManager.GetValue("SDK.ErrorCode_DecodeFailed"));
            StandalonePlugin.Instance.LoginFailed();
            return;
        }

        // On success the request is released first, then the center-server bind starts using the
        // accountId and sessionId returned by the server.
        if (loginData._success == true)
        {
            mRequest.Destroy();
            mRequest = null;

            //收到服务器返回的sessionID和账号ID
            Common.StartCoroutine(BindAccount(loginData.accountId, loginData.sessionId));
        }
        else
        {
            string errDesc = String.Empty;
            // Server error codes 1 to 4 map to specific texts, and anything else, including the
            // default -1, maps to the unknown-error text.
            switch (loginData._errorCode)
            {
                case 1:
                    errDesc = LanguageManager.GetValue("SDK.HTTP_ErrorCode_IDNull");
                    break;
                case 2:
                    errDesc = LanguageManager.GetValue("SDK.HTTP_ErrorCode_PassNull");
                    break;
                case 3:
                    errDesc = LanguageManager.GetValue("SDK.HTTP_ErrorCode_IDNotExist");
                    break;
                case 4:
                    errDesc = LanguageManager.GetValue("SDK.HTTP_ErrorCode_PassWrong");
                    break;
                default:
                    errDesc = LanguageManager.GetValue("SDK.HTTP_ErrorCode_Unknown");
                    break;
            }
            mRequest.Destroy();
            mRequest = null;
            ShowMessage(LanguageManager.GetValue("SDK.Message_LoginFailed"), errDesc);
            StandalonePlugin.Instance.LoginFailed();
        }
    }

    public bool JsonToLoginData(string jsonstring, out LoginResultData loginData)
    {
        loginData = null;
        // All whitespace is stripped before parsing, including any inside string values, so " { }
        // " also counts as empty.
        jsonstring = Regex.Replace(jsonstring, @"\s", string.Empty);

        //解析json
        if (string.IsNullOrEmpty(jsonstring) || jsonstring == "{}")
        {
            return false;
        }

        JsonFx.Json.JsonReaderSettings settings = new JsonFx.Json.JsonReaderSettings();
        settings.AllowNullValueTypes = true;
        settings.AllowUnquotedObjectKeys = false;
        JsonFx.Json.JsonReader jr = new JsonFx.Json.JsonReader(jsonstring, settings);
        // JsonFx fills the public fields of LoginResultData from the object; object keys must be
        // quoted because unquoted keys are disallowed.
        loginData = (LoginResultData)jr.Deserialize(typeof(LoginResultData));

        if (loginData == null)
        {
            return false;
        }

        return true;
    }
    #endregion

    private IEnumerator BindAccount(string visitorUid, string visitorSessionId)
    {
        string centerIP = RuntimeConfig.GetString(RuntimeConfig.CenterIP, GameMain.centerServerIp);
        int centerPort = RuntimeConfig.GetInt(RuntimeConfig.CenterPort, GameMain.centerServerPort);

        // A reconnect starts only when the center client is neither connected nor already
        // connecting, so a connection in progress is not restarted.
        if (CenterClient.Instance.state != CONNECTION_STATE.CONNECTED
            && CenterClient.Instance.state != CONNECTION_STATE.CONNECTING)
        {
            CenterClient.Instance.ip = centerIP;
            CenterClient.Instance.port = centerPort;
            CenterClient.Instance.ReConnect();
        }

        // Polls every frame until the client is CONNECTED. After each CONNECTFAIL it reconnects
        // and waits two seconds before checking again.
        while (CenterClient.Instance.state != CONNECTION_STATE.CONNECTED)
        {
            if (CenterClient.Instance.state == CONNECTION_STATE.CONNECTFAIL)
            {
                CenterClient.Instance.ReConnect();
                yield return new WaitForSeconds(2f);
            }

            yield return new WaitForEndOfFrame();
        }
        yield return new WaitForEndOfFrame(); // must need

        MainMonobehaviour.skdLoginSuccess = true;
        // Stores this window's object under "QHUI_PlayerInfo.Bind" before the request is sent.
        UIParamManager.instance.SetParam("QHUI_PlayerInfo.Bind", this.gameObject);
        // Sends the facebook session and uid saved in OnLoginSuccess together with the visitor ids
        // from the HTTP login.
        CenterServerMsgProcess.Instance.RequestBindAccount((PlatformType)213, facebookSessionId, visitorSessionId, facebookUid, visitorUid);
    }

    public void OnBindSuccess(int code)
    {
        RuntimeCommon .Log("Facebook bind success");

        LocalPrefManager.SetStringValue(LocalPrefManager.playerID, facebookUid);
        LocalPrefManager.SetStringValue(LocalPrefManager.loginType, LocalPrefManager.loginType_facebook);

        SecondConfirmData.ButtonData okButtonData = new SecondConfirmData.ButtonData(
                    RESOURCE_TYPE.NONE, LanguageManager.GetValue("Common.Button_OK"), 0, null, null);

        SecondConfirmData s_d = new SecondConfirmData(string.Empty, "綁定Facebook成功！", new SecondConfirmData.ButtonData[] { okButtonData });
        UIManager.Instance.OpenSecondConfirmWindow(s_d, SHOW_EFFECT.NONE);

        // Hides the bind button right away, since this account is no longer a visitor.
        facebook.SetActive(false);
    }

    public void OnBindFail(int code)
    {
        RuntimeCommon .Log("Facebook bind fail. code: " + code);

        SecondConfirmData.ButtonData okButtonData = new SecondConfirmData.ButtonData(
            RESOURCE_TYPE.NONE, LanguageManager.GetValue("Common.Button_OK"), 0, null, null);

        // The failure code is added to the end of the message shown to the user.
        SecondConfirmData s_d = new SecondConfirmData(string.Empty, "綁定Facebook失敗！" + code, new SecondConfirmData.ButtonData[] { okButtonData });
        UIManager.Instance.OpenSecondConfirmWindow(s_d, SHOW_EFFECT.NONE);
    }

    /// <summary>
    /// 显示消息
    /// </summary>
    /// <param name="title"></param>
    /// <param name="message"></param>
    /// <param name="objects"></param>
    protected void ShowMessage(String title, String message, params object[] objects)
    {
        // Only the message is shown as a prompt; the log line is the message formatted with
        // objects.
        UIManager.Instance.PushPrompt( message );
        LogManager.Instance.Log(String.Format(message, objects));
    }
    #endregion
}
