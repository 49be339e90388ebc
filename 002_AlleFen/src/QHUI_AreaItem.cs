/*
 * One row of the server list. SetData turns an area's number, name and state into colored,
 * localized label text, and a click forwards the message stored by SetEvent to its receiver
 * through SendMessage.
 */
using UnityEngine;

/// <summary>
/// QH 区服list的item项
/// </summary>
public class QHUI_AreaItem : UIBase
{
    public UILabel labelAreaName;
    public UILabel labelState;
    public int number;

    //data
    protected EventRecieverData mEventData = new EventRecieverData(null, string.Empty);

    public void SetData(QHUI_SelectArea.AreaInfo info)
    {
        // The state's color is kept in color and reused to tint the area name below, so the name
        // and the state always share a color.
        string color = string.Empty;
        number = info.mNumber;
        if (info.mState == QHUI_SelectArea.AreaState.Hot)
        {
            color = Common.ColorToUITextString(Color.yellow);
            labelState.text = color + LanguageManager.GetValue("SDK.Server_Yellow");
        }
        else if (info.mState == QHUI_SelectArea.AreaState.Maintain)
        {
            color = Common.ColorToUITextString(Color.gray);
            labelState.text = color + LanguageManager.GetValue("SDK.Server_Maintain");
        }
        else if (info.mState == QHUI_SelectArea.AreaState.Easy)
        {
            color = Common.ColorToUITextString(new Color32(67, 255, 30, 255));
            labelState.text = color + LanguageManager.GetValue("SDK.Server_New");
        }
        else if (info.mState == QHUI_SelectArea.AreaState.Full)
        {
            color = Common.ColorToUITextString(Color.red);
            labelState.text = color + LanguageManager.GetValue("SDK.Server_Old");
        }
        else
        {
            // Any state not matched above falls back to the same green as Easy, with a fixed
            // literal text instead of a localized one.
            color = Common.ColorToUITextString(new Color32(67, 255, 30, 255));
            labelState.text = color + "新区";
        }

        string colorStr = Common.ColorToUITextString(Color.yellow);
        // The localized format receives the yellow-tinted number as argument 0 and the
        // state-tinted name as argument 1.
        labelAreaName.text = string.Format(LanguageManager.GetValue("SDK.Server_Current"), colorStr + info.mNumber, color + info.GetName());
    }

    //设置数据
    public void SetEvent(GameObject reciever, string function, object message)
    {
        mEventData.reciever = reciever;
        mEventData.function = function;
        mEventData.message = message;
    }

    //得到数据
    public void OnClick()
    {
        // Does nothing until SetEvent has stored a receiver and a non-empty method name.
        if (mEventData.reciever != null && !string.IsNullOrEmpty(mEventData.function))
        {
            mEventData.reciever.SendMessage(mEventData.function, mEventData.message);
        }    
    }
}
