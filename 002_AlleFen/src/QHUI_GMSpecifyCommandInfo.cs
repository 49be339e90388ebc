/*
 * Works like the plain GM command row, except the forwarded message is the stored command string,
 * not the message passed to SetEvent. SetData must be called before SetEvent, because SetEvent
 * copies strCommand as it stands at that moment.
 */
using UnityEngine;

/// <summary>
/// Gm指令 控制单个指令table
/// </summary>
public class QHUI_GMSpecifyCommandInfo : UIBase
{
    public UILabel labelName;

    protected int mID;

    protected EventRecieverData mEventData = new EventRecieverData(null, string.Empty);

    protected string strCommand = string.Empty;

    public void SetEvent(GameObject reciever, string function, object message)
    {
        mEventData.reciever = reciever;
        mEventData.function = function;
        mEventData.message = strCommand;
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
