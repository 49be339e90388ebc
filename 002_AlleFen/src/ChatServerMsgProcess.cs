/*
 * Client side of the chat connection. It registers handlers for reconnect, login and chat replies.
 * It builds chat requests and sends them through ChatClient, and it sends a heartbeat on a fixed
 * interval. Each request fills the proto inside a wrapper from the chat protos file and hands it
 * to ChatClient.SendMessage. Each reply reaches the handler registered in Initialize_impl, which
 * casts it to the expected wrapper type. The shared lastTime field is seeded in Initialize_impl,
 * and the send methods stamp per-channel send times in DataManager's chat data.
 */
using System;
using UnityEngine;
using ICSharpCode.SharpZipLib.Zip;

using soldaNia.mProject.chatServer.protos;

public class ChatServerMsgProcess : GTCPMsgProcess
{
    /// <summary>
    /// Real time in seconds since startup of the last heartbeat, or of initialization before the
    /// first one. Update measures the heartbeat interval from this value.
    /// </summary>
    protected float lastTime;

    public bool isLogin = true;

    /// <summary>
    /// Heartbeat interval in seconds.
    /// </summary>
    protected float timeRate = 15;


    protected static ChatServerMsgProcess _instance = null;
    /// <summary>
    /// Created on first access and reused afterwards.
    /// </summary>
    public static ChatServerMsgProcess Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = new ChatServerMsgProcess();
            }
            return _instance;
        }
    }

    /// <summary>
    /// Maps each server message id to the wrapper type it is read into and to the handler that
    /// receives it. Each id matches the msgId set in that wrapper's constructor.
    /// </summary>
    protected override void Initialize_impl()
    {
        RegMsgProcess((int)GMessageDefine.MsgTypeCenter.SM_RECONNECT, typeof(NSM_Reconnect), OnSMReconnect);
        RegMsgProcess((int)GMessageDefine.MsgTypeChat.SM_CHAT_LOGIN, typeof(NSM_Chat_Login), OnSMChatLogin);
        RegMsgProcess((int)GMessageDefine.MsgTypeChat.SM_CHAT, typeof(NSM_Chat_Info), OnSMChatInfo);

        // Starting the clock here means the first heartbeat goes out one interval after
        // initialization, not on the first Update.
        lastTime = Time.realtimeSinceStartup;
    }

    /// <summary>
    /// Elapsed time comes from Time.realtimeSinceStartup, which Time.timeScale does not scale, so
    /// pausing or slowing the game does not change the interval.
    /// </summary>
    public void Update(float deltaTime)
    {
        // No heartbeat is sent while disconnected, but lastTime keeps its old value. So the first
        // Update after reconnecting sends one at once if 15 seconds have already passed.
        if (ChatClient.Instance.state != CONNECTION_STATE.CONNECTED)
        {
            return;
        }

        // Example: with lastTime at 100.0 and the current time at 115.2, the gap is 15.2, which is
        // at least 15. So lastTime becomes 115.2, a heartbeat is sent, and the next one is due at
        // 130.2.
        if ((Time.realtimeSinceStartup - lastTime) >= timeRate)
        {
            lastTime = Time.realtimeSinceStartup;
            SendHeartBeat();
        }
    }

    public void SendHeartBeat()
    {
        NCM_HeartBeat msg = new NCM_HeartBeat();
        ChatClient.Instance.SendMessage(msg);
    }

    /// <summary>
    /// Asks to restore the session with the player id and security code held by CenterClient and
    /// the center server address written as host:port. Each string is converted to bytes for its
    /// proto field.
    /// </summary>
    public void RequestReconnect()
    {
        NCM_Reconnect msg = new NCM_Reconnect();

        msg.msg.action = galvebex.lib.network.protos.Cm_Reconnect.Action.RECONNECT;
        msg.msg.playerId = RuntimeCommon.GetBytesFromString(CenterClient.Instance.gamePlayerId);
        msg.msg.securityCode = RuntimeCommon.GetBytesFromString(CenterClient.Instance.securityCode);
        msg.msg.centerServerAddress = RuntimeCommon.GetBytesFromString(
           CenterServerMsgProcess.Instance.localHostAddress + ":" + CenterClient.Instance.port.ToString()
           );
        ChatClient.Instance.SendMessage(msg);
    }

    /// <summary>
    /// Only logs the outcome: zero is success, and any other code is logged as an error with its
    /// value.
    /// </summary>
    public void OnSMReconnect(GTCPMessage message)
    {
        NSM_Reconnect msg = message as NSM_Reconnect;

        if (msg.msg.resultCode == 0)
        {
            LogManager.Instance.Log("GameServer Reconnect Succed");
        }
        else if (msg.msg.resultCode < 0)
        {
            LogManager.Instance.LogError("GameServer Reconnect Failed1 ErrorCode = {0}", msg.msg.resultCode);
        }
        else if (msg.msg.resultCode > 0)
        {
            LogManager.Instance.LogError("GameServer Reconnect Failed1 ErrorCode = {0}", msg.msg.resultCode);
        }
    }

    /// <summary>
    /// Logs the login result. The Chinese messages say success, unknown failure, already logged in
    /// so no repeat login is allowed, and player does not exist. A result value not listed here is
    /// noted only by the first log line.
    /// </summary>
    public void OnSMChatLogin(GTCPMessage message)
    {
        NSM_Chat_Login msg = message as NSM_Chat_Login;
        LogManager.Instance.Log("ChatServeer OnSMChatLogin");
        if (msg.msg.result == Sm_Login_ChatServer.Result.R_SUCCEED)
        {
            LogManager.Instance.Log("ChatServeer 登录成功");
        }
        else if (msg.msg.result == Sm_Login_ChatServer.Result.R_FAILED)
        {
            LogManager.Instance.Log("ChatServeer 登录失败, 未知错误");
        }
        else if (msg.msg.result == Sm_Login_ChatServer.Result.R_LOGINED)
        {
            LogManager.Instance.Log("ChatServeer 登录失败, 已登陆, 不可重复登陆");
        }
        else if (msg.msg.result == Sm_Login_ChatServer.Result.R_NOT_EXIST_PLAYER)
        {
            LogManager.Instance.Log("ChatServeer 登录失败, 玩家不存在");
        }
    }

    /// <summary>
    /// Two independent checks. A_INIT replaces the local chat data with the server's snapshot, and
    /// A_NOTFOUND_TARGET with resultCode -1 shows the localized player-offline prompt. Any other
    /// action is ignored.
    /// </summary>
    public void OnSMChatInfo(GTCPMessage message)
    {
        NSM_Chat_Info msg = message as NSM_Chat_Info;

        if (msg.msg.action == Sm_Chat.Action.A_INIT)
        {
            //初始化数据
            DataManager.Instance.data_chat.SetData(msg.msg);
        }

        if (msg.msg.action == Sm_Chat.Action.A_NOTFOUND_TARGET && msg.msg.resultCode == -1)
        {
            UIManager.Instance.PushPrompt(LanguageManager.GetValue("Chat.Channel_PlayerOffline_Txt"));
        }
    }

    /// <summary>
    /// Sends a login with the given id and code, plus this client's center server address as
    /// host:port.
    /// </summary>
    public void RequestLogin(string playerid, string seurityCode)
    {
        NCM_Chat_Login msg = new NCM_Chat_Login();
        msg.msg.action = Cm_Login_ChatServer.Action.A_LOGIN;
        msg.msg.playerId = RuntimeCommon.GetBytesFromString(playerid);
        msg.msg.securityCode = RuntimeCommon.GetBytesFromString(seurityCode);
        msg.msg.centerServerAddress = RuntimeCommon.GetBytesFromString(
            CenterServerMsgProcess.Instance.localHostAddress + ":" + CenterClient.Instance.port.ToString()
            );
        LogManager.Instance.Log(string.Format("ChatClient.RequestLogin({0},{1})", ChatClient.Instance.playerId, string.Empty));
        ChatClient.Instance.SendMessage(msg);
    }

    public void RequestLogout()
    {
        NCM_Chat_Logout msg = new NCM_Chat_Logout();
        msg.msg.action = Cm_Logout_ChatServer.Action.A_LOGOUT;
        LogManager.Instance.Log(string.Format("ChatClient.RequestLogout()"));
        ChatClient.Instance.SendMessage(msg);
    }

    /// <summary>
    /// Requests the initial chat state. A reply with action A_INIT is stored by OnSMChatInfo.
    /// </summary>
    public void RequestSyncChatInfo()
    {
        NCM_Chat msg = new NCM_Chat();
        msg.msg.action = Cm_Chat.Action.A_INIT;
        ChatClient.Instance.SendMessage(msg);
    }

    /// <summary>
    /// Sends to the country channel. The send time is stamped after SendMessage returns, whatever
    /// the server later replies.
    /// </summary>
    public void RequestSendCountryChat(string content)
    {
        NCM_Chat msg = new NCM_Chat();
        msg.msg.action = Cm_Chat.Action.A_SEND;
        msg.msg.content = RuntimeCommon.GetBytesFromString(content);
        msg.msg.type = Cm_Chat.ChatType.COUNTRY;
        ChatClient.Instance.SendMessage(msg);

        DataManager.Instance.data_chat.sendCountryChatTime = Time.realtimeSinceStartup;
    }

    /// <summary>
    /// Same steps as the country send, with type WORLD and its own timestamp field.
    /// </summary>
    public void RequestSendWorldChat(string content)
    {
        NCM_Chat msg = new NCM_Chat();
        msg.msg.action = Cm_Chat.Action.A_SEND;
        msg.msg.content = RuntimeCommon.GetBytesFromString(content);
        msg.msg.type = Cm_Chat.ChatType.WORLD;
        ChatClient.Instance.SendMessage(msg);

        DataManager.Instance.data_chat.sendWorldChatTime = Time.realtimeSinceStartup;
    }

    /// <summary>
    /// Same steps with type SOCIETY, stamping sendSociatyChatTime.
    /// </summary>
    public void RequestSendSociatyChat(string content)
    {
        NCM_Chat msg = new NCM_Chat();
        msg.msg.action = Cm_Chat.Action.A_SEND;
        msg.msg.content = RuntimeCommon.GetBytesFromString(content);
        msg.msg.type = Cm_Chat.ChatType.SOCIETY;
        ChatClient.Instance.SendMessage(msg);

        DataManager.Instance.data_chat.sendSociatyChatTime = Time.realtimeSinceStartup;
    }

    /// <summary>
    /// A private message also carries the target id and name as bytes. The serrole bytes are stored
    /// unchanged as chatServerRole.
    /// </summary>
    public void RequestSendPrivateChat(string content, string id,byte[] serrole,string name)
    {
        NCM_Chat msg = new NCM_Chat();
        msg.msg.action = Cm_Chat.Action.A_SEND;
        msg.msg.chatServerRole = serrole;
        msg.msg.content = RuntimeCommon.GetBytesFromString(content);
        msg.msg.chatTargetId = RuntimeCommon.GetBytesFromString(id);
        msg.msg.chatTargetName = RuntimeCommon.GetBytesFromString(name);
        msg.msg.type = Cm_Chat.ChatType.PRIVATE;
        ChatClient.Instance.SendMessage(msg);

        DataManager.Instance.data_chat.sendPrivateChatTime = Time.realtimeSinceStartup;
    }
}
