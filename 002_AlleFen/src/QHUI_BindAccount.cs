/*
 * Binds a visitor login to a new account. It checks the form, registers the account over HTTP,
 * logs in with the new credentials, then logs in with the visitor credentials, and sends both
 * session ids and account ids to the center server. Each step starts from the previous step's
 * callback. mRequest is the single in-flight request that every starter checks, so each callback
 * must clear it before starting the next step. On bind success the saved local account list is
 * rewritten without the visitor entry, and the SDK window is refreshed.
 */
using UnityEngine;
using System.Text.RegularExpressions;

public class QHUI_BindAccount : UIBase
{
	public UILabel labelTitle;
	public UIInput inputPassWord;
	public UIInput inputConfirmPassWord;
	public UIInput inputAccount;
	public UILabel labelAccount;
	public UILabel labelPassWord;
	public UILabel labelConfirmPassWord;
	public UILabel labelBind;
	
	// http
	public HttpRequestWithBody mRequest = null;
	
	/// <summary>
	/// Filled by the JsonTo parsers and reset to null at the start of each parse.
	/// </summary>
	protected QHUI_QHSDK.RegisterResultData registerData = null;
	protected QHUI_QHSDK.LoginResultData loginData = null;
	
	protected string registerURL = string.Empty;
	protected string loginURL = string.Empty;
	
	protected string currentAccount = string.Empty;
	protected string currentPassWord = string.Empty;
	
	/// <summary>
	/// Collected from the two successful logins and sent together in BindAccount.
	/// </summary>
	protected string newSessionId = string.Empty;
	protected string visitorSessionId = string.Empty;
	
	protected string newUid = string.Empty;
	protected string visitorUid = string.Empty;

	/// <summary>
	/// Visitor credentials from SetData. They are used for the second login and to drop the visitor
	/// entry in OnBindSuccess.
	/// </summary>
	protected string visitorAccount = string.Empty;
	protected string visitorPassWord = string.Empty;

	public override void OnStart()
	{
		labelTitle.text = LanguageManager.GetValue("SDK.Title_Confirm17");
		labelBind.text = LanguageManager.GetValue("SDK.Button_Confirm15");
		labelAccount.text = LanguageManager.GetValue("SDK.Text_Confirm02");
		labelPassWord.text = LanguageManager.GetValue("SDK.Text_Confirm03");
		labelConfirmPassWord.text = LanguageManager.GetValue("SDK.Text_Confirm18");
		
		// The endpoints are read once here, so a config change takes effect only when the window
		// starts again.
		registerURL = RuntimeConfig.GetString(RuntimeConfig.RegisterAddress, string.Empty);
		loginURL = RuntimeConfig.GetString(RuntimeConfig.LoginAddress, string.Empty);
	}

	public void SetData(string visitorAccount, string visitorPassWord)
	{
		// If either visitor credential is missing, the window closes at once because there is
		// nothing to bind.
		if (string.IsNullOrEmpty(visitorAccount) || string.IsNullOrEmpty(visitorPassWord))
		{
			UIManager.Instance.CloseUIWindow(UITYPE.BindAccount);
			return;
		}
		this.visitorAccount = visitorAccount;
		this.visitorPassWord = visitorPassWord;
	}

	public void Update()
	{
		// Runs every frame. While a request is pending it adds the keyed connecting prompt;
		// otherwise it removes that prompt and clears mRequest.
		if (mRequest != null && !mRequest.isDone())
		{
			NetPromptManager.Instance.AddConnectingPrompt("QHUI_BindAccount", null);
		}
		else
		{
			NetPromptManager.Instance.RemoveConnectingPrompt("QHUI_BindAccount");
			mRequest = null;
		}
	}

	public void OnClickClose()
	{
		UIManager.Instance.CloseUIWindow(UITYPE.BindAccount);
	}

