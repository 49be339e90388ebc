/*
 * Displays one prompt label, plays its tween and counts a lifetime down each frame; once it runs
 * out, the optional finish event fires and the object destroys itself.
 */
using UnityEngine;

public class QHUI_PromptInfo : UIBase
{
    public UILabel labelContent;
    public TweenAlpha tween;
    public GameObject iconCopy;

    protected EventRecieverData finishEvent;
    protected float lifeTime = 1f;

    // Update is called once per frame
    void Update()
    {
        if(!isUIInitialized)
            return;

        // With lifeTime 1 and frames of 0.02 s, the prompt lasts about 50 frames before Finish
        // runs.
        if(lifeTime > 0f)
        {
            lifeTime -= Time.deltaTime;
        }
        else
        {
            Finish();
        }
    }

    public void SetData(string str, float lifeTime, EventRecieverData e)
    {
        this.lifeTime = lifeTime;
        finishEvent = e;
        labelContent.text = str;

        tween.Play(true);
    }

    /// <summary>
    /// 广播结束
    /// </summary>
    protected void Finish()
    {
        if(finishEvent != null)
        {
            finishEvent.Call();
        }
        DestroyImmediate(this.gameObject);
    }
}
