/*
 * Tracks pending network requests as keyed "connecting" prompts and drives a connecting indicator
 * from them. Static trigger tables map a send key and a receive key, for each server type, to the
 * same NetProtoTrigger. OnSend adds a prompt keyed by that trigger's "send = receive" string, and
 * OnConnectingTriggerRecieve removes it again. Update counts down any prompts that have a time
 * limit, times out the expired ones, then shows the connecting UI while any prompt remains and
 * hides it when none do. Triggers must be registered before OnSend or a receive can match
 * anything.
 */
using AlleFen;
using System.Collections.Generic;
using System.Text;
using UnityEngine;

/// <summary>
/// 网络连接状态提示
/// </summary>
public class NetPromptManager
{
    /// <summary>
    /// Lazily created singleton. The prompt list belongs to this instance, while the trigger tables
    /// are static.
    /// </summary>
    protected static NetPromptManager _instance = null;
    static float nextTime = 0f;
    /// <summary>
    /// The connecting flag list.Represent the confirm data or string value.
    /// </summary>
    protected QHDictionaryEx<string, NetPromptData> connectingPromptList = new QHDictionaryEx<string, NetPromptData>();
    /// <summary>
    /// Send key, then server type, maps to a trigger. There is one trigger per key and type pair,
    /// and registering the same pair again replaces it.
    /// </summary>
    public static QHDictionary<string, QHDictionary<NetProtoTrigger.SERVER_TYPE, NetProtoTrigger>> mSendTriggersList = new QHDictionary<string, QHDictionary<NetProtoTrigger.SERVER_TYPE, NetProtoTrigger>>();
    /// <summary>
    /// Receive key, then server type, maps to the same trigger objects that are stored in the send
    /// table.
    /// </summary>
    public static QHDictionary<string, QHDictionary<NetProtoTrigger.SERVER_TYPE, NetProtoTrigger>> mRecieveTriggersList = new QHDictionary<string, QHDictionary<NetProtoTrigger.SERVER_TYPE, NetProtoTrigger>>();
    public static NetPromptManager Instance
    {
        get
        {
            // The first access creates the instance and runs Initialize, which clears the prompt
            // list.
            if (_instance == null)
            {
                _instance = new NetPromptManager();
                _instance.Initialize();
            }

            return _instance;
        }
    }
    public void AddConnectingPrompt(string key)
    {
        // A time limit of 0 becomes the no-limit sentinel in NetPromptData, so this prompt stays
        // until it is removed.
        AddConnectingPrompt(key, 0, null);
    }

    public void AddConnectingPrompt(string key, NetPromptManager.NetWorkHintMessage errorEventWhenFaild)
    {
        AddConnectingPrompt(key, 0, errorEventWhenFaild);
    }

    public void AddConnectingPrompt(string key, float timeLimit, NetPromptManager.NetWorkHintMessage errorEventWhenFaild = null)
    {
        // A null or empty key only logs an error and adds nothing.
        if (string.IsNullOrEmpty(key))
        {
            LogManager.Instance.LogError("AddConnectingFlag flag is null or empty");
        }
        else
        {
            // Adding an existing key replaces its entry, which resets the countdown and the
            // failure message.
            if (connectingPromptList.ContainsKey(key))
            {
                connectingPromptList.Remove(key);
            }

            connectingPromptList.Add(key, new NetPromptData(key, timeLimit, errorEventWhenFaild));
        }
    }

    public bool HasConnectingPrompt(string key)
    {
        return connectingPromptList.ContainsKey(key);
    }