	public void OnClickBind()
	{
		// Taps are ignored while a request is in flight.
		if (mRequest != null)
		{
			return;
		}
		
		// Checks run in a fixed order and stop at the first failure: mismatch, then empty fields,
		// then lengths below 2. For example, account "a" with matching passwords "pw" reports
		// IDShort.
		if (inputPassWord.value != inputConfirmPassWord.value)
		{
			UIManager.Instance.PushPrompt( LanguageManager.GetValue( "SDK.ErrorCode_PassNotEqual" ) );
			return;
		}
		
		if (string.IsNullOrEmpty(inputAccount.value))
		{
			UIManager.Instance.PushPrompt( LanguageManager.GetValue( "SDK.ErrorCode_IDNull" ) );
			return;
		}
		else if (string.IsNullOrEmpty(inputPassWord.value))
		{
			UIManager.Instance.PushPrompt( LanguageManager.GetValue( "SDK.ErrorCode_PassNull" ) );;
			return;
		}
		else if (string.IsNullOrEmpty(inputConfirmPassWord.value))
		{
			UIManager.Instance.PushPrompt( LanguageManager.GetValue( "SDK.ErrorCode_PassConfirmNull" ) );;
			return;
		}
		else if (inputAccount.value.Length < 2)
		{
			UIManager.Instance.PushPrompt( LanguageManager.GetValue( "SDK.ErrorCode_IDShort" ) );
			return;
		}
		else if (inputPassWord.value.Length < 2)
		{
			UIManager.Instance.PushPrompt( LanguageManager.GetValue( "SDK.ErrorCode_PassShort" ) );;
			return;
		}
		else if (inputConfirmPassWord.value.Length < 2)
		{
			UIManager.Instance.PushPrompt( LanguageManager.GetValue( "SDK.ErrorCode_PassConfirmShort" ) );;
			return;
		}
		
		// Kept so that Login and the saved account list use exactly the values that were
		// registered.
		currentAccount = inputAccount.value;
		currentPassWord = inputPassWord.value;
		
		string requestBody = string.Format("?newAccount={0}&password={1}", inputAccount.value, inputPassWord.value);
		
		string url = requestBody;
		if (string.IsNullOrEmpty(url))
		{
			return;
		}
		
		RuntimeCommon.Log("url = {0}", registerURL);
		
		string req = registerURL;
		
		// Register is the first request of the chain; its callback RegisterResult goes on to
		// Login.
		mRequest = HttpRequestWithBody.StartRequest( 
			                                                HttpRequestWithBody.HTTPREQUEST_TYPE.GET,
			                                                req, 
			                                                RegisterResult, url);
		
		NetPromptManager.Instance.AddConnectingPrompt("QHSDK.Register");
	}
	
	public void RegisterResult(bool succeed, string jsonstring, string error)
	{
		NetPromptManager.Instance.RemoveConnectingPrompt("QHSDK.Register");
		
		// Transport errors are only logged here; no message box is shown for a failed register
		// connection.
		if (!succeed || error != string.Empty)
		{
			RuntimeCommon.Log("Response error. error = {0}", error);
			return;
		}
		
		if (!JsonToRegisterData(jsonstring))
		{
			RuntimeCommon.Log("Response json parsing error. json = {0}", jsonstring);
			return;
		}
		
		if (registerData != null)
		{
			// mRequest must be cleared before calling Login, because Login returns at once while
			// it is non-null.
			if (registerData._success)
			{
				// 注册成功以后登录
				mRequest.Destroy();
				mRequest = null;
				Login();
				return; 
			}
			else
			{
				string contents = string.Empty;
				// Server codes 1 to 3 map to specific texts, and any other code shows the
				// unknown-error text.
				switch (registerData._errorCode)
				{
				case 1:
					contents = LanguageManager.GetValue("SDK.HTTP_ErrorCode_IDError");
					break;
				case 2:
					contents = LanguageManager.GetValue("SDK.HTTP_ErrorCode_PassError");
					break;
				case 3:
					contents = LanguageManager.GetValue("SDK.HTTP_ErrorCode_IDAlreadyExist");
					break;
				default:
					contents = LanguageManager.GetValue("SDK.HTTP_ErrorCode_Unknown");
					break;
				}
				
				ShowMessage(LanguageManager.GetValue("SDK.Message_RegisterFailed"), contents);
			}
		}
		else
		{
			ShowMessage(LanguageManager.GetValue("SDK.Message_RegisterFailed"),
			            LanguageManager.GetValue("SDK.ErrorCode_DecodeFailed"));
		}
	}
	
