/*
 * Runs the heads-up display of an automatic side-scrolling battle and routes its result screens
 * for each game mode. OnStart caches the skill-effect components, the guide and the per-player
 * preference keys, and it must run before Initialize, which uses them. Initialize binds hero
 * slots, clones one HP bar per hero and per enemy, and sets up the guide, pause, auto and speed
 * buttons according to SceneManager's current scene. Once isInitialized is set, Update advances
 * the skill-effect queue, the combo display, the timer and the guide's visibility each frame. The
 * BattleEnd* methods call BeginEnd and then either open a result window at once or register
 * GGameMsgProcess handlers, which open it when the server reply arrives and then unregister
 * themselves.
 */
using soldaNia.mProject.gameServer.protos;
using AlleFen;
using AlleFen.BattleAutoClient;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 横向战斗机
/// </summary>
public class QHUI_BattleMainEX : UIBase
{
    #region 编辑器赋值

    public UIPanel panelMainGame;
    public UIPanel panelEffect;

    /// <summary>
    /// 英雄图标列表
    /// </summary>
    public QH_Grid selfGrids;

    /// <summary>
    /// 不可用的英雄容器
    /// </summary>
    public GameObject copyHeroItems;
    /// <summary>
    /// 计时器
    /// </summary>
    public UILabel labelTime;
    public UIWidget timeRoot;

    /// <summary>
    /// Shows the damage summed by AddHit for the tracked hero; RefreshHit fades its root in or out.
    /// </summary>
    public UILabel labelTotalDamage;
    public UIWidget totalDamageRoot;
    /// <summary>
    /// 连击数
    /// </summary>
    public UILabel labelHitCount;
    /// <summary>
    /// RefreshHit tweens this root's alpha; OnStart and Initialize set it to 0 so the counter
    /// starts hidden.
    /// </summary>
    public UIWidget hitCountRoot;

    /// <summary>
    /// 技能特效对象
    /// </summary>
    public GameObject battleSkillEffectObjectL;
    /// <summary>
    /// OnStart reads a QHUI_BattleMainEX_Skill from each of the two effect objects: the left one
    /// plays for side A casters, the right one for side B casters.
    /// </summary>
    public GameObject battleSkillEffectObjectR;

    /// <summary>
    /// 伤害数字
    /// </summary>
    public UILabel labelDamageNumber;
    /// <summary>
    /// On every RefreshHit that has a kill to show, each of these is reactivated, reset and played
    /// forward through SendMessage, so the pop animation restarts on each new hit.
    /// </summary>
    public UITweener[] tweenListHit;
    public UITweener[] tweenListDamage;

    /// <summary>
    /// 敌人血条
    /// </summary>
    public GameObject copyItemEnemyHp;
    /// <summary>
    /// Templates cloned in Initialize, one per hero and one per enemy, all parented under
    /// enemyHpRoot.
    /// </summary>
    public GameObject copyItemSelfHp;

    //上下机血条的Root
    public GameObject enemyHpRoot;

    //大招进度条
    public GameObject cpBar;

    //引导
    public GameObject guideRoot;

    /// <summary>
    /// 暂停按钮
    /// </summary>
    public GameObject pauseButton;

    /// <summary>
    /// 自动按钮
    /// </summary>
    public UIToggle autoButton;
    /// <summary>
    /// Initialize picks this sprite from autoButton.enabled, so a locked toggle gets the second
    /// sprite.
    /// </summary>
    public UISprite autoButtonBack;

    /// <summary>
    /// 返回按钮
    /// </summary>
    public GameObject ButtonReturn;

    /// <summary>
    /// Initialize turns this button's BoxCollider on or off, which decides whether the speed toggle
    /// can be clicked in the current scene.
    /// </summary>
    public GameObject ButtonSpeedUP;

    /// <summary>
    /// Hidden in OnStart and at the start of Initialize; shown only in BATTLE_PVP and POST_WAR, and
    /// only when the return button is inactive.
    /// </summary>
    public GameObject skipButton;

    /// <summary>
    /// 空英雄位
    /// </summary>
    public GameObject noHeroItem;

    /// <summary>
    /// 英雄位列表
    /// </summary>
    public GameObject[] heroList;
    /// <summary>
    /// Parallel to heroList by index: Initialize reads noheroList[i] for every heroList slot, so it
    /// must be at least as long as heroList.
    /// </summary>
    public GameObject[] noheroList;

    #endregion 编辑器赋值

    public float doubleSpeed = 2f;
    public int vipLevelSpeedUp = 1;
    /// <summary>
    /// Player level at which the speed button unlocks; a level exactly equal to it can also start
    /// the speed-up guide once.
    /// </summary>
    public int gameSpeedOff = 3;

    /// <summary>
    /// Time.timeScale values set by chengSpeedTimer; the normal speed is already above 1, and the
    /// cave and league boss endings reset the scale to 1.
    /// </summary>
    private const float NORMAL_SPEED = 1.2f;
    private const float DOUBLE_SPEED = 1.6f;

    #region 系统

    /// <summary>
    /// 全局的AI
    /// </summary>
    public SceneAI_BattleAuto mSceneAI;

    /// <summary>
    /// 记录的时间
    /// </summary>
    protected float lastTimeCount;

    /// <summary>
    /// 状态栏
    /// </summary>
    protected QHList<QHUI_BattleMainEX_HPItem> mHpList = new QHList<QHUI_BattleMainEX_HPItem>();

    /// <summary>
    /// 英雄列表
    /// </summary>
    public QHList<QHUI_BattleMainEX_HeroItem> mHeroList = new QHList<QHUI_BattleMainEX_HeroItem>();

    public QHUI_BattleGuideEX mGuide = null;
    /// <summary>
    /// True in scenes where the auto toggle is forced and locked; OnClickAuto uses it to choose
    /// which refusal prompt to show.
    /// </summary>
    public bool isStaticAuto = false;

    /// <summary>
    /// The x1 and x2 speed indicators: chengSpeedTimer leaves exactly one of them active, and
    /// Initialize hides both where speed change is unavailable.
    /// </summary>
    public GameObject changleSpeedGameX1 = null;
    public GameObject changleSpeedGameX2 = null;
    public GameObject EffectObject = null;
    public bool speedVIPBoll = false;

    /// <summary>
    /// Guards Update, OnCheckAuto and OnClickAuto; Initialize sets it after the pause-button setup
    /// and before the auto toggle and speed setup.
    /// </summary>
    protected bool isInitialized;
    protected UIPanel panelMainBattle;
    /// <summary>
    /// While true, Update reactivates the guide whenever the battle returns to the BATTLE phase.
    /// </summary>
    protected bool hasGuide;

    /// <summary>
    /// 当前的BattleUI
    /// 
    /// 由BattleHeroClient来创建
    /// 在Controller中需要来获取相关数据
    /// </summary>
    public static QHUI_BattleMainEX instence;

    /// <summary>
    /// Fixed level 5: below it the auto toggle stays locked, and at exactly 5 the auto guide can
    /// start.
    /// </summary>
    private int limitAutoLevel
    {
        get { return 5; }
    }

    #endregion 系统

