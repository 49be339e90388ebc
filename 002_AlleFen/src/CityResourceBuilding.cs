/*
 * Tracks how much resource a production building has stored and animates collecting it.
 * RefreshBuilding loads the production data and picks the effect prefab, then raises a flag that
 * Update turns into a full recomputation in UpdateResourceInfo. That recomputation derives the
 * stock from elapsed time and schedules IncreaseResource to add each later batch. A successful
 * collect spawns a burst of flying effect objects and asks for fresh data. A failed collect hides
 * the bubble and waits five seconds before recomputing.
 */
using UnityEngine;
using System;

public class CityResourceBuilding : CityBuilding
{
    public GameObject mBubble;
    GameObject mResourceEffect;

    const float flyTime = 1f;
    const float spwanTime = 1f;
    /// <summary>
    /// Countdown in seconds before a pending recomputation may run; zero means no countdown is
    /// active.
    /// </summary>
    float refreshTime = 0;
    public BuildingResourceUnit mResourceData;
    public int mStoreResource;
    public bool isNeedUpdateResource = false;
    /// <summary>
    /// True while an IncreaseResource repeat is scheduled, so it can be cancelled before another
    /// one starts.
    /// </summary>
    public bool isInvoke = false;

    void Update()
    {
        ResourceEffectTick();

        // While a countdown is running, a raised flag waits; the flag is raised again once the
        // countdown reaches zero.
        if (isNeedUpdateResource && refreshTime == 0)
        {
            UpdateResourceInfo();
            isNeedUpdateResource = false;
        }
        else if (refreshTime != 0)
        {
            refreshTime -= Time.deltaTime;
            if (refreshTime <= 0)
            {
                isNeedUpdateResource = true;
                refreshTime = 0;
            }
        }
    }
    void UpdateResourceInfo()
    {
        if (mResourceData == null)
            return;

        // While the building is under construction or in the NONE state, production stops, the
        // stock reads zero and no repeat stays scheduled.
        if (mState == BUILDSTATE.BUILDING || mState == BUILDSTATE.NONE)
        {
            if (isInvoke)
            {
                CancelInvoke("IncreaseResource");
                isInvoke = false;
            }

            mStoreResource = 0;
            HideBubble();

            if (UIManager.Instance.IsOpen(UITYPE.BUILDINGRESOURCE))
            {
                QHUI_CityResourceBuilding ui = UIManager.Instance.GetWindowScript<QHUI_CityResourceBuilding>(UITYPE.BUILDINGRESOURCE);
                if (ui != null)
                    ui.isNeedRefresh = true;
            }
            return;
        }

        // Whole seconds since the data snapshot was taken, truncated down.
        int passTime = Mathf.FloorToInt(Time.realtimeSinceStartup - mResourceData.setTime);

        int invokeInterTime = 0;

        if (passTime <= mResourceData.mDelayTime)
        {
            mStoreResource = mResourceData.mStoreResource;
            invokeInterTime = mResourceData.mDelayTime - passTime;
        }
        else
        {
            // The first batch lands when the delay ends, hence the +1. Example with delay 10,
            // interval 60, speed 5, stored 100 and passTime 100: (90/60)+1 = 2 batches, giving
            // 110. The next batch is due in 60 - 90%60 = 30 seconds.
            mStoreResource = mResourceData.mStoreResource + ((passTime - mResourceData.mDelayTime) / mResourceData.mRefreshTime + 1) * mResourceData.produceSpeed;
            invokeInterTime = mResourceData.mRefreshTime - (passTime - mResourceData.mDelayTime) % mResourceData.mRefreshTime;
        }

        if (mStoreResource > mResourceData.maxStoreValue)
        {
            mStoreResource = mResourceData.maxStoreValue;
        }

        if (UIManager.Instance.IsOpen(UITYPE.BUILDINGRESOURCE))
        {
            QHUI_CityResourceBuilding ui = UIManager.Instance.GetWindowScript<QHUI_CityResourceBuilding>(UITYPE.BUILDINGRESOURCE);
            if (ui != null)
                ui.isNeedRefresh = true;
        }

        // The float cast keeps the ratio from truncating to zero. The bubble shows once the stock
        // exceeds 10% of the cap.
        if ((float)mStoreResource / mResourceData.maxStoreValue > 0.1f)
        {
            mState = BUILDSTATE.GAIN;
            ShowBubble();
        }
        else
        {
            HideBubble();
        }

        // Cancelling first keeps exactly one repeat running. The first call comes after
        // invokeInterTime, then one call every mRefreshTime.
        if (isInvoke)
        {
            CancelInvoke("IncreaseResource");
        }
        InvokeRepeating("IncreaseResource", invokeInterTime, mResourceData.mRefreshTime);
        isInvoke = true;
    }
    /// <summary>
    /// Adds one batch and clamps it to the cap. It only ever shows the bubble; hiding happens in
    /// UpdateResourceInfo or after a failed collect.
    /// </summary>
    void IncreaseResource()
    {
        mStoreResource += mResourceData.produceSpeed;

        if (mStoreResource > mResourceData.maxStoreValue)
        {
            mStoreResource = mResourceData.maxStoreValue;
        }

        if ((float)mStoreResource / mResourceData.maxStoreValue > 0.1f)
        {
            mState = BUILDSTATE.GAIN;
            ShowBubble();
        }

        if (UIManager.Instance.IsOpen(UITYPE.BUILDINGRESOURCE))
        {
            QHUI_CityResourceBuilding ui = UIManager.Instance.GetWindowScript<QHUI_CityResourceBuilding>(UITYPE.BUILDINGRESOURCE);
            if (ui != null)
                ui.isNeedRefresh = true;
        }
    }