	public bool JsonToRegisterData(string jsonstring)
	{
		registerData = null;
		// Removes every whitespace character, including any inside string values, so " { } "
		// becomes "{}" and counts as an empty reply.
		jsonstring = System.Text.RegularExpressions.Regex.Replace(jsonstring, @"\s", string.Empty);
		if (string.IsNullOrEmpty(jsonstring) || jsonstring == "{}")
		{
			return false;
		}
		
		JsonFx.Json.JsonReaderSettings settings = new JsonFx.Json.JsonReaderSettings();
		settings.AllowNullValueTypes = true;
		settings.AllowUnquotedObjectKeys = false;
		
		JsonFx.Json.JsonReader reader = new JsonFx.Json.JsonReader(jsonstring, settings);
		// The method returns false only when the text is empty, is "{}", or deserializes to null.
		registerData = (QHUI_QHSDK.RegisterResultData)reader.Deserialize(typeof(QHUI_QHSDK.RegisterResultData));
		
		if (registerData == null)
		{
			return false;
		}
		
		return true;
	}
	
	public bool JsonToLoginData(string jsonstring)
	{
		loginData = null;
		jsonstring = System.Text.RegularExpressions.Regex.Replace(jsonstring, @"\s", string.Empty);
		if (string.IsNullOrEmpty(jsonstring) || jsonstring == "{}")
		{
			return false;
		}
		
		JsonFx.Json.JsonReaderSettings settings = new JsonFx.Json.JsonReaderSettings();
		settings.AllowNullValueTypes = true;
		settings.AllowUnquotedObjectKeys = false;
		
		JsonFx.Json.JsonReader reader = new JsonFx.Json.JsonReader(jsonstring, settings);
		loginData = (QHUI_QHSDK.LoginResultData)reader.Deserialize(typeof(QHUI_QHSDK.LoginResultData));
		
		if (loginData == null)
		{
			return false;
		}
		
		return true;
	}

	protected void ShowMessage(string title, string message, params object[] objects)
	{
		StandalonePlugin.Instance.MessageBoxOne(title, string.Format(message, objects),
		                    LanguageManager.GetValue("SDK.Text_Confirm"), string.Empty, string.Empty);
	}
	
	public void Login()
	{
		if (mRequest != null)
		{
			return;
		}
		
		// This login uses the account just registered, not the visitor account.
		string requestBody = string.Format("?account={0}&password={1}", currentAccount, currentPassWord);
		
		string url = requestBody;
		if (string.IsNullOrEmpty(url))
		{
			return;
		}
		
		RuntimeCommon.Log("url = {0}", loginURL);
		
		string req = loginURL;
		mRequest = HttpRequestWithBody.StartRequest( 
		                                            HttpRequestWithBody.HTTPREQUEST_TYPE.GET, 
		                                            req, 
		                                            LoginResult, url);
		
		NetPromptManager.Instance.AddConnectingPrompt("QHSDK.Login");
	}
	
