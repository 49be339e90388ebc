using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Plays the listed sprite names on the sprite of this object at framesPerSecond. A looping
/// animation runs until stopped; a single run ends on its last frame and sends callWhenFinished
/// (with this component) to eventReceiver.
/// </summary>
public class QH_UISpriteAnimation : MonoBehaviour
{
    public List<string> mSpriteNames = new List<string>();
    public int framesPerSecond = 30;
    public bool loop = true;
    public GameObject eventReceiver;
    public string callWhenFinished;

    protected UISprite mSprite;
    protected float mDelta;
    protected int mIndex;
    protected bool mActive = true;

    public bool isPlaying
    {
        get { return mActive; }
    }

    public void Play()
    {
        mActive = true;
        mIndex = 0;
        mDelta = 0;
        SetFrame();
    }

    public void Pause()
    {
        mActive = false;
    }

    protected void SetFrame()
    {
        if (mSprite == null)
        {
            mSprite = GetComponent<UISprite>();
        }
        if (mSprite != null && mIndex < mSpriteNames.Count)
        {
            mSprite.spriteName = mSpriteNames[mIndex];
        }
    }

    void Update()
    {
        if (!mActive || mSpriteNames.Count == 0 || framesPerSecond <= 0)
        {
            return;
        }
        mDelta += Time.deltaTime;
        float rate = 1f / framesPerSecond;
        while (mDelta >= rate && mActive)
        {
            mDelta -= rate;
            if (mIndex + 1 < mSpriteNames.Count)
            {
                mIndex++;
            }
            else if (loop)
            {
                mIndex = 0;
            }
            else
            {
                mActive = false;
                if (eventReceiver != null && !string.IsNullOrEmpty(callWhenFinished))
                {
                    eventReceiver.SendMessage(callWhenFinished, this, SendMessageOptions.DontRequireReceiver);
                }
            }
            SetFrame();
        }
    }
}
