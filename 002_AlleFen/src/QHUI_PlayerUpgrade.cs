/*
 * Shows the player level-up window. SetData fills four stat rows and a list of buildings and
 * functions unlocked between the two levels, then Begin plays the level-up effect and scales in
 * the info panel. After that, Update pops the stat rows in one at a time every spaceTime seconds.
 * canClose is false during the whole sequence, so the close button only works once every row has
 * appeared. OnDisable resets the effect and panel so the window can be reused.
 */
using System.Collections;
using System.Collections.Generic;
using AlleFen;
using AlleFen.Formula;
using UnityEngine;

public class QHUI_PlayerUpgrade : UIBase
{
    public enum LOCK_TYPE
    {
        NONE,
        BUILDING,
        FUNCTION,
    }

    /// <summary>
    /// Both the gap between row animations and each row's tween duration.
    /// </summary>
    private const float spaceTime = 0.2f;
    private QH_Grid grid1;
    private QH_Grid grid2;
    private float tickTime;

    public UISprite uiMain;
    public UILabel unLockLabel;
    public GameObject grid1Obj;
    public GameObject grid2Obj;
    public GameObject upgradeItemObj;
    public GameObject unlockItemObj;
    public GameObject unlockContentObj;
    public GameObject effectObj;
    public GameObject UpGradeEffect;
    public GameObject upGradeInfoContainer;
    public TweenScale levelUpTween;
    public UILabel labelTitle;

    private bool canClose = false;
    private bool isBeginPlay;
    /// <summary>
    /// Tweens of the stat rows waiting to play, filled by SetAnimation and consumed from the front
    /// by Update.
    /// </summary>
    List<TweenScale> tweenList = new List<TweenScale>();

    public override void OnStart()
    {
        labelTitle.text = LanguageManager.GetValue("Common.PlayerLvUp");

        SoundManager.StaticPlaySE("Sound/SE/UISE_gamer_lvup");

        if (!isUIInitialized)
        {
            unLockLabel.text = LanguageManager.GetValue("PlayerUpdate.Text_UnlockFunction");

            grid1 = grid1Obj.GetComponent<QH_Grid>();
            grid2 = grid2Obj.GetComponent<QH_Grid>();
        }

        base.OnStart();
    }

    /// <summary>
    /// Puts the effect sprite, its first frame and the shrunken panel scale back, so the next Begin
    /// starts from the same state.
    /// </summary>
    void OnDisable()
    {
        upGradeInfoContainer.SetActive(false);
        UpGradeEffect.SetActive(false);
        UpGradeEffect.GetComponent<UISprite>().spriteName = "PlayerUpGrade_01";
        upGradeInfoContainer.transform.localScale = new Vector3(0.1f, 0.1f, 0.1f);
    }

    public void SetData(int befLevel, int aftLevel)
    {
        // Cleared first so a close click during the new animation is ignored.
        canClose = false;
        SetUpgradeData(befLevel, aftLevel);
        SetUnlockData(befLevel, aftLevel);
        StartCoroutine(Begin());
    }

    private IEnumerator Begin()
    {
		UpGradeEffect.SetActive(true);
        // Rewinding the tween factor to 0 makes the tween replay from the start each time the
        // window is shown.
        levelUpTween.tweenFactor = 0;
        levelUpTween.Play(true);
        UISpriteAnimation script = UpGradeEffect.GetComponent<UISpriteAnimation>();
        script.Play();
        // The sprite effect gets a fixed one second before the info panel appears.
        yield return new WaitForSeconds(1);
        UpGradeEffect.SetActive(false);


        TweenScale scale = upGradeInfoContainer.GetComponent<TweenScale>();
        scale.tweenFactor = 0;
        upGradeInfoContainer.SetActive(true);
        scale.Play(true);
        // Row pop-ins start only after the panel's own scale tween has finished.
        yield return new WaitForSeconds(scale.duration);

        isBeginPlay = true;
        yield break;
    }

