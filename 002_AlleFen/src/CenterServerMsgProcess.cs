/*
 * Drives the client side of center-server login and registration. RequestAuth sends message 701
 * and shows a connecting prompt. The 702 reply reaches OnSMAuth through the handler bound in
 * Initialize_impl, which must run before any reply can be dispatched. OnSMAuth stores the security
 * code and recommended country, then shows the blacklist panel, starts the tutorial, or hands the
 * realm info to OnServerIpInitialize. RequestRegister caches its arguments and sends 703 once
 * connected. The 704 reply goes to OnSMRegister, which on success finishes through
 * OnServerIpInitialize and on a server error retries with the cached arguments.
 * OnServerIpInitialize swaps the center connection for game and chat connections.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using soldaNia.mProject.centerServer.protos;
using UnityEngine;

public class CenterServerMsgProcess : GTCPMsgProcess
{
    /// <summary>
    /// Filled from the auth reply each time a RSEP_AUTH message arrives.
    /// </summary>
    public string localHostAddress;
    protected float registerCD = 0.0f;
    public bool isLogin = true;
    protected float registerMax = 5f;
    /// <summary>
    /// Holds the arguments of the latest RequestRegister call, overwritten on every call, so
    /// ReStartRegister can resend them after a SYSTEM_ERROR reply.
    /// </summary>
    protected RegisterInfo lastRegisterInfo = new RegisterInfo();
    /// <summary>
    /// Plain holder whose fields mirror RequestRegister's parameters one for one.
    /// </summary>
    protected class RegisterInfo
    {
        public string securityCode;
        public string playerName;
        public int sex;
        public int iconId;
        public int branch;
        public bool isVisitor;
        public CountryType country;
    }
    
    protected static CenterServerMsgProcess _instance = null;
    public static CenterServerMsgProcess Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = new CenterServerMsgProcess();
            }
            return _instance;
        }
    }

    /// <summary>
    /// Binds reply ids 702 and 704 to their message types and handlers. The manager calls a handler
    /// only when the incoming object's type equals the bound type, so the casts in the handlers
    /// match.
    /// </summary>
    protected override void Initialize_impl()
    {
        RegMsgProcess(702, typeof(soldaNia.mProject.centerServer.protos.NSM_Center_Auth), OnSMAuth);
        RegMsgProcess(704, typeof(soldaNia.mProject.centerServer.protos.NSM_Center_Register), OnSMRegister);
    }

    /// <summary>
    /// Serves two kinds of reply that share message id 702, told apart by msg.action: login results
    /// (RSEP_AUTH) and account binding results (RSEP_BINDING).
    /// </summary>
    public void OnSMAuth(GTCPMessage message)
    {
        soldaNia.mProject.centerServer.protos.NSM_Center_Auth msg = message as soldaNia.mProject.centerServer.protos.NSM_Center_Auth;
        //去掉转圈“登录中”
        NetPromptManager.Instance.RemoveConnectingPrompt("QHSDK.OnClickEnterGame");

        if (msg.msg.action == Sm_Auth.Action.RSEP_AUTH)
        {
            string log = string.Empty;
            localHostAddress = RuntimeCommon.GetStringByBuffer(msg.msg.localHostAddress);
            log += string.Format("result = {0}\n", msg.msg.result);
            log += "securityCode = ***\n";

            CenterClient.Instance.securityCode = RuntimeCommon.GetStringByBuffer(msg.msg.securityCode);

            // Only "WEI", "SHU" and "WU" are mapped. Any other string leaves recommandCountry at
            // whatever value it held before.
            string country = RuntimeCommon.GetStringByBuffer(msg.msg.recommendCountry);
            if (country == "WEI")
            {
                CenterClient.Instance.recommandCountry = CountryType.WEI;
            }
            else if (country == "SHU")
            {
                CenterClient.Instance.recommandCountry = CountryType.SHU;
            }
            else if (country == "WU")
            {
                CenterClient.Instance.recommandCountry = CountryType.WU;
            }
            
            // Removes the prompt that RequestAuth added under this same key.
            NetPromptManager.Instance.RemoveConnectingPrompt("CenterServer.RequestAuth");
            
            LogManager.Instance.Log("CenterServeer OnSMAuth: " + log);

            // Opens the area window only if it is not already open, then asks its script for the
            // blacklist panel. The null check covers a window that failed to open.
            if (msg.msg.result == Sm_Auth.Result.BLACK)
            {
                if ( !UIManager.Instance.IsOpen(UITYPE.SelectArea))
                {
                    UIManager.Instance.OpenUIWindow(UITYPE.SelectArea, SHOW_EFFECT.NONE);
                }

                QHUI_SelectArea mSelectArea = UIManager.Instance.GetWindowScript<QHUI_SelectArea>(UITYPE.SelectArea);
                if (mSelectArea != null)
                {
                    mSelectArea.ShowBlackListPanel();
                }
            }
            else if (msg.msg.result == Sm_Auth.Result.UNREGISTERED)
            {
                // No server switch happens here; this branch only starts the tutorial scene.
                SceneManager.Instance.StartBattleTutoral();
            }
            else if (msg.msg.result == Sm_Auth.Result.SUCCESS)
            {
                // Success is the only result that leads to the game and chat connections, through
                // OnServerIpInitialize.
                string playerId = RuntimeCommon.GetStringByBuffer(msg.msg.accountInfo.playerId);
                OnServerIpInitialize(playerId, msg.msg.realmInfo);
                PlatformTool.instance.LogAuthSucced(playerId);
            }
			else if(msg.msg.result == Sm_Auth.Result.FAIL_UNKNOWN_ERROR)
			{
				// Shows the server result code, then logs out of the SDK. Result values not tested
				// here produce no UI at all.
				MessageBoxOne("登录失败", string.Format("未知错误 Error:{0}", msg.msg.resultCode), "好的", null, null);
                YijieSdkPlugin.GetInstance().Logout();
			}
        }
        else if(msg.msg.action == Sm_Auth.Action.RSEP_BINDING)
        {
			if(UIManager.Instance.IsOpen(UITYPE.QHSDK))
			{
				QHUI_TornevexSDK ui = UIManager.Instance.GetWindowScript<QHUI_TornevexSDK>(UITYPE.QHSDK);
				// resultCode 0 means success. Code 201 gets its own prompt, and any other non-zero
				// code gets the generic one. With RequireReceiver, Unity logs an error if no
				// component on the object has the named method.
				if(msg.msg.resultCode == 0)
				{
                    //绑定成功
					UIManager.Instance.PushPrompt(LanguageManager.GetValue("SDK.Prompt_Confirm16"));
					if (ui != null)
					{
						ui.gameObject.SendMessage("OnBindSuccess", 0, SendMessageOptions.RequireReceiver);
					}

				}
				else
				{
					if(msg.msg.resultCode == 201)
					{
						UIManager.Instance.PushPrompt(LanguageManager.GetValue("SDK.Binding_Prompt1"));
					}
					else
					{
						UIManager.Instance.PushPrompt(LanguageManager.GetValue("SDK.Prompt_Confirm19"));
					}
					if (ui != null)
					{
						ui.gameObject.SendMessage("OnBindFail", msg.msg.resultCode, SendMessageOptions.RequireReceiver);
					}
				}
			}
			else
			{
				// A null entry passes the cast and is skipped by the checks below; an entry of
				// another type makes the explicit cast throw.
				GameObject mUi = (GameObject)UIParamManager.instance.GetParam(typeof(QHUI_PlayerInfo).Name + ".Bind");
				if (msg.msg.resultCode == 0)
				{
                    //绑定成功
					UIManager.Instance.PushPrompt(LanguageManager.GetValue("SDK.Prompt_Confirm16"));
					if (mUi != null)
					{
						mUi.SendMessage("OnBindSuccess", 0, SendMessageOptions.RequireReceiver);
					}

				}
				else
				{
					if (msg.msg.resultCode == 201)
					{
						UIManager.Instance.PushPrompt(LanguageManager.GetValue("SDK.Binding_Prompt1"));
					}
					else
					{
						UIManager.Instance.PushPrompt(LanguageManager.GetValue("SDK.Prompt_Confirm19"));
					}
					if (mUi != null)
					{
						mUi.SendMessage("OnBindFail", msg.msg.resultCode, SendMessageOptions.RequireReceiver);
					}
				}
			}
		}
    }

    /// <summary>
    /// The arguments are ignored; this only starts the platform login again.
    /// </summary>
    public void RequestRelogin(params object[] objs)
    {
        PlatformTool.instance.Login();
    }

    /// <summary>
    /// The "SelectCountry" prompt is removed whatever the result. The
    /// "CenterServer.RequestRegister" prompt is removed only on success, and only in this method.
    /// </summary>
    public void OnSMRegister(GTCPMessage message)
    {
        //去掉转圈“注册中..”
        NetPromptManager.Instance.RemoveConnectingPrompt("SelectCountry");
        soldaNia.mProject.centerServer.protos.NSM_Center_Register msg = message as soldaNia.mProject.centerServer.protos.NSM_Center_Register;
        LogManager.Instance.Log("CenterServeer OnSMRegister");

        if (msg.msg.result == Sm_Register.Result.SUCCEED)
        {
            NetPromptManager.Instance.RemoveConnectingPrompt("CenterServer.RequestRegister");
            PlatformLogger.Log(PlatformLogger.LogCode.CENTERSERVER_REGISTER_SUCCED, string.Format("{0}", msg.msg.playerId));

			// Runs as a coroutine so that the hero window can be waited on before the connections
			// are switched.
			Common.StartDontDestroyCoroutine(OnRegisterSuccess(msg));
		}
		else if (msg.msg.result == Sm_Register.Result.CONFLICT)
		{
			MessageBoxOne("注册失败", string.Format("名字已被占用，请更换名字 错误码:{0}", (int)msg.msg.result), "好的", 
			              new SecondConfirmData.ButtonDele(ReturnToLoginScene),
			              new SecondConfirmData.ButtonDele(ReturnToLoginScene));
		}
		else if (msg.msg.result == Sm_Register.Result.ILLEGAL)
		{
		    MessageBoxOne("注册失败", string.Format("未知错误 错误码:{0}", (int)msg.msg.result), "好的", 
			              new SecondConfirmData.ButtonDele(ReturnToLoginScene),
			              new SecondConfirmData.ButtonDele(ReturnToLoginScene));
		}
        else if (msg.msg.result == Sm_Register.Result.SYSTEM_ERROR)
        {
            // For SYSTEM_ERROR, both paths resend the cached registration through ReStartRegister.
            MessageBoxOne("注册失败", string.Format("服务器繁忙 错误码:{0}", (int)msg.msg.result), "好的",
                      new SecondConfirmData.ButtonDele(ReStartRegister),
                      new SecondConfirmData.ButtonDele(ReStartRegister));
        }
            
    }

	/// <summary>
	/// 回到登录界面
	/// </summary>
	/// <param name="objs"></param>
	public void ReturnToLoginScene(object[] objs)
	{
		SceneManager.Instance.ChangeScene(SCENETYPE.LOGIN);
	}

	/// <summary>
	/// Closes the country window and shows the hero whose id is read from the player init config at
	/// key 21. It then checks once per frame until the player closes that window. If the window
	/// never opened, IsOpen is false at once and RegisterSuccess runs in the same frame.
	/// </summary>
	private IEnumerator OnRegisterSuccess(soldaNia.mProject.centerServer.protos.NSM_Center_Register msg)
	{
		UIManager.Instance.CloseUIWindow(UITYPE.SelectCountry);
		if(UIManager.Instance.OpenUIWindow(UITYPE.TAVERNGETHERO, SHOW_EFFECT.NONE))
		{
			QHUI_Tavern_GetHero getheroui = UIManager.Instance.GetWindowScript<QHUI_Tavern_GetHero>(UITYPE.TAVERNGETHERO);
			int heroid = ConfigLoaderUtils.Parse<int, int>(TableManager.Instance.TablePlayerInitConfig, 21);
			QH_Data_HeroBase tablehero = TableManager.Instance.TableHeroBase.GetElement(heroid);
			getheroui.SetData(tablehero, false);
		}
		while(UIManager.Instance.IsOpen(UITYPE.TAVERNGETHERO))
		{
			yield return new WaitForEndOfFrame();
		}
		RegisterSuccess(msg);
	}

	/// <summary>
	/// Converts the player id from bytes, logs the registration with the platform, and continues
	/// just as a successful login does.
	/// </summary>
	private void RegisterSuccess(NSM_Center_Register msg)
	{
		string playerId = RuntimeCommon.GetStringByBuffer(msg.msg.playerId);
        PlatformTool.instance.LogRegistrationSucced(playerId);
		OnServerIpInitialize(playerId, msg.msg.realmInfo);
	}

    /// <summary>
    /// Calling RequestRegister again rewrites the cache with the same values and starts a new
    /// connect-and-send coroutine.
    /// </summary>
    public void ReStartRegister(object[] objs)
    {
        if (lastRegisterInfo == null)
        {
            return;
        }
        RequestRegister(lastRegisterInfo.securityCode, lastRegisterInfo.playerName, lastRegisterInfo.sex, lastRegisterInfo.iconId, lastRegisterInfo.branch, lastRegisterInfo.isVisitor, lastRegisterInfo.country);
    }
    /// <summary>
    /// Order matters. gamePlayerId is stored first because both the game and chat clients copy
    /// their playerId from it. The center connection is closed before the game connection opens.
    /// The connecting prompt is added before GameClient.Connect. After both connects the
    /// needLoginGame and needLoginChat flags are raised, and local prefs and chat data are loaded
    /// last.
    /// </summary>
    public void OnServerIpInitialize(string playerId, RealmInfo realmInfo)
    {
        string log = "OnServerIpInitialize:\n";
        log += string.Format("gameServer = {0}:{1}\n", RuntimeCommon.GetStringByBuffer(realmInfo.gameServerHost), realmInfo.gameServerPort);
        log += string.Format("chatServer = {0}:{1}\n", RuntimeCommon.GetStringByBuffer(realmInfo.chatServerHost), realmInfo.chatServerPort);
        log += string.Format("playerId = {0}\n", playerId);
        LogManager.Instance.Log(log);

        string gameServerHost = RuntimeCommon.GetStringByBuffer(realmInfo.gameServerHost);
        int gameServerPort = realmInfo.gameServerPort;
        CenterClient.Instance.gamePlayerId = playerId;
       
        CenterClient.Instance.Disconnect();
        NetPromptManager.Instance.AddConnectingPrompt("GameServer.InitConnect");
        GameClient.Instance.Connect(gameServerHost, gameServerPort);
        GameClient.Instance.playerId = CenterClient.Instance.gamePlayerId;
        MainMonobehaviour.needLoginGame = true;

        string chatServerHost = RuntimeCommon.GetStringByBuffer(realmInfo.chatServerHost);
        int chatServerort = realmInfo.chatServerPort;
        ChatClient.Instance.Connect(chatServerHost, chatServerort);
        ChatClient.Instance.playerId = CenterClient.Instance.gamePlayerId;
        MainMonobehaviour.needLoginChat = true;

        PlayerPrefManager.LoadFile();
        DataManager.Instance.data_chat.InitPrivateChat();
        DataManager.Instance.data_chat.InitBlackList();
    }

    /// <summary>
    /// Builds message 701 with the AUTH action. Each optional string is written only when it is
    /// non-null, so a null leaves that field at its default. The visitor check comes first, so a
    /// visitor sends "QH" on every platform. Platforms not listed leave args unset. The log masks
    /// sessionId and leaves out deviceId. The prompt added after sending is removed by OnSMAuth
    /// under the same key.
    /// </summary>
    public void RequestAuth(PlatformType platformId, string uid, string sessionId, int areaNumber, string publisher, string channel, string adPlatform, string adPlan, string deviceId)
    {
        NCM_Center_Auth msg = new NCM_Center_Auth();
        msg.msg.action = Cm_Auth.Action.AUTH;
        msg.msg.platformType = platformId;
        msg.msg.uid = RuntimeCommon.GetBytesFromString(uid);
        msg.msg.sessionId = RuntimeCommon.GetBytesFromString(sessionId);
        msg.msg.outerRealmId = areaNumber;
        if (publisher != null)
        {
            msg.msg.publisher = RuntimeCommon.GetBytesFromString(publisher);
        }
        if (channel != null)
        {
            msg.msg.channel = RuntimeCommon.GetBytesFromString(channel);
        }
        if (adPlatform != null)
        {
            msg.msg.adPlatform = RuntimeCommon.GetBytesFromString(adPlatform);
        }
        if (adPlan != null)
        {
            msg.msg.adPlan = RuntimeCommon.GetBytesFromString(adPlan);
        }
        if (deviceId != null)
        {
            msg.msg.deviceId = RuntimeCommon.GetBytesFromString(deviceId);
        }
        if (CenterClient.Instance.isVisitor)
        {
            msg.msg.args = RuntimeCommon.GetBytesFromString("QH");
        }
        else if (platformId == PlatformType.FACEBOOK)
        {
            msg.msg.args = RuntimeCommon.GetBytesFromString("FACEBOOK");
        }
        else if (platformId == PlatformType.YIJIE)
        {
            msg.msg.args = RuntimeCommon.GetBytesFromString("YIJIE|" + CenterClient.Instance.sdkId);
        }
        else if (platformId == PlatformType.YYB)
        {
            msg.msg.args = RuntimeCommon.GetBytesFromString("YYB|" + YingYongBaoSDK.GetInstance().GetLoginPlatForm());
        }
        else if (platformId == PlatformType.WECHAT)
        {
            msg.msg.args = RuntimeCommon.GetBytesFromString("cpappid=" + RuntimePlugin.CallFunctionReturnString("readMetaData", new object[1] { "AppID" }));
        }
        Debug.Log("CenterClient.RequestAuth:platformId=" + platformId + ", uid =" + uid
            + ", sessionId =***, areaNumber =" + areaNumber + ", publisher =" + publisher + ", channel =" + channel
			+ ", adPlatform =" + adPlatform + ", adPlan =" + adPlan);
        CenterClient.Instance.SendMessage(msg);

        NetPromptManager.Instance.AddConnectingPrompt("CenterServer.RequestAuth", new NetPromptManager.NetWorkHintMessage("LoginFailed", "TimeOut", "OK"));
    }

    /// <summary>
    /// Reuses the auth message with the BINDING action and carries the new account's credentials
    /// together with the visitor ones. temporaryArgs is always "QH", and args is empty for
    /// platforms not listed. Unlike RequestAuth, no connecting prompt is added. The reply is
    /// handled by OnSMAuth's RSEP_BINDING branch.
    /// </summary>
    public void RequestBindAccount(PlatformType platformId, string newSessionId, string visitorSessionId, string uid, string visitorUid)
    {
        NCM_Center_Auth msg = new NCM_Center_Auth();
        msg.msg.action = Cm_Auth.Action.BINDING;
        msg.msg.platformType = platformId;
        msg.msg.uid = RuntimeCommon.GetBytesFromString(uid);
        msg.msg.temporaryUid = RuntimeCommon.GetBytesFromString(visitorUid);
        msg.msg.sessionId = RuntimeCommon.GetBytesFromString(newSessionId);
        msg.msg.temporarySessionId = RuntimeCommon.GetBytesFromString(visitorSessionId);
        if (platformId == PlatformType.FACEBOOK)
        {
            msg.msg.args = RuntimeCommon.GetBytesFromString("FACEBOOK");
        }
        else if (platformId == PlatformType.YIJIE)
        {
            msg.msg.args = RuntimeCommon.GetBytesFromString("YIJIE|" + CenterClient.Instance.sdkId);
        }
        else
        {
            msg.msg.args = RuntimeCommon.GetBytesFromString(string.Empty);
        }
        msg.msg.temporaryArgs = RuntimeCommon.GetBytesFromString("QH");
        LogManager.Instance.Log(string.Format("CenterClient.RequestAuth(sessionId = ***, uid = {1}, tsessionId = ***,tuid = {3})", newSessionId, uid, visitorSessionId, visitorUid));
        CenterClient.Instance.SendMessage(msg);
    }

    /// <summary>
    /// The cache is written before the coroutine starts, so a retry resends exactly these values.
    /// </summary>
    public void RequestRegister(string securityCode, string playerName, int sex, int iconId, int branch, bool isVisitor, CountryType country)
    {
        PlatformLogger.Log(PlatformLogger.LogCode.CENTERSERVER_START_REGISTER);
        lastRegisterInfo.securityCode = securityCode;
        lastRegisterInfo.playerName = playerName;
        lastRegisterInfo.sex = sex;
        lastRegisterInfo.iconId = iconId;
        lastRegisterInfo.branch = branch;
        lastRegisterInfo.isVisitor = isVisitor;
        lastRegisterInfo.country = country;
        
        Common.StartDontDestroyCoroutine(RequestRegister_impl(securityCode, playerName, sex, iconId, branch, isVisitor, country)) ;
    }

    /// <summary>
    /// Starts a reconnect only when the client is neither connected nor connecting. Until the state
    /// reads CONNECTED, a CONNECTFAIL state triggers another reconnect and a 2-second wait, and any
    /// other state waits one frame. The prompt is added and the message sent only once connected.
    /// The country is sent as its enum name, so CountryType.WU goes out as "WU", the same spelling
    /// OnSMAuth parses.
    /// </summary>
    protected IEnumerator RequestRegister_impl(string securityCode, string playerName, int sex, int iconId, int branch, bool isVisitor, CountryType country)
    {
        if (CenterClient.Instance.state != CONNECTION_STATE.CONNECTED && CenterClient.Instance.state != CONNECTION_STATE.CONNECTING)
        {
            CenterClient.Instance.ReConnect();
        }
        while (CenterClient.Instance.state != CONNECTION_STATE.CONNECTED)
        {
            if (CenterClient.Instance.state == CONNECTION_STATE.CONNECTFAIL)
            {
                CenterClient.Instance.ReConnect();
                yield return new WaitForSeconds(2.0f);
            }

            yield return new WaitForEndOfFrame();
        }
        NetPromptManager.Instance.AddConnectingPrompt("CenterServer.RequestRegister");

        NCM_Center_Register cmmsg = new NCM_Center_Register();
        cmmsg.msg.action = Cm_Register.Action.REGISTER;
        cmmsg.msg.securityCode = RuntimeCommon.GetBytesFromString(securityCode);
        cmmsg.msg.playerName = RuntimeCommon.GetBytesFromString(playerName);
        cmmsg.msg.sex = (Cm_Register.Sex)sex;
        cmmsg.msg.iconId = iconId;
        cmmsg.msg.subPlatform = branch;
		cmmsg.msg.temporary = isVisitor;
		cmmsg.msg.countryChoose = RuntimeCommon.GetBytesFromString(country.ToString());
		LogManager.Instance.Log(string.Format("CenterServer RequestRegister  playerName = {0} sex = {1} iconId = {2}", playerName, sex, iconId));
		CenterClient.Instance.SendMessage(cmmsg);
    }

    /// <summary>
    /// Opens a confirm window with one button. callOk runs on that button, and callCancel is set as
    /// the window's finish event. Callers pass null when no action is wanted.
    /// </summary>
    public static void MessageBoxOne(string title, string message, string ok, SecondConfirmData.ButtonDele callOk, SecondConfirmData.ButtonDele callCancel)
    {
        SecondConfirmData.ButtonData yes = new SecondConfirmData.ButtonData(RESOURCE_TYPE.NONE, ok, 0, callOk);
        SecondConfirmData data = new SecondConfirmData(title, message, yes);
        data.finishEvent = callCancel;
        UIManager.Instance.OpenSecondConfirmWindow(data, SHOW_EFFECT.ZOOM);
    }
}
