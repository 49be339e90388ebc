/*
 * Routes incoming TCP messages to handlers by their ushort id. Each id maps to a ProcessInfo
 * holding the expected message type, one handler and an optional multicast notify delegate.
 * CreateMessage builds an empty object of the registered type for an id. ProcessMessage checks the
 * object, runs the handler and then the notifications, reports the message's action to
 * NetPromptManager, and fires a global ON_MESSAGE_PROCESS trigger. Registering an id again
 * replaces its entry.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using System.Reflection;

public class GTCPMessageProcessManager : IMsgProcessRegister
{
    public class ProcessInfo
    {
        public Type messageType;
        public OnMsgProcess process;
        public OnMsgProcess notifyGroup;
        public ProcessInfo(Type t,OnMsgProcess p)
        {
            messageType = t;
            process = p;
            notifyGroup = null;
        }
    }

    /// <summary>
    /// One entry per message id; a later registration for the same id overwrites the earlier one.
    /// </summary>
    Dictionary<ushort, ProcessInfo> _msgProcessInfo = new Dictionary<ushort, ProcessInfo>();

    public GTCPMessageProcessManager()
    {
    }

    /// <summary>
    /// The checks run in order: null message, unknown id, null entry, null handler, wrong type. Any
    /// failure logs and returns before the handler, the notifications or the triggers run. The type
    /// test is exact equality, so a subclass of the registered type is rejected.
    /// </summary>
    public void ProcessMessage(GTCPMessage msg)
    {
        if (msg == null)
        {
            LogManager.Instance.LogError("msg is null");
            return;
        }

        if (!_msgProcessInfo.ContainsKey(msg.msgId))
        {
            LogManager.Instance.LogError("Message process not found. " + msg.msgId);
            return;
        }

        ProcessInfo i = _msgProcessInfo[msg.msgId];

        if ( i == null)
        {
            LogManager.Instance.LogError("Message process info is invalid. " + msg.msgId);
            return;
        }

        if ( i.process == null)
        {
            LogManager.Instance.LogError("Message process is invalid. " + msg.msgId);
            return;
        }

        if ( i.messageType != msg.GetType())
        {
            LogManager.Instance.LogError("Message process is invalid. msgid={0}, expected type {1}, actual type {2}",
                       msg.msgId, i.messageType.FullName, msg.GetType().FullName);

            return;
        }

        // The main handler runs before any notify delegates, so notifications see whatever state
        // the handler set.
        i.process(msg);

        if ( i.notifyGroup != null)
        {
            i.notifyGroup(msg);
        }

        // Uses reflection to find a public field "msg" whose value has a public property "action".
        // If either is missing, this report is skipped. For an auth reply the string is the
        // payload type name and the action, comma-joined. It is always tagged with the GAME server
        // type.
        FieldInfo instanceInfo = msg.GetType().GetField("msg");
        if (instanceInfo != null)
        {
            object instance = instanceInfo.GetValue(msg);
            if (instance != null)
            {
                PropertyInfo proInfo = instance.GetType().GetProperty("action");
                if (proInfo != null)
                {
                    System.Object tmpValue = proInfo.GetValue(instance, null);
                    string log = string.Format("{0},{1}", instance.GetType().ToString(), tmpValue.ToString());
                    NetPromptManager.OnConnectingTriggerRecieve(NetPromptManager.NetProtoTrigger.SERVER_TYPE.GAME, log);
                }
            }
        }
        NotifyManager.instance.OnTrigger(NOTIYFY_TYPE.ON_MESSAGE_PROCESS, msg);
    }

    /// <summary>
    /// Stores a fresh ProcessInfo, so any notify delegates already on this id are dropped.
    /// AddNotify must therefore come after registration.
    /// </summary>
    public void RegMsgProcess(ushort msgId, Type type, OnMsgProcess process)
    {
        if (_msgProcessInfo.ContainsKey(msgId))
        {
            _msgProcessInfo[msgId] = new ProcessInfo(type, process);
        }
        else
        {
            _msgProcessInfo.Add(msgId, new ProcessInfo(type, process));
        }
    }

    /// <summary>
    /// Removing an id that is not registered does nothing.
    /// </summary>
    public void UnregMsgProcess(ushort msgId)
    {
        _msgProcessInfo.Remove(msgId);
    }

    public void UnregAllMsgProcess()
    {

    }

    /// <summary>
    /// Returns null and logs for an unknown id, a null type, or a type not derived from
    /// GTCPMessage. Activator needs a public parameterless constructor; the message classes'
    /// constructors also set msgId.
    /// </summary>
    public GTCPMessage CreateMessage(ushort msgId)
    {
        if (!_msgProcessInfo.ContainsKey(msgId))
        {
            LogManager.Instance.LogWarning("找不到对应的消息处理 {0} ", msgId);
            return null;
        }
        ProcessInfo info = _msgProcessInfo[msgId];

        if ( info.messageType == null)
        {
            LogManager.Instance.LogError("Message type is invalid. {0}", msgId);
            return null;
        }

        if (!info.messageType.IsSubclassOf(typeof(GTCPMessage)))
        {
            LogManager.Instance.LogError("Message类型不是继承 GTCPMessage  {0}  {1} ", msgId, info.messageType);
            return null;
        }

        System.Object msg = System.Activator.CreateInstance(info.messageType);
        return msg as GTCPMessage;
    }

    /// <summary>
    /// Adds the delegate only if no equal delegate is already attached; equality means the same
    /// target and method. It returns false only when the id is not registered and true otherwise,
    /// even when nothing was added.
    /// </summary>
    public bool AddNotify(ushort msgId, OnMsgProcess notify)
    {
        if (_msgProcessInfo.ContainsKey(msgId))
        {
            bool exists = false;
            if (_msgProcessInfo[msgId].notifyGroup != null)
            {
                Delegate[] deles = _msgProcessInfo[msgId].notifyGroup.GetInvocationList();
                for (int i = 0; i < deles.Length; i++)
                {
                    if (deles[i].Equals(notify))
                    {
                        exists = true;
                        break;
                    }
                }
            }
            if (!exists)
            {
               _msgProcessInfo[msgId].notifyGroup += notify;      
            }            
            return true;
        }
        return false;

    }

    /// <summary>
    /// Removing a delegate that is not attached leaves the group unchanged; removing the last one
    /// sets it to null.
    /// </summary>
    public void DeleteNotify(ushort msgId, OnMsgProcess notify)
    {
        if (_msgProcessInfo.ContainsKey(msgId))
        {
            _msgProcessInfo[msgId].notifyGroup -= notify;
        }
    }

}
