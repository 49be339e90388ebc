/*
 * Runs the defeat screen shown after a battle. It fills the localized labels, then uses the
 * current scene to pick what is shown: a cave exit, a military-rank score line or a continue
 * button. Each navigation button registers a callback with the notify manager for the
 * after-scene-change event and then switches to the city scene, so the target window opens once
 * the city has loaded. A per-showing flag, set after a navigation is requested, stops later clicks
 * from queueing more callbacks.
 */
using System.Collections;
using UnityEngine;

public class QHUI_Pve_BattleLose : UIBase
{
    public UILabel labelTitle;
    public UILabel labelDesc;
    public UILabel labelHeroTitle;
    public UILabel labelBlackSmithTitle;
    public UILabel labelBarrackTitle;
    public UILabel labelTavernTitle;
    public GameObject exitBtn;

    public UILabel clearDes;

    public GameObject continueBtn;

    /// <summary>
    /// Reset in OnStart and set after a navigation is requested, so each showing of the screen
    /// accepts one navigation; the guide path and OnCloseBtnClick neither check nor set it.
    /// </summary>
    private bool isBeginChangeScene = false;

    public override void OnStart()
    {
        isBeginChangeScene = false;
        // Labels are filled only while isUIInitialized is false; on later showings the background
        // music is stopped and the lose sound played instead.
        if (!isUIInitialized)
        {
            labelTitle.text = LanguageManager.GetValue("Common.Lose_Tips");
            labelHeroTitle.text = LanguageManager.GetValue("Common.Lose_GrowUp2");
            labelBlackSmithTitle.text = LanguageManager.GetValue("Common.Lose_GrowUp1");
            labelBarrackTitle.text = LanguageManager.GetValue("Common.Lose_GrowUp3");
            labelTavernTitle.text = LanguageManager.GetValue("Common.Lose_GrowUp4");
            labelDesc.text = string.Empty;
        }
        else
        {
            SoundManager.instance.StopBGM();
            SoundManager.instance.PlaySE("Sound/SE/UISE_PVE_lose");
        }
        // The cave branch shows the exit and hides continue; the rank branch below leaves the
        // buttons in whatever state they already had.
        if (SceneManager.Instance.currentScene == SCENETYPE.MYSTERIOUSCAVE)
        {
            exitBtn.gameObject.SetActive(true);
            continueBtn.SetActive(false);
            clearDes.gameObject.SetActive(true);
            clearDes.text = LanguageManager.GetValue("MysteryCave.NoRechTarget");
        }
        else if (SceneManager.Instance.currentScene == SCENETYPE.POST_WAR)
        {
            // Worked case: oldScore 120 and changeScore -15 give the lose text with 120 in {0},
            // followed by "(-15)"; with changeScore 0 only {0} is filled and no bracket is added.
            var score = DataManager.Instance.data_MilitaryRank.changeScore.ToString();
            var oldScore = DataManager.Instance.data_MilitaryRank.oldScore.ToString();
            var desc = string.Empty;
            if (DataManager.Instance.data_MilitaryRank.changeScore == 0)
            {
                desc = string.Format(LanguageManager.GetValue("Official.Lose_Desc"), oldScore);
            }
            else
            {
                desc = string.Format(LanguageManager.GetValue("Official.Lose_Desc") + "({1})", oldScore, score);
            }
            labelDesc.text = desc;
            labelDesc.color = Color.red;
        }
        else
        {
            clearDes.gameObject.SetActive(false);
            exitBtn.gameObject.SetActive(false);
            continueBtn.SetActive(true);
        }
        // The base start runs after the labels and buttons are set up.
        base.OnStart();
    }

    private void Update()
    {
    }