    private void SetUpgradeData(int befLevel, int aftLevel)
    {
        // The old rows and their tweens are cleared first, so only this level-up's four rows
        // animate.
        tweenList.Clear();
        Common.ClearChild(grid1Obj);
        for (int i = 1; i < 5; ++i)
        {
            GameObject obj = Instantiate(upgradeItemObj) as GameObject;
            // Names are zero-padded, for example "UpgradeItem0001", so the rows keep their numeric
            // order in the grid.
            obj.name = string.Format("UpgradeItem{0:D4}", i);
            var item = obj.GetComponent<QHUI_UpgradeItem>();
            string kind = string.Empty;
            if (i == 1)
            {
                kind = LanguageManager.GetValue("PlayerUpdate.Text_Level");
                item.SetData(kind, befLevel.ToString(), aftLevel.ToString());
            }

            else if (i == 2)
            {
                kind = LanguageManager.GetValue("PlayerUpdate.Text_Energy");
                var data = DataManager.Instance.data_playerResource;
                int oldValue = (int)data.GetResourceNum(3);
                int addValue = ConfigLoaderUtils.Parse<int, int>(TableManager.Instance.TablePVEConfig, PveConfigConstants.LEVEL_UPGRADE_ADD_ENERGY);
                // The new value is the current amount of resource 3 plus the per-level gain times
                // the levels gained. For example, 50 with a gain of 10 from level 5 to 7 shows 50
                // then 70.
                item.SetData(kind, oldValue.ToString(), (oldValue + addValue * (aftLevel - befLevel)).ToString());
            }

            else if (i == 3)
            {
                kind = LanguageManager.GetValue("PlayerUpdate.Text_EnergyLimit");
                // The before and after values both come from the configured formula, evaluated at
                // each level.
                item.SetData(kind, GetFormulaValue(befLevel).ToString(), GetFormulaValue(aftLevel).ToString());
            }

            else if (i == 4)
            {
                QH_Data_HeroLevelLimit befData = TableManager.Instance.TableHeroLevelLimit.GetElement(befLevel);
                QH_Data_HeroLevelLimit aftData = TableManager.Instance.TableHeroLevelLimit.GetElement(aftLevel);
                kind = LanguageManager.GetValue("PlayerUpdate.Text_HeroLevelLimit");
                item.SetData(kind, befData.HeroMaxLevel.ToString(), aftData.HeroMaxLevel.ToString());
            }

            Common.AddChildToGameObject(grid1Obj, obj);
            SetAnimation(obj);
        }
        grid1.SetPosition();
    }

    /// <summary>
    /// After Begin sets isBeginPlay, plays one queued row every spaceTime seconds. With four rows
    /// they appear at about 0.2, 0.4, 0.6 and 0.8 seconds, and canClose turns true one interval
    /// after the last row.
    /// </summary>
    void Update()
    {
        if (isBeginPlay)
        {
            tickTime += Time.deltaTime;
            if (tickTime >= spaceTime)
            {
                if (tweenList.Count == 0)
                {
                    isBeginPlay = false;
                    canClose = true;
                    return;
                }
                tweenList[0].PlayForward();
                tweenList.RemoveAt(0);
                tickTime = 0;
            }
        }
    }

    private void SetAnimation(GameObject obj)
    {
        // Rows start at zero scale, so they stay hidden until Update plays their tween forward.
        obj.transform.localScale = Vector3.zero;
        TweenScale scale = Common.AddComponent<TweenScale>(obj);
        scale.duration = spaceTime;
        tweenList.Add(scale);
    }

