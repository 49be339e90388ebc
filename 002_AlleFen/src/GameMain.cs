/*
 * Starts the client and runs its network lifecycle. CheckAndDownload stores the center server
 * address and waits for resource download; its callback endCheck sets up the SDK and analytics,
 * then GameStart schedules MainMonobehaviour.Initialize and loads the UI and login scene.
 * StartConnection and Disconect set the static login flags that MainMonobehaviour polls each
 * frame. The singleton's callbacks show or clear connecting prompts and drive reconnection, and
 * reconnectingGameServer makes the next game connect resend login. HttpRequestWithBody runs one
 * GET or POST on its own persistent object and hands the result to its callback from Update.
 */
using UnityEngine;
using System.Collections;
using soldaNia.mProject.chatServer.protos;
/// <summary>
/// 游戏主对象
/// </summary>
public class GameMain
{
    /// <summary>
    /// 游戏当前状态
    /// </summary>
    public static GAMESTATE State;
    /// <summary>
    /// 单件
    /// </summary>
    protected static GameMain _instance;
    /// <summary>
    /// 获取单件
    /// </summary>
    public static GameMain Instance
    {
        get
        {
            // Created on first access and then reused, so every caller shares the same instance
            // fields, such as reconnectingGameServer.
            if (_instance == null)
            {
                _instance = new GameMain();
            }
            return _instance;
        }
    }
    //不会销毁的MonoBehaviour  由于DontDestroyOnLoad 故用一个静态变量保存即可
    private MonoBehaviour _mainDontDestroyMonoBehaviour;
    public MonoBehaviour mainDontDestroyMonoBehaviour
    {
        get
        {
            if (_mainDontDestroyMonoBehaviour == null)
            {
                // Built only once. The object survives scene loads, and the script is attached by
                // type name through CodeDynamicManager, so it is looked up by the same name string
                // afterwards.
                GameObject g = new GameObject("MainDontDestroyMonoBehaviour");
                UnityEngine.Object.DontDestroyOnLoad(g);
                CodeDynamicManager.Instance.AddScript(g, "MainMonobehaviour", null, null);
                _mainDontDestroyMonoBehaviour = g.GetComponent("MainMonobehaviour") as MonoBehaviour;
            }
            return _mainDontDestroyMonoBehaviour;
        }
    }
    //游戏主场景 销毁后挂在上去的脚本会被清除
    //主要思想为DontDestroyOnLoad,而是场景销毁过程中还会调用其他场景特有的一些脚本，如果 dll未删除，这些脚本就会报错
    //同时销毁和创建场景是个重量级的过程   将场景基本保留 只删除其特有的脚本和物体
    //所以有个不被销毁的物体存在会比费劲来回销毁和创建要简单的多
    private MonoBehaviour _mainMonoBehaviour;
    public MonoBehaviour mainMonoBehaviour
    {
        get
        {
            if ((_mainMonoBehaviour == null))
            {
                // This object is not marked DontDestroyOnLoad, so it is removed with the scene.
                // Unity's == null is then true for it, and the next access builds a fresh one.
                GameObject g = new GameObject("MainMonoBehaviour");
                _mainMonoBehaviour = g.AddComponent<SceneMonoBehaviour>();
            }
            return _mainMonoBehaviour;
        }
    }
    // Concrete empty component used only to host coroutines on the scene object.
    private class SceneMonoBehaviour : MonoBehaviour
    {
    }
    /// <summary>
    /// 访问游戏流程统计服务器端口
    /// </summary>
    public static int centerServerPort = 0;
    /// <summary>
    /// 访问游戏流程统计服务器IP地址
    /// </summary>
    public static string centerServerIp = string.Empty;
    /// <summary>
    /// 是否正在重连游戏服务器
    /// </summary>
    protected bool reconnectingGameServer;
    /// <summary>
    /// These keys tag the connecting prompts. The Add call and the matching Remove calls must use
    /// the same string, or the prompt stays on screen.
    /// </summary>
    protected string flagString_ConnectingCenter = "ConnectingCenter";
    protected string flagString_ConnectingChat = "ConnectingChat";
    protected string flagString_ConnectingGame = "ConnectingGame";
    /// <summary>
    /// 检查更新开始
    /// </summary>
    public static void CheckAndDownload(string centerServerIp, int centerServerPort)
    {
        // These values are stored in the statics before the download starts because endCheck takes
        // no arguments and reads them back later.
        GameMain.centerServerIp = centerServerIp;
        GameMain.centerServerPort = centerServerPort;
        LogManager.Instance.Log("StartCheck");
        ResourceDownload.StartDownload(endCheck);
    }
    /// <summary>
    /// This is the download-finished callback. The SDK must be set up before GameStart so
    /// PlatformTool already knows the platform when MainMonobehaviour starts polling it.
    /// </summary>
    public static void endCheck()
    {
        //初始化SDK
        InitSdk();

        //初始化TalkingData
        InitTalkingData();

        LogManager.Instance.Log("GameStart");
        GameStart(centerServerIp, centerServerPort);
    }
    /// <summary>
    /// 初始化SDK
    /// </summary>
    private static void InitSdk()
    {
        LogManager.Instance.Log("InitSdk");
        //平台
        int platform = RuntimeConfig.GetInt(RuntimeConfig.Platform, 1);
        //渠道
        int branch = RuntimeConfig.GetInt(RuntimeConfig.Branch, -1);
        //中心服务器
        string ip = RuntimeConfig.GetString(RuntimeConfig.CenterIP, centerServerIp);
        // Config values win over the passed address. For example, with no CenterPort entry in the
        // config, the port given to CheckAndDownload is used. Platform falls back to 1 and branch
        // to -1.
        int port = RuntimeConfig.GetInt(RuntimeConfig.CenterPort, centerServerPort);
        PlatformTool.instance.InitPlatform((soldaNia.mProject.centerServer.protos.PlatformType)platform, branch);
        PlatformTool.instance.centerIP = ip;
        PlatformTool.instance.centerPort = port;
        LogManager.Instance.Log(string.Format("platform = {0}, branch = {1}, centerIP = {2}, centerPort = {3}", platform, branch, ip, port));
    }
    /// <summary>
    /// 初始化TalkingData
    /// </summary>
    private static void InitTalkingData()
    {
        LogManager.Instance.Log("InitTalkingData");
        // The analytics component lives on its own new GameObject.
        GameObject gTalkingData = new GameObject("_TalkingData");
        gTalkingData.AddComponent<TalkingData.TDMain>();
    }
    /// <summary>
    /// 游戏开始
    /// </summary>
    public static void GameStart(string centerServerIp, int centerServerPort)
    {
        LogManager.Instance.Log("GameStart");
        Application.targetFrameRate = 60;
        PluginNotify.Instance.Initialize();
        // MainMonobehaviour.Initialize is called by name through Unity's Invoke with zero delay,
        // not called directly, because the component was attached dynamically and is only known as
        // a MonoBehaviour here.
        Instance.mainDontDestroyMonoBehaviour.Invoke("Initialize", 0f);
        // The coroutine runs on the persistent object, so the scene change it triggers does not
        // stop it.
        Common.StartDontDestroyCoroutine(OnStartNotice());
    }