    void OnDestroy()
    {
        if (mBubble != null)
        {
            Destroy(mBubble);
        }
        // Zeroing the count stops any effect burst still being spawned.
        effectNum = 0;
    }


    public override void OnBuildingUpGrade()
    {
        base.OnBuildingUpGrade();
    }
    public override void RefreshBuilding()
    {
        base.RefreshBuilding();

        if (mData == null || mSMData == null)
            return;

        // Buildings at level 0 do not produce, so no data is loaded for them.
        if (mSMData.level == 0)
            return;

        QHUI_CityMain ui = UIManager.Instance.GetWindowScript<QHUI_CityMain>(UITYPE.CITYMAIN);
        // Only type 7 gets an effect prefab and fly target. For other types resourceEffect stays
        // null, so GainResource spawns nothing.
        if (mData.Type == 7)   //金币
        {
            resourceEffect = ui.MoneyEffect;
            effectFlyTarget = ui.listResource[1].transform.FindChild("SpriteResource").gameObject;
        }

        // The production data is fetched once and cached for later refreshes.
        if (mResourceData == null)
        {
            mResourceData = DataManager.Instance.data_buildingResource.GetBuildingResourceUnit(mSMData.id);
        }
        if (mResourceData == null)
            return;

        // Clearing refreshTime lets the next Update recompute at once, even if a failure countdown
        // was running.
        isNeedUpdateResource = true;
        refreshTime = 0;
    }
    public void OnGainResource(bool b)
    {
        if (b)
        {
            if (UIManager.Instance.IsOpen(UITYPE.BUILDINGRESOURCE))
            {
                QHUI_CityResourceBuilding ui = UIManager.Instance.GetWindowScript<QHUI_CityResourceBuilding>(UITYPE.BUILDINGRESOURCE);
                ui.RefreshData();
            }
            //显示飞行特效
            isPlayEffect = true;
            // Sets up the burst. Index 0 spawns right away, then ResourceEffectTick spawns indexes
            // 1 to 20 every 1/20 second, giving 21 objects over about one second.
            effectNum = maxEffectNum;
            effectDistanceTime = 1f / effectNum;
            TickTime = 0;

            GainResource(0);

            RefreshBuilding();
            // Raised again because RefreshBuilding returns early at level 0 or without data, and
            // does not set the flag then.
            isNeedUpdateResource = true;

            PlayGainResourceSound();
        }
        else
        {
            OnGainResourceFailed();
        }
    }
    public void OnGainResourceFailed()
    {
        HideBubble();
        mState = BUILDSTATE.NORMAL;
        refreshTime = 5f;
    }

    //资源动画
    int maxEffectNum = 20;
    float effectDistanceTime;
    int effectNum = 0;
    bool isPlayEffect = false;
    float TickTime = 0;