    /// <summary>
    /// Builds per-player PlayerPrefs keys by appending "1" and "2" to the player name (name X gives
    /// "X1" and "X2"); the presence of a key marks the auto or speed guide as done.
    /// </summary>
    public override void OnStart()
    {
        isAutoGuid_Name = DataManager.Instance.data_player.name + "1";
        isSpeedUp_Name = DataManager.Instance.data_player.name + "2";

        // Initialize, UpdateSkillEffect and StopSkillEffect use these components, so OnStart has
        // to run first.
        mSkillEffectL = battleSkillEffectObjectL.GetComponent<QHUI_BattleMainEX_Skill>();
        mSkillEffectR = battleSkillEffectObjectR.GetComponent<QHUI_BattleMainEX_Skill>();
        mGuide = guideRoot.GetComponent<QHUI_BattleGuideEX>();
        guideRoot.SetActive(false);

        this.panelMainBattle = this.GetComponent<UIPanel>();
        // The combo and damage counters stay invisible until RefreshHit fades them in.
        hitCountRoot.alpha = 0;
        totalDamageRoot.alpha = 0;
        ButtonReturn.SetActive(false);
        skipButton.SetActive(false);
        changleSpeedGameX2.gameObject.SetActive(false);
        instence = this;
        base.OnStart();
    }

    /// <summary>
    /// Parameterless callback that the battle flow passes to BattleStart and the end methods;
    /// BattleStart invokes it when the opening effect is over.
    /// </summary>
    public delegate void BattleUIEvent();
    public BattleUIEvent mUIEvent;

