using UnityEngine;

/// <summary>
/// Moves the progress bar on this object: first `loops` full passes to 1 (each one calls the next
/// callback and starts again at 0), then to the end value, where the end callback is called. Each
/// pass takes `duration` seconds, after an optional delay.
/// </summary>
public class QH_TweenProgressBarEx : MonoBehaviour
{
    public delegate void onTweenNext(object arg);

    public UIProgressBar mBar;

    protected float mDuration = 1f;
    protected float mDelay;
    protected int mLoops;
    protected float mEndValue;
    protected float mFrom;
    protected float mTime;
    protected bool mTweening;

    protected onTweenNext mNextDele;
    protected object mNextArg;
    protected onTweenNext mEndDele;
    protected object mEndArg;

    public bool IsTweening
    {
        get { return mTweening; }
    }

    public bool isTween()
    {
        return mTweening;
    }

    protected UIProgressBar Bar
    {
        get
        {
            if (mBar == null)
            {
                mBar = GetComponent<UIProgressBar>();
            }
            return mBar;
        }
    }

    public void SetTweenNextDele(onTweenNext dele, object arg)
    {
        mNextDele = dele;
        mNextArg = arg;
    }

    public void SetTweenEndDele(onTweenNext dele, object arg)
    {
        mEndDele = dele;
        mEndArg = arg;
    }

    public void Tween(float duration, int loops, float endValue)
    {
        Tween(duration, loops, endValue, 0f);
    }

    public void Tween(float duration, int loops, float endValue, float delay)
    {
        mDuration = duration;
        mLoops = loops;
        mEndValue = endValue;
        mDelay = delay;
        mFrom = Bar.value;
        mTime = 0;
        mTweening = true;
    }

    /// <summary>
    /// Chains onto a running tween: more full passes and a new end value.
    /// </summary>
    public void AddTween(int loops, float endValue)
    {
        if (!mTweening)
        {
            Tween(mDuration, loops, endValue);
            return;
        }
        mLoops += loops;
        mEndValue = endValue;
    }

    public void Stop()
    {
        mTweening = false;
        mDelay = 0;
    }

    void Update()
    {
        if (!mTweening)
        {
            return;
        }
        if (mDelay > 0)
        {
            mDelay -= Time.deltaTime;
            return;
        }
        mTime += Time.deltaTime;
        float to = mLoops > 0 ? 1f : mEndValue;
        float t = mDuration > 0 ? Mathf.Clamp01(mTime / mDuration) : 1f;
        Bar.value = Mathf.Lerp(mFrom, to, t);
        if (t < 1f)
        {
            return;
        }
        mTime = 0;
        if (mLoops > 0)
        {
            mLoops--;
            mFrom = 0;
            Bar.value = 0;
            if (mNextDele != null)
            {
                mNextDele(mNextArg);
            }
        }
        else
        {
            mTweening = false;
            if (mEndDele != null)
            {
                mEndDele(mEndArg);
            }
        }
    }
}