    /// <summary>
    /// Dispatches on the current scene: hero road and battle are separate ifs, and the remaining
    /// scenes form an else-if chain; a scene matching none of them queues nothing yet still sets
    /// the flag.
    /// </summary>
    public void OnClickReturn()
    {
        if (isBeginChangeScene)
        {
            return;
        }
        // During the auto-open guide step the screen goes straight to the city with no callback
        // and leaves the flag unset.
        if (NewPlayerGuideManager.Instance.mCurrentEvent == PlayerGuideType.isAutoOpenUI)
        {
            SceneManager.Instance.ChangeSceneToCityMain();
            return;
        }
        if (SceneManager.Instance.currentScene == SCENETYPE.HERO_ROAD)
        {
            // The hero road window is reopened by the callback once the city scene is in place.
            NotifyManager.instance.AddNotify(NOTIYFY_TYPE.SCENE_CHANGE_AFTER, new NotifyManager.NotifyEvent(QHUICtr_HeroOfRoad.Instance.OpenHeroOfRoad), true);
            SceneManager.Instance.ChangeSceneToCityMain();
        }
        if (SceneManager.Instance.currentScene == SCENETYPE.BATTLE)
        {
            // A normal stage returns through OnContinuePve, which reopens the mission list or the
            // stage map.
            NotifyManager.instance.AddNotify(NOTIYFY_TYPE.SCENE_CHANGE_AFTER, new NotifyManager.NotifyEvent(OnContinuePve), true);
            SceneManager.Instance.ChangeSceneToCityMain();
        }
        
        if (SceneManager.Instance.currentScene == SCENETYPE.BATTLE_PVP)
        {
            NotifyManager.instance.AddNotify(NOTIYFY_TYPE.SCENE_CHANGE_AFTER, new NotifyManager.NotifyEvent(QHUICtr_Pvp.Instance.OpenPvp), true);
            SceneManager.Instance.ChangeSceneToCityMain();
        }
        else if (SceneManager.Instance.currentScene == SCENETYPE.TOWER)
        {
            NotifyManager.instance.AddNotify(NOTIYFY_TYPE.SCENE_CHANGE_AFTER, new NotifyManager.NotifyEvent(QHUICtr_TrialTower.Instance.OpenTrialTower), true);
            SceneManager.Instance.ChangeSceneToCityMain();
        }
        else if (SceneManager.Instance.currentScene == SCENETYPE.POST_WAR)
        {
            NotifyManager.instance.AddNotify(NOTIYFY_TYPE.SCENE_CHANGE_AFTER, new NotifyManager.NotifyEvent(QHUICtr_Pvp.Instance.OpenOfficerLoseUp), true);
            SceneManager.Instance.ChangeSceneToCityMain();
        }
        else if (SceneManager.Instance.currentScene == SCENETYPE.LEAGUEBOSS)
        {
            Debug.Log("Return from lose ui.");
            NotifyManager.instance.AddNotify(NOTIYFY_TYPE.SCENE_CHANGE_AFTER, new NotifyManager.NotifyEvent(OpenLeague), true);
            SceneManager.Instance.ChangeSceneToCityMain();
        }

        // Set last, so a second tap during loading returns at the first check.
        isBeginChangeScene = true;
    }

    /// <summary>
    /// Scene-change callback for league boss fights; it has no coroutine to hand back, so it
    /// returns null.
    /// </summary>
    public Coroutine OpenLeague(params object[] objs)
    {
        UIManager.Instance.OpenUIWindow(UITYPE.MYLEAGUE, SHOW_EFFECT.NONE);
        return null;
    }


    /// <summary>
    /// Checks run in a fixed order: the guide step first, then the tower refusal prompt, then the
    /// flag; unlike the building buttons, there is no level check here.
    /// </summary>
    public void OnClickGoHero()
    {
        if (NewPlayerGuideManager.Instance.mCurrentEvent == PlayerGuideType.isAutoOpenUI)
        {
            SceneManager.Instance.ChangeSceneToCityMain();
            return;
        }
        if (SceneManager.Instance.currentScene == SCENETYPE.TOWER)
        {
            UIManager.Instance.PushPrompt(LanguageManager.GetValue("Tower.BattleLose_CantLeave"));
            return;
        }
        if (isBeginChangeScene)
        {
            return;
        }

        // The hero team window opens in the callback after the city scene loads.
        NotifyManager.instance.AddNotify(NOTIYFY_TYPE.SCENE_CHANGE_AFTER, new NotifyManager.NotifyEvent(OpenHero), true);
        SceneManager.Instance.ChangeSceneToCityMain();
        isBeginChangeScene = true;
    }