    /// <summary>
    /// Passes mHeroList.Count to each hero item before adding it, so the first bound hero gets
    /// index 0, the second 1, and so on.
    /// </summary>
    public void Initialize(SceneAI_BattleAuto sceneAI, QHList<BattleExCharacter> heroes, QHList<BattleExCharacter> enemys)
    {
        mSceneAI = sceneAI;

        skipButton.SetActive(false);

        // Removes every HP bar left from an earlier battle before new ones are cloned.
        Common.ClearChild(enemyHpRoot.gameObject);

        // With five slots and three heroes, slots 0 to 2 are bound and get HP bars, and slots 3
        // and 4 are hidden and their placeholders shown.
        for (int i = 0; i < heroList.Length; i++)
        {
            if (i < heroes.Count)
            {
                QHUI_BattleMainEX_HeroItem heroItem = heroList[i].GetComponent<QHUI_BattleMainEX_HeroItem>();
                heroItem.Initialize(mHeroList.Count, heroes[i], this);
                mHeroList.Add(heroItem);

                GameObject selfHpObject = Object.Instantiate(copyItemSelfHp) as GameObject;
                // The d3 format pads the one-based index, so i = 0 gives "SelfHp001".
                selfHpObject.name = string.Format("SelfHp{0:d3}", i + 1);
                Common.AddChildToGameObject(this.enemyHpRoot.gameObject, selfHpObject);

                QHUI_BattleMainEX_HPItem itemHp = selfHpObject.GetComponent<QHUI_BattleMainEX_HPItem>();
                if (itemHp == null) continue;
                itemHp.SetData(heroes[i]);
                mHpList.Add(itemHp);

                noheroList[i].SetActive(false);
                // Turns on the hero's own scene object as well as its HUD slot.
                heroes[i].gameObject.SetActive(true);
            }
            else
            {
                heroList[i].gameObject.SetActive(false);
                noheroList[i].SetActive(true);
            }
        }

        // Enemy bars share enemyHpRoot with the hero bars and follow them in mHpList; i = 1 gives
        // "EnemyHp002".
        for (int i = 0; i < enemys.Count; i++)
        {
            GameObject enemyHpObject = Object.Instantiate(copyItemEnemyHp) as GameObject;
            enemyHpObject.name = string.Format("EnemyHp{0:d3}", i + 1);
            Common.AddChildToGameObject(this.enemyHpRoot.gameObject, enemyHpObject);

            QHUI_BattleMainEX_HPItem itemHp = enemyHpObject.GetComponent<QHUI_BattleMainEX_HPItem>();
            if (itemHp == null) continue;
            itemHp.SetData(enemys[i]);
            mHpList.Add(itemHp);
        }

        RefreshTime();
        hitCountRoot.alpha = 0;
        totalDamageRoot.alpha = 0;

        // SendMessage with default options expects a SetData receiver on cpBar, and Unity logs an
        // error if there is none.
        cpBar.SendMessage("SetData", mSceneAI.mSuperSkillDataA);

        // Provisional value; every branch below overwrites it.
        hasGuide = true;

        if (SceneManager.Instance.IsBattleScene)
        {
            // The stage guide appears only in a battle scene whose stage row exists and has a
            // TutorialId that TABLE.IsInvalid does not reject.
            QH_Data_PVEStage stage = TableManager.Instance.TablePVEStage.GetElement(mSceneAI.stageId);
            if (stage != null && !TABLE.IsInvalid(stage.TutorialId))
            {
                hasGuide = true;
                mGuide.gameObject.SetActive(true);
                mGuide.SetData(stage.TutorialId, mSceneAI, mHeroList);
            }
            else
            {
                hasGuide = false;
                mGuide.gameObject.SetActive(false);
            }
        }
        else
        {
            hasGuide = false;
            mGuide.gameObject.SetActive(false);
        }

        // The pause button is hidden in tutorial, PVP and post-war scenes; in those scenes the
        // return button is shown only during a PVP report replay.
        if (SceneManager.Instance.currentScene == SCENETYPE.TUTORIAL
            || SceneManager.Instance.currentScene == SCENETYPE.BATTLE_PVP
            || SceneManager.Instance.currentScene == SCENETYPE.POST_WAR)
        {
            pauseButton.SetActive(false);
            if (SceneManager.Instance.currentScene == SCENETYPE.POST_WAR)
            {
                ButtonReturn.SetActive(false);
            }
            else if (SceneManager.Instance.currentScene != SCENETYPE.TUTORIAL)
            {
                // In BATTLE_PVP the scene AI is read as SceneAI_BattleExPVP so its pvpType can
                // tell a report replay from a live fight.
                SceneAI_BattleExPVP mAI = mSceneAI as SceneAI_BattleExPVP;
                if (mAI.pvpType == PvpAutoFightType.Report)
                {
                    ButtonReturn.SetActive(true);
                }
                else
                {
                    ButtonReturn.SetActive(false);
                }
            }
        }

        else if (SceneManager.Instance.currentScene == SCENETYPE.LEAGUEBOSS)
        {
            pauseButton.SetActive(false);
        }
        else
        {
            // In the remaining scenes, the pause button unlocks at the level from the
            // "Battle.PauseButtonOpenLevel" config entry.
            int level = LocalBattleConfig.GetIntValue("Battle.PauseButtonOpenLevel");
            if (DataManager.Instance.data_player.level >= level)
            {
                pauseButton.SetActive(true);
            }
            else
            {
                pauseButton.SetActive(false);
            }
        }

        isInitialized = true;

        // Each scene branch sets isStaticAuto, the toggle's visibility, value and clickability;
        // where a mode keeps its own PlayerPrefManager key, the saved value is restored.
        if (SceneManager.Instance.currentScene == SCENETYPE.TUTORIAL)
        {
            isStaticAuto = false;
            autoButton.gameObject.SetActive(false);
        }
        else if (SceneManager.Instance.currentScene == SCENETYPE.BATTLE)
        {
            isStaticAuto = false;
            autoButton.enabled = false;
            autoButton.gameObject.SetActive(true);

            int level = LocalBattleConfig.GetIntValue("Battle.PauseButtonOpenLevel");
            // Below level 5 the toggle stays disabled and off; at exactly 5, with the guide open
            // and no saved key, the auto guide points at the toggle.
            if (DataManager.Instance.data_player.level >= limitAutoLevel)
            {
                if (!PlayerPrefs.HasKey(isAutoGuid_Name) && NewPlayerGuideManager.Instance.isGuideOpen && DataManager.Instance.data_player.level == limitAutoLevel)
                {
                    hasGuide = true;
                    mGuide.gameObject.SetActive(true);
                    mGuide.TriggerM(QHUI_BattleGuideEX.TriggerType.BATTLEAUTO, mSceneAI, autoButton.gameObject);
                }

                autoButton.enabled = true;

                // A stored 1 restores auto as on; a missing value defaults to 0, which means off.
                bool isAutoBattle = (PlayerPrefManager.GetIntValue(PlayerPrefManager.isAutoBattle, 0) == 1) ? true : false;
                autoButton.value = isAutoBattle;
            }
        }
        else if (SceneManager.Instance.currentScene == SCENETYPE.BATTLE_PVP)
        {
            // PVP replays are forced to auto and locked, and the skip button appears unless a
            // report return button is already shown.
            isStaticAuto = true;
            autoButton.gameObject.SetActive(true);
            autoButton.value = true;
            autoButton.enabled = false;
            if (ButtonReturn.activeSelf == false)
            {
                skipButton.SetActive(true);
            }
        }
        else if (SceneManager.Instance.currentScene == SCENETYPE.MYSTERIOUSCAVE)
        {
            isStaticAuto = false;
            autoButton.gameObject.SetActive(true);

            autoButton.value = PlayerPrefManager.GetIntValue(PlayerPrefManager.isAutoBattle_MysteriousCave, 0) == 1;
            autoButton.enabled = true;
        }
        else if (SceneManager.Instance.currentScene == SCENETYPE.TOWER)
        {
            isStaticAuto = false;
            autoButton.gameObject.SetActive(true);

            autoButton.value = PlayerPrefManager.GetIntValue(PlayerPrefManager.isAutoBattle_TrialTower, 0) == 1;
            autoButton.enabled = true;
        }
        else if (SceneManager.Instance.currentScene == SCENETYPE.FINDTREASURE)
        {
            // Treasure battles are locked, but unlike PVP they restore the saved on or off state.
            isStaticAuto = true;
            autoButton.gameObject.SetActive(true);

            autoButton.value = PlayerPrefManager.GetIntValue(PlayerPrefManager.isAutoBattle_Findtreasure, 0) == 1;
            autoButton.enabled = false;
        }
        else if (SceneManager.Instance.currentScene == SCENETYPE.HERO_ROAD)
        {
            isStaticAuto = false;
            autoButton.gameObject.SetActive(true);
            autoButton.value = PlayerPrefManager.GetIntValue(PlayerPrefManager.isAutoBattle_HeroOfRoad, 0) == 1;
            autoButton.enabled = true;
        }
        else if (SceneManager.Instance.currentScene == SCENETYPE.BATTLE_WAR)
        {
            isStaticAuto = true;
            autoButton.gameObject.SetActive(true);
            autoButton.value = true;
            autoButton.enabled = false;
        }
        else if (SceneManager.Instance.currentScene == SCENETYPE.POST_WAR)
        {
            isStaticAuto = true;
            autoButton.gameObject.SetActive(true);
            autoButton.value = true;
            autoButton.enabled = false;
            if (ButtonReturn.activeSelf == false)
            {
                skipButton.SetActive(true);
            }
        }
        else
        {
            isStaticAuto = true;
            autoButton.gameObject.SetActive(true);
            autoButton.value = true;
            autoButton.enabled = false;
        }

        // The button's background reflects whether the toggle can be clicked.
        autoButtonBack.spriteName = autoButton.enabled ? "com_BT_Zidong" : "com_BT_Zidong_2";
        // Tutorial, PVP and post-war scenes disable the speed button and hide both indicators.
        if (SceneManager.Instance.currentScene == SCENETYPE.BATTLE_PVP
            || SceneManager.Instance.currentScene == SCENETYPE.TUTORIAL
            || SceneManager.Instance.currentScene == SCENETYPE.POST_WAR)
        {
            ButtonSpeedUP.GetComponent<BoxCollider>().enabled = false;
            changleSpeedGameX1.SetActive(false);
            changleSpeedGameX2.SetActive(false);
        }
        else if (DataManager.Instance.data_player.level >= gameSpeedOff)
        {
            // Restores the saved speed choice and applies it to Time.timeScale at once.
            isDoubleSpeed = (PlayerPrefManager.GetIntValue(PlayerPrefManager.isAutoGameSpeed, 0) == 1) ? true : false;

            chengSpeedTimer(isDoubleSpeed);
            ButtonSpeedUP.GetComponent<BoxCollider>().enabled = true;

            // Starts the speed-up guide only at exactly the unlock level, while the guide key is
            // absent and the guide system is open.
            if (!PlayerPrefs.HasKey(isSpeedUp_Name) && NewPlayerGuideManager.Instance.isGuideOpen && DataManager.Instance.data_player.level == gameSpeedOff)
            {
                hasGuide = true;
                mGuide.gameObject.SetActive(true);
                mGuide.TriggerM(QHUI_BattleGuideEX.TriggerType.SPEEDUP, mSceneAI, ButtonSpeedUP);
            }
        }
        else
        {
            // Below the unlock level the button is disabled and the indicators hidden; this branch
            // leaves Time.timeScale as it is.
            ButtonSpeedUP.GetComponent<BoxCollider>().enabled = false;
            changleSpeedGameX1.SetActive(false);
            changleSpeedGameX2.SetActive(false);
            speedVIPBoll = false;
        }
    }

    /// <summary>
    /// Runs the per-frame order: skill-effect queue, combo lifetime, timer, then guide visibility.
    /// </summary>
    public void Update()
    {
        if (!isInitialized) return;

        float deltaTime = Time.deltaTime;

        UpdateSkillEffect(deltaTime);

        UpdateHit(deltaTime);

        RefreshTime();

        // The guide is hidden outside the BATTLE phase and reshown when the phase returns, but
        // only if hasGuide is set.
        if (mSceneAI.phase != SceneAI_BattleAuto.BATTLE_PHASE.BATTLE)
        {
            if (mGuide.gameObject.activeSelf)
            {
                mGuide.gameObject.SetActive(false);
            }
        }
        else
        {
            if (hasGuide && !mGuide.gameObject.activeSelf)
            {
                mGuide.gameObject.SetActive(true);
            }
        }
    }

    protected void RefreshTime()
    {
        // Negative time is clamped to 0 and fractions are dropped, so 12.7 seconds left shows as
        // 12.
        int leftTime = (int)Mathf.Max(mSceneAI.timeLeft, 0f);
        labelTime.text = Common.GetTimeString(leftTime);
    }