    private void SetUnlockData(int befLevel, int aftLevel)
    {
        //由于玩家升级带来的解锁功能
        //解锁建筑
        QHDictionary<int, QH_Data_Building> buildingDatas = TableManager.Instance.TableBuilding.Datas();
        List<int> buildingsId = new List<int>();
        for (int i = 0; i < buildingDatas.keyList.Count; i++)
        {
            int key = buildingDatas.keyList[i];
            var data = buildingDatas[key];
            // A building is listed when its first MinPlayerLevel value lies in (befLevel,
            // aftLevel]. For example, from level 4 to 6 the levels 5 and 6 qualify but 4 does not.
            if (data.MinPlayerLevel[0] > befLevel
                && data.MinPlayerLevel[0] <= aftLevel)
            {
                buildingsId.Add(data.Id);
            }
        }

        QHDictionary<int, QH_Data_FunctionUnlock> functionDatas = TableManager.Instance.TableFunctionUnlock.Datas();
        List<int> functionsId = new List<int>();
        for (int i = 0; i < functionDatas.keyList.Count; i++)
        {
            int key = functionDatas.keyList[i];
            var data = functionDatas[key];
            // Functions use the same rule: LowestPlayerLevel must be above befLevel and at most
            // aftLevel.
            if (befLevel < data.LowestPlayerLevel
                && data.LowestPlayerLevel <= aftLevel)
            {
                functionsId.Add(data.Id);
            }
        }

        // Unlock items are laid out here with no tween, so they show as soon as the panel scales
        // in.
        Common.ClearChild(grid2Obj);

        //解锁建筑
        for (int i = 0; i < buildingsId.Count; i++)
        {
            int id = buildingsId[i];
            var buildingObj = Instantiate(unlockItemObj) as GameObject;
            var unLockItem = buildingObj.GetComponent<QHUI_UnLockItem>();

            QH_Data_Building data = TableManager.Instance.TableBuilding.GetElement(id);
            string unLockName = LanguageManager.GetValue(data.Name);
            unLockItem.SetData(data.BuildingIcon, unLockName);

            Common.AddChildToGameObject(grid2Obj, buildingObj);
        }

        //解锁功能
        for (int i = 0; i < functionsId.Count; i++)
        {
            int id = functionsId[i];
            var functionObj = Instantiate(unlockItemObj) as GameObject;
            var unLockItem = functionObj.GetComponent<QHUI_UnLockItem>();

            QH_Data_FunctionUnlock data = TableManager.Instance.TableFunctionUnlock.GetElement(id);
            string unLockName = LanguageManager.GetValue(data.LimitFunc);
            unLockItem.SetData(data.FuncIcon, unLockName);

            Common.AddChildToGameObject(grid2Obj, functionObj);
        }

        grid2.SetPosition();

        // The panel is resized, 618 high with unlocks and 366 without, and the unlock section is
        // shown only if anything was unlocked.
        if (buildingsId.Count == 0 && functionsId.Count == 0)
        {
            IsShowUnlock(false);
        }
        else
        {
            IsShowUnlock(true);
        }
    }

    private void IsShowUnlock(bool flag)
    {
        if (flag == true)
        {
            uiMain.SetDimensions(615, 618);
            unlockContentObj.SetActive(true);
        }
        else
        {
            uiMain.SetDimensions(615, 366);
            unlockContentObj.SetActive(false);
        }
    }

    /// <summary>
    /// Yields the ResourceManager load so it can be started as a coroutine.
    /// </summary>
    private IEnumerator LoadResource(string path, CoroutineParam param)
    {
        yield return ResourceManager.Instance.LoadResource(path, param);
    }

    private int GetFormulaValue(int level)
    {
        // The formula text comes from the PVE config, is evaluated with PlayerLevel set to level,
        // and the result is cut to an int by the cast.
        string formula = ConfigLoaderUtils.Parse<string, string>(TableManager.Instance.TablePVEConfig, PveConfigConstants.ENERGY_TIMES_AUTO_RISE_FORMULA);

        FormulaStringFx model = new FormulaStringFx(formula);
        Dictionary<string, float> eles = new Dictionary<string, float>();

        eles.Add("PlayerLevel", level);

        return (int)model.GetData(eles);
    }

    public void OnClickCloseBtn()
    {
        // Clicks before the row animation finishes are ignored.
        if (!canClose)
        {
            return;
        }

        // In the guide step that closes all windows, the guide flag is set when the battle window
        // is not open. The guide event is then triggered, and in the main city every window is
        // closed and this method returns early.
        if (NewPlayerGuideManager.Instance.mCurrentEvent == PlayerGuideType.CloseAllUIOnLevelEnough && NewPlayerGuideManager.Instance.mConditionList[0])
        {
            if (!UIManager.Instance.IsOpen(UITYPE.BATTLE_MAIN_EX))
            {
                NewPlayerGuideManager.Instance.isBuildingUpgrad = true;
            }

            NotifyManager.instance.OnTrigger(NOTIYFY_TYPE.OnTrigerNerPlayerEvent, PlayerGuideType.CloseAllUIOnLevelEnough);
            if (SceneManager.Instance.currentScene == SCENETYPE.MAINCITY)
            {
                UIManager.Instance.CloseAllUIWindow();
                return;
            }
        }
        else if (NewPlayerGuideManager.Instance.mConditionList[0] && !UIManager.Instance.IsOpen(UITYPE.BATTLE_MAIN_EX))
        {
            //由于走主城的流程，需要手动触发建筑升级
            NewPlayerGuideManager.Instance.isBuildingUpgrad = true;
        }

        // Reached in all cases except the main-city guide case, which has already closed every
        // window.
        UIManager.Instance.CloseUIWindow(UITYPE.PLAYERUPGRADE);
    }
}
