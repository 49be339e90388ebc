using UnityEngine;

/// <summary>
/// One chat line: sender and text. A click sends the line's ChatInfo to the receiver set by
/// SetEvent.
/// </summary>
public class QHUI_ChatItem : UIBase
{
    public UILabel labelName;
    public UILabel labelContent;
    public ChatInfo mData;

    protected EventRecieverData mEventData = new EventRecieverData(null, string.Empty);

    public void SetEvent(GameObject reciever, string function)
    {
        mEventData = new EventRecieverData(reciever, function);
    }

    public void SetData(ChatInfo chat)
    {
        mData = chat;
        mEventData.message = chat;
        if (labelName != null)
        {
            labelName.text = string.IsNullOrEmpty(chat.post) ? chat.name : chat.post + " " + chat.name;
        }
        labelContent.text = chat.content;
    }

    /// <summary>
    /// Height the line takes: the text plus the name row above it.
    /// </summary>
    public float GetChatHeight()
    {
        float height = labelContent.height;
        if (labelName != null)
        {
            height += labelName.height;
        }
        return height;
    }

    public void OnClick()
    {
        mEventData.Call();
    }
}
