/*
 * One row in the GM command list. SetData shows the command's name and stores its id and command
 * string, and SetEvent stores where a click is forwarded. OnClick passes the stored message by
 * SendMessage to the named method on the receiver. It does nothing until both the receiver and the
 * method name are set.
 */
using UnityEngine;

/// <summary>
/// Gm指令 控制单个指令table
/// </summary>
public class QHUI_GMCommandInfo : UIBase
{
    public UILabel labelName;

    protected int mID;

    protected EventRecieverData mEventData = new EventRecieverData(null, string.Empty);

    protected string strCommand = string.Empty;

    public void SetEvent(GameObject reciever, string function, object message)
    {
        mEventData.reciever = reciever;
        mEventData.function = function;
        mEventData.message = message;
    }

    public void SetData(QH_Data_GMCommand data)
    {
        labelName.text = data.Name;
        mID = data.Id;
        strCommand = data.CommandStr;
    }

    public void OnClick()
    {
        if (mEventData.reciever != null && !string.IsNullOrEmpty(mEventData.function))
        {
            mEventData.reciever.SendMessage(mEventData.function, mEventData.message);
        }
    }
}