    /// <summary>
    /// 游戏登录登录验证协程
    /// </summary>
    /// <returns></returns>
    public static IEnumerator OnStartNotice()
    {
        LogManager.Instance.Log("OnStartNotice");
        yield return null;
        // The UI must finish initializing before the login scene loads; each yield waits for the
        // previous step to end.
        yield return Common.StartDontDestroyCoroutine(UIManager.Instance.Initialize());
        yield return null;
        yield return SceneManager.Instance.ChangeScene(SCENETYPE.LOGIN);
        LogManager.Instance.Log("OnStartNotice complete");
    }

    /// <summary>
    /// 连接服务器
    /// </summary>
    /// <param name="centerServerIp"></param>
    /// <param name="centerServerPort"></param>
    /// <param name="uid"></param>
    /// <param name="SessionId"></param>
    /// <param name="areaNumber"></param>
    /// <param name="isGuest"></param>
    public static void StartConnection(string centerServerIp, int centerServerPort, string uid, string SessionId, int areaNumber, bool isGuest)
    {
        CenterClient.Instance.uid = uid;
        CenterClient.Instance.SessionId = SessionId;
        CenterClient.Instance.isVisitor = isGuest;
        CenterClient.Instance.areaNumber = areaNumber;
        LogManager.Instance.Log(string.Format("GameMain.StartConnection CenterClient.Instance.Connect({0},{1})", centerServerIp, centerServerPort));
        CenterClient.Instance.Connect(centerServerIp, centerServerPort);
        // Setting these flags makes MainMonobehaviour.UpdateNetwork send the center auth request
        // on the first frame the center client reports CONNECTED.
        MainMonobehaviour.skdLoginSuccess = true;
        MainMonobehaviour.needLoginCenter = true;
    }
    /// <summary>
    /// 联网断开
    /// </summary>
    public static void Disconect()
    {
        // The flags are cleared first so the per-frame polling stops before the clients log out,
        // and no login is resent on a closed connection.
        MainMonobehaviour.skdLoginSuccess = false;
        MainMonobehaviour.needLoginCenter = false;
        MainMonobehaviour.needLoginGame = false;
        MainMonobehaviour.needLoginChat = false;
        CenterClient.Instance.LogOut();
        GameClient.Instance.LogOut();
        ChatClient.Instance.LogOut();
    }
    /// <summary>
    /// 登陆成功
    /// </summary>
    public static void OnLoginSucced()
    {
        // The city scene change is started before the login and level are reported to the platform
        // and the logger.
        SceneManager.Instance.ChangeSceneToCityMain();
        //上报进入游戏
        PlatformTool.instance.LogLoginSuccess(DataManager.Instance.data_player.id);
        //论坛统计
        PlatformTool.instance.DataLog2("EnterServer", new System.Object[] { CenterClient.Instance.areaNumber.ToString() + " " + CenterClient.Instance.areaName });
        PluginLogger.Instance.LogLevel(DataManager.Instance.data_player.level);
    }

