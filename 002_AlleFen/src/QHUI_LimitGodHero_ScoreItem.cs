/*
 * One score-milestone reward button. It shows the score needed and tints itself by claim state. On
 * click it either asks the server for the reward or forwards the click to a receiver set by
 * SetEvent.
 */
using UnityEngine;

public class QHUI_LimitGodHero_ScoreItem : UIBase 
{
    public UILabel labelScore;
    public int score;
    public GameObject effectCanGet;
    /// <summary>
    /// Starts with no receiver, so clicks in the not-yet-claimable state do nothing until SetEvent
    /// is called.
    /// </summary>
    protected EventRecieverData mEventData = new EventRecieverData(null, string.Empty);

    public LimitGodHero_ScoreAwardState mState;
    public QH_Data_LimitGodHeroTotalsAwards mData;

    public override void OnStart( ) 
    {
        
	}

    public void SetData(QH_Data_LimitGodHeroTotalsAwards data)
    {
        mData = data;
        labelScore.text = data.NeedTotals.ToString();
        score = data.NeedTotals;
    }

    /// <summary>
    /// Claimed rewards are grayed and all others are white; the glow effect shows only while a
    /// reward can be claimed. The UISprite must sit on this same object.
    /// </summary>
    public void SetState(LimitGodHero_ScoreAwardState state)
    {
        mState = state;

        UISprite spr = this.gameObject.GetComponent<UISprite>();
        if (mState == LimitGodHero_ScoreAwardState.HasGet)
        {
            spr.color = Color.gray;
        }
        else
        {
            spr.color = Color.white;
        }

        if (mState == LimitGodHero_ScoreAwardState.CanGet)
        {
            effectCanGet.SetActive(true);
        }
        else
        {
            effectCanGet.SetActive(false);
        }
    }

    public void SetEvent(GameObject reciever, string function, object message)
    {
        mEventData.reciever = reciever;
        mEventData.function = function;
        mEventData.message = message;
    }

    /// <summary>
    /// CanGet sends a claim for mData.Id, and HasGet ignores the click. Any other state sends the
    /// stored message to the receiver through SendMessage, but only if both receiver and function
    /// are set.
    /// </summary>
    public void OnClick()
    {
        if (mData == null)
        {
            return;
        }

        if (mState == LimitGodHero_ScoreAwardState.CanGet)
        {
            GGameMsgProcess.Instance.RequestGetScoreAward(mData.Id);
        }
        else if (mState == LimitGodHero_ScoreAwardState.HasGet)
        {

        }
        else
        {
            if (mEventData.reciever != null && !string.IsNullOrEmpty(mEventData.function))
            {
                mEventData.reciever.SendMessage(mEventData.function, mEventData.message as object);
            }
        }
    }
}
