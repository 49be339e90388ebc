/*
 * Plays touch feedback on the UI layer. OnStart hooks NGUI's global UICamera press, drag and
 * drag-end events, loads the touch-effect prefab and creates one drag effect under dragPoint. Each
 * press spawns or reuses a touch effect at the touch position and gives it an end time from the
 * particle length. Update hides expired effects and returns them to a capped cache for reuse. The
 * drag effect follows a one-finger drag and is hidden on drag end or after 0.2 seconds with no
 * drag event. OnDestroy removes the handlers.
 */
using System.Collections.Generic;
using UnityEngine;

public class QHUI_TouchEffect : UIBase 
{
    private const string toucheffectpath = "Game/UI/Effect/e_ui_DianJi01_a";
    private const string drageffectpath = "Game/UI/Effect/e_ui_DianJi01_b";

    /// <summary>
    /// Expired effects are cached while the cache holds at most this many, so it can reach 11
    /// entries; further expired effects are destroyed.
    /// </summary>
    private const int maxCacheLength = 10;

    private GameObject toucheffectprefab;
    private GameObject drageffectObject;
    public Transform dragPoint;
    public Transform touchPoint;

    /// <summary>
    /// Particle lifetime of the touch prefab in seconds, taken from the first effect created; -1
    /// means not yet computed.
    /// </summary>
    float particletime = -1;

    UIPanel uipanel;
    /// <summary>
    /// Time after which Update hides the drag effect; -1 when no timer is pending.
    /// </summary>
    private float dragEndTime;
    private Camera uicamera;
    List<EffectInfo> currentPlayEffect = new List<EffectInfo>();
    List<EffectInfo> cacheEffect = new List<EffectInfo>();
    public override void OnStart()
    {
        // These are static events, so OnDestroy must remove the handlers to stop calls into a
        // destroyed component.
        UICamera.onClick += new UICamera.VoidDelegate(OnClick);
        UICamera.onDrag += new UICamera.VectorDelegate(onDrag);
        UICamera.onDragEnd +=new UICamera.VoidDelegate(onDragEnd);
        UICamera.onPress +=new UICamera.BoolDelegate(onPress);
        toucheffectprefab =  ResourceManager.Instance.GetManualResource(toucheffectpath,typeof(GameObject)) as GameObject;
        GameObject go = ResourceManager.Instance.GetManualResource(drageffectpath,typeof(GameObject)) as GameObject;
        if(go != null)
        {
            // A single drag effect lasts for the life of the window and is only shown or hidden.
            drageffectObject = Instantiate(go,Vector3.one,Quaternion.identity) as GameObject;
        }
       
        if(drageffectObject!= null)
        {
            ParticleSystem[] particle0All = drageffectObject.GetComponentsInChildren<ParticleSystem>();
            if(particle0All != null)
            {
                for (int i = 0; i < particle0All.Length; ++i)
                {
                    // Puts the particle materials in render queue 4001 so they draw after
                    // materials with lower queues.
                    particle0All[i].renderer.material.renderQueue = 4001;
                }
            }
            
            drageffectObject.transform.parent = dragPoint;
            drageffectObject.transform.localScale = Vector3.one;
            drageffectObject.transform.localPosition = Vector3.zero;
            drageffectObject.SetActive(false);
        }
        uipanel = GetComponent<UIPanel>();
        // Touch positions are converted with the panel's anchor camera; without one, effects are
        // not moved to the touch.
        uicamera = uipanel.anchorCamera;
    }
    //时间是按秒算
    float ParticleSystemLength(Transform transform)
    {
        // Returns -1 as soon as any emitting system loops. Otherwise it keeps the longest of
        // startDelay plus startLifetime (emission rate 0 or less) or startDelay plus the larger of
        // duration and startLifetime, e.g. delay 0.1, duration 0.5, lifetime 0.8 gives 0.9.
        // Systems with emission off are ignored.
        ParticleSystem[] _particles = transform.GetComponentsInChildren<ParticleSystem>();
        float length = 0;
        foreach (ParticleSystem ps in _particles)
        {
            if (ps.enableEmission)
            {
                if (ps.loop)
                    return -1;
                float psLength = 0;

                if (ps.emissionRate <= 0)
                {
                    psLength = ps.startDelay
                       + ps.startLifetime;
                }
                else
                {
                    psLength = ps.startDelay
                        + Mathf.Max(ps.duration, ps.startLifetime);
                }
                if (psLength > length)
                    length = psLength;
            }
        }
        return length;
    }

    private void OnClick(GameObject _obj)
    {
    }