    /// <summary>
    /// 退出账户
    /// </summary>
    public static void LogOut()
    {
        // The logout request goes out while the game connection is still open, before Disconect
        // logs out all three clients.
        GGameMsgProcess.Instance.RequestLogout();

        //清除掉AudioListener组件 会冲突
        GameObject audio_listener = GameObject.Find("_AudioListener");
        if (audio_listener != null) GameObject.Destroy(audio_listener);
        RuntimePlugin.CallFunctionNoReturn("Logout");

        Disconect();
        NetPromptManager.Instance.Initialize();

        // The client goes back to the download-check scene, so a later login runs the full startup
        // path again.
        SceneManager.Instance.ChangeScene(SCENETYPE.CHECKANDDOWNLOAD);

    }

    /// <summary>
    /// /链接中心服务器，请求服务器列表
    /// </summary>
    public void OnConnectCenterServer()
    {
        NetPromptManager.Instance.AddConnectingPrompt(flagString_ConnectingCenter);
    }

    public void OnConnectCenterServerSucceed()
    {
        // A register request may have been queued while the center connection was still being
        // made. It is sent again now that the link is up, and the connecting prompt is removed
        // only after that.
        if (NetPromptManager.Instance.HasConnectingPrompt("CenterServer.RequestRegister"))//如果有注册消息在等待期间进来了，那么重新发送注册消息
        {
            CenterServerMsgProcess.Instance.ReStartRegister(null);
        }
        NetPromptManager.Instance.RemoveConnectingPrompt(flagString_ConnectingCenter);
    }
    public void OnDisConnectCenterServer()
    {
        NetPromptManager.Instance.RemoveConnectingPrompt(flagString_ConnectingCenter);
        // Pending message-trigger prompts for the center server are dropped because their replies
        // can no longer arrive.
        NetPromptManager.ClearMsgTriggerPrompt(NetPromptManager.NetProtoTrigger.SERVER_TYPE.CENTER);
    }
    public void OnCenterTCPConnectError(TCPCONNECT_ERROR code)
    {
        NetPromptManager.Instance.RemoveConnectingPrompt(flagString_ConnectingCenter);
        string error = string.Empty;
        // Codes not listed here leave error empty. For example, SEND_ERROR gives the fallback text
        // "Exception = Send Error".
        switch (code)
        {
            case TCPCONNECT_ERROR.CONNECT_FAIL: error = "Connect Failed"; break;
            case TCPCONNECT_ERROR.SERVER_DISCONNECT: error = "Server Disconnect"; break;
            case TCPCONNECT_ERROR.SEND_ERROR: error = "Send Error"; break;
            case TCPCONNECT_ERROR.RECV_ERROR: error = "Receive Error"; break;
        }
        LogManager.Instance.Log("CenterConnect Error = {0}", "Error:" + error);
        // A second connecting prompt key is cleared too, so no waiting indicator stays up behind
        // the dialog.
        NetPromptManager.Instance.RemoveConnectingPrompt("QHSDK.OnClickEnterGame");
        string title = RuntimeLanguageConfig.GetString(RuntimeLanguageConfig.TITLE_CONNECTERROR, "ConnectError");
        string text = RuntimeLanguageConfig.GetString(RuntimeLanguageConfig.TEXT_CONNECTERROR, "Exception = " + error);
        string button = RuntimeLanguageConfig.GetString(RuntimeLanguageConfig.BUTTON_UPGRADE, "Ok");
        // The dialog has a null button callback, so a center error only informs the user. Unlike
        // the game server, it starts no automatic retry.
        NetPromptManager.NetWorkHintMessage mesAccountOut = new NetPromptManager.NetWorkHintMessage(
            title, text, button, null);
        MainMonobehaviour.AddMessage(mesAccountOut);
    }
    public void OnConnectChatServer()
    {
    }
    public void OnConnectChatServerSucceed()
    {
        NetPromptManager.Instance.RemoveConnectingPrompt(flagString_ConnectingChat);
    }
    public void OnDisConnectChatServer()
    {
        NetPromptManager.Instance.RemoveConnectingPrompt(flagString_ConnectingChat);
        NetPromptManager.ClearMsgTriggerPrompt(NetPromptManager.NetProtoTrigger.SERVER_TYPE.CHAT);
    }
    public void OnChatTCPConnectError(TCPCONNECT_ERROR code)
    {
        NetPromptManager.Instance.RemoveConnectingPrompt(flagString_ConnectingChat);
        string error = string.Empty;
        switch (code)
        {
            case TCPCONNECT_ERROR.CONNECT_FAIL: error = "Connect Failed"; break;
            case TCPCONNECT_ERROR.SERVER_DISCONNECT: error = "Server Disconnect"; break;
            case TCPCONNECT_ERROR.SEND_ERROR: error = "Send Error"; break;
            case TCPCONNECT_ERROR.RECV_ERROR: error = "Receive Error"; break;
        }
        LogManager.Instance.LogError("OnChatTCPConnectError {0}", error);
        // Chat errors show no dialog; the chat client reconnects silently.
        ReConnectChatServer(error);
    }
    public void ReConnectChatServer(string error)
    {
        Common.StartDontDestroyCoroutine(OnReConnectChatServers());
    }
    protected IEnumerator OnReConnectChatServers()
    {
        ChatClient.Instance.ReConnect();
        // Reconnecting is split across a frame: the client reconnects first, and the reconnect
        // request is sent only after the end of that frame.
        yield return new UnityEngine.WaitForEndOfFrame();
        ChatServerMsgProcess.Instance.RequestReconnect();
    }
    protected void OnReConnectChatServer(params object[] objs)
    {
        ChatClient.Instance.ReConnect();
        ChatServerMsgProcess.Instance.RequestReconnect();
    }
    public void OnConnectGameServer()
    {
        NetPromptManager.Instance.AddConnectingPrompt(flagString_ConnectingGame);
    }
    public void OnConnectGameServerSucceed()
    {
        NetPromptManager.Instance.RemoveConnectingPrompt(flagString_ConnectingGame);
        // The flag is true only when ReConnectGameServer ran before this connect. In that case a
        // reconnect request is sent instead of a fresh login, and the flag is cleared so the next
        // normal connect does not repeat it.
        if (reconnectingGameServer)//如果连线，执行重连登陆 
        {
            reconnectingGameServer = false;
            GGameMsgProcess.Instance.RequestReconnect();
        }
    }
    public void OnDisConnectGameServer()
    {
        NetPromptManager.Instance.RemoveConnectingPrompt(flagString_ConnectingGame);
        // Clearing the prompt manager and the game trigger prompts discards waits tied to the lost
        // link. A disconnect is then handled the same as a CONNECT_FAIL error.
        NetPromptManager.Instance.Initialize();
        NetPromptManager.ClearMsgTriggerPrompt(NetPromptManager.NetProtoTrigger.SERVER_TYPE.GAME);
        OnGameTCPConnectError(TCPCONNECT_ERROR.CONNECT_FAIL);
    }
    public void OnGameTCPConnectError(TCPCONNECT_ERROR code)
    {
        NetPromptManager.Instance.Initialize();
        string error = string.Empty;
        switch (code)
        {
            case TCPCONNECT_ERROR.CONNECT_FAIL: error = "Connect Failed"; break;
            case TCPCONNECT_ERROR.SERVER_DISCONNECT: error = "Server Disconnect"; break;
            case TCPCONNECT_ERROR.SEND_ERROR: error = "Send Error"; break;
            case TCPCONNECT_ERROR.RECV_ERROR: error = "Receive Error"; break;
        }
        // A battle cannot continue without the game server, so the client returns to the city
        // before the retry dialog is queued.
        if (SceneManager.Instance.IsBattleScene)
        {
            SceneManager.Instance.ChangeSceneToCityMain();
        }
        ReConnectGameServer(error);
    }
    // 弹出框提示 请求重新连接服务器
    public void ReConnectGameServer(string error)
    {
        // This is set before the dialog is queued so that OnConnectGameServerSucceed recognizes
        // the following connect as a reconnect.
        reconnectingGameServer = true;
        LogManager.Instance.LogError("断开连接 错误:{0}", error);
        string title = RuntimeLanguageConfig.GetString(RuntimeLanguageConfig.TITLE_CONNECTERROR, "ConnectError");
        string text = RuntimeLanguageConfig.GetString(RuntimeLanguageConfig.TEXT_CONNECTERROR, "Exception = " + error);
        string button = RuntimeLanguageConfig.GetString(RuntimeLanguageConfig.BUTTON_CONNECTERROR, "Retry");
        NetPromptManager.NetWorkHintMessage mesAccountOut = new NetPromptManager.NetWorkHintMessage(
            title, text, button, OnReConnectGameServer);
        MainMonobehaviour.AddMessage(mesAccountOut);
        System.Collections.Generic.Dictionary<string, System.Object> prama = new System.Collections.Generic.Dictionary<string, object>();
        prama.Add("error", error);
        // The error text is also sent to analytics as an event under the key "error".
        TDAccount.instance.onEvent(TDAccount.AID_GAMECONNECT_ERROR, prama);
    }