    /// <summary>
    /// 飘字
    /// </summary>
    public void AddDamageFlag(float damage, BattleDamageNumber.DAMAGE_TYPE type, Vector3 startposition, Vector3 endposition, bool isHeroAttack)
    {
        // Takes the first idle number from battleDamageCache when one exists; otherwise it clones
        // labelDamageNumber and attaches a new BattleDamageNumber.
        if (battleDamageCache.Count > 0)
        {
            BattleDamageNumber result = battleDamageCache[0];
            result.gameObject.SetActive(true);
            result.Initialize(damage, type, startposition, endposition, isHeroAttack);
            battleDamageCache.RemoveAt(0);
        }
        else
        {
            GameObject gameobject_instance = (GameObject)Instantiate(labelDamageNumber.gameObject);
            Common.AddChildToGameObject(base.gameObject, gameobject_instance);
            BattleDamageNumber f = gameobject_instance.AddComponent<BattleDamageNumber>();
            f.Initialize(damage, type, startposition, endposition, isHeroAttack);
        }
    }

    /// <summary>
    /// Ignores null or empty text; each call clones a new label and does not use battleDamageCache.
    /// </summary>
    public void AddBattleText(string text, Color color, Vector3 startposition, Vector3 endposition)
    {
        if (string.IsNullOrEmpty(text))
        {
            return;
        }
        GameObject gameobject_instance = (GameObject)Instantiate(labelDamageNumber.gameObject);
        Common.AddChildToGameObject(base.gameObject, gameobject_instance);
        BattleDamageNumber f = gameobject_instance.AddComponent<BattleDamageNumber>();
        f.Initialize(text, color, startposition, endposition);
    }

    /// <summary>
    /// Idle damage numbers, taken from the front by AddDamageFlag; OnDisable destroys whatever is
    /// left.
    /// </summary>
    public List<BattleDamageNumber> battleDamageCache = new List<BattleDamageNumber>();

    /// <summary>
    /// Combo totals for currentHero only: ShowHit zeroes them and AddHit adds to them.
    /// </summary>
    public int hitCount = 0;
    public float damageCount = 0;
    public int killCount = 0;
    public bool isShowHit = false;
    protected BattleExCharacter currentHero = null;
    protected float delayCount = 0;

    /// <summary>
    /// Ends the combo display once the tracked hero has no action, or its action is not a SKILL.
    /// </summary>
    public void UpdateHit(float deltaTime)
    {
        if (currentHero != null)
        {
            //连击数生命周期
            if (currentHero.currentAction == null || currentHero.currentAction.mType != BATTLE_CHARACTER_ACTION.SKILL)
            {
                this.ShowHit(null);
                return;
            }
        }
    }

    /// <summary>
    /// Switches the tracked hero and clears the totals; passing null hides both counters through
    /// RefreshHit.
    /// </summary>
    public void ShowHit(BattleExCharacter hero)
    {
        this.currentHero = hero;
        if (hero != null)
        {
            this.delayCount = 3f;
        }
        this.hitCount = 0;
        this.damageCount = 0;
        this.killCount = 0;
        RefreshHit();
    }

    /// <summary>
    /// Hits from any hero other than the tracked one are ignored; two calls AddHit(h, 2, true, 150)
    /// give hitCount 4, killCount 2 and damageCount 300.
    /// </summary>
    public void AddHit(BattleExCharacter hero, int hitCount, bool isDead, float damage)
    {
        if (currentHero != hero) return;

        this.hitCount += hitCount;
        this.delayCount = 3f;
        this.damageCount += damage;
        this.killCount += (isDead ? 1 : 0);
        RefreshHit();
    }

    /// <summary>
    /// The counter label shows killCount, not hitCount; each counter fades out over 1 second when
    /// it has nothing to show and fades in over 0.1 second otherwise.
    /// </summary>
    protected void RefreshHit()
    {
        if (currentHero == null || this.killCount <= 0)
        {
            TweenAlpha.Begin(hitCountRoot.gameObject, 1f, 0f);
        }
        else
        {
            TweenAlpha.Begin(hitCountRoot.gameObject, 0.1f, 1f);
            labelHitCount.text = string.Format("[ff0000]{0}[-]", killCount);

            for (int i = 0; i < tweenListHit.Length; i++)
            {
                tweenListHit[i].gameObject.SetActive(true);
                tweenListHit[i].gameObject.SendMessage("ResetToBeginning", SendMessageOptions.DontRequireReceiver);
                tweenListHit[i].gameObject.SendMessage("PlayForward", SendMessageOptions.DontRequireReceiver);
            }
        }

        // Damage is shown truncated to an integer, so 1234.9 displays as 1234.
        if (currentHero == null || this.damageCount <= 0)
        {
            TweenAlpha.Begin(totalDamageRoot.gameObject, 1f, 0f);
        }
        else
        {
            labelTotalDamage.text = string.Format("[ff9600]{0}[-]", (int)this.damageCount);
            TweenAlpha.Begin(totalDamageRoot.gameObject, 0.1f, 1f);
            for (int i = 0; i < tweenListDamage.Length; i++)
            {
                tweenListDamage[i].gameObject.SetActive(true);
                tweenListDamage[i].gameObject.SendMessage("ResetToBeginning", SendMessageOptions.DontRequireReceiver);
                tweenListDamage[i].gameObject.SendMessage("PlayForward", SendMessageOptions.DontRequireReceiver);
            }
        }
    }

    #region 按键事件处理

    public bool isAuto = false;

    /// <summary>
    /// Toggle callback with a bool in obj; it works only for a SceneAI_BattleManual, and once that
    /// AI reports isAllFinish the new value is kept in isAuto but neither applied nor saved.
    /// </summary>
    public void OnCheckAuto(object obj)
    {
        if (!isInitialized) return;
        if (!(mSceneAI is SceneAI_BattleManual)) return;

        bool newValue = (bool)obj;
        isAuto = newValue;
        SceneAI_BattleManual sceneAI = mSceneAI as SceneAI_BattleManual;
        if (sceneAI.isAllFinish) return;

        sceneAI.mMaker.isAutoSkill = isAuto;

        // The general auto key is written in every scene; the cave key is written as well when in
        // MYSTERIOUSCAVE.
        PlayerPrefManager.SetIntValue(PlayerPrefManager.isAutoBattle, newValue ? 1 : 0);

        if (SceneManager.Instance.currentScene == SCENETYPE.MYSTERIOUSCAVE)
        {
            PlayerPrefManager.SetIntValue(PlayerPrefManager.isAutoBattle_MysteriousCave, newValue ? 1 : 0);
        }
    }

    private string isAutoGuid_Name = string.Empty;
    private string isSpeedUp_Name = string.Empty;

