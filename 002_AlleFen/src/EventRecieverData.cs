/*
 * Holds a target GameObject, a method name and an optional payload. Call delivers them with
 * Unity's SendMessage to every script on that object, and no error is raised when none has the
 * method.
 */
using System;
using UnityEngine;

/// <summary>
/// 消息接收函数信息
/// </summary>
[Serializable]
public class EventRecieverData
{
    public GameObject reciever; //消息接收者
    public string function = string.Empty; //消息接收者上的接收方法
    public object message;  //消息内容

    public EventRecieverData(GameObject reciever, string function)
    {
        this.reciever = reciever;
        this.function = function;
    }
    public EventRecieverData(GameObject reciever, string function, object message)
    {
        this.reciever = reciever;
        this.function = function;
        this.message = message;
    }
    /// <summary>
    /// 派发消息
    /// </summary>
    public void Call()
    {
        if (reciever == null || string.IsNullOrEmpty(function)) return;
        // A null payload uses the overload without an argument, so null is never passed as a
        // parameter.
        if (message == null)
        {
            reciever.SendMessage(function, SendMessageOptions.DontRequireReceiver);
        }
        else
        {
            reciever.SendMessage(function, message, SendMessageOptions.DontRequireReceiver);
        }
    }
}
