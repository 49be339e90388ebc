/*
 * A clickable enemy team entry. SetUIData sets its icon, description and victory mark, and a click
 * forwards the message from SetEvent to its receiver unless the team is already beaten.
 */
#region

using UnityEngine;

#endregion

public class QHUI_TrialTower_EnemyInfo : UIBase
{
    public UISprite headIcon;
    public UILabel teamDesLabel;
    public GameObject victoryStateObj;

    bool isVictory;

    private EventRecieverData mEventData = new EventRecieverData(null, string.Empty);

    public void SetEvent(GameObject reciever, string function, object message)
    {
        mEventData.reciever = reciever;
        mEventData.function = function;
        mEventData.message = message;
    }

    public void SetUIData(string headName, string des, bool isVictory)
    {
        headIcon.spriteName = headName;
        teamDesLabel.text = des;
        victoryStateObj.SetActive(isVictory);

        this.isVictory = isVictory;
    }

    public void OnClick()
    {
        // Beaten teams ignore clicks, even with an event set.
        if (isVictory)
        {
            return;
        }

        if (mEventData.reciever != null && !string.IsNullOrEmpty(mEventData.function))
        {
            mEventData.reciever.SendMessage(mEventData.function, mEventData.message);
        }
    }
}