    /// <summary>
    /// When the toggle is locked, a prompt explains why, and execution still continues; below level
    /// 5 it stops there, and otherwise the first click with the guide open closes the auto guide
    /// and stores its key.
    /// </summary>
    public void OnClickAuto()
    {
        if (!isInitialized) return;

        if (autoButton.enabled == false)
        {
            if (isStaticAuto)
            {
                UIManager.Instance.PushPrompt(LanguageManager.GetValue("Battle.CantClickAuto_Static"));
            }
            else
            {
                UIManager.Instance.PushPrompt(LanguageManager.GetValue("Battle.CantClickAuto"));
            }
        }

        if (DataManager.Instance.data_player.level < limitAutoLevel)
        {
            return;
        }

        if (!PlayerPrefs.HasKey(isAutoGuid_Name) && NewPlayerGuideManager.Instance.isGuideOpen)
        {
            mGuide.TriggerM(QHUI_BattleGuideEX.TriggerType.BATTLEAUTOCLOSE, mSceneAI, null);
            PlayerPrefs.SetInt(isAutoGuid_Name, 1);
        }
    }

    /// <summary>
    /// Pause opens only while a scene AI exists and is in the BATTLE phase.
    /// </summary>
    public void OnClickPause()
    {
        if (mSceneAI == null || mSceneAI.phase != SceneAI_BattleAuto.BATTLE_PHASE.BATTLE) return;

        UIManager.Instance.OpenUIWindow(UITYPE.BATTLE_PAUSE);
    }

    //控制倍速的BOOL值
    protected bool GameSpeedUPbool = false;

    public bool isgamespeed = true;

    /// <summary>
    /// 倍速按键 COUNT
    /// </summary>
    public void OnClickGameSpeedUp()
    {
        isDoubleSpeed = !isDoubleSpeed;
        chengSpeedTimer(isDoubleSpeed);

        PlayerPrefManager.SetIntValue(PlayerPrefManager.isAutoGameSpeed, isDoubleSpeed ? 1 : 0);

        if (!PlayerPrefs.HasKey(isSpeedUp_Name) && NewPlayerGuideManager.Instance.isGuideOpen)
        {
            mGuide.TriggerM(QHUI_BattleGuideEX.TriggerType.SPEEDUPCLOSE, mSceneAI, null);
            // The stored value 2 only marks the key as present; the checks test HasKey, not the
            // value.
            PlayerPrefs.SetInt(isSpeedUp_Name, 2);
        }
    }

    /// <summary>
    /// Loaded from PlayerPrefManager in Initialize and flipped by OnClickGameSpeedUp.
    /// </summary>
    private bool isDoubleSpeed = false;

    /// <summary>
    /// The parameter shadows the field; false gives timeScale 1.2 with the x1 indicator, and true
    /// gives 1.6 with the x2 indicator.
    /// </summary>
    public void chengSpeedTimer(bool isDoubleSpeed)
    {
        if (isDoubleSpeed == false)
        {
            changleSpeedGameX1.SetActive(true);
            changleSpeedGameX2.SetActive(false);
            Time.timeScale = NORMAL_SPEED;
        }
        else
        {
            changleSpeedGameX1.SetActive(false);
            changleSpeedGameX2.SetActive(true);
            Time.timeScale = DOUBLE_SPEED;
        }
    }

    //pvp 战报BACK
    public void OnReturnPvpReport()
    {
        NotifyManager.instance.AddNotify(NOTIYFY_TYPE.SCENE_CHANGE_AFTER, new NotifyManager.NotifyEvent(QHUICtr_Pvp.Instance.OpenPvp), true);
        SceneManager.Instance.ChangeSceneToCityMain();
    }

    #endregion 按键事件处理

    #region 战斗流程处理

    public void BattleStart(BattleUIEvent e)
    {
        Common.StartCoroutine(BattleStart_impl(e));
    }

    /// <summary>
    /// Four end-of-frame waits pass before the opening effect loads.
    /// </summary>
    protected IEnumerator BattleStart_impl(BattleUIEvent e)
    {
        for (int i = 0; i < 4; i++)
        {
            yield return new WaitForEndOfFrame();
        }
        CoroutineParam param = new CoroutineParam();
        yield return ResourceManager.Instance.LoadResource("Game/UI/Effect/e_KaiZhan", param);
        // If the effect cannot be loaded, an error is logged but the callback still runs, so the
        // battle does not stall.
        if (param.param == null)
        {
            LogManager.Instance.LogError("StartEffect is not exist!");
            if (e != null)
            {
                e();
            }
            yield break;
        }
        GameObject obj = GameObject.Instantiate(param.param as GameObject) as GameObject;
        Common.SetLayer(obj, LayerMask.NameToLayer("CameraEffect"));
        if (obj != null)
        {
            // Puts the effect 500 units in front of the battle camera.
            obj.transform.position = BattleCamera.current.transform.position + BattleCamera.current.transform.forward * 500f;
        }
        // WaitForSeconds counts scaled time, so at timeScale 1.6 the effect stays about 0.94 real
        // seconds, and about 1.25 at 1.2.
        yield return new WaitForSeconds(1.5f);
        if (obj != null)
        {
            Object.DestroyImmediate(obj);
        }
        if (e != null)
        {
            e();
        }
        yield break;
    }

    #endregion 战斗流程处理

    #region 技能处理

    protected QHUI_BattleMainEX_Skill mSkillEffectL;
    protected QHUI_BattleMainEX_Skill mSkillEffectR;
    protected QHList<QHUI_BattleMainEX_Skill.UISkillData> skillEffectDataList = new QHList<QHUI_BattleMainEX_Skill.UISkillData>();

    /// <summary>
    /// Queues a skill effect with a fixed delay of 1; UpdateSkillEffect plays queued effects one at
    /// a time in order of arrival.
    /// </summary>
    public void AddBattleSkillEffect(BattleExCharacter hero, int skillId)
    {
        float delayTime = 1;
        QHUI_BattleMainEX_Skill.UISkillData data = new QHUI_BattleMainEX_Skill.UISkillData(hero, skillId, delayTime);
        skillEffectDataList.Add(data);
    }

    /// <summary>
    /// Starts combo tracking for the caster, then plays the effect on the left panel for side A or
    /// on the right panel for side B; other sides get no panel.
    /// </summary>
    public void BattleSkillEffect(QHUI_BattleMainEX_Skill.UISkillData data)
    {
        ShowHit(data.hero);
        if (data.hero.mCharData.originSide == BATTLE_SIDE.A)
        {
            mSkillEffectL.StartEffect(data);
        }
        if (data.hero.mCharData.originSide == BATTLE_SIDE.B)
        {
            mSkillEffectR.StartEffect(data);
        }
    }

    public void StopSkillEffect()
    {
        mSkillEffectL.StopEffect();
        mSkillEffectR.StopEffect();
    }

    /// <summary>
    /// True while any skill effect is queued or playing.
    /// </summary>
    public bool IsSkillEffectAct()
    {
        return skillEffectDataList.Count > 0;
    }

    /// <summary>
    /// Only the head of the queue is handled: in state Begin it is passed to BattleSkillEffect, and
    /// in state Finished it is removed and both panels are stopped.
    /// </summary>
    public void UpdateSkillEffect(float deltaTime)
    {
        if (skillEffectDataList.Count <= 0) return;

        if (skillEffectDataList[0].state == QHUI_BattleMainEX_Skill.UISkillData.State.Begin)
        {
            BattleSkillEffect(skillEffectDataList[0]);
        }
        else
            if (skillEffectDataList[0].state == QHUI_BattleMainEX_Skill.UISkillData.State.Finished)
            {
                skillEffectDataList.RemoveAt(0);
                StopSkillEffect();
            }
    }