	public void LoginResult(bool succeed, string jsonstring, string error)
	{
		NetPromptManager.Instance.RemoveConnectingPrompt("QHSDK.Login");
		
		// Every login failure path shows a message box and calls LoginFailed before returning.
		if (!succeed || error != string.Empty)
		{
			RuntimeCommon.Log("Response error. error = {0}", error);
			ShowMessage(LanguageManager.GetValue("SDK.Message_LoginFailed"),
			            LanguageManager.GetValue("SDK.ErrorCode_ConnectError"));
			StandalonePlugin.Instance.LoginFailed();
			return;
		}
		
		if (!JsonToLoginData(jsonstring))
		{
			RuntimeCommon.Log("Response json parsing error. json: " + jsonstring);
			ShowMessage(LanguageManager.GetValue("SDK.Message_LoginFailed"),
			            LanguageManager.GetValue("SDK.ErrorCode_DecodeFailed"));
			StandalonePlugin.Instance.LoginFailed();
			return;
		}
		
		if (loginData._success)
		{
			// The new account's session id and account id are kept for the bind request.
			newSessionId = loginData.sessionId;
			newUid = loginData.accountId;
			mRequest.Destroy();
			mRequest = null;
			LoginVisitorAccount();
			return;
		}
		else
		{
			string contents = string.Empty;
			// Login codes 1 to 4 map to specific texts, and anything else shows the unknown-error
			// text.
			switch (loginData._errorCode)
			{
			case 1:
				contents = LanguageManager.GetValue("SDK.HTTP_ErrorCode_IDNull");
				break;
			case 2:
				contents = LanguageManager.GetValue("SDK.HTTP_ErrorCode_PassNull");
				break;				
			case 3:
				contents = LanguageManager.GetValue("SDK.HTTP_ErrorCode_IDNotExist");
				break;
			case 4:
				contents = LanguageManager.GetValue("SDK.HTTP_ErrorCode_PassWrong");
				break;
			default:
				contents = LanguageManager.GetValue("SDK.HTTP_ErrorCode_Unknown");
				break;
			}
			ShowMessage(LanguageManager.GetValue("SDK.Message_LoginFailed"), contents);
			StandalonePlugin.Instance.LoginFailed();
		}
	}

	public void LoginVisitorAccount()
	{
		if (mRequest != null)
		{
			return;
		}
		
		// The second login uses the visitor credentials from SetData, so the server also issues
		// the visitor's session id and account id.
		string requestBody = string.Format("?account={0}&password={1}", visitorAccount, visitorPassWord);
		
		string url = requestBody;
		if (string.IsNullOrEmpty(url))
		{
			return;
		}
		
		RuntimeCommon.Log("url = {0}", loginURL);
		
		string req = loginURL;
		mRequest = HttpRequestWithBody.StartRequest( 
		                                            HttpRequestWithBody.HTTPREQUEST_TYPE.GET, 
		                                            req, 
		                                            LoginVisitorResult, url);
		
		NetPromptManager.Instance.AddConnectingPrompt("QHSDK.Login");
	}

	public void LoginVisitorResult(bool succeed, string jsonstring, string error)
	{
		NetPromptManager.Instance.RemoveConnectingPrompt("QHSDK.Login");
		
		if (!succeed || error != string.Empty)
		{
			RuntimeCommon.Log("Response error. error = {0}", error);
			ShowMessage(LanguageManager.GetValue("SDK.Message_LoginFailed"),
			            LanguageManager.GetValue("SDK.ErrorCode_ConnectError"));
			StandalonePlugin.Instance.LoginFailed();
			return;
		}
		
		if (!JsonToLoginData(jsonstring))
		{
			RuntimeCommon.Log("Response parsing json error: " + jsonstring);
			ShowMessage(LanguageManager.GetValue("SDK.Message_LoginFailed"),
			            LanguageManager.GetValue("SDK.ErrorCode_DecodeFailed"));
			StandalonePlugin.Instance.LoginFailed();
			return;
		}
		
		if (loginData._success)
		{
			visitorSessionId = loginData.sessionId;
			visitorUid = loginData.accountId;
			mRequest.Destroy();
			mRequest = null;
			
			string value = LocalPrefManager.GetStringValue(QHUI_QHSDK.localAccountInfoKey
			                                               , "null");
			// The sentinel "null" means no saved account list exists. In that case the flow stops
			// here and no bind request is sent.
			if (value == "null")
			{
				return;
			}
			
			// Appends the new account with a trailing 0 field; for example, "guest,pw,1" becomes
			// "guest,pw,1|acc,pass,0".
			value += ("|" + currentAccount + "," + currentPassWord + ",0");
			LocalPrefManager.SetStringValue(QHUI_QHSDK.localAccountInfoKey, value);
			
			// Binding needs the center connection, so it runs as a coroutine that can wait for it.
			Common.StartCoroutine(BindAccount());
			return;
		}
		else
		{
			string contents = string.Empty;
			switch (loginData._errorCode)
			{
			case 1:
				contents = LanguageManager.GetValue("SDK.HTTP_ErrorCode_IDNull");
				break;
			case 2:
				contents = LanguageManager.GetValue("SDK.HTTP_ErrorCode_PassNull");
				break;
			case 3:
				contents = LanguageManager.GetValue("SDK.HTTP_ErrorCode_IDNotExist");
				break;
			case 4:
				contents = LanguageManager.GetValue("SDK.HTTP_ErrorCode_PassWrong");
				break;
			default:
				contents = LanguageManager.GetValue("SDK.HTTP_ErrorCode_Unknown");
				break;
			}
			ShowMessage(LanguageManager.GetValue("SDK.Message_LoginFailed"), contents);
			StandalonePlugin.Instance.LoginFailed();
		}
	}

