/*
 * Keeps one shared TCP connection to the chat server. Connect and the connect and disconnect flags
 * are handled as in CenterClient, and GameMain is also told about disconnects. Connection errors
 * are reported with a 20-second throttle. The first error reports at once and sets a deadline.
 * Each Update past that deadline reports again and moves it 20 seconds further. A successful
 * connect clears the deadline. For example, an error at realtime 100 reports and sets 120; a frame
 * at 120.5 reports again and sets 140.5.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
public class ChatClient : GTCPConnectionClient
{
    private static ChatClient _instance = null;

    public static ChatClient Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = new ChatClient();
            }
            return _instance;
        }
    }

    /// <summary>
    /// Set by OnServerIpInitialize from CenterClient's gamePlayerId.
    /// </summary>
    public string playerId;

    /// <summary>
    /// -1 means no error is pending. Any other value is the realtime at which the next repeat
    /// report is due.
    /// </summary>
    private float connectSpace = -1f;

    public override bool Connect(string ip, int port)
    {
        if (base.Connect(ip, port)) {
            GameMain.Instance.OnConnectChatServer();
            return true;
        }
        return false;
    }

    public override void Update(float deltaTime)
    {
        base.Update(deltaTime);

        if (mEvents.Contains(CONNECTING_FLAG.ON_CONNECT))
        {
            LogManager.Instance.Log("ChatServerConnection Connected " + ip + " : " + port);
            GameMain.Instance.OnConnectChatServerSucceed();
            mEvents.Remove(CONNECTING_FLAG.ON_CONNECT);
            // Clearing the deadline stops the repeated error reports once the connection succeeds.
            connectSpace = -1f;
        }
        if (mEvents.Contains(CONNECTING_FLAG.ON_DISCONNECT))
        {
            LogManager.Instance.Log("ChatServerConnection Disconnected " + ip + " : " + port);
            GameMain.Instance.OnDisConnectChatServer();
            mEvents.Remove(CONNECTING_FLAG.ON_DISCONNECT);
        }
        if (mEvents.Contains(CONNECTING_FLAG.ON_TCPConnectError))
        {
            LogManager.Instance.Log("ChatServerConnection Error " + ip + " : " + port + " Error : " + errorCode);
            mEvents.Remove(CONNECTING_FLAG.ON_TCPConnectError);

            // While a deadline is already set, further error flags are removed without an
            // immediate report; the timer below handles them.
            if (connectSpace == -1f)
            {
                connectSpace = Time.realtimeSinceStartup + 20;
                GameMain.Instance.OnChatTCPConnectError(errorCode);
            }
        }

        if (connectSpace != -1f)
        {
            if (Time.realtimeSinceStartup > connectSpace)
            {
                connectSpace = Time.realtimeSinceStartup + 20;
                LogManager.Instance.Log("ChatServerConnection Error " + ip + " : " + port + " Error : " + errorCode);
                GameMain.Instance.OnChatTCPConnectError(errorCode);
            }
        }
    }
}