    public void RemoveConnectingPrompt(string key)
    {
        // A null or empty key logs an error. A key that is not present is silently ignored.
        if (string.IsNullOrEmpty(key))
        {
            LogManager.Instance.LogError("RemoveConnectingFlag flag is null or empty");
        }
        else
        {
            if (connectingPromptList.ContainsKey(key))
            {
                connectingPromptList.Remove(key);
            }
        }
    }
    public void ConnectingTimeOut(string key)
    {
        if (connectingPromptList.ContainsKey(key))
        {
            // Queues the prompt's own failure message, if it has one, before the entry is dropped.
            // Null entries are dropped without a message.
            if (connectingPromptList[key] != null && connectingPromptList[key].errorEventWhenFaild != null)
            {
                NetWorkHintMessage Message = connectingPromptList[key].errorEventWhenFaild;
                MainMonobehaviour.AddMessage(Message);
            }
            connectingPromptList.Remove(key);
        }
    }
    public class NetPromptData
    {
        public string key = string.Empty;
        /// <summary>
        /// float.MinValue is the sentinel for "no time limit".
        /// </summary>
        public float timeLimit = float.MinValue;
        public NetWorkHintMessage errorEventWhenFaild;
        public NetPromptData(string key, float timeLimit, NetWorkHintMessage errorEventWhenFaild)
        {
            this.key = key;
            // Example: 5 stays 5. Both 0 and -1 become float.MinValue, so hasTimeLimit is false.
            this.timeLimit = timeLimit <= 0 ? float.MinValue : timeLimit;
            this.errorEventWhenFaild = errorEventWhenFaild;
        }
        public NetPromptData(string key, float timeLimit, string title, string describe, string button, SecondConfirmData.ButtonDele e)
        {
            this.key = key;
            this.timeLimit = timeLimit <= 0 ? float.MinValue : timeLimit;
            this.errorEventWhenFaild = new NetWorkHintMessage(title,describe,button,e);
        }
        public bool hasTimeLimit
        {
            get
            {
                // This is an exact comparison with the sentinel. A countdown that drops below zero
                // never equals float.MinValue, so the prompt still counts as limited.
                return !(timeLimit == float.MinValue);
            }
        }
    }
    /// <summary>
    /// 网路发送消息触发连接状态   - 返回消息
    /// </summary>
    public class NetProtoTrigger
    {
        public enum SERVER_TYPE
        {
            CENTER = 0,
            GAME = 1,
            CHAT = 2,
        }
        public string sendKey;
        public string recieveKey;
        public SERVER_TYPE serverType = SERVER_TYPE.GAME;
        public NetWorkHintMessage errorEventWhenFaild;
        public NetProtoTrigger(string sendKey, string recieveKey, SERVER_TYPE serverType, NetWorkHintMessage errorEventWhenFaild)
        {
            this.sendKey = sendKey;
            this.recieveKey = recieveKey;
            this.serverType = serverType;
            this.errorEventWhenFaild = errorEventWhenFaild;
        }
        public string GetString()
        {
            // For sendKey "A" and recieveKey "B" this returns "A = B". OnSend adds the prompt
            // under this string and a receive removes it, so both sides must produce it
            // identically.
            return string.Format("{0} = {1}", sendKey, recieveKey);
        }
    }
    public class NetWorkHintMessage
    {
        public NetWorkHintMessage()
        {
        }
        public NetWorkHintMessage(string title, string describe, string button, SecondConfirmData.ButtonDele e)
        {
            this.title = title; this.describe = describe; this.button = button; this.mErrorEvent = e;
        }
        //网络连接提示文字
        public NetWorkHintMessage(string title, string describe, string button)
        {
            this.title = title; this.describe = describe; this.button = button; this.mErrorEvent = null;
        }
        public string title;
        public string describe;
        public string button;
        public SecondConfirmData.ButtonDele mErrorEvent;
    }
    /// <summary>
    /// 连接状态提示,Connecting...
    /// </summary>
    /// <param name="objs"></param>
    public delegate void NetPromptEvent(params object[] objs);
    public static void RegisterConnectionTrigger(NetProtoTrigger.SERVER_TYPE serverType, string send, string recieve, NetWorkHintMessage errorEventWhenFaild)
    {
        NetProtoTrigger tigger = new NetProtoTrigger(send, recieve, serverType, errorEventWhenFaild);
        // The send and receive tables are filled the same way and share this one trigger instance.
        if (!mSendTriggersList.ContainsKey(tigger.sendKey))
        {
            mSendTriggersList.Add(tigger.sendKey, new QHDictionaryEx<NetProtoTrigger.SERVER_TYPE, NetProtoTrigger>());
        }
        if (mSendTriggersList[tigger.sendKey].ContainsKey(serverType))
        {
            mSendTriggersList[tigger.sendKey][serverType] = tigger;
        }
        else
        {
            mSendTriggersList[tigger.sendKey].Add(serverType, tigger);
        }

        // If two sends share a receive key and server type, the later registration replaces this
        // entry. That receive then removes only the later trigger's prompt.
        if (!mRecieveTriggersList.ContainsKey(tigger.recieveKey))
        {
            mRecieveTriggersList.Add(tigger.recieveKey, new QHDictionaryEx<NetProtoTrigger.SERVER_TYPE, NetProtoTrigger>());
        }
        if (mRecieveTriggersList[tigger.recieveKey].ContainsKey(serverType))
        {
            mRecieveTriggersList[tigger.recieveKey][serverType] = tigger;
        }
        else
        {
            mRecieveTriggersList[tigger.recieveKey].Add(serverType, tigger);
        }
    }
    public static void OnConnectingTriggerRecieve(NetProtoTrigger.SERVER_TYPE serverType, string recieve)
    {
        // Receive keys or server types that were never registered are ignored.
        if (!mRecieveTriggersList.ContainsKey(recieve))          return;
        if (!mRecieveTriggersList[recieve].ContainsKey(serverType))      return;
        Instance.RemoveConnectingPrompt(mRecieveTriggersList[recieve][serverType].GetString());
    }
    public static void OnSend(NetProtoTrigger.SERVER_TYPE serverType, string send)
    {
        if (!mSendTriggersList.ContainsKey(send))                return;
        if (!mSendTriggersList[send].ContainsKey(serverType))         return;
        // No time limit is passed here. The prompt lasts until the matching receive arrives or
        // ClearMsgTriggerPrompt runs.
        Instance.AddConnectingPrompt(mSendTriggersList[send][serverType].GetString(), mSendTriggersList[send][serverType].errorEventWhenFaild);
    }
    /// <summary>
    /// 清除等待界面
    /// </summary>
    /// <param name="serverType"></param>
    public static void ClearMsgTriggerPrompt(NetProtoTrigger.SERVER_TYPE serverType)
    {
        // Removes the prompt of every trigger registered for the server type, whether or not one
        // is pending. RemoveConnectingPrompt ignores keys that are absent.
        for (int i = 0; i < mRecieveTriggersList.keyList.Count; i++)
        {
            string key = mRecieveTriggersList.keyList[i];
            QHDictionary<NetProtoTrigger.SERVER_TYPE, NetProtoTrigger> triggersList = mRecieveTriggersList[key];
            if (triggersList.ContainsKey(serverType))
            {
                NetProtoTrigger tigger = triggersList[serverType];
                Instance.RemoveConnectingPrompt(tigger.GetString());
            }
        }
    }
    public static void ClearProtTrigger()
    {
        // Only the trigger tables are cleared. Prompts already pending in connectingPromptList
        // remain and keep the indicator visible.
        mSendTriggersList.Clear();
        mRecieveTriggersList.Clear();
    }
    #region override
    /// <summary>
    /// 初始化
    /// </summary>
    public void Initialize()
    {
        connectingPromptList.Clear();
    }

