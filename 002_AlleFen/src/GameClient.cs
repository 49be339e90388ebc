/*
 * Wraps the base TCP client as a lazily created singleton for the game server and turns its
 * connection events into GameMain calls. Connect tells GameMain an attempt is starting, then
 * delegates to the base class. Update has to be called every frame, because it turns flags that
 * the base class records in mEvents into callbacks on the caller's thread. SendMessage reports
 * each outgoing payload's type and action to NetPromptManager and then hands the message to the
 * base send.
 */
using UnityEngine;
using System.Collections.Generic;

public class GameClient : GTCPConnectionClient
{
    public string playerId;

    private List<SendData> mSendList = new List<SendData>();

    public GameClient()
    {

    }

    private static GameClient _instance = null;
    /// <summary>
    /// The object is built on first access, and every later call returns it, so fields such as
    /// playerId persist across connections.
    /// </summary>
    public static GameClient Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = new GameClient();
            }

            return _instance;
        }
    }

    public override bool Connect(string ip, int port)
    {
        // GameMain is told about the attempt even when base.Connect then returns false.
        GameMain.Instance.OnConnectGameServer();

        if (base.Connect(ip, port))
        {
            return true;
        }

        return false;
    }

    public override void Update(float deltaTime)
    {
        // The base update runs first, so any events it records are handled in this same call.
        base.Update(deltaTime);
        if (mEvents.Contains(CONNECTING_FLAG.ON_CONNECT))
        {
            LogManager.Instance.Log("GameServerConnection Connected " + ip + " : " + port);
            GameMain.Instance.OnConnectGameServerSucceed();
            // Removing the flag means one recorded connect event fires the success callback once,
            // not on every frame.
            mEvents.Remove(CONNECTING_FLAG.ON_CONNECT);
        }

        if (mEvents.Contains(CONNECTING_FLAG.ON_DISCONNECT))
        {
            LogManager.Instance.Log("GameServerConnection Disconnected " + ip + " : " + port);
            GameMain.Instance.OnDisConnectGameServer();
            mEvents.Remove(CONNECTING_FLAG.ON_DISCONNECT);
        }

        if (mEvents.Contains(CONNECTING_FLAG.ON_TCPConnectError))
        {
            LogManager.Instance.Log("GameServerConnection Error " + ip + " : " + port + " Error : " + errorCode);
            GameMain.Instance.OnGameTCPConnectError(errorCode);
            mEvents.Remove(CONNECTING_FLAG.ON_TCPConnectError);
        }

    }

    public override void SendMessage(GTCPMessage msg)
    {
        // Send Game Server msg Content to the Prompt
        System.Reflection.FieldInfo temp = msg.GetType().GetField("msg");
        // The payload is found by the field name "msg". Wrappers that store it under another name,
        // such as meg, skip the report and are only sent.
        if (temp != null)
        {
            object tempmsg = temp.GetValue(msg);
            if (tempmsg != null)
            {
                System.Reflection.PropertyInfo actionInfo = tempmsg.GetType().GetProperty("action");
                if (actionInfo != null)
                {
                    object action = actionInfo.GetValue(tempmsg, null);
                    // The result is the payload's full type name, a comma, then the action's text.
                    string logString = string.Format("{0},{1}", tempmsg.GetType().ToString(), action.ToString());

                    NetPromptManager.OnSend(NetPromptManager.NetProtoTrigger.SERVER_TYPE.GAME, logString);
                }
            }
        }
        // This runs whether or not the reflection lookup succeeded, so reporting never blocks
        // sending.
        base.SendMessage(msg);
    }

    /// <summary>
    /// Holds a server type alongside a text message. The constructor overwrites the GAME default
    /// with its argument.
    /// </summary>
    protected class SendData
    {
        public NetPromptManager.NetProtoTrigger.SERVER_TYPE type = NetPromptManager.NetProtoTrigger.SERVER_TYPE.GAME;
        public string msg;

        public SendData(NetPromptManager.NetProtoTrigger.SERVER_TYPE type, string msg)
        {
            this.type = type;
            this.msg = msg;
        }
    }
}