    #endregion 技能处理

    /// <summary>
    /// Clears the combo display and hides the main battle panel by setting its alpha to 0 before
    /// any result screen.
    /// </summary>
    protected void BeginEnd()
    {
        ShowHit(null);
        panelMainBattle.alpha = 0;
    }

    protected void OpenEndWindow(bool result)
    {
        if (result)
        {
            UIManager.Instance.OpenUIWindow(UITYPE.PVE_BATTLEWIN);
        }
        else
        {
            UIManager.Instance.OpenUIWindow(UITYPE.PVE_BATTLELOSE);
        }
    }

    /// <summary>
    /// Does nothing if the battle window is already closed; the names array goes to the auto-fight
    /// end window.
    /// </summary>
    protected void OpenEndWindow_AutoFight(string[] names)
    {
        if (!UIManager.Instance.IsOpen(UITYPE.BATTLE_MAIN_EX)) return;

        UIManager.Instance.OpenUIWindow(UITYPE.AutoFightEnd);
        var wnd = UIManager.Instance.GetWindowScript<QHUI_AutoFightEnd>(UITYPE.AutoFightEnd);
        wnd.SetData(names);
    }

    #region PVE战斗相关

    /// <summary>
    /// messageCount is the number of server replies to wait for: 2 on a win and 1 on a loss or
    /// draw; BATTLE_SIDE.COUNT skips the server and returns to the city, reopening the PVE window
    /// afterwards.
    /// </summary>
    public void BattleEndPVE(BattleUIEvent e, int stageId, int dieHeroCount, BATTLE_SIDE winSide)
    {
        BeginEnd();

        pveMessage = null;
        playerMessage = null;
        if (winSide == BATTLE_SIDE.A)
        {
            messageCount = 2;
        }
        else if (winSide == BATTLE_SIDE.B || winSide == BATTLE_SIDE.NONE)
        {
            messageCount = 1;
        }
        else if (winSide == BATTLE_SIDE.COUNT)
        {
            NotifyManager.instance.AddNotify(NOTIYFY_TYPE.SCENE_CHANGE_AFTER, OnContinuePve, true);
            SceneManager.Instance.ChangeSceneToCityMain();
            return;
        }

        // Both handlers are registered even on a loss. On a win, the player reply drops the count
        // to 1 and waits for pveMessage, and the PVE reply drops it to 0 and opens the window. On
        // a loss, either order ends with pveMessage set and the count at 0 or -1.
        GGameMsgProcess.Instance.AddMsgNotify(281, EndNotifyNSMPVE);
        GGameMsgProcess.Instance.AddMsgNotify(120, EndNotifyNSMPlayerPVE);

        // This connecting prompt is removed in ProcessResult.
        NetPromptManager.Instance.AddConnectingPrompt("EndBattleConnection");

        if (NewPlayerGuideManager.Instance.isGuideOpen && winSide == BATTLE_SIDE.A)
        {
            NotifyManager.instance.OnTrigger(NOTIYFY_TYPE.OnTrigerNerPlayerEvent, PlayerGuideType.PveBattleWin);
        }
        QHUICtrl_Pve.Instance.EndBattle(stageId, dieHeroCount, winSide == BATTLE_SIDE.A);
    }

    /// <summary>
    /// Notify callback that reopens the PVE window; it returns null because it starts no coroutine.
    /// </summary>
    public Coroutine OnContinuePve(params object[] objs)
    {
        OpenPveContinue();
        return null;
    }

    /// <summary>
    /// The PVE window is set to the current stage only if it actually opened.
    /// </summary>
    public void OpenPveContinue()
    {
        if (UIManager.Instance.OpenUIWindow(UITYPE.PVE))
        {
            var pve = UIManager.Instance.GetWindowScript<QHUI_Pve>(UITYPE.PVE);
            pve.SetData(ParamType.CurrentStage);
        }
    }

    /// <summary>
    /// Replies with other actions are ignored; the end reply is stored, counted and unregistered
    /// before ProcessResult checks whether both conditions are met.
    /// </summary>
    public void EndNotifyNSMPVE(GTCPMessage message)
    {
        NSMPve rs = message as NSMPve;
        if (rs == null || rs.msg == null) return;
        if (rs.msg.action == Sm_Pve.Action.RSEP_END_PVE)
        {
            messageCount--;
            pveMessage = rs.msg;
            GGameMsgProcess.Instance.DeleteMsgNotify(281, EndNotifyNSMPVE);
            ProcessResult();
        }
    }

    public void EndNotifyNSMPlayerPVE(GTCPMessage message)
    {
        NSMPlayer rs = message as NSMPlayer;
        if (rs == null || rs.msg == null) return;
        if (rs.msg.action == Sm_Player.Action.Action_ResetPlayerInfo)
        {
            playerMessage = rs.msg;
            messageCount--;
            GGameMsgProcess.Instance.DeleteMsgNotify(120, EndNotifyNSMPlayerPVE);
            ProcessResult();
        }
    }

    /// <summary>
    /// Removes the PVE, player and hero-road end handlers so late replies do not reach this window,
    /// then destroys the pooled damage numbers.
    /// </summary>
    public override void OnDisable()
    {
        GGameMsgProcess.Instance.DeleteMsgNotify(281, EndNotifyNSMPVE);
        GGameMsgProcess.Instance.DeleteMsgNotify(120, EndNotifyNSMPlayerPVE);
        GGameMsgProcess.Instance.DeleteMsgNotify(351, EndNotifyNSMHeroOfRoad);

        while (battleDamageCache.Count > 0)
        {
            BattleDamageNumber result = battleDamageCache[0];
            battleDamageCache.RemoveAt(0);
            Destroy(result.gameObject);
        }
    }

    protected int messageCount = 0;
    protected Sm_Pve pveMessage;
    protected Sm_Player playerMessage;

    /// <summary>
    /// Waits until the PVE reply has arrived and no replies remain; the win flag comes from
    /// pveTrueResult, and the cached messages are cleared before the window opens.
    /// </summary>
    protected void ProcessResult()
    {
        if (pveMessage == null || messageCount > 0 ||
            !UIManager.Instance.IsOpen(UITYPE.BATTLE_MAIN_EX)) return;

        var result = pveMessage.pveTrueResult;
        pveMessage = null;
        playerMessage = null;

        OpenEndWindow(result);

        GGameMsgProcess.Instance.DeleteMsgNotify(281, EndNotifyNSMPVE);
        GGameMsgProcess.Instance.DeleteMsgNotify(120, EndNotifyNSMPlayerPVE);
        NetPromptManager.Instance.RemoveConnectingPrompt("EndBattleConnection");
    }

    #endregion PVE战斗相关

    #region 试炼宝塔相关

