/*
 * A persistent component that runs the per-frame work after Initialize hooks the message
 * processors onto the center, game and chat clients. Update checks Escape first, then advances the
 * network, the queued network dialogs, the update components and the new-player guide inside one
 * try block. The static flags set by GameMain decide which login requests UpdateNetwork sends once
 * each client connects. Network error dialogs are queued through AddMessage and shown one at a
 * time.
 */
using UnityEngine;
using AlleFen;
using soldaNia.mProject.chatServer.protos;
using System.Collections.Generic;
using System;
/// <summary>
/// 主要的Monobehaviour  在游戏生命周期中不会被销毁
/// </summary>
public class MainMonobehaviour : MonoBehaviour
{
    protected bool isInitialized = false;
    /// <summary>
    /// Countdown that spaces out the queued network dialogs; it is reset to 2 seconds after each
    /// one is shown.
    /// </summary>
    protected float hintTimeNeed = 0;

    /// <summary>
    /// This queue is static, so GameMain can add messages before this component exists. Messages
    /// are shown in the order they were added.
    /// </summary>
    protected static QHList<NetPromptManager.NetWorkHintMessage> hintMessageList = new QHList<NetPromptManager.NetWorkHintMessage>();
    public static bool needLoginCenter = false;
    public static bool needLoginGame = false;
    public static bool needLoginChat = false;
    /// <summary>
    /// Gate for all network polling; StartConnection sets it, and Disconect clears it.
    /// </summary>
    public static bool skdLoginSuccess = false;

    public static float prograss = 0.0f;
    public static void AddMessage(NetPromptManager.NetWorkHintMessage message)
    {
        hintMessageList.Add(message);
    }
    public static void RemoveMessage(NetPromptManager.NetWorkHintMessage message)
    {
        hintMessageList.Remove(message);
    }
    /// <summary>
    /// 初始化
    /// </summary>
    public void Initialize()
    {
        DataManager.Instance.Clear();
        // Each processor is attached to its client's message manager; the game client's manager
        // gets both the game processor and the game log processor.
        CenterServerMsgProcess.Instance.Initialize(CenterClient.Instance.messageProcessManager);
        ChatServerMsgProcess.Instance.Initialize(ChatClient.Instance.messageProcessManager);
        GGameMsgProcess.Instance.Initialize(GameClient.Instance.messageProcessManager);
        GGameLogMsgProcess.Instance.Initialize(GameClient.Instance.messageProcessManager);

        LogManager.Instance.Log("Initialize");
        // Until this is true, Update handles only Escape and skips everything else.
        this.isInitialized = true;
        GameObject.DontDestroyOnLoad(this.gameObject);
    }

    // Use this for initialization
    void Start()
    {

    }