    protected void OnReConnectGameServer(params object[] objs)
    {
        GameClient.Instance.ReConnect();
    }
}
/// <summary>
/// 带Body的http请求
/// </summary>
public class HttpRequestWithBody : MonoBehaviour
{
    public enum HTTPREQUEST_TYPE
    {
        POST,
        GET,
    }
    public delegate void DownloadCallback(bool succeed, string jsonstring, string error);
    public enum STATE
    {
        NONE,
        INITIALIZE,
        DOWNLOADING,
        FINISH,
        DESTROY
    }

    private DownloadCallback mCallBack;
    private string mUrl = string.Empty;
    WWW mWWW;

    public STATE mState = STATE.NONE;

    private string mRequestBody = string.Empty;
    public HTTPREQUEST_TYPE mType = HTTPREQUEST_TYPE.GET;

    private bool mSucced = false;
    private string mJson = string.Empty;
    private string mError = string.Empty;

    //开始HTTP请求
    public static HttpRequestWithBody StartRequest(
        HTTPREQUEST_TYPE type, string url,
        DownloadCallback callBack,
        string requestBody)
    {
        // Each request gets its own GameObject, named after the URL, and survives scene loads
        // until the request finishes.
        GameObject Obj = new GameObject("URLObj = " + url);
        HttpRequestWithBody component = Obj.AddComponent<HttpRequestWithBody>();
        GameObject.DontDestroyOnLoad(Obj);
        component.Initialize(type, url, callBack, requestBody);
        return component;
    }
    //URL请求初始化
    public void Initialize(
        HTTPREQUEST_TYPE type, string url,
        DownloadCallback callBack,
        string requestBody)
    {
        mUrl = url;
        mCallBack = callBack;
        mRequestBody = requestBody;
        mType = type;
        mState = STATE.INITIALIZE;
        // GET appends the body to the URL as a query string; POST sends it as the request body.
        if (mType == HTTPREQUEST_TYPE.GET)
        {
            StartCoroutine(OnStartGETRequest_impl());
        }
        else if (mType == HTTPREQUEST_TYPE.POST)
        {
            StartCoroutine(OnStartPOSTRequest_impl());
        }
    }
    //是否完成
    public bool isDone()
    {
        // This relies on enum order: it is true only after Update has moved FINISH to DESTROY,
        // which happens just before the callback runs.
        return mState >= STATE.DESTROY;
    }
    public void Update()
    {
        // The callback is delivered here, one frame step after Finished, not from inside the
        // coroutine. The state is set to DESTROY before the callback so a second Update cannot
        // deliver it twice.
        if (mState == STATE.FINISH)
        {
            mState = STATE.DESTROY;
            if (mCallBack != null) mCallBack(mSucced, mJson, mError);
            Destroy();
        }
    }
    /// <summary>
    /// 销毁请求体
    /// </summary>
    public void Destroy()
    {
        if (mWWW != null)
        {
            mWWW.Dispose();
            mWWW = null;
        }
        StopAllCoroutines();
        // The component removes its own GameObject, so the returned reference must not be used
        // after the callback.
        GameObject.Destroy(gameObject);
    }
    protected IEnumerator OnStartGETRequest_impl()
    {
        // The body is appended with no separator, so it must already begin with "?" or "&" as the
        // URL needs.
        mWWW = new WWW(mUrl + mRequestBody);
        yield return mWWW;

        if (mWWW.error != null)
        {
            Finished(false, null, mWWW.error);
        }
        else
        {
            Finished(true, mWWW.text, string.Empty);
        }
    }
    protected IEnumerator OnStartPOSTRequest_impl()
    {
        byte[] bodyRaw = RuntimeCommon.GetBytesFromString(mRequestBody);
        // Passing a byte array to WWW makes Unity send the request as a POST.
        mWWW = new WWW(mUrl, bodyRaw);
        yield return mWWW;

        if (mWWW.error != null)
        {
            Finished(false, null, mWWW.error);
        }
        else
        {
            Finished(true, mWWW.text, string.Empty);
        }
    }

    /// <summary>
    /// Only the results and state are stored here; Update performs the callback and the cleanup.
    /// </summary>
    protected void Finished(bool succeed, string jsonstring, string error)
    {
        mSucced = succeed;
        mJson = jsonstring;
        mError = error;
        mState = STATE.FINISH;
    }
}
