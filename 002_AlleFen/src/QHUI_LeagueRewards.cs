/*
 * A reward chest with three states: 0 is closed and still, 1 is closed with the effect shown and
 * the default animation playing, and 2 is opened. Clicks go to a receiver by method name, set
 * through SetEvent. PlayOpenAnimation plays a named clip and runs a callback when the clip ends.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

[QHORM("qhui_leaguerewards.prefab")]
public class QHUI_LeagueRewards : UIBase
{
    public UnityEngine.GameObject effectObject;

    public UISprite offRewards;
    public UISprite openRewards;

    public string openAnimationName;

    private int curState;
    private UnityEngine.Animation animation;
    private Vector3 orgPosition;

    protected EventRecieverData mEventData = new EventRecieverData(null, string.Empty);

    public override void OnStart()
    {
        // SetState and PlayOpenAnimation use this cached Animation, so they depend on OnStart
        // having run.
        animation = GetComponent<Animation>();
        base.OnStart();
     
        // The starting local position is saved so ExecuteEventOnAfterPlay can restore it after the
        // open clip.
        orgPosition = transform.localPosition;

        var aef = effectObject.GetComponent<UIWidget>();
        if (aef != null)
            aef.depth = 50;
     
        // Depths layer the effect at 50 under the closed sprite at 51 and the open sprite at 52.
        offRewards.depth = 51;
        openRewards.depth  = 52;
    }

    public int GetState()
    {
        return curState;
    }

    public void SetState(int state)
    {
        curState = state;
        switch (state)
        {
            case 0:
                ShowNormal();
                break;
            case 1:
                ShowRock();
                break;
            case 2:
                ShowOpened();
                break;
        }
    }
    private void ShowNormal()
    {
        effectObject.SetActive(false);
        offRewards.gameObject.SetActive(true);
        openRewards.gameObject.SetActive(false);
        animation.Stop();
    }
    private void ShowRock()
    {
        effectObject.SetActive(true);
        offRewards.gameObject.SetActive(true);
        openRewards.gameObject.SetActive(false);
        animation.Play();
    }
    private void ShowOpened()
    {
        effectObject.SetActive(false);
        offRewards.gameObject.SetActive(false);    
        openRewards.gameObject.SetActive(true);
        animation.Stop();

    }

   
    public void SetEvent(UnityEngine.GameObject reciever, string function, object message)
    {
        this.mEventData.reciever = reciever;
        this.mEventData.function = function;
        this.mEventData.message = message;
    }

    public void OnClick()
    {
        if (this.mEventData.reciever != null && !string.IsNullOrEmpty(this.mEventData.function))
        {
            this.mEventData.reciever.SendMessage(this.mEventData.function, this.mEventData.message);
        }
    }

    public void PlayOpenAnimation(EventDelegate finishedEvent)
    {
        // With no clip name, the callback runs at once.
        if (String.IsNullOrEmpty(openAnimationName))
        {
            finishedEvent.Execute();
            return;
        }
        animation.Play(openAnimationName);
        StartCoroutine(ExecuteEventOnAfterPlay(finishedEvent));
    }

    /// <summary>
    /// Checks once per frame until the animation stops, then puts the chest back at its saved
    /// position before running the callback.
    /// </summary>
    private IEnumerator ExecuteEventOnAfterPlay(EventDelegate finishedEvent)
    {
        while (animation.isPlaying)
            yield return null;
        transform.localPosition = orgPosition;
        finishedEvent.Execute();
    }
}