    GameObject resourceEffect;
    GameObject effectFlyTarget;
    /// <summary>
    /// Subtracting the interval keeps the leftover time, so the spacing stays even. At most one
    /// object spawns per frame.
    /// </summary>
    void ResourceEffectTick()
    {
        if (isPlayEffect == false)
            return;
        if (effectNum == 0)
        {
            isPlayEffect = false;
            return;
        }
        TickTime += Time.deltaTime;
        if (TickTime >= effectDistanceTime)
        {
            TickTime -= effectDistanceTime;
            effectNum--;
            GainResource(maxEffectNum - effectNum);
        }
    }
    void GainResource(int index)
    {
        if (resourceEffect == null)
            return;
        GameObject go = GameObject.Instantiate(resourceEffect) as GameObject;
        go.SetActive(true);

        go.layer = LayerMask.NameToLayer("Default");

        Common.AddChildToGameObject(gameObject, go);
        go.transform.localScale = new Vector3(2, 2, 2);
        // Placed in world space 2 units right of the building and 10 units above it.
        go.transform.position = new Vector3(gameObject.transform.position.x + 2, gameObject.transform.position.y + 10, gameObject.transform.position.z);

        ResourceBuildingEffect effect = go.AddComponent<ResourceBuildingEffect>();
        // Hands the effect its target, the one-second fly time, its index and this building.
        effect.SetData(effectFlyTarget, flyTime, index, this);
    }
    public void OnGainResourceEnd()
    {
        // Only flags the city main window for refresh while the main city scene is current.
        if (SceneManager.Instance.currentScene == SCENETYPE.MAINCITY)
        {
            QHUI_CityMain ui = UIManager.Instance.GetWindowScript<QHUI_CityMain>(UITYPE.CITYMAIN);
            if (mResourceEffect != null)
                GameObject.Destroy(mResourceEffect);

            ui.isNeedRefresh = true;
        }
    }
    public void OnGainEffectTweenEnd(int index)
    {
        PlayResourceFlyEndSound();

        // The first object to finish starts the resource counter's gain effect, and the one with
        // index maxEffectNum ends it.
        if (index == 0)
        {
            //获取资源UI
            QHUI_CityMain_NormalResource effect = effectFlyTarget.transform.parent.GetComponent<QHUI_CityMain_NormalResource>();
            if (effect != null)
            {
                effect.BeginGainEffect();
            }
        }

        if (index == maxEffectNum)
        {
            //获取资源UI
            QHUI_CityMain_NormalResource effect = effectFlyTarget.transform.parent.GetComponent<QHUI_CityMain_NormalResource>();
            if (effect != null)
            {
                effect.EndGainEffect();
            }
        }
    }


    protected void ShowBubble()
    {
        mBubble.SetActive(true);
    }
    protected void HideBubble()
    {
        mBubble.SetActive(false);
    }

    public override void RefreshBuildingLevelUpBubble()
    {
        base.RefreshBuildingLevelUpBubble();
    }

    #region playsound

    void PlayGainResourceSound()
    {
        //"UISE_coin_collect"    点中不停的金币
        //"UISE_wood_collect"    点中不停的木材
        if (mData.Type == 7)   //金币
        {
            SoundManager.StaticPlaySE("Sound/SE/UISE_coin_collect");
        }
        if (mData.Type == 3)   //木头
        {
            SoundManager.StaticPlaySE("Sound/SE/UISE_wood_collect");
        }
    }

    void PlayResourceFlyEndSound()
    {
        if (mData.Type == 7)
        {
            SoundManager.StaticPlaySE("Sound/SE/UISE_coin_ding");
        }
        if (mData.Type == 3) 
        {
            SoundManager.StaticPlaySE("Sound/SE/UISE_wood_ding");
        }
    }

    #endregion

    public override void OnClick()
    {
        // Without server data for the building, shows a prompt. A negative minimum level means it
        // is not open at all; otherwise it names the level needed.
        if (mSMData == null)
        {
            int level = mData.MinPlayerLevel[0];
            if (level < 0)
            {
                UIManager.Instance.PushPrompt(string.Format(LanguageManager.GetValue("Common.Building_NotOpen")));
            }
            else
            {
                UIManager.Instance.PushPrompt(string.Format(LanguageManager.GetValue("Common.OpenFuction_NoLv"), level));
            }

            return;
        }
        if (eventData.reciever != null && !string.IsNullOrEmpty(eventData.function))
        {
            // The tap sound is skipped in GAIN state, since collecting plays its own sound.
            if (mState != BUILDSTATE.GAIN)
            {
                SoundManager.StaticPlaySE("Sound/SE/UISE_build_tap");
            }
            // Forwards the click by name to the configured receiver.
            eventData.reciever.SendMessage(eventData.function, eventData.message);
        }
    }
}