    private void onPress(GameObject go,bool state)
    {
        // Only a press-down with at least one touch spawns an effect; releases are ignored.
        if(state)
        {
            if(UICamera.touchCount>0)
            {
                OnClickCreateEffect();
            }
        }
    }

    private void OnClickCreateEffect()
    {
        GameObject effect = null;
        EffectInfo info;
        // Reuses the oldest cached effect before instantiating a new one.
        if(cacheEffect.Count>0)
        {
            info = cacheEffect[0];
            effect = info.effect;
            effect.SetActive(true);
            if (particletime == -1)
            {
                particletime = ParticleSystemLength(effect.transform);
            }
            // End times use realtimeSinceStartup, so Time.timeScale does not affect them; e.g.
            // length 0.9 at time 10 gives 10 + 0.9 + 0.2 = 11.1.
            info.endTime = particletime + Time.realtimeSinceStartup + 0.2f;
            cacheEffect.RemoveAt(0);
        }
        else
        {
            effect = Instantiate(toucheffectprefab) as GameObject;
            if (particletime == -1)
            {
                particletime = ParticleSystemLength(effect.transform);
            }
            info = new EffectInfo(effect, particletime + Time.realtimeSinceStartup+0.2f);
            ParticleSystem[] particle0All = effect.GetComponentsInChildren<ParticleSystem>();
            if (particle0All != null)
            {
                for (int i = 0; i < particle0All.Length; ++i)
                {
                    particle0All[i].renderer.material.renderQueue = 4001;
                }
            }
        }

        // The effect is tracked before the camera check, so even an unpositioned effect expires
        // and returns to the cache.
        currentPlayEffect.Add(info);

        effect.transform.parent = touchPoint;

        effect.transform.localScale = Vector3.one; 
        if(uicamera==null)
        {
            return;
        }
        Vector3 postion = uicamera.ScreenToWorldPoint((Vector3)UICamera.currentTouch.pos);
        postion.z = 0;

        effect.transform.position = postion;
    }

    private void onDrag(GameObject go,Vector2 delta)
    {
        // Multi-touch drags leave the drag effect as it is.
        if(UICamera.touchCount != 1)
        {
            return;
        }
        if(!drageffectObject.activeSelf)
        {
            drageffectObject.SetActive(true);
        }
        if(uicamera==null)
        {
            return;
        }
        Vector3 postion = uicamera.ScreenToWorldPoint((Vector3)UICamera.currentTouch.pos);
        postion.z = 0;
        drageffectObject.transform.position = postion;
        // Each drag event pushes the hide time 0.2 s ahead, so the effect disappears shortly after
        // the finger stops moving.
        dragEndTime = Time.realtimeSinceStartup+0.2f;
    }

    private void onDragEnd(GameObject obj)
    {
        if(drageffectObject.activeSelf)
        {
            drageffectObject.SetActive(false);
        }
        dragEndTime = -1;
    }

    void Update()
    {
        if(currentPlayEffect.Count>0)
        {
            // Expired effects are gathered first and removed afterwards, so the list is not
            // changed while it is scanned.
            List<EffectInfo> removes = new List<EffectInfo>();
            for(int i = 0;i<currentPlayEffect.Count;i++)
            {
                if(Time.realtimeSinceStartup>= currentPlayEffect[i].endTime)
                {
                    currentPlayEffect[i].effect.SetActive(false);
                    removes.Add(currentPlayEffect[i]);
                }
            }
            for (int i = 0; i < removes.Count; i++)
            {
                currentPlayEffect.Remove(removes[i]);
                // The cap is checked before adding, so the cache stops growing once it holds more
                // than maxCacheLength entries.
                if(cacheEffect.Count>maxCacheLength)
                {
                    Destroy(removes[i].effect);
                }
                else
                {
                    cacheEffect.Add(removes[i]);
                }
            }
            removes.Clear();
        }
        // A value of -1 means onDrag has set no timer.
        if (dragEndTime != -1 && Time.realtimeSinceStartup > dragEndTime )
        {
            if (drageffectObject.activeSelf)
            {
                drageffectObject.SetActive(false);
            }
            dragEndTime = -1;
        }
    }

    void OnDestroy()
    {
        UICamera.onClick -= OnClick;
        UICamera.onDrag -= onDrag;
        UICamera.onDragEnd -= onDragEnd;
        UICamera.onPress -= onPress;
    }

    public class EffectInfo
    {
        public GameObject effect;
        /// <summary>
        /// Absolute hide time on the realtimeSinceStartup clock; the constructor stores its _length
        /// argument here as that end time.
        /// </summary>
        public float endTime;

        public EffectInfo(GameObject _obj,float _length)
        {
            effect = _obj;
            endTime = _length;
        }

        public EffectInfo()
        {
        }
    }
}