    public Coroutine OpenHero(params object[] objs)
    {
        UIManager.Instance.OpenUIWindow(UITYPE.HEROTEAM, SHOW_EFFECT.NONE);
        return null;
    }

    public void OnClickGoBlackSmith()
    {
        if (NewPlayerGuideManager.Instance.mCurrentEvent == PlayerGuideType.isAutoOpenUI)
        {
            SceneManager.Instance.ChangeSceneToCityMain();
            return;
        }
        if (SceneManager.Instance.currentScene == SCENETYPE.TOWER)
        {
            UIManager.Instance.PushPrompt(LanguageManager.GetValue("Tower.BattleLose_CantLeave"));
            return;
        }
        if (isBeginChangeScene)
        {
            return;
        }
        // A level of 0 means the blacksmith is not built: a prompt is shown and the flag stays
        // false, so another button can still be used.
        var lv = DataManager.Instance.data_buildings.GetBuildingLevel(BUILDINGTYPE.BLACKSMITH);
        if (lv > 0)
        {
            NotifyManager.instance.AddNotify(NOTIYFY_TYPE.SCENE_CHANGE_AFTER, new NotifyManager.NotifyEvent(OpenBlackSmith), true);
            SceneManager.Instance.ChangeSceneToCityMain();
            isBeginChangeScene = true;
        }
        else
        {
            UIManager.Instance.PushPrompt(LanguageManager.GetValue("Blacksmith.Locker_Prompt"));
        }
    }

    public void OnClickGoBarrack()
    {
        if (NewPlayerGuideManager.Instance.mCurrentEvent == PlayerGuideType.isAutoOpenUI)
        {
            SceneManager.Instance.ChangeSceneToCityMain();
            return;
        }
        if (SceneManager.Instance.currentScene == SCENETYPE.TOWER)
        {
            UIManager.Instance.PushPrompt(LanguageManager.GetValue("Tower.BattleLose_CantLeave"));
            return;
        }
        if (isBeginChangeScene)
        {
            return;
        }
        // Same pattern as the blacksmith, gated on the barracks level.
        var lv = DataManager.Instance.data_buildings.GetBuildingLevel(BUILDINGTYPE.BARRACKS);
        if (lv > 0)
        {
            NotifyManager.instance.AddNotify(NOTIYFY_TYPE.SCENE_CHANGE_AFTER, new NotifyManager.NotifyEvent(OpenBarrack), true);
            SceneManager.Instance.ChangeSceneToCityMain();
            isBeginChangeScene = true;
        }
        else
        {
            UIManager.Instance.PushPrompt(LanguageManager.GetValue("Barrack.Locker_Prompt"));
        }
    }

    /// <summary>
    /// Wraps OpenBlackSmithUI in a coroutine started through Common, because the window needs
    /// building data passed after it opens.
    /// </summary>
    public Coroutine OpenBlackSmith(params object[] objs)
    {
        return Common.StartCoroutine(OpenBlackSmithUI());
    }

    /// <summary>
    /// Scans the owned buildings for the first one whose table row has Type 5, then opens the
    /// blacksmith window and hands it that server record and table row; if no match is found or the
    /// window fails to open, nothing is passed.
    /// </summary>
    IEnumerator OpenBlackSmithUI()
    {
        SData_Building sdata = null;
        QH_Data_Building tdata = null;
        foreach (var _sdata in DataManager.Instance.data_buildings.buildingList.Values)
        {
            QH_Data_Building _tdata = TableManager.Instance.TableBuilding.GetElement(_sdata.id);
            if (_tdata.Type == 5)
            {
                sdata = _sdata;
                tdata = _tdata;
                break;
            }
        }
        if (sdata != null && tdata != null && UIManager.Instance.OpenUIWindow(UITYPE.BLACKSMITH, SHOW_EFFECT.NONE))
        {
            QHUI_Blacksmith uiScript = UIManager.Instance.GetWindowScript<QHUI_Blacksmith>(UITYPE.BLACKSMITH);
            uiScript.SetData(sdata, tdata);
        }
        // Ends at once; all the work happens in the first step of the coroutine.
        yield break;
    }
    

    /// <summary>
    /// Scene-change callback that reopens the screen a normal stage was entered from.
    /// </summary>
    public Coroutine OnContinuePve(params object[] objs)
    {
        OpenPveContinue();
        return null;
    }