    private float realTime = 0;
    // Update is called once per frame
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            // The listed platform types exit through the SDK; every other platform shows a quit
            // confirmation instead.
            if (PlatformTool.instance.GetPlatform() == soldaNia.mProject.centerServer.protos.PlatformType.ALWIN_IOS
               || PlatformTool.instance.GetPlatform() == soldaNia.mProject.centerServer.protos.PlatformType.ASIA_IOS
               || PlatformTool.instance.GetPlatform() == soldaNia.mProject.centerServer.protos.PlatformType.DISNEY
               || PlatformTool.instance.GetPlatform() == soldaNia.mProject.centerServer.protos.PlatformType.KWAI
               || PlatformTool.instance.GetPlatform() == soldaNia.mProject.centerServer.protos.PlatformType.MOBIL
               || PlatformTool.instance.GetPlatform() == soldaNia.mProject.centerServer.protos.PlatformType.NETEASE
               || PlatformTool.instance.GetPlatform() == soldaNia.mProject.centerServer.protos.PlatformType.SINABLOG
               || PlatformTool.instance.GetPlatform() == soldaNia.mProject.centerServer.protos.PlatformType.FACEBOOK
               || PlatformTool.instance.GetPlatform() == soldaNia.mProject.centerServer.protos.PlatformType.IFEEL
               || PlatformTool.instance.GetPlatform() == soldaNia.mProject.centerServer.protos.PlatformType.FS_SELF
               
                )
            {
                //国外平台退出
                PlatformTool.instance.SubmitDataToSdk("exitServer");
                RuntimePlugin.CallFunctionNoReturn("SDKExit");
            }
            else
            {
                PluginNotify.Instance.QuitGameConfirm();
            }
            // A frame with Escape pressed skips all network and component updates.
            return;
        }
        if (!isInitialized)
        {
            return;
        }
        // An exception in any step is logged and skips the remaining steps for that frame only;
        // the next frame runs them again.
        try
        {
            float deltaTime = UnityEngine.Time.deltaTime;
            float fixedDeltaTime = UnityEngine.Time.fixedDeltaTime;
            float realtimeSinceStartup = Time.realtimeSinceStartup;
            // realTime starts at 0, so the first frame's real delta equals the time since startup.
            // It comes from realtimeSinceStartup and is not affected by timeScale.
            float realDeltaTime = realtimeSinceStartup - realTime;
            realTime = realtimeSinceStartup;
            UpdateNetwork(deltaTime, fixedDeltaTime, realDeltaTime);
            UpdateNetworkMessage(deltaTime, fixedDeltaTime, realDeltaTime);
            UpdateComponentManager.Instance.update(deltaTime, fixedDeltaTime, realDeltaTime);
            NewPlayerGuideManager.Instance.Update();
        }
        catch (Exception e)
        {
            LogManager.Instance.LogError(string.Format("update() : {0}", e.ToString()));
        }
    }
    protected void UpdateNetworkMessage(float deltaTime, float fixedDeltaTime, float realDeltaTime)
    {
        // The countdown keeps falling while the queue is empty, so a message added after a quiet
        // spell is shown on the next frame. For example, three messages added at once appear at
        // about 0, 2 and 4 seconds.
        hintTimeNeed -= deltaTime;
        if (hintMessageList.Count > 0 && hintTimeNeed <= 0)
        {
            MessageBoxOne(hintMessageList[0].title,
                hintMessageList[0].describe,
                hintMessageList[0].button,
                hintMessageList[0].mErrorEvent);

            hintMessageList.RemoveAt(0);
            hintTimeNeed = 2;
        }
    }
    /// <summary>
    /// 获取设备唯一ID
    /// </summary>
    /// <returns></returns>
    public string GetDeviceId()
    {
        // If the analytics ID is null or empty, Unity's device identifier is used instead.
        string tp = TalkingDataGA.GetDeviceId();
        if (string.IsNullOrEmpty(tp))
        {
            tp = SystemInfo.deviceUniqueIdentifier;
        }
        return tp;
    }
    protected void UpdateNetwork(float deltaTime, float fixedDeltaTime, float realDeltaTime)
    {
        // Prompt timers keep running even before SDK login succeeds.
        NetPromptManager.Instance.Update(deltaTime, fixedDeltaTime, realDeltaTime);
        if (!skdLoginSuccess)
        {
            return;
        }
        if (needLoginCenter)
        {
            // The auth request is sent once and the flag is cleared. While the center client is
            // disconnected, a reconnect is requested on every frame until it connects.
            if (CenterClient.Instance.state == CONNECTION_STATE.CONNECTED)
            {
                string Publisher = RuntimeConfig.GetString(RuntimeConfig.Publisher, string.Empty);
                string Channel = RuntimeConfig.GetString(RuntimeConfig.Channel, string.Empty);
                string AdPlatform = RuntimeConfig.GetString(RuntimeConfig.AdPlatform, string.Empty);
                string AdPlan = RuntimeConfig.GetString(RuntimeConfig.AdPlan, string.Empty);
                CenterServerMsgProcess.Instance.RequestAuth(PlatformTool.instance.GetPlatform(), CenterClient.Instance.uid,
                    CenterClient.Instance.SessionId, CenterClient.Instance.areaNumber, Publisher, Channel, AdPlatform, AdPlan, this.GetDeviceId());
                needLoginCenter = false;
            }
            else if (CenterClient.Instance.state == CONNECTION_STATE.DISCONNECTED)
            {
                CenterClient.Instance.ReConnect();
            }
        }
        // Game and chat logins are sent only when flagged and only on a connected frame, then the
        // flag is cleared so each is sent once.
        if (needLoginGame && GameClient.Instance.state == CONNECTION_STATE.CONNECTED)
        {
            GGameMsgProcess.Instance.RequestLogin(GameClient.Instance.playerId, CenterClient.Instance.securityCode);
            needLoginGame = false;
        }
        if (needLoginChat && ChatClient.Instance.state == CONNECTION_STATE.CONNECTED)
        {
            ChatServerMsgProcess.Instance.RequestLogin(ChatClient.Instance.playerId, CenterClient.Instance.securityCode);
            needLoginChat = false;
        }

        // For each client, received messages are handled before its Update runs.
        CenterClient.Instance.ProcessMessage();
        CenterClient.Instance.Update(deltaTime);
        GameClient.Instance.ProcessMessage();
        GameClient.Instance.Update(deltaTime);

        GGameMsgProcess.Instance.Update(deltaTime);

        ChatClient.Instance.ProcessMessage();
        ChatClient.Instance.Update(deltaTime);

        ChatServerMsgProcess.Instance.Update(deltaTime);
    }

    public void OnApplicationQuit()
    {
        NotifyManager.instance.OnTrigger(NOTIYFY_TYPE.OnApplicationQuit);
    }
    /// <summary>
    /// Gaining and losing focus are sent as separate notification types.
    /// </summary>
    public void OnApplicationFocus(bool focusStatus)
    {
        if (focusStatus)
        {
            NotifyManager.instance.OnTrigger(NOTIYFY_TYPE.OnApplicationFocus);
        }
        else
        {
            NotifyManager.instance.OnTrigger(NOTIYFY_TYPE.OnApplicationLosingFocus);
        }
    }
    public static void MessageBoxOne(string title, string message, string ok, SecondConfirmData.ButtonDele callOk)
    {
        SecondConfirmData.ButtonData btnData_ok = new SecondConfirmData.ButtonData(RESOURCE_TYPE.NONE, ok, 0, callOk);
        SecondConfirmData data = new SecondConfirmData(title, message, new SecondConfirmData.ButtonData[] { btnData_ok });
        // Marks the dialog as a network prompt. It has a single button, and callOk runs when that
        // button is pressed.
        data.isNetPrompt = true;
        UIManager.Instance.OpenSecondConfirmWindow(data, SHOW_EFFECT.NONE);
    }

    public static void MessageBoxTwo(string title, string message, string ok, string cancle, SecondConfirmData.ButtonDele callOk, SecondConfirmData.ButtonDele callCancle)
    {
        SecondConfirmData.ButtonData btnData_ok = new SecondConfirmData.ButtonData(RESOURCE_TYPE.NONE, ok, 0, callOk);
        SecondConfirmData.ButtonData btnData_cancle = new SecondConfirmData.ButtonData(RESOURCE_TYPE.NONE, cancle, 0, callCancle);
        SecondConfirmData data = new SecondConfirmData(title, message, new SecondConfirmData.ButtonData[] { btnData_ok, btnData_cancle });
        data.isNetPrompt = true;
        UIManager.Instance.OpenSecondConfirmWindow(data, SHOW_EFFECT.NONE);
    }
    //开打幻境  标记 新增
    public static void StartBattle(string jsonString)
    {
        // Forwards the battle JSON unchanged to SceneManager.StartBattleWar.
        SceneManager.Instance.StartBattleWar(jsonString);
    }
}