	private System.Collections.IEnumerator BindAccount()
	{
		string centerIP = RuntimeConfig.GetString(RuntimeConfig.CenterIP,
		                                          GameMain.centerServerIp);
		int centerPort = RuntimeConfig.GetInt(RuntimeConfig.CenterPort,
		                                      GameMain.centerServerPort);
		
		// Reconnects only when the client is neither connected nor connecting, so an attempt
		// already under way is left to finish.
		if (CenterClient.Instance.state != CONNECTION_STATE.CONNECTED
		    && CenterClient.Instance.state != CONNECTION_STATE.CONNECTING)
		{
			CenterClient.Instance.ip = centerIP;
			CenterClient.Instance.port = centerPort;
			CenterClient.Instance.ReConnect();
		}
		
		// Polls every frame until connected. After a failed attempt it reconnects and pauses two
		// seconds before polling again.
		while (CenterClient.Instance.state != CONNECTION_STATE.CONNECTED)
		{
			if (CenterClient.Instance.state == CONNECTION_STATE.CONNECTFAIL)
			{
				CenterClient.Instance.ReConnect();
				yield return new WaitForSeconds(2); // 2s后重新尝试连接服务器
			}
			yield return new WaitForEndOfFrame();
		}
		
		yield return new WaitForEndOfFrame();
		MainMonobehaviour.skdLoginSuccess = true;

		// Sends both session ids and both account ids gathered by the two logins.
		CenterServerMsgProcess.Instance.RequestBindAccount(PlatformTool.instance
		                                                   .GetPlatform(),
		                                                   newSessionId,
		                                                   visitorSessionId,
		                                                   newUid,
		                                                   visitorUid);
	}
	
	public void OnBindSuccess(int code)
	{
		// Rebuilds the saved list without the visitor entry and without entries that have fewer
		// than three comma fields. For example, "guest,p,1|bad|acc,q,0" with visitor "guest"
		// becomes "acc,q,0".
		string value = LocalPrefManager.GetStringValue(QHUI_QHSDK.localAccountInfoKey
			                                               , "null");
		string newValue = string.Empty;
		
		if (value != "null")
		{
			string[] accountData = value.Split('|');
			for (int i = 0; i < accountData.Length; ++i)
			{
				string[] tmp = accountData[i].Split(',');
				if (tmp.Length < 3)
				{
					continue;
				}
				
				// ignore visitor account
				if (tmp[0] == visitorAccount)
				{
					continue;
				}
				
				// The first kept entry gets no leading separator, so the list never starts with
				// '|'.
				if (newValue == string.Empty)
				{
					newValue += accountData[i];
				}
				else
				{
					newValue += ("|" + accountData[i]);
				}
			}
			LocalPrefManager.SetStringValue(QHUI_QHSDK.localAccountInfoKey, newValue);
		}

		// When the stored value is "null", the preference is left as it is and newValue stays
		// empty, so the SDK window gets an empty list.
		if (UIManager.Instance.IsOpen(UITYPE.QHSDK))
		{
			QHUI_QHSDK qhScript = UIManager.Instance.GetWindowScript<QHUI_QHSDK>(UITYPE.QHSDK);
			qhScript.InitAccountList(newValue);
			qhScript.SetPopMenu();
		}
		
		UIManager.Instance.CloseUIWindow(UITYPE.BindAccount);
	}
	
	public void OnBindFail(int code)
	{
		// A failure is only logged, and the window stays open.
		RuntimeCommon.Log("OnBindFail. code: " + code);
	}
}