    /// <summary>
    /// Saves each hero's final HP into the trial-tower data: own heroes by tableId, enemies by the
    /// layer index idx and tableId; then it requests the battle end with the current battleSeq.
    /// </summary>
    public void BattleEndTower(BattleUIEvent e, SceneAI_BattleExTower sceneai, int floor, int idx, bool win)
    {
        BeginEnd();
        GGameMsgProcess.Instance.AddMsgNotify(391, EndNotifyNSMTower);

        string str = string.Empty;
        //获取结果，保存战斗前的血量信息，战斗后的血量信息
        str += string.Format("!!BattleEndTower!!   Floor = {0}, idx = {1}, isWin = {2}\n", floor, idx, win);
        str += "selfHpList:\n";
        for (int i = 0; i < sceneai.bexData.finalTeamA.heros.Count; i++)
        {
            AlleFen.BattleScriptMaker.Cm_BEX_HeroState hero = sceneai.bexData.finalTeamA.heros[i];
            str += string.Format("{0} = {1}/{2}\n", hero.tableId, hero.hp, hero.maxHp);
            DataManager.Instance.data_TrialTower.recordHerosInfo.SaveHeroHp(hero.tableId, new HeroHp(hero.hp, hero.maxHp));
        }
        str += "enemyHpList:\n";
        for (int i = 0; i < sceneai.bexData.finalTeamB.heros.Count; i++)
        {
            AlleFen.BattleScriptMaker.Cm_BEX_HeroState hero = sceneai.bexData.finalTeamB.heros[i];
            str += string.Format("{0} = {1}/{2}\n", hero.tableId, hero.hp, hero.maxHp);
            DataManager.Instance.data_TrialTower.SaveEnemyHeroHp(idx, hero.tableId, new HeroHp(hero.hp, hero.maxHp));
        }

        QHUICtr_TrialTower.Instance.RequestBattleEnd(win, DataManager.Instance.data_TrialTower.battleData.battleSeq, !DataManager.Instance.data_TrialTower.duringLayer);
    }

    public void EndNotifyNSMTower(GTCPMessage message)
    {
        NSMTrialTower rs = message as NSMTrialTower;
        if (rs.msg.action == Sm_TrialTower.Action.RSEP_CLIENT_BATTLE_RESULT)
        {
            ProcessResultTrialTower(rs.msg.layerEnemyIdx, rs.msg.battleResult);
        }
    }

    /// <summary>
    /// The window follows the server's battleResult, not the win flag the client sent.
    /// </summary>
    protected void ProcessResultTrialTower(int idx, Sm_TrialTower_BattleResult result)
    {
        if (!UIManager.Instance.IsOpen(UITYPE.BATTLE_MAIN_EX)) return;

        if (result.battleResult)
        {
            OpenEndWindow(true);
        }
        else
        {
            OpenEndWindow(false);
        }
        GGameMsgProcess.Instance.DeleteMsgNotify(391, EndNotifyNSMTower);
    }

    #endregion 试炼宝塔相关

    #region 英雄寻路相关

    /// <summary>
    /// Sends the result as 1 for a win and -1 for a loss; the star count is computed locally from
    /// the number of dead heroes.
    /// </summary>
    public void BattleEndHeroRoad(BattleUIEvent e, int chaperId, int hardLevel, int dieHeroCount, bool win)
    {
        BeginEnd();
        GGameMsgProcess.Instance.AddMsgNotify(351, EndNotifyNSMHeroOfRoad);
        NetPromptManager.Instance.AddConnectingPrompt("EndNotifyNSMHeroOfRead");
        QHUICtr_HeroOfRoad.Instance.RequestEndBattle(chaperId, hardLevel, win ? 1 : -1);
        QHUICtr_HeroOfRoad.Instance.StarCount = GameCommon.CaculateStarLevel(dieHeroCount, win);
    }

    public void EndNotifyNSMHeroOfRoad(GTCPMessage message)
    {
        NSMHeroOfRoad rs = message as NSMHeroOfRoad;
        if (rs.msg.action == Sm_HeroOfRoad.Action.RESP_SEND_FIGHT_RESULT)
        {
            ProcessResultHeroOfRoad(rs.msg.fightResult);
        }
    }

    /// <summary>
    /// Only a result of 1 counts as a win; any other value opens the loss window.
    /// </summary>
    protected void ProcessResultHeroOfRoad(int result)
    {
        if (!UIManager.Instance.IsOpen(UITYPE.BATTLE_MAIN_EX)) return;

        if (result == 1)
        {
            OpenEndWindow(true);
        }
        else
        {
            OpenEndWindow(false);
        }
        GGameMsgProcess.Instance.DeleteMsgNotify(351, EndNotifyNSMHeroOfRoad);
        NetPromptManager.Instance.RemoveConnectingPrompt("EndNotifyNSMHeroOfRead");
    }

    #endregion 英雄寻路相关

    #region 神秘地宫相关

    /// <summary>
    /// usedTime is sent truncated to whole seconds, and Time.timeScale is set back to 1 after the
    /// boosted battle speed.
    /// </summary>
    public void BattleEndMysteriousCave(BattleUIEvent e, int stageId, bool isWin, int dieNumber, float usedTime, List<int> deadHeroesId)
    {
        BeginEnd();

        GGameMsgProcess.Instance.AddMsgNotify(561, EndNotifyNSMMysteriousCave);

        NetPromptManager.Instance.AddConnectingPrompt("EndNotifyNSMMysteriousCave");
        GGameMsgProcess.Instance.RequestEndFight_Cave(stageId, isWin, dieNumber, (int)usedTime, deadHeroesId);
        DataManager.Instance.data_MysteriousCave.StartCount = GameCommon.CaculateStarLevel(dieNumber, isWin);

        Time.timeScale = 1f;

        if (isWin)
        {
            SData_MysteriousCave mysteriousCave = DataManager.Instance.data_MysteriousCave;
            // A marquee is sent on wins at every tenth layer: layer 20 sends one and layer 15 does
            // not; the >= 10 test excludes layer 0.
            if (mysteriousCave.curLayer % 10 == 0 && mysteriousCave.curLayer >= 10)
            {
                string player = DataManager.Instance.data_player.name;
                string titleText = string.Format(LanguageManager.GetValue("Marquee.TheHole_Text"), player, mysteriousCave.curLayer);
                GGameMsgProcess.Instance.RequestMarquee(titleText);
            }

        }
    }

    public void EndNotifyNSMMysteriousCave(GTCPMessage message)
    {
        NSMMysteryCavern rs = message as NSMMysteryCavern;
        if (rs.msg.action == Sm_MysteryCavern.Action.RESP_END_FIGHT)
        {
            ProcessResultMysteriousCave(rs.msg.isWin);
        }
    }

    protected void ProcessResultMysteriousCave(bool win)
    {
        if (!UIManager.Instance.IsOpen(UITYPE.BATTLE_MAIN_EX)) return;

        if (win)
        {
            OpenEndWindow(true);
        }
        else
        {
            OpenEndWindow(false);
        }
        GGameMsgProcess.Instance.DeleteMsgNotify(561, EndNotifyNSMMysteriousCave);
        NetPromptManager.Instance.RemoveConnectingPrompt("EndNotifyNSMMysteriousCave");
    }

    #endregion 神秘地宫相关

    #region 军团BOSS相关