    /// <summary>
    /// 每帧更新
    /// </summary>
    public void Update(float deltaTime, float fixedDeltaTime, float realDeltaTime)
    {
        // The countdown runs first, so prompts that time out this frame are gone before the
        // indicator state is decided.
        UpdateConnectingLimit(deltaTime, fixedDeltaTime, realDeltaTime);
        //转圈
        if (connectingPromptList.Count > 0)
        {
            // ShowConnecting is called only when the visible state has to change.
            if (!UIManager.Instance.IsConnecting())
            {
                UIManager.Instance.ShowConnecting(true);
            }
        }
        else
        {
            if (UIManager.Instance.IsConnecting())
            {
                UIManager.Instance.ShowConnecting(false);
            }
        }
    }
    #endregion

    protected void UpdateConnectingLimit(float deltaTime, float fixedDeltaTime, float realDeltaTime)
    {
    
        if (connectingPromptList.Count > 0)
        {
            // Expired keys are collected and removed after the loop, because removing entries
            // during the keyList loop would shift its indices.
            List<string> timeOutList = new List<string>();
            for (int i = 0; i < connectingPromptList.keyList.Count; i++)
            {
                string key = connectingPromptList.keyList[i];
                if (connectingPromptList[key] == null)
                {
                    // Null entries are cleared through ConnectingTimeOut, which queues no message
                    // for them.
                    timeOutList.Add(key);
                }
                else if (connectingPromptList[key].hasTimeLimit)
                {
                    // Example: a limit of 0.5 with a deltaTime of 0.3 becomes 0.2, then -0.1. The
                    // timeout fires on the third frame, the first frame that sees a value of 0 or
                    // below.
                    if (connectingPromptList[key].timeLimit > 0)
                    {
                        connectingPromptList[key].timeLimit-= deltaTime;
                    }
                    else
                    {
                        // This generic timeout hint is queued for every expiry. ConnectingTimeOut
                        // may then queue the prompt's own failure message as well, giving two
                        // messages.
                        MainMonobehaviour.AddMessage(new NetWorkHintMessage("连接错误", "连接超时", "好的", null));

                        timeOutList.Add(key);
                    }
                }
            }
            // ConnectingTimeOut removes each collected key and queues that entry's failure message
            // when present.
            for (int i = 0; i < timeOutList.Count; i++)
            {
                ConnectingTimeOut(timeOutList[i]);
            }
        }
    }
}
