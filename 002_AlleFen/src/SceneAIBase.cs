/*
 * Base for per-scene logic. By default PreInitialize accepts any arguments and returns true, and
 * PreLoad marks preload finished without waiting.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class SceneAIBase : MonoBehaviour
{
    public bool isPreLoadFinished = false;
    public virtual void OnStart()
    {
    }
    void Update()
    {
    }

    public virtual bool PreInitialize(params object[] objs)
    {
        return true;
    }
    public virtual IEnumerator PreLoad()
    {
        isPreLoadFinished = true;
        yield break;
    }
}