    /// <summary>
    /// The response is bound by method name to OnLeagueBossFightResultResponse, so renaming that
    /// method breaks it; its first two parameters are filled with isWin and damage here.
    /// </summary>
    public void BattleEndLeagueBoss(BattleUIEvent e, int stageId, int bossId, int damage, int bossHp, bool isWin, List<int> deadHeroesId)
    {
        BeginEnd();

        NetPromptManager.Instance.AddConnectingPrompt("EndNotify.SendFightResult");
        EventDelegate response = new EventDelegate();
        response.Set(this, "OnLeagueBossFightResultResponse");
        response.parameters[0].value = isWin;
        response.parameters[1].value = damage;

        GGameMsgProcess.Instance.consortiaBossCtrl.SendFightResult(stageId, bossId,
                                                        deadHeroesId, damage, bossHp, response);

        Time.timeScale = 1f;
    }

    /// <summary>
    /// Stores the money value in the league boss data and opens the boss win window; isWin does not
    /// change which window opens.
    /// </summary>
    private void OnLeagueBossFightResultResponse(bool isWin, int damage, int money)
    {
        Debug.Log("OnLeagueBossFightResultResponse " + isWin + ", " + damage + ", " + money);

        NetPromptManager.Instance.RemoveConnectingPrompt("EndNotify.SendFightResult");
        DataManager.Instance.data_League.boss.damageMoney = money;
        UIManager.Instance.OpenUIWindow(UITYPE.PVE_BOSSBATTLEWIN);
    }

    #endregion 军团BOSS相关

    #region PVP相关

    public SecondConfirmData data;

    /// <summary>
    /// The star count is set before the result is processed; there is no server round trip for PVP.
    /// </summary>
    public void BattleEndPVP(bool winA, int dieCount, string name)
    {
        BeginEnd();

        if (NewPlayerGuideManager.Instance.isGuideOpen && winA)
        {
            NotifyManager.instance.OnTrigger(NOTIYFY_TYPE.OnTrigerNerPlayerEvent, PlayerGuideType.PvpBattleWin);
        }

        QHUICtr_Pvp.Instance.StarCount = GameCommon.CaculateStarLevel(dieCount, winA);
        ProcessResultPvp(winA, name);
    }

    /// <summary>
    /// Builds a one-button confirm data object with the victory or failure text, and on a win also
    /// sends a marquee naming the player and the opponent.
    /// </summary>
    protected void ProcessResultPvp(bool winA, string name)
    {
        if (!UIManager.Instance.IsOpen(UITYPE.BATTLE_MAIN_EX)) return;

        if (winA)
        {
            OpenEndWindow(true);

            SecondConfirmData.ButtonData data1 = new SecondConfirmData.ButtonData(
                RESOURCE_TYPE.NONE,
                LanguageManager.GetValue("Common.Button_OK"), 0,
                null, null
            );
            data = new SecondConfirmData(
                LanguageManager.GetValue("Pvp.AttackEnemy_Title_Txt"),
                LanguageManager.GetValue("Pvp.Main_PromptReward_Victory"),
                new SecondConfirmData.ButtonData[] { data1 });

          

            string Name1 = DataManager.Instance.data_player.name;
            string Name2 = name;
            string titleText = string.Format(LanguageManager.GetValue("Marquee.Joust_Text"), Name1, Name2);
            GGameMsgProcess.Instance.RequestMarquee(titleText);
        }
        else
        {
            OpenEndWindow(false);

            SecondConfirmData.ButtonData data1 = new SecondConfirmData.ButtonData(
                RESOURCE_TYPE.NONE,
                LanguageManager.GetValue("Common.Button_OK"), 0,
                null, null
            );
            data = new SecondConfirmData(
                LanguageManager.GetValue("Pvp.AttackEnemy_Title_Txt"),
                LanguageManager.GetValue("Pvp.Main_PromptReward_Fail"),
                new SecondConfirmData.ButtonData[] { data1 });
        }
    }

    #endregion PVP相关

    #region pvp战报相关

    /// <summary>
    /// names[0] stays first when side A wins; otherwise the two names swap. names must hold at
    /// least two entries, and BeginEnd is not called here.
    /// </summary>
    public void BattleEndPVP_Report(bool winA, string[] names)
    {
        string[] newNames = new string[2];
        if (winA)
        {
            newNames[0] = names[0];
            newNames[1] = names[1];
        }
        else
        {
            newNames[0] = names[1];
            newNames[1] = names[0];
        }
        OpenEndWindow_AutoFight(newNames);
    }

    #endregion pvp战报相关

    #region 一骑夺旗相关

    public void BattleEndFindTreasure_Report()
    {
        if (!UIManager.Instance.IsOpen(UITYPE.BATTLE_MAIN_EX)) return;

        UIManager.Instance.OpenUIWindow(UITYPE.OnceGrabResult);
    }

    #endregion 一骑夺旗相关

    /// <summary>
    /// Stops both effect panels, then tells the scene AI to end the battle as a win.
    /// </summary>
    public void SkipBattle()
    {
        StopSkillEffect();

        mSceneAI.Win();
    }

    #region 军团战战报

    public void BattleEndCountryWar(bool isWarWin, string[] ids)
    {
        BeginEnd();
        ProcessResultCountryWar(isWarWin, ids);
    }

    /// <summary>
    /// Matches the reported ids against the two battle members in either order, then puts the
    /// winner's display name first; NPC members use QHUICtr_CountryBattle.GetNpcName, and players
    /// use their decoded member name. If the ids match neither order, both entries stay null.
    /// </summary>
    protected void ProcessResultCountryWar(bool winA, string[] ids)
    {
        soldaNia.mProject.gameServer.protos.Sm_CountryWar_City_Info_In_Battle_Message data = DataManager.Instance.data_CountryBattle.reportMsgData;

        string Name1 = data.memberBaseInfo[0].npc ? QHUICtr_CountryBattle.GetNpcName(data.memberBaseInfo[0].npcId) : RuntimeCommon.GetStringByBuffer(data.memberBaseInfo[0].memberName);
        string Name2 = data.memberBaseInfo[1].npc ? QHUICtr_CountryBattle.GetNpcName(data.memberBaseInfo[1].npcId) : RuntimeCommon.GetStringByBuffer(data.memberBaseInfo[1].memberName);
        string id1 = RuntimeCommon.GetStringByBuffer(data.memberBaseInfo[0].memberId);
        string id2 = RuntimeCommon.GetStringByBuffer(data.memberBaseInfo[1].memberId);

        string[] newNames = new string[2];
        if (ids[0] == id1 && ids[1] == id2)
        {
            if (winA)
            {
                newNames[0] = Name1;
                newNames[1] = Name2;
            }
            else
            {
                newNames[0] = Name2;
                newNames[1] = Name1;
            }
        }
        if (ids[0] == id2 && ids[1] == id1)
        {
            if (winA)
            {
                newNames[0] = Name2;
                newNames[1] = Name1;
            }
            else
            {
                newNames[0] = Name1;
                newNames[1] = Name2;
            }
        }

        OpenEndWindow_AutoFight(newNames);
    }

    #endregion 军团战战报

    /// <summary>
    /// Opens the win or loss window directly, with no server reply.
    /// </summary>
    public void BattleEndPost(bool isWin, int dieCount)
    {
        BeginEnd();

        if (isWin)
        {
            UIManager.Instance.OpenUIWindow(UITYPE.PVE_BATTLEWIN);
        }
        else
        {
            UIManager.Instance.OpenUIWindow(UITYPE.PVE_BATTLELOSE);
        }
    }
}
