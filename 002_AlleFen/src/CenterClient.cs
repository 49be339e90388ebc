/*
 * Keeps one shared TCP connection to the center server and the login data gathered through it.
 * Connect logs the target and, only when the base connect call reports success, tells GameMain
 * that a center connection is under way. Update runs the base update, then handles the connect,
 * disconnect and error flags found in mEvents. Other code fills the public fields: OnSMAuth sets
 * securityCode and recommandCountry, and OnServerIpInitialize sets gamePlayerId.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class CenterClient : GTCPConnectionClient
{
    private static CenterClient _instance = null;
    public bool isVisitor = false;
    public int areaNumber;
    public CountryType recommandCountry;
    public string SessionId = string.Empty;
    public string uid = string.Empty;
    public string securityCode = string.Empty;
    public string gamePlayerId = string.Empty;
    public string sdkId = string.Empty;
    public string areaName = string.Empty;

    /// <summary>
    /// Created on first access; every later access returns that same object.
    /// </summary>
    public static CenterClient Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = new CenterClient();
            }
            return _instance;
        }
    }

    /// <summary>
    /// GameMain is told only when base.Connect returns true; on false the caller gets false with
    /// nothing else changed.
    /// </summary>
    public override bool Connect(string ip, int port)
    {
        LogManager.Instance.LogWarning("StartConnect CenterServer. ip: " + ip + ", port: " + port);

        if (base.Connect(ip, port)) {
            GameMain.Instance.OnConnectCenterServer();
            return true;
        }
        return false;
    }

    public override void Update(float deltaTime)
    {
        base.Update(deltaTime);

        // Each flag is removed once it is handled, so its log line and callback run once per event
        // and not again on later frames.
        if (mEvents.Contains(CONNECTING_FLAG.ON_CONNECT))
        {
            LogManager.Instance.Log("CenterServerConnection Connected " + ip + " : " + port);
            GameMain.Instance.OnConnectCenterServerSucceed();
            mEvents.Remove(CONNECTING_FLAG.ON_CONNECT);
        }
        if (mEvents.Contains(CONNECTING_FLAG.ON_DISCONNECT))
        {
            LogManager.Instance.Log("CenterServerConnection Disconnected " + ip + " : " + port);
            mEvents.Remove(CONNECTING_FLAG.ON_DISCONNECT);
        }
        if (mEvents.Contains(CONNECTING_FLAG.ON_TCPConnectError))
        {
            LogManager.Instance.Log("CenterServerConnection Error " + ip + " : " + port + " Error : " + errorCode);
            mEvents.Remove(CONNECTING_FLAG.ON_TCPConnectError);
        }
    }
}
