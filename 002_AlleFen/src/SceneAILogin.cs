/*
 * Login scene logic that starts platform login once. It waits while the notice window is open,
 * then skips one more frame before logging in.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class SceneAILogin : SceneAIBase
{
    public override void OnStart()
    {
        base.OnStart();
    }

    /// <summary>
    /// Guards against calling Login more than once.
    /// </summary>
    protected bool isStarted = false;

    public override IEnumerator PreLoad()
    {
        yield break;
    }

    public override bool PreInitialize(params object[] objs)
    {
        return base.PreInitialize(objs);
    }

    /// <summary>
    /// Consumed by the first Update that finds no notice window open.
    /// </summary>
    bool waitOneFrame = true;
    public void Update()
    {
        if (UIManager.Instance.IsOpen(UITYPE.NOTICE))
        {
            return;
        }
        if (waitOneFrame)
        {
            waitOneFrame = false;
            return;
        }
        if (isStarted == false)
        {
            LogManager.Instance.Log("SceneAILogin Login");
            isStarted = true;
            PlatformTool.instance.Login();
        }
    }
}
