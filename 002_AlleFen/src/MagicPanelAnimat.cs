/*
 * Slides its own GameObject out of view using NGUI tweens, chosen by a type code. Type 2 moves 600
 * units left and type 3 moves 600 units right, both while fading from opaque to clear over 0.3
 * seconds. Type 1 calls an empty method, and other codes do nothing. When the position tween
 * finishes, TweenEnd runs first and removes every tweener on the object, then delPu runs, which is
 * how callers learn that the panel has left.
 */
using UnityEngine;

public class MagicPanelAnimat : MonoBehaviour {

    /// <summary>
    /// Callback added after TweenEnd on every slide, so the caller's target runs once the tweens
    /// have been scheduled for removal.
    /// </summary>
    public EventDelegate delPu = new EventDelegate();
    public int a = 10;

    public void PlayAnimat(int type)
    {
        switch (type)
        {
            case 1:
                AniLevelUp();
                break;
            case 2:
                AniNextMagic();
                break;
            case 3:
                AniLastMagic();
                break;
            default:
                break;
        }
    }

    private void AniLevelUp()
    { 
    }

    #region 切换动画

    private void AniNextMagic()
    {
        TweenPosition tweenPos = UITweener.Begin<TweenPosition>(gameObject, 0.30f);
        tweenPos.from = Vector3.zero;
        tweenPos.to = new Vector3(-600, 0, 0);
        tweenPos.method = UITweener.Method.EaseInOut;

        TweenAlpha tweenAlpha = UITweener.Begin<TweenAlpha>(gameObject, 0.30f);
        tweenAlpha.from = 1;
        tweenAlpha.to = 0;
        tweenAlpha.method = UITweener.Method.EaseInOut;

        EventDelegate on = new EventDelegate(this, "TweenEnd");
        // UITweener.Begin reuses a tween already on the object, so callbacks from an earlier slide
        // would fire again if the list were not cleared first.
        tweenPos.onFinished.Clear();
        tweenPos.onFinished.Add(on);
        tweenPos.onFinished.Add(delPu);
    }

    private void AniLastMagic()
    {
        TweenPosition tweenPos = UITweener.Begin<TweenPosition>(gameObject, 0.30f);
        tweenPos.from = Vector3.zero;
        tweenPos.to = new Vector3(600, 0, 0);
        tweenPos.method = UITweener.Method.EaseInOut;

        TweenAlpha tweenAlpha = UITweener.Begin<TweenAlpha>(gameObject, 0.30f);
        tweenAlpha.from = 1;
        tweenAlpha.to = 0;
        tweenAlpha.method = UITweener.Method.EaseInOut;

        // Same finish chain as AniNextMagic: TweenEnd, then delPu.
        EventDelegate on = new EventDelegate(this, "TweenEnd");
        tweenPos.onFinished.Clear();
        tweenPos.onFinished.Add(on);
        tweenPos.onFinished.Add(delPu);
    }

    private void TweenEnd()
    {
        // Removes both the position and alpha tweens, so the next slide's Begin starts from fresh
        // components. Destroy takes effect at the end of the frame.
        UITweener[] tweens = this.GetComponents<UITweener>();

        if (tweens != null)
        {
            for (int i = 0; i < tweens.Length; i++)
            {
                Destroy(tweens[i]);
            }
        }
    }

    #endregion
}
