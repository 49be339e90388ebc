/*
 * Shows one difficulty choice: its icon, a selection highlight, and either the difficulty text or
 * the level needed to unlock it. A click is sent to the object and method set by SetEvent.
 */
using UnityEngine;

public class QHUI_HeroOfRoadDetail_HardItem : UIBase
{
    public UISprite iconSprite;
    public UISprite selectSprite;
    public UILabel limitLabel;
    /// <summary>
    /// Public and set by SetData, so whoever handles the click can read whether the choice is
    /// locked.
    /// </summary>
    public bool isLock = false;
    private Int2 item;
    protected EventRecieverData mEventData = new EventRecieverData(null, string.Empty);

    public void SetData(string name,Int2 item,bool isLock,string hardDes)
    {
        iconSprite.spriteName = name;
        this.item = item;
        this.isLock = isLock;
        // Unlocked choices show the localized difficulty text at size 34. Locked ones show the
        // unlock-level message at size 20, using item.field2 as the level.
        if (!isLock)
        {
            limitLabel.fontSize = 34;
            limitLabel.text = LanguageManager.GetValue(hardDes);
        }
        else
        {
            limitLabel.fontSize = 20;
            limitLabel.text = string.Format(LanguageManager.GetValue("HeroOfRoad.PlayerLevelsOpen"), item.field2);
        }
    }
    
    public void SetSelectState(bool state)
    {
        selectSprite.gameObject.SetActive(state);
    }
    public void SetEvent(GameObject reciever, string function, object message)
    {
        mEventData.reciever = reciever;
        mEventData.function = function;
        mEventData.message = message;
    }

    /// <summary>
    /// Works only after SetEvent has given a receiver and a non-empty method name.
    /// </summary>
    public void OnClick()
    {
        if (mEventData.reciever != null && !string.IsNullOrEmpty(mEventData.function))
        {
            mEventData.reciever.SendMessage(mEventData.function, mEventData.message);
        }
    }
}
