/*
 * One mail row in the list: it displays an icon and header texts, and on click it forwards a
 * stored message to a stored receiver by method name.
 */
using UnityEngine;
using System;

public class QHUI_MailItem : UIBase {

    public UISprite iconSprite;
    public UILabel titleLabel;
    public UILabel senderLabel;

    public UILabel timeLabel;

    /// <summary>
    /// Starts with no receiver, so clicks do nothing until SetEvent is called.
    /// </summary>
    protected EventRecieverData mEventData = new EventRecieverData(null, string.Empty);

    public void SetEvent(GameObject reciever, string function, System.Object message)
    {
        mEventData.reciever = reciever;
        mEventData.function = function;
        mEventData.message = message;
    }

    public void SetData(string icon, string title, string sender, string time)
    {
        iconSprite.spriteName = icon;
        titleLabel.text = title;
        senderLabel.text = sender;
        timeLabel.text = time;
    }

    public void OnClick()
    {
        // SendMessage calls the named method on the receiver's components, so the name must match
        // a method there.
        if (mEventData.reciever != null && !string.IsNullOrEmpty(mEventData.function))
        {
            mEventData.reciever.SendMessage(mEventData.function, mEventData.message);
        }
    }
}
