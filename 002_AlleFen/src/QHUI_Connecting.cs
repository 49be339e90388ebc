/*
 * Fades in a connecting panel that persists across scene loads. Each enable hides the panel and
 * arms a one-second delay. Once Update has counted that delay down, it tweens the panel's alpha
 * toward 1 over half a second.
 */
using UnityEngine;

public class QHUI_Connecting : UIBase
{
    public UIPanel mainWidget;
    protected float delay;
    protected bool isShow;

    public override void OnEnable()
    {
        base.OnEnable();

        if (isUIInitialized)
        {
            mainWidget.alpha = 0;                
            delay = 1f;
        }
        isShow = false;            
    }

    public override void OnDisable()
    {
        if (isUIInitialized)
        {
            this.mainWidget.alpha = 0;
        }            
    }

    void Awake()
    {
        // Keeps the panel alive across scene loads, so the same instance and its state carry into
        // every scene.
        DontDestroyOnLoad(gameObject);
    }

    void Update()
    {
        if (!enabled)
        {
            return;
        }
        if (!isUIInitialized)
        {
            return;
        }

        // Nothing is drawn until the full second has passed, so connections that finish quickly
        // never flash the panel.
        if (delay > 0)
        {
            delay -= Time.deltaTime;
        }
        else
        {
            if (!isShow)
            {
                TweenAlpha.Begin(mainWidget.gameObject, 0.5f, 1);
            }
        }
    }
}