    /// <summary>
    /// Opens the country battle post window with no effect and returns null.
    /// </summary>
    public Coroutine OnContinuePost(params object[] objs)
    {
       UIManager.Instance.OpenUIWindow(UITYPE.COUNTRYBATTLE_POST,SHOW_EFFECT.NONE);
       return null;
    }

    /// <summary>
    /// Task instances reopen the common or daily mission window; any other mission type falls
    /// through to the stage map.
    /// </summary>
    public void OpenPveContinue()
    {
        if (QHUICtrl_Pve.Instance.paramData.instanceType == InstanceType.Task)
        {
            if (QHUICtrl_Mission.Instance.missionType == MissionType.COMMON)
            {
                UIManager.Instance.OpenUIWindow(UITYPE.MISSION_COMMON, SHOW_EFFECT.NONE);
                return;
            }
            if (QHUICtrl_Mission.Instance.missionType == MissionType.DAILY)
            {
                UIManager.Instance.OpenUIWindow(UITYPE.MISSION_DAILY, SHOW_EFFECT.NONE);
                return;
            }
        }
        if (UIManager.Instance.OpenUIWindow(UITYPE.PVE, SHOW_EFFECT.NONE))
        {
            // The stage is restored only when no new chapter has opened; otherwise the window
            // keeps whatever state it sets itself.
            bool newChapter = DataManager.Instance.sData_Pve.OpenNewChapter;
            if (newChapter == false)
            {
                QHUI_Pve uiScript = UIManager.Instance.GetWindowScript<QHUI_Pve>(UITYPE.PVE);
                uiScript.SetData(ParamType.CurrentStage);
            }
        }
    }

    public Coroutine OpenBarrack(params object[] objs)
    {
        UIManager.Instance.OpenUIWindow(UITYPE.NewBarracks, SHOW_EFFECT.NONE);
        return null;
    }

    /// <summary>
    /// Scene-change callback queued by OnClickGoTavern.
    /// </summary>
    public Coroutine OpenTavern(params object[] objs)
    {
        UIManager.Instance.OpenUIWindow(UITYPE.TAVERN, SHOW_EFFECT.NONE);
        return null;
    }
    
    public void OnClickGoTavern()
    {
        if (NewPlayerGuideManager.Instance.mCurrentEvent == PlayerGuideType.isAutoOpenUI)
        {
            SceneManager.Instance.ChangeSceneToCityMain();
            return;
        }
        if (SceneManager.Instance.currentScene == SCENETYPE.TOWER)
        {
            UIManager.Instance.PushPrompt(LanguageManager.GetValue("Tower.BattleLose_CantLeave"));
            return;
        }
        if (isBeginChangeScene)
        {
            return;
        }
        // Same pattern as the blacksmith, gated on the tavern level with its own locked prompt.
        var lv = DataManager.Instance.data_buildings.GetBuildingLevel(BUILDINGTYPE.TAVERN);
        if (lv > 0)
        {
            NotifyManager.instance.AddNotify(NOTIYFY_TYPE.SCENE_CHANGE_AFTER, new NotifyManager.NotifyEvent(OpenTavern), true);
            SceneManager.Instance.ChangeSceneToCityMain();
            isBeginChangeScene = true;
        }
        else
        {
            UIManager.Instance.PushPrompt(LanguageManager.GetValue("Tavern.Locker_Prompt"));
        }
    }

    /// <summary>
    /// Acts only in the mysterious cave, reopening the hero road at its cave view after the return
    /// to the city; it ignores the navigation flag, so repeated clicks each queue a callback.
    /// </summary>
    public void OnCloseBtnClick()
    {
        if (SceneManager.Instance.currentScene == SCENETYPE.MYSTERIOUSCAVE)
        {
            NotifyManager.instance.AddNotify(NOTIYFY_TYPE.SCENE_CHANGE_AFTER, new NotifyManager.NotifyEvent(QHUICtr_HeroOfRoad.Instance.OpenHeroOfRoad_MysteriousCave), true);
            SceneManager.Instance.ChangeSceneToCityMain(); 
        }
    }
}
