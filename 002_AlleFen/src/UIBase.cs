/*
 * Base class for UI windows. It provides virtual hooks for preloading, start, opening, refresh,
 * button clicks and effect completion, and an initialized flag set by OnStart. ActionUIEffect adds
 * a 0.5-second NGUI tween for the chosen opening effect and reports completion through
 * OnFinishEffect.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class UIBase : MonoBehaviour
{
	public bool needRefresh;
    public bool isUIInitialized;

	public virtual IEnumerator PreLoad()
	{
		yield break;
	}
	
    public virtual void OnStart() 
	{
        // Subclasses that override OnStart must call this base method to get the flag set.
        isUIInitialized = true;
    }

    public virtual void OnOpenWindow() { }
	
    public virtual void Refresh() { }

    public virtual void OnClickButton(string name) { }

	public virtual void OnFinishEffect() 
	{
	}

    public virtual void OnEnable()
    {


    }

    public virtual void OnDisable()
    {

    }

    public virtual void ActionUIEffect(UIData data)
    {
        // Each call adds a new tween component, and effect values not listed add nothing;
        // translation slides in from local x 1280.
        switch (data.effect)
        {
            case SHOW_EFFECT.FADE:
                TweenAlpha alpha = data.uiObject.AddComponent<TweenAlpha>();
                alpha.from = 0.0f;
                alpha.to = 1.0f;
                alpha.duration = 0.5f;
                alpha.SetOnFinished(OnFinishEffect);
                break;
            case SHOW_EFFECT.TRANSLATION:
                TweenPosition pos = data.uiObject.AddComponent<TweenPosition>();
                pos.from = new Vector3(1280, 0, 0);
                pos.to = Vector3.zero;
                pos.duration = 0.5f;
                pos.SetOnFinished(OnFinishEffect);
                break;
            case SHOW_EFFECT.ZOOM:
                TweenScale scale = data.uiObject.AddComponent<TweenScale>();
                scale.from = Vector3.zero;
                scale.to = Vector3.one;
                scale.duration = 0.5f;
                scale.SetOnFinished(OnFinishEffect);
                break;
        }
    }
}
