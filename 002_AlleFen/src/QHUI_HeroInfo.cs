/*
 * Runs the hero detail window: for one hero taken from a list, it fills in the equipment slots,
 * attributes, skills, yokes, lieutenants, elixirs, card art and a live Spine model, and it sends
 * level-up, class-up and equip requests to the server. SetData looks up the hero's server record
 * by its table id, then Refresh and its helpers redraw each panel from that record and the static
 * tables. Server replies reach the three handlers registered in OnEnable and removed in OnDisable,
 * and each reply redraws only the panels it affects. Tab buttons set currentTab and RefreshTab
 * shows the matching container, while a one-second cooldown in Update throttles switching to the
 * next or previous hero.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using soldaNia.mProject.gameServer.protos;

public class QHUI_HeroInfo : UIBase
{
    public static QHUI_HeroInfo _instance;
    /// <summary>
    /// Returns the shared _instance and creates one with new when none is assigned; the getter is
    /// the only place in this class that assigns _instance.
    /// </summary>
    public static QHUI_HeroInfo Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = new QHUI_HeroInfo();
            }
            return _instance;
        }
    }

    public UISprite spriteHeroType;
    public UISprite spriteHeroCountry;
    
    public UILabel labelCardName;
    public UISprite spriteCard;
    public TweenPosition cardTweenPos;
    public TweenRotation cardTweenRot;
    public TweenScale cardTweenScale;
    public TweenAlpha cardTweenAlpha;
    public UIButton buttonCard;

    public GameObject[] equipList;
    public GameObject[] equipBackList;
    public GameObject HeroContianer;
    public UITexture mTexture;
    public UILabel labelLevel;
    public UILabel labelFightPower;
    public UILabel labelExp;
    public UIProgressBar expScrollBar;
    public GameObject riseStarContainer;
    public UIButton buttonLevelUp;
    public GameObject buttonRiseStarEffect;

    public TweenScale riseStarNotEnough;
    
    public GameObject[] skillList;
    public GameObject upgrade_CardForm_Effect;

    public UILabel labelBiographies;
    public UILabel labelBiographiesDesc;
    public UILabel labelTrait;
    public UILabel labelTraitDesc;
    public UILabel labelAttrName;
    public UILabel labelAttrValue;
    public UILabel[] labelCanEquip;
    public UILabel[] labelNoEquip;
    public UIButton buttonClose;
    public UILabel labelLevelUp;
    public UIButton buttonNext;
    public UIButton buttonLast;
    public GameObject mToaster;
    public GameObject levelUpEffect;
    public GameObject topMask;
    public UILabel labelOneKeyEquip;
    public UILabel labelOneKeyDrop;
    public UIProgressBar upGradeBar;
    public UILabel labelUpGradeItemNum;
    public UIScrollView attrScroll;
    public UILabel labelUpGrade;
    public GameObject heroAttrContainer;
    public GameObject heroSkillContainer;
    public GameObject heroCardContainer;
    public GameObject elixirContainer;
    public GameObject equipContainer;

    public UILabel labelClassMax;
    public UILabel labelLevelMax;

    public GameObject upgradeButtonEffect;
    public UILabel[] labelSkillExp;
    public UILabel labelClearSkillExpTime;
    public UILabel labelAttrTitle;
    public UISprite spriteHeroQuality;
    public GameObject selectForm;
    
    public UILabel labelGetNewSkill;
    public UILabel labelNewSkillName;
    public UISprite spriteNewSkillForm;
    public UISprite spriteNewSkillIcon;
    public GameObject GetNewSkillContainer;
    public GameObject upGradeEffect;

    public GameObject copyLabel;
    public GameObject copyYoke;
    public GameObject yokeContainer;
    public GameObject yokePanel;
    public GameObject TabSkillPoint;
    public GameObject TabLieutenantPoint;

    public UISprite spriteSkillCostIcon;
    public UILabel labelSkillCostValue;
    public UILabel labelLieutenantAttr;
    public UILabel labelLieutenantAttrValue;

    public UILabel labelLieutenantTitle;
    public GameObject[] lieutenantList;
    public GameObject lieutenantContainer;
    public GameObject[] lieutenantPoint;

    public UISprite spriteHeroHead;
    public UILabel labelClassLevel;
    public UISprite[] yokeSpriteList;

    public UILabel magicTitle;
    public UILabel labelMagicName;
    public UILabel labelMagicValue;

    /// <summary>
    /// Server-side record of the hero being shown, looked up in SetData from DataManager's
    /// owned-hero list by the table row's Id; nearly every refresh reads level, exp, class level,
    /// equipment, yokes and lieutenants from it.
    /// </summary>
    public SData_Hero sData;
    public SData_Hero nDta;

    /// <summary>
    /// Static table row of the hero being shown, assigned in SetData before sData is looked up, so
    /// every method that reads its ids or lists assumes SetData has already run.
    /// </summary>
    public QH_Data_HeroBase tableData;
    /// <summary>
    /// Chooses which container RefreshTab shows and whether Refresh rebuilds the card art; OnStart
    /// sets it to Attr and OnDisable sets it back to Skill.
    /// </summary>
    protected HeroInfo_TabType currentTab = HeroInfo_TabType.Skill;
    protected AlleFen.QHList<QHUI_Item> riseStarCostItemList = new AlleFen.QHList<QHUI_Item>();
    /// <summary>
    /// List given to the list overload of SetData; the next and previous buttons step mCurrentHero
    /// through it and wrap around at both ends.
    /// </summary>
    protected AlleFen.QHList<QH_Data_HeroBase> mHeroList = new AlleFen.QHList<QH_Data_HeroBase>();
    /// <summary>
    /// Filled once from skillList by RefreshSkillInfo and reused for every hero; skill replies from
    /// the server find the matching item here by its skill table id.
    /// </summary>
    protected AlleFen.QHList<QHUI_HeroSkillItem> mSkillList = new AlleFen.QHList<QHUI_HeroSkillItem>();
    /// <summary>
    /// Pool of yoke items cloned from copyYoke; it only grows, and RefreshYoke hides the entries
    /// beyond those the current hero uses.
    /// </summary>
    protected AlleFen.QHList<QHUI_YokeItem> mYokeList = new AlleFen.QHList<QHUI_YokeItem>();
    /// <summary>
    /// Keyed by item id from elixirItemId; when it is empty RefreshTab builds the grid from
    /// scratch, otherwise the existing entries are renamed and refreshed in place.
    /// </summary>
    Dictionary<int, QHUI_ElixirItem> elixirItemList = new Dictionary<int, QHUI_ElixirItem>();
    /// <summary>
    /// Fixed order of elixir item ids; an owned entry's index in this list becomes its four-digit
    /// object name, and that name sets its place in the alphabetically sorted grid.
    /// </summary>
    List<int> elixirItemId = new List<int>() { 100157, 100158, 100159, 100160, 100161, 100162, 100163, 100164, 100165 };
    public UIGrid elixirGrid;
    public GameObject elixirItemObject;

    
    /// <summary>
    /// Whether the card is enlarged; OnClickCard flips it as the tweens start, and OnCardTweenEnd
    /// reads it to decide whether to restore the panel depth and collider.
    /// </summary>
    protected HeroInfo_CardState mCardState;
    /// <summary>
    /// Set by OnClickCard and cleared by OnCardTweenEnd, so clicks on the card are ignored while a
    /// card tween is running.
    /// </summary>
    protected bool isTweening = false;
    protected GameObject CurrentHeroModle;
    protected int mCurrentHero;
    /// <summary>
    /// Last fight power and class level drawn by RefreshBaseInfo; zero means nothing has been drawn
    /// yet, which stops the highlight tweens on the first draw.
    /// </summary>
    protected int currentHeroFightPower = 0;
    protected int currentHeroClassLevel = 0;
    protected GameObject currentAtlas;
    protected bool isRiseStarItemEnouph = true;
    /// <summary>
    /// Set by RefreshBaseInfo from comparing the exp still needed against the player's amount of
    /// resource id 4; OnClickLevelUp and the hold-to-level coroutine refuse to send requests while
    /// it is false.
    /// </summary>
    protected bool isExploitEnouph = true;
    /// <summary>
    /// Cooldown in seconds that Update counts down to zero; the next and previous hero buttons do
    /// nothing while it is above zero.
    /// </summary>
    protected float spaceTime = 0;
    protected BattleAnimationControllerSpine modelAnimationController;
    /// <summary>
    /// Both flags are set to true by every SetData; Refresh clears isNeedLoadModel after building
    /// the model and RefreshCard clears isNeedLoadCard after loading the art, so each loads once
    /// per hero.
    /// </summary>
    protected bool isNeedLoadCard = true;
    protected bool isNeedLoadModel = true;

    /// <summary>
    /// Attribute dictionary captured in SetData before the redraw; RefreshAttr plays the value
    /// tween when the current dictionary is a different object from this one.
    /// </summary>
    private AlleFen.QHDictionaryEx<HERO_ATTR, float> oldAttrList;


    /// <summary>
    /// Hooks up the window's listeners on the first start, resets the tab to Attr, and sets whether
    /// the skill list can scroll from the new-player guide's state before the base start runs.
    /// </summary>
    public override void OnStart()
    {
        // Assigned with = rather than added, so each start replaces the press handler instead of
        // stacking another one; it is also outside the first-start guard below.
        UIEventListener.Get(buttonLevelUp.gameObject).onPress = OnULevelUpPress;

        if (!isUIInitialized)
        {
            EventDelegate t = null;
            for (int i = 0; i < equipBackList.Length; i++)
            {
                // Each equip slot gets its own delegate carrying the slot index as its parameter,
                // which OnClickEquip receives; slot 0 stands for equip type 1.
                t = new EventDelegate(this, "OnClickEquip");
                t.parameters[0] = new EventDelegate.Parameter(i);
                equipBackList[i].GetComponent<UIButton>().onClick.Add(t);
            }

            t = new EventDelegate(this, "OnClickClose");
            buttonClose.onClick.Add(t);

            t = new EventDelegate(this, "OnClickNext");
            buttonNext.onClick.Add(t);

            t = new EventDelegate(this, "OnClickLast");
            buttonLast.onClick.Add(t);

            t = new EventDelegate(this, "OnClickCard");
            buttonCard.onClick.Add(t);

            t = new EventDelegate(this, "OnClickLevelUp");
            buttonLevelUp.onClick.Add(t);

            // Scale for the enlarged card: the reference width is 1280 and the height follows the
            // screen's aspect ratio. The card's width is divided into that height and its height
            // into the width, and the smaller ratio is used so neither side overflows. On a
            // 1920x1080 screen the height is 720; a 300x500 card gives x 2.4 and y 2.56, so the
            // scale is 2.4.
            float width = 1280;
            float height = 1280 / ((float)Screen.width / (float)Screen.height);
            float x = height / buttonCard.gameObject.GetComponent<UISprite>().width;
            float y = width / buttonCard.gameObject.GetComponent<UISprite>().height;

            if (x < y)
            {
                cardTweenScale.to = new Vector3(x, x, 1.0f);
            }
            else
            {
                cardTweenScale.to = new Vector3(y, y, 1.0f);
            }

            // Only the position tween reports when it finishes; OnCardTweenEnd is not hooked to
            // the scale, rotation or alpha tweens.
            t = new EventDelegate(this, "OnCardTweenEnd");
            cardTweenPos.onFinished.Add(t);

            // Each lieutenant slot forwards its clicks to OnClickLieutenant with its own slot
            // index.
            for (int i = 0; i < lieutenantList.Length; i++)
            {
                var item = lieutenantList[i].GetComponent<QHUI_HeroLieutenantItem>();
                item.SetEvent(gameObject, "OnClickLieutenant", i);
            }
            InitLabel();
        }
        // The scroll view sits two parents above the first skill item, and it is enabled only
        // while the guide reports free time.
        var script = skillList[0].transform.parent.parent.GetComponent<UIScrollView>();
        if (NewPlayerGuideManager.Instance.isFreeTime)
        {
            script.enabled = true;
        }
        else
        {
            script.enabled = false;
        }
        // The window opens on the attribute tab each time, even though OnDisable left currentTab
        // on Skill.
        currentTab = HeroInfo_TabType.Attr;
        GetNewSkillContainer.SetActive(false);
        RefreshTab();
        base.OnStart();
        magicTitle.text = LanguageManager.GetValue("MagicalEquipment.Name");
    }

    /// <summary>
    /// Repeats OnStart's first-time listener setup, tab reset and scroll toggle, without assigning
    /// the press handler or the magic title text.
    /// </summary>
    private void InitData()
    {
        if (!isUIInitialized)
        {
            EventDelegate t = null;
            for (int i = 0; i < equipBackList.Length; i++)
            {
                t = new EventDelegate(this, "OnClickEquip");
                t.parameters[0] = new EventDelegate.Parameter(i);
                equipBackList[i].GetComponent<UIButton>().onClick.Add(t);
            }

            t = new EventDelegate(this, "OnClickClose");
            buttonClose.onClick.Add(t);

            t = new EventDelegate(this, "OnClickNext");
            buttonNext.onClick.Add(t);

            t = new EventDelegate(this, "OnClickLast");
            buttonLast.onClick.Add(t);

            t = new EventDelegate(this, "OnClickCard");
            buttonCard.onClick.Add(t);

            t = new EventDelegate(this, "OnClickLevelUp");
            buttonLevelUp.onClick.Add(t);

            float width = 1280;
            float height = 1280 / ((float)Screen.width / (float)Screen.height);
            float x = height / buttonCard.gameObject.GetComponent<UISprite>().width;
            float y = width / buttonCard.gameObject.GetComponent<UISprite>().height;

            if (x < y)
            {
                cardTweenScale.to = new Vector3(x, x, 1.0f);
            }
            else
            {
                cardTweenScale.to = new Vector3(y, y, 1.0f);
            }

            t = new EventDelegate(this, "OnCardTweenEnd");
            cardTweenPos.onFinished.Add(t);

            for (int i = 0; i < lieutenantList.Length; i++)
            {
                var item = lieutenantList[i].GetComponent<QHUI_HeroLieutenantItem>();
                item.SetEvent(gameObject, "OnClickLieutenant", i);
            }
            InitLabel();
        }
        var script = skillList[0].transform.parent.parent.GetComponent<UIScrollView>();
        if (NewPlayerGuideManager.Instance.isFreeTime)
        {
            script.enabled = true;
        }
        else
        {
            script.enabled = false;
        }
        currentTab = HeroInfo_TabType.Attr;
        GetNewSkillContainer.SetActive(false);
        RefreshTab();
        base.OnStart();
    }

    public override void OnEnable()
    {
        // Routes three server message ids to the hero, item and resource handlers for as long as
        // the window is enabled.
        GGameMsgProcess.Instance.AddMsgNotify(261, new OnMsgProcess(OnReceiveHeroMsg));
        GGameMsgProcess.Instance.AddMsgNotify(160, new OnMsgProcess(OnReceiveItemMsg));
        GGameMsgProcess.Instance.AddMsgNotify(171, new OnMsgProcess(OnReceiveResourceInfo));
        base.OnEnable();
    }

    /// <summary>
    /// Clears pending toasts, releases the card atlas texture, destroys the hero model, unregisters
    /// the handlers and leaves currentTab on Skill.
    /// </summary>
    public override void OnDisable()
    {
        mToaster.GetComponent<QHUI_ToasterManager>().Clear();
        // RefreshCardOther renames the sprite object to the card path when it loads an atlas, so
        // the object's name identifies the asset being released here.
        if(spriteCard.atlas != null)
        {
            ResourceManager.Instance.UnloadAssetWithoutDefaultUnload(spriteCard.atlas.texture,spriteCard.gameObject.name);
        }
        if (CurrentHeroModle != null) Object.DestroyImmediate(CurrentHeroModle);
        GGameMsgProcess.Instance.DeleteMsgNotify(261, new OnMsgProcess(OnReceiveHeroMsg));
        GGameMsgProcess.Instance.DeleteMsgNotify(160, new OnMsgProcess(OnReceiveItemMsg));
        GGameMsgProcess.Instance.DeleteMsgNotify(171, new OnMsgProcess(OnReceiveResourceInfo));
        currentTab = HeroInfo_TabType.Skill;
        base.OnDisable();
    }

    void Update()
    {
        // Counts the next/previous cooldown down by frame time and clamps it at zero; for example,
        // 1.0 reaches 0 about one second after a click.
        if (spaceTime != 0)
        {
            spaceTime -= Time.deltaTime;
            if (spaceTime < 0)
            {
                spaceTime = 0;
            }
        }
    }
    
    /// <summary>
    /// Stores the list and index so the next and previous buttons can walk the list, then shows the
    /// hero at that index; the index must be within the list.
    /// </summary>
    public void SetData(AlleFen.QHList<QH_Data_HeroBase> heroList, int index)
    {
        mCurrentHero = index;
        mHeroList = heroList;
        StartCoroutine(SetData(heroList[index]));
    }
    
    /// <summary>
    /// The coroutine has no yield before its final yield break, so its whole body runs inside the
    /// StartCoroutine call. It resets the scroll of the visible tab, marks the card and model for
    /// reload, clears each skill item's isInitialize, then looks up the record and redraws every
    /// panel. Each QhProfiler.Begin needs a matching End in this same order.
    /// </summary>
    public IEnumerator SetData(QH_Data_HeroBase data)
    {
        QhProfiler.Clear();
        QhProfiler.Begin("HeroInfo.SetData");
        QhProfiler.Begin("ResetAttrPosition");
        //个人属性的特别处理
        if (currentTab == HeroInfo_TabType.Yoke)
        {
            UIScrollView scroll = yokePanel.gameObject.GetComponent<UIScrollView>();
            scroll.verticalScrollBar.value = 0;
            scroll.UpdatePosition();
        }
        else if (currentTab == HeroInfo_TabType.Attr)
        {
            ResetAttrPosition();
        }
        QhProfiler.End();
        isNeedLoadCard = true;
        isNeedLoadModel = true;
        //进入的时候重置技能描述的显示
        if(mSkillList.Count != 0)
        {
            for(int i = 0 ;i  < mSkillList.Count;i++ )
            {
                mSkillList[i].isInitialize = false;
            }
        }
        // tableData is set first because the owned-hero lookup is keyed by its Id; the hero being
        // shown must be in mHasHeroList.
        tableData = data;
        sData = DataManager.Instance.data_HeroTeam.mHasHeroList[tableData.Id];
        // Cached before Refresh runs, so RefreshAttr has the dictionary from this hero's first
        // draw to compare against.
        oldAttrList = sData.GetHeroFinalAttr();
        spriteHeroType.spriteName = GameCommon.GetHeroTypeIcon(sData);
        spriteHeroCountry.spriteName = GameCommon.GetHeroCountryIcon(tableData.Nationality);
        spriteHeroHead.spriteName = tableData.HeadResource;

        QhProfiler.Begin("InitLieutenantUnLock");
        InitLieutenantUnLock();
        QhProfiler.End();
        QhProfiler.Begin("Refresh");
        Refresh();
        QhProfiler.End();
        QhProfiler.Begin("InitExpBar");
        InitExpBar();
        QhProfiler.End();
        QhProfiler.Begin("CheckTabPoint");
        CheckTabPoint();
        QhProfiler.End();
        QhProfiler.Begin("RefreshSkillUpGradeCost");
        RefreshSkillUpGradeCost();
        QhProfiler.End();
        QhProfiler.End();
        QhProfiler.Print();
        yield break;
    }
    
    /// <summary>
    /// Config row 105 holds comma-separated unlock levels, one for each lieutenant slot in order,
    /// and a slot unlocks once the hero's level reaches its entry. With entries 1,10,20 and a hero
    /// at level 15, slots 0 and 1 unlock and slot 2 shows the level 20 text. The config must hold
    /// at least as many entries as there are slots, because each slot parses its own entry.
    /// </summary>
    private void InitLieutenantUnLock()
    {
        string[] temp = TableManager.Instance.TableItemBagConfig.GetElement(105).Config.Split(',');
        for (int i = 0; i < lieutenantList.Length; i++)
        {
            int level = int.Parse(temp[i]);
            QHUI_HeroLieutenantItem script = lieutenantList[i].GetComponent<QHUI_HeroLieutenantItem>();
            script.isUnLock = sData.level >= level;
            script.labelLock.text = string.Format(LanguageManager.GetValue("Hero.Helper_UnlockLv"), level);
            if (script.isUnLock)
            {
                script.labelLock.gameObject.SetActive(false);
            }
            else
            {
                script.labelLock.gameObject.SetActive(true);
            }     
        }
    }

    private void InitExpBar()
    {
        // needExp plus the current exp equals the table's Exp for this level, so the bar shows exp
        // divided by that threshold; 300 exp out of 1200 gives 0.25.
        int needExp = TableManager.Instance.TableHeroExp.GetElement(sData.level).Exp - sData.exp;
        expScrollBar.value = (float)sData.exp / (float)(sData.exp + needExp);
    }

    /// <summary>
    /// Sets the fixed localized texts once, from the first-start block in OnStart.
    /// </summary>
    public void InitLabel()
    {
		labelOneKeyDrop.text = LanguageManager.GetValue("Common.Button_OnceUnload");
		labelOneKeyEquip.text = LanguageManager.GetValue("Common.Button_OnceEuqip");
        labelBiographies.text = LanguageManager.GetValue("Hero.HeroAttribute_Story_Text");
        labelTrait.text = LanguageManager.GetValue("Hero.HeroAttribute_Characteristic_Text");
        labelLevelUp.text = LanguageManager.GetValue("Hero.HeroDetail_Button_Upgrade");
        // The last two equipment slots use a different empty-slot text from the rest; with eight
        // slots, 0 to 5 get the equipment text and 6 and 7 the other one. labelNoEquip must be at
        // least as long as labelCanEquip.
        for (int i = 0; i < labelCanEquip.Length - 2; i++)
        {
            labelCanEquip[i].text = LanguageManager.GetValue("Hero.HeroCard_Equip");
            labelNoEquip[i].text = LanguageManager.GetValue("Hero.HeroCard_NoEquip");
        }
        for (int i = labelCanEquip.Length - 2; i < labelCanEquip.Length; i++)
        {
            labelCanEquip[i].text = LanguageManager.GetValue("Hero.HeroCard_Equip");
            labelNoEquip[i].text = LanguageManager.GetValue("Hero.HeroCard_NoAntique");
        }

        labelUpGrade.text = LanguageManager.GetValue("Hero.Button_ClassLevelUp");
        labelClassMax.text = LanguageManager.GetValue("");
        labelLevelMax.text = LanguageManager.GetValue("");
        //技能
        labelGetNewSkill.text = LanguageManager.GetValue("Hero.Skill_UnlockTitle");
        for (int i = 0; i < labelSkillExp.Length; i++)
        {
            labelSkillExp[i].text = LanguageManager.GetValue("Hero.SkillExp");
        }
        labelClearSkillExpTime.text = LanguageManager.GetValue("Hero.Skill_ProficiencyClear");
        //属性
        labelAttrTitle.text = LanguageManager.GetValue("Hero.Attr_Label");

        labelLieutenantTitle.text = LanguageManager.GetValue("Hero.Helper_AbilityAddition");

    }

    /// <summary>
    /// Redraws skills, attributes, yokes and lieutenants for the current record, rebuilds the card
    /// only while the card tab is open and the model only once per SetData, and finishes with
    /// RefreshBaseInfo, which also redraws the equipment and the class-up cost.
    /// </summary>
    public override void Refresh()
    {
        QhProfiler.Begin("RefreshAttr");
        RefreshSkillInfo();
        RefreshAttr();
        QhProfiler.End();
        QhProfiler.Begin("RefreshYoke");
        RefreshYoke();
        QhProfiler.End();
        QhProfiler.Begin("RefreshLieutenant");
        RefreshLieutenant();
        QhProfiler.End();
        QhProfiler.Begin("RefreshCard");
        if(currentTab == HeroInfo_TabType.Charactor)
        {
            RefreshCard();
        }
        QhProfiler.End();
        QhProfiler.Begin("GenerateHeroModel");
        if (isNeedLoadModel)
        {
            GenerateHeroModel();
            isNeedLoadModel = false;
        }
        QhProfiler.End();
        QhProfiler.Begin("RefreshBaseInfo");
        RefreshBaseInfo();
        QhProfiler.End();
    }
    
    private void RefreshSkillUpGradeCost()
    {
        // The count of the skill upgrade item is shown as it is, and gets a red color prefix when
        // the player holds none.
        if(DataManager.Instance.data_itemBag.GetNormalItemNum(tableData.SkillConsumeItemId)>= 1)
        {
            labelSkillCostValue.text = DataManager.Instance.data_itemBag.GetNormalItemNum(tableData.SkillConsumeItemId).ToString();
        }
        else
        {
            labelSkillCostValue.text = Common.ColorToUITextString(Color.red) + DataManager.Instance.data_itemBag.GetNormalItemNum(tableData.SkillConsumeItemId).ToString();
        }
    }
    /// <summary>
    /// Redraws after a change to this hero's equipment and has the toaster show the attribute
    /// changes reported by GetHeroAttrBecome; the model is not rebuilt because isNeedLoadModel is
    /// already false.
    /// </summary>
    private void UpdateCurrentHero()
    {
        Refresh();
        QHUI_ToasterManager script = mToaster.GetComponent<QHUI_ToasterManager>();
        script.AddAttrToster(sData.GetHeroAttrBecome());
    }
    
    /// <summary>
    /// Replaces the displayed model with the one named by the table row, adds a Spine animation
    /// controller and starts it idling, parents the model under HeroContianer with the table's
    /// scale, and reloads the class and yoke effects for it.
    /// </summary>
    public void GenerateHeroModel()
    {
        QhProfiler.Begin("UnloadUnUsedAssets");
        if(CurrentHeroModle != null)
        {
            Object.DestroyImmediate(CurrentHeroModle);
        }

        if (tableData == null)
        {
            LogManager.Instance.LogError("QHUI_HeroInfo tableData is null!");
            return;
        }
        QhProfiler.End();
        QhProfiler.Begin("InstantiateObjectFromResource");
        // When the resource cannot be loaded, the old model is already destroyed, so the window is
        // left with no model.
        GameObject model = ResourceManager.Instance.InstantiateObjectFromResource(tableData.ModelResource, typeof(UnityEngine.GameObject)) as GameObject;
        if (model == null)
        {
            LogManager.Instance.LogError("HeroModel is null. ResourceName = ({0})", tableData.ModelResource);
            return;
        }
        // The model is put on the layer named HeroSkill.
        model.layer = LayerMask.NameToLayer("HeroSkill");
        CurrentHeroModle = model;
        QhProfiler.End();//InstantiateObjectFromResource
        QhProfiler.Begin("AddComponent");
        // The controller is added at runtime and given the model's SkeletonAnimation before
        // Initialize, and Idle1 is only called after Initialize.
        modelAnimationController = CurrentHeroModle.AddComponent<BattleAnimationControllerSpine>();
        modelAnimationController.mAnimation = CurrentHeroModle.GetComponent<SkeletonAnimation>();
        modelAnimationController.Initialize();
        //播放动作
        modelAnimationController.Idle1();

        Common.AddChildToGameObject(HeroContianer, model);
        model.transform.localScale = tableData.ModelScale.ToVector3();
        QhProfiler.End();
        QhProfiler.Begin("LoadClassEffect");
        LoadClassEffect(sData.classLevel);
        QhProfiler.End();
        QhProfiler.Begin("LoadYokeEffect");
        LoadYokeEffect(sData.yokeActivatedCount);
        QhProfiler.End();
    }

    private GameObject classLevelEffect;
    private GameObject yokeEffect;
    /// <summary>
    /// Replaces the class-level effect under HeroContianer. An empty path from GetQualityEffect or
    /// a missing prefab leaves no effect, and the loaded resource name is the path plus the "-i"
    /// suffix. Object.Destroy takes effect at the end of the frame, so the old and new effects can
    /// both exist until then.
    /// </summary>
    protected void LoadClassEffect(int calssLevel)
    {
        if(classLevelEffect)
        {
            Object.Destroy(classLevelEffect);
        }
        string path=GameCommon.GetQualityEffect(calssLevel);
        if(string.IsNullOrEmpty(path))
        {
            return;
        }
        GameObject effect_prefab = ResourceManager.Instance.GetManualResource(path+"-i", typeof(GameObject)) as GameObject;
        if(!effect_prefab)
        {
            return;
        }
        this.classLevelEffect = Object.Instantiate(effect_prefab) as GameObject;
        Common.AddChildToGameObject(HeroContianer, classLevelEffect);
    }

    /// <summary>
    /// Same replace-and-load pattern as LoadClassEffect, with the path chosen from the number of
    /// activated yokes.
    /// </summary>
    protected void LoadYokeEffect(int yokeCount)
    {
        if (yokeEffect)
        {
            Object.Destroy(yokeEffect);
        }
        string path = GameCommon.GetYokeEffect(yokeCount);
        if (string.IsNullOrEmpty(path))
        {
            return;
        }
        GameObject effect_prefab = ResourceManager.Instance.GetManualResource(path + "-i", typeof(GameObject)) as GameObject;
        if (!effect_prefab)
        {
            return;
        }
        this.yokeEffect = Object.Instantiate(effect_prefab) as GameObject;
        Common.AddChildToGameObject(HeroContianer, yokeEffect);
    }

    /// <summary>
    /// The first pass finds, for each equip type, the best quality among spare items, meaning those
    /// with an equip type, not worn by any hero and whose mItemType is not 9. The second pass walks
    /// the slots, where slot i holds equip type i+1. A filled slot gets a red point when a spare of
    /// its type has higher quality; for example, an equipped quality 3 against a best spare of 4.
    /// An empty slot shows the can-equip label when the bag has any item of that type, and the
    /// no-equip label otherwise.
    /// </summary>
    private void RefreshEquip()
    {
        SpecialItem item;
        AlleFen.QHDictionary<int, SpecialItem> list = DataManager.Instance.data_itemBag.specialItemList;
        AlleFen.QHDictionary<int, int>  canEquiplist = new AlleFen.QHDictionary<int, int>();
        for (int i = 0; i < list.Count; i++)
        {
            SpecialItem ci = list[list.keyList[i]];
            if (ci.equipType == -1) continue;
            if (ci.GetEquipHeroId() != -1) continue;
            if (ci.mItemType == 9) continue;

            if (canEquiplist.ContainsKey(ci.equipType))
            {
                // Strictly greater, so when two spares tie on quality, the one found first is
                // kept.
                if (ci.Quality > canEquiplist[ci.equipType])
                {
                    canEquiplist[ci.equipType] = ci.Quality;
                }
            }
            else
            {
                canEquiplist.Add(ci.equipType, ci.Quality);
            }
        }

        bool isHaveCanChange = false;
        for (int i = 0; i < equipList.Length; i++)
        {
            // The hero's equipment is keyed by equip type, which is the slot index plus one.
            if (sData.equipList.ContainsKey(i+1))
            {
                item = DataManager.Instance.data_itemBag.GetSpecialItem(sData.equipList[i+1]);

                if (canEquiplist.ContainsKey(i + 1) && canEquiplist[i + 1] > item.Quality)
                {
                    equipList[i].GetComponent<QHUI_Item>().SetPoint(true);
                    isHaveCanChange = true;
                }
                else
                {
                    equipList[i].GetComponent<QHUI_Item>().SetPoint(false);
                }
                equipList[i].GetComponent<QHUI_Item>().SetData(item, ItemUI_Type.Type_NoState,item.GetEquipHeroId());
                labelCanEquip[i].transform.parent.gameObject.SetActive(false);
                labelNoEquip[i].gameObject.SetActive(false);
                equipList[i].gameObject.SetActive(true);
            }
            else
            {
                equipList[i].GetComponent<QHUI_Item>().SetPoint(false);
                equipList[i].GetComponent<QHUI_Item>().SetData(null,ItemUI_Type.Type_NoState);
                // This check asks the bag for any item of the type, without the filters used in
                // the first pass.
                if (DataManager.Instance.data_itemBag.isHaveTheTypeOfEquip(i + 1))
                {
                    isHaveCanChange = true;
                    labelCanEquip[i].transform.parent.gameObject.SetActive(true);
                    labelNoEquip[i].gameObject.SetActive(false);
                }
                else
                {
                    labelCanEquip[i].transform.parent.gameObject.SetActive(false);
                    labelNoEquip[i].gameObject.SetActive(true);
                }
                equipList[i].gameObject.SetActive(false);
            }
        }
    }

    /// <summary>
    /// Redraws the header: equipment, quality frame, name, level, exp text, fight power and class
    /// level, and it updates isExploitEnouph and the class-up cost.
    /// </summary>
    private void RefreshBaseInfo()
    {
        //基本情况
        RefreshEquip();
        spriteHeroQuality.spriteName = GameCommon.GetHeroForm(sData.classLevel);
        labelCardName.text = LanguageManager.GetValue(tableData.NameKey);
        labelLevel.text = LanguageManager.GetValue("Hero.HeroDetail_lv_Text") + ":" + Common.ColorToUITextString(new Color32(255, 255, 204, 255)) + sData.level;
        // needExp is what remains to this level's threshold, and it is compared with the player's
        // amount of resource 4. With a threshold of 1200 and 300 exp, 900 is needed, so holding
        // 800 sets the flag to false and the level-up button refuses.
        int needExp = TableManager.Instance.TableHeroExp.GetElement(sData.level).Exp - sData.exp;
        labelExp.text = sData.exp + "/" + TableManager.Instance.TableHeroExp.GetElement(sData.level).Exp;

        long count = DataManager.Instance.data_playerResource.GetResourceNum(4);
        if (needExp > count)
        {
            isExploitEnouph = false;
        }
        else
        {
            isExploitEnouph = true;
        }
        // A tween plays only when the value changed and an earlier value exists. These fields
        // carry over between heroes, so switching to a hero with different fight power also plays
        // it, while the first draw after the window opens does not.
        if (sData.fightPower != currentHeroFightPower && currentHeroFightPower != 0)
        {
            PlayFightPowerEffect();
        }

        if (sData.classLevel != currentHeroClassLevel && currentHeroClassLevel != 0)
        {
            PlayClassLevelEffect();
        }

        // Stored only after both comparisons so that the next redraw can detect a change.
        currentHeroFightPower = sData.fightPower;
        currentHeroClassLevel = sData.classLevel;
        labelFightPower.text = LanguageManager.GetValue("Hero.HeroDetail_Strength_Text") + ":" + Common.ColorToUITextString(new Color32(255, 255, 204, 255)) + sData.fightPower;
        labelClassLevel.text = string.Format(LanguageManager.GetValue("Common.Item_OrderGoods"), sData.classLevel);
        RefreshUpGradeCost();
    }

    /// <summary>
    /// Class levels start at 1, and RisesClassConsume[classLevel - 1] is the cost of the next
    /// class. When there is no entry, the bar is full and shows MAX. With 5 entries, class 6 is at
    /// max, and class 3 uses entry 2: field1 is the item id and field2 the count needed, so holding
    /// 7 of 10 shows "7/10", sets the bar to 0.7 and hides the button effect.
    /// </summary>
    private void RefreshUpGradeCost()
    {
        if (sData.classLevel - 1 >= tableData.RisesClassConsume.Count)
        {
            upGradeBar.gameObject.SetActive(true);
            labelClassMax.gameObject.SetActive(false);
            labelUpGrade.transform.parent.gameObject.SetActive(false);
            upGradeBar.value = 1f;
            labelUpGradeItemNum.text = "MAX";
        }
        else
        {
            upGradeBar.gameObject.SetActive(true);
            labelClassMax.gameObject.SetActive(false);
            labelUpGrade.transform.parent.gameObject.SetActive(true);
            Int2 cost = tableData.RisesClassConsume[sData.classLevel - 1];
            int needNum = cost.field2;
            int haveNum = DataManager.Instance.data_itemBag.GetNormalItemNum(cost.field1);
            labelUpGradeItemNum.text = haveNum + "/" + needNum;
            upGradeBar.value = (float)haveNum / (float)needNum;
            if (needNum <= haveNum)
            {
                buttonRiseStarEffect.SetActive(true);
            }
            else
            {
                buttonRiseStarEffect.SetActive(false);
            }
        }
    }

    /// <summary>
    /// Expects the list as [item id, count needed, count held], which is how OnClickUpGrade builds
    /// it.
    /// </summary>
    private void OpenOutPutGuide(AlleFen.QHList<int> arg)
    {
        GameCommon.PushOutPutGuide(arg[0], arg[1], arg[2]);
    }

    /// <summary>
    /// The card art loads once per hero, while the frame sprite is reset from the class level on
    /// every call, so it follows a class-up.
    /// </summary>
    private void RefreshCard()
    {
        //只有需要的时候才加载模型
        if (isNeedLoadCard) {
            RefreshCardOther();
            isNeedLoadCard = false;
        }

        int level = sData.classLevel;
        buttonCard.normalSprite = GameCommon.GetHeroCardForm(level);
        buttonCard.gameObject.GetComponent<UISprite>().spriteName = GameCommon.GetHeroCardForm(level);
    }

    /// <summary>
    /// The atlas is loaded only when the card path differs from the sprite object's name, and the
    /// object is then renamed to that path. The name therefore records which atlas is loaded, and
    /// OnDisable uses it to release the texture. When a load fails, the earlier atlas and name stay
    /// and the sprite name is not changed.
    /// </summary>
    public void RefreshCardOther()
    {
        if (spriteCard.gameObject.name != tableData.CardPath)
        {
            GameObject cardPrefab = ResourceManager.Instance.GetManualResource(tableData.CardPath, typeof(GameObject)) as GameObject;
            if (cardPrefab == null)
            {
                LogManager.Instance.LogError("CardResourceError Name = ({0})", tableData.CardPath);
                return;
            }
            spriteCard.atlas = cardPrefab.GetComponent<UIAtlas>();
            spriteCard.gameObject.name = tableData.CardPath;
        }
        spriteCard.spriteName = tableData.CardName;
    }

    private void RefreshSkillInfo()
    {
        // The skill item pool is built from skillList on the first call and reused afterwards.
        if (mSkillList.Count == 0)
        {
            for (int i = 0; i < skillList.Length; i++)
            {
                mSkillList.Add(skillList[i].GetComponent<QHUI_HeroSkillItem>());
            }
        }

        QHUI_HeroSkillItem script = null;
        // Table skill i is bound to item i, up to the shorter of the two lists; items beyond the
        // hero's skill count keep whatever they showed before.
        for (int i = 0; i < tableData.SkillList.Count; i++)
        {
            if (i >= mSkillList.Count)
            {
                break;
            }
            script = mSkillList[i];
            script.SetData(sData, tableData.SkillList[i], i);
        }
    }

    /// <summary>
    /// Slot i holds the lieutenant whose id is i plus firstLieutenantNumber in
    /// sData.lieutenantList. Each filled slot is bound to its item, its profession is recorded, and
    /// its bonus is added to the two text columns. The red points are then set from the spare
    /// lieutenants that are available.
    /// </summary>
    private void RefreshLieutenant()
    {
        labelLieutenantAttr.text = string.Empty;
        labelLieutenantAttrValue.text = string.Empty;
        AlleFen.QHList<int> currentLieutenant = new AlleFen.QHList<int>();
        for (int i = 0; i < lieutenantList.Length; i++)
        {
            int id = i + GameCommon.firstLieutenantNumber;
            QHUI_HeroLieutenantItem script = lieutenantList[i].GetComponent<QHUI_HeroLieutenantItem>();
            if (sData.lieutenantList.ContainsKey(id))
            {
                SpecialItem item = DataManager.Instance.data_itemBag.GetSpecialItem(sData.lieutenantList[id]);
                script.SetData(item);
                QH_Data_ItemTemplate_Lieutenant sItem = item.mTableData as QH_Data_ItemTemplate_Lieutenant;
                currentLieutenant.Add(sItem.Profession);
                if (item != null)
                {
                    // GetAttrString is read as name:value; "X:120" adds "X:" to the name column
                    // and "+120" to the value column, one line in each.
                    string[] temp = script.GetAttrString().Split(':');
                    labelLieutenantAttr.text += temp[0] + ":\n";
                    labelLieutenantAttrValue.text += "+" + temp[1] + "\n";
                }
            }
            else
            {
                script.SetData(null);
            }
        }

        // Looks for any spare lieutenant, meaning one outside the bag list, of lieutenant type and
        // not worn by any hero, whose profession differs from every profession worn by this hero.
        bool isHaveLieutenant = false;
        AlleFen.QHDictionary<int, SpecialItem> itemList = DataManager.Instance.data_itemBag.specialItemNotInBagList;
        for (int i = 0; i < itemList.Count; i++)
        {
            SpecialItem item = itemList[itemList.keyList[i]];
            if (item.mTableType != ITEM_TABLE_TYPE.Lieutenant) continue;
            if (item.GetEquipHeroId() != -1) continue;
            QH_Data_ItemTemplate_Lieutenant sItem = item.mTableData as QH_Data_ItemTemplate_Lieutenant;
            if (currentLieutenant.Contains(sItem.Profession))
            {
                continue;
            }
            isHaveLieutenant = true;
            break;
        }

        // A slot's red point shows only when such a spare exists, the slot is unlocked and the
        // slot is empty.
        for (int i = 0; i < lieutenantList.Length; i++)
        {
            QHUI_HeroLieutenantItem script = lieutenantList[i].GetComponent<QHUI_HeroLieutenantItem>();
            if (!isHaveLieutenant)
            {
                lieutenantPoint[i].SetActive(false);
            }
            else if (!script.isUnLock)
            {
                lieutenantPoint[i].SetActive(false);
            }
            else if (script.mItem != null)
            {
                lieutenantPoint[i].SetActive(false);
            }
            else
            {
                lieutenantPoint[i].SetActive(true);
            }
        }
    }

    /// <summary>
    /// For each yoke id in the table row, rows missing from the yoke table are skipped. The state
    /// comes from sData.yokeList and is 0 when absent; 0 picks one indicator sprite and any other
    /// value the other. Items are laid out from (0,270,0), and each next position comes from the
    /// previous item's GetNextPos. Sprites are indexed by table position while pooled items are
    /// counted by useCount, so a skipped row leaves a sprite gap but no item gap. yokeSpriteList
    /// must be at least as long as YokeIds.
    /// </summary>
    private void RefreshYoke()
    {
        int useCount = 0;
        Vector3 startPos = new Vector3(0, 270, 0);
        Vector3 position = startPos;
        for (int i = 0; i < tableData.YokeIds.Count; i++)
        {
            QH_Data_HeroYokeEffect data = TableManager.Instance.TableHeroYokeEffect.GetElement(tableData.YokeIds[i]);
            if (data == null)
            {
                continue;
            }
            int state;
            if (sData.yokeList.ContainsKey(data.Id))
            {
                state = sData.yokeList[data.Id];
            }
            else
            {
                state = 0;
            }
            if (state == 0)
            {
                yokeSpriteList[i].spriteName = "com_WJ_BT_11";
            }
            else
            {
                yokeSpriteList[i].spriteName = "com_WJ_BT_10";
            }

            QHUI_YokeItem script = GetYokeScript(useCount);
            useCount++;
            script.SetData(data, state, i);
            script.transform.localPosition = position;
            position = script.GetNextPos();
            yokeSpriteList[i].gameObject.SetActive(true);
        }

        // Indicator sprites past the hero's yoke count are hidden, and so are pooled items left
        // over from a hero with more yokes.
        for (int i = tableData.YokeIds.Count; i < yokeSpriteList.Length; i++)
        {
            yokeSpriteList[i].gameObject.SetActive(false);
        }
        for (int i = useCount; i < mYokeList.Count; i++)
        {
            mYokeList[i].gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Returns the pooled item at the index and activates it, or clones copyYoke under yokePanel
    /// and adds it to the pool; callers ask for indexes in order, so index equals the pool size
    /// when a clone is needed.
    /// </summary>
    private QHUI_YokeItem GetYokeScript(int index)
    {
        QHUI_YokeItem script = null;
        if (index < mYokeList.Count)
        {
            script = mYokeList[index];
            script.gameObject.SetActive(true);
            return script;
        }
        else
        {
            GameObject yokeItem = UnityEngine.Object.Instantiate(copyYoke) as GameObject;
            script = yokeItem.GetComponent<QHUI_YokeItem>();
            mYokeList.Add(script);
            Common.AddChildToGameObject(yokePanel, yokeItem);
        }
        return script;
    }

    /// <summary>
    /// Fills the story and trait texts and builds the attribute list as two labels, names and
    /// values, kept in step line by line, followed by the magic equipment bonuses.
    /// </summary>
    private void RefreshAttr()
    {
        labelBiographiesDesc.text = LanguageManager.GetValue(tableData.DescriptionKey);
        labelTraitDesc.text = LanguageManager.GetValue(tableData.Trait);
        labelAttrName.text = string.Empty;
        labelAttrValue.text = string.Empty;
        labelAttrValue.color = Color.white;
        var finalAttr = sData.GetHeroFinalAttr();
        AlleFen.QHList<HERO_ATTR> attrList = new AlleFen.QHList<HERO_ATTR>(finalAttr.Keys);
        // Sorted by the table's SortNum. An attribute without a table row sorts first.
        attrList.Sort(SortAttr);

        for (int i = 0; i < attrList.Count; i++)
        {
            HERO_ATTR id = attrList[i];
            // Attribute ids above 1000 are left out of the list.
            if ((int)id > 1000)
            {
                continue;
            }
            
            float value = finalAttr[id];
            
            // Only positive values get a line; values are floored, so 12.7 shows as 12.
            if (value > 0)
            {
                labelAttrName.text += GameCommon.GetAttrName((int)id) + ":\n";
                // The three growth attributes show their companion bonus, in a second NGUI color
                // tag, after the value when that bonus is positive. A growth of 12.7 with a bonus
                // of 1.5 shows 12 followed by +(1.5); the bonus is printed unrounded.
                if (id == HERO_ATTR.MIGHTGROWTH)
                {
                    float plus = 0.0f;
                    if (finalAttr.ContainsKey(HERO_ATTR.MIGHTGROWTHPLUS))
                    {
                        plus = finalAttr[HERO_ATTR.MIGHTGROWTHPLUS];
                    }
                    string s = "    [f0bb04]+(" + plus + ")[-]\n";
                    labelAttrValue.text += "[94cd12]" + Mathf.FloorToInt(value).ToString() + "[-]" + (plus > 0.0f ? s : "\n");
                }
                else if (id == HERO_ATTR.LEADERSHIPGROWTH)
                {
                    float plus = 0.0f;
                    if (finalAttr.ContainsKey(HERO_ATTR.LEADERSHIPGROWTHPLUS))
                    {
                        plus = finalAttr[HERO_ATTR.LEADERSHIPGROWTHPLUS];
                    }
                    string s = "    [f0bb04]+(" + plus + ")[-]\n";
                    labelAttrValue.text += "[94cd12]" + Mathf.FloorToInt(value).ToString() + "[-]" + (plus > 0.0f ? s : "\n");
                }
                else if (id == HERO_ATTR.WISDOMGROWTH)
                {
                    float plus = 0.0f;
                    if (finalAttr.ContainsKey(HERO_ATTR.WISDOMGROWTHPLUS))
                    {
                        plus = finalAttr[HERO_ATTR.WISDOMGROWTHPLUS];
                    }
                    string s = "    [f0bb04]+(" + plus + ")[-]\n";
                    labelAttrValue.text += "[94cd12]" + Mathf.FloorToInt(value).ToString() + "[-]" + (plus > 0.0f ? s : "\n");
                }
                else
                {
                    labelAttrValue.text += "[94cd12]" + Mathf.FloorToInt(value).ToString() + "[-]\n";
                }
            }
        }

        labelMagicName.text = string.Empty;
        labelMagicValue.text = string.Empty;
        SData_Magic magic = DataManager.Instance.data_Magic;
        if (magic.MagicAttrList().Count > 0)
        {
            for (int i = 0; i < magic.MagicAttrList().Count; i++)
            {
                // Only the first pair of each magic entry is shown, with field1 as the attribute
                // id and field2 as the value; with no entries, the name label shows the
                // not-activated text instead.
                int id = magic.MagicAttrList()[i][0].field1;
                int value = magic.MagicAttrList()[i][0].field2;
                labelMagicName.text += GameCommon.GetAttrName(id) + ":\n";
                labelMagicValue.text += "+" + value + "\n";
            }
        }
        else
        {
            labelMagicName.text = LanguageManager.GetValue("MagicalEquipment.Hero_NoActivate");
        }

        

        //旧属性缓存处理
        if ((object)finalAttr != (object)oldAttrList && oldAttrList != null)
        {
            // The check compares object references, not contents, so the tween plays whenever
            // GetHeroFinalAttr returned a different dictionary object from the one cached in
            // SetData.
            PlayLabelTween(labelAttrValue.gameObject);
        }
    }

    public void PlayLabelTween(GameObject go)
    {
        // The factor is reset to 0 so the scale tween restarts from its start even if it had
        // already finished; the other highlight tweens in this class use the same pattern.
        TweenScale tween = go.GetComponent<TweenScale>();
        tween.tweenFactor = 0;
        tween.Play(true);
    }

    /// <summary>
    /// Comparison for List.Sort by table SortNum. Rows missing from the table sort before rows
    /// that are present.
    /// </summary>
    public int SortAttr(HERO_ATTR a, HERO_ATTR b)
    {
        QH_Data_HeroAttrType sa = TableManager.Instance.TableHeroAttrType.GetElement((int)a);
        QH_Data_HeroAttrType sb = TableManager.Instance.TableHeroAttrType.GetElement((int)b);
        if (sa != null && sb != null)
        {
            // A SortNum of 3 against 7 returns -4, which puts the first attribute before the
            // second.
            return sa.SortNum - sb.SortNum;
        }
        if (sa == null && sb == null) return 0;
        return sa == null ? -1 : 1;
    }

    public void ResetAttrPosition()
    {
        // Moves the attribute list's scroll bar to 0 and has the scroll view apply that position
        // right away.
        attrScroll.verticalScrollBar.value = 0;
        attrScroll.UpdatePosition();
    }

    private void SetGetNewSkillInfo(int id)
    {
        // Skill ids that are not in the skill table leave the new-skill popup as it was; the icon
        // frame follows the hero's class level.
        QH_Data_SkillBase data = TableManager.Instance.CheckTableSkillBase.GetElement(id);
        if (data == null) return;
        labelNewSkillName.text = LanguageManager.GetValue(data.NameKey);
        spriteNewSkillIcon.spriteName = data.SkillIcon;
        SData_Hero hero = sData;
        spriteNewSkillForm.spriteName = GameCommon.GetHeroSkillForm(hero.classLevel);
    }

    private void RefreshTab()
    {
        // Every container is hidden except the equipment one, and then the current tab's container
        // is shown. The elixir tab is the only one that also shows the attribute container and
        // hides the equipment.
        equipContainer.SetActive(true);
        heroAttrContainer.SetActive(false);
        heroSkillContainer.SetActive(false);
        heroCardContainer.SetActive(false);
        yokeContainer.SetActive(false);
        lieutenantContainer.SetActive(false);
        elixirContainer.SetActive(false);
        if (currentTab == HeroInfo_TabType.Yoke)
        {
            yokeContainer.SetActive(true);
        }
        else if (currentTab == HeroInfo_TabType.Attr)
        {
            heroAttrContainer.SetActive(true);
        }
        else if (currentTab == HeroInfo_TabType.Skill)
        {
            heroSkillContainer.SetActive(true);
        }
        else if (currentTab == HeroInfo_TabType.Charactor)
        {
            heroCardContainer.SetActive(true);
        }
        else if (currentTab == HeroInfo_TabType.Lieutenant)
        {
            lieutenantContainer.SetActive(true);
        }
        else if(currentTab == HeroInfo_TabType.Elixir)
        {
            heroAttrContainer.SetActive(true);
            elixirContainer.SetActive(true);
            equipContainer.SetActive(false);
            // The first elixir visit builds the grid; later visits rename and refresh the existing
            // entries.
            if (elixirItemList.Count > 0)
                UpdateElixirContainer();
            else
                RefreshElixirContainer();
        }
    }

    private void RefreshElixirContainer()
    {
        // Object.Destroy takes effect at the end of the frame, so childCount does not shrink while
        // this loop runs.
        for (int i = 0; i < elixirGrid.transform.childCount; i++)
        {
            GameObject target = elixirGrid.transform.GetChild(i).gameObject;
            GameObject.Destroy(target);
        }
        
        elixirItemList.Clear();

        for(int i = 0;i < elixirItemId.Count;i++)
        {
            int itemNum = DataManager.Instance.data_itemBag.GetNormalItemNum(elixirItemId[i]);
            GameObject item = UnityEngine.Object.Instantiate(elixirItemObject) as GameObject;
            item.transform.parent = elixirGrid.transform;
            item.transform.localScale = Vector3.one;
            QHUI_ElixirItem elixirItem = item.GetComponent<QHUI_ElixirItem>();
            ItemBase itemBase = new ItemBase(elixirItemId[i]);
            // An owned elixir is named by its list index padded to four digits, so index 2 becomes
            // "0002"; an unowned one is named by its item id.
            if (itemNum > 0)
            {
                item.name = string.Format("{0:d4}", i);
            }
            else
            {
                item.name = elixirItemId[i].ToString();
            }
            elixirItem.SetData(itemBase);
            elixirItemList.Add(elixirItemId[i], elixirItem);
        }

        // With alphabetic sorting, names like "0002" sort before the item-id names, since the
        // listed ids begin with 1. Owned elixirs therefore come first in list order, and the
        // unowned ones follow in id order.
        elixirGrid.repositionNow = true;
        if(elixirGrid.sorting != UIGrid.Sorting.Alphabetic)
        elixirGrid.sorting = UIGrid.Sorting.Alphabetic;
        elixirGrid.Reposition();
        elixirGrid.transform.parent.GetComponent<UIScrollView>().UpdatePosition();
    }

    /// <summary>
    /// 有数量的药剂全部排序
    /// 没数量的排序到后面去
    /// </summary>
    private void UpdateElixirContainer()
    {
        // Falls back to a full build when no entries exist yet.
        if(elixirItemList.Count == 0)
        {
            RefreshElixirContainer();
            return;
        }
        for (int i = 0; i < elixirItemId.Count; i++)
        {
            int itemNum = DataManager.Instance.data_itemBag.GetNormalItemNum(elixirItemId[i]);
            // An unowned elixir gets its id back as its name, which moves it behind the owned ones
            // at the next alphabetical reposition.
            if (itemNum == 0)
            {
                if (elixirItemList.ContainsKey(elixirItemId[i]))
                {
                    elixirItemList[elixirItemId[i]].gameObject.name = elixirItemId[i].ToString();
                    elixirItemList[elixirItemId[i]].Refresh();
                }
            }
            else
            {
                // An owned elixir takes its index name, which moves it to the front in list order.
                elixirItemList[elixirItemId[i]].gameObject.name = string.Format("{0:d4}", i);
                if(elixirItemList.ContainsKey(elixirItemId[i]))
                {
                    elixirItemList[elixirItemId[i]].Refresh();
                }
                else
                {
                    GameObject item = UnityEngine.Object.Instantiate(elixirItemObject) as GameObject;
                    item.transform.parent = elixirGrid.transform;
                    item.transform.localScale = Vector3.one;
                    QHUI_ElixirItem elixirItem = item.GetComponent<QHUI_ElixirItem>();
                    ItemBase itemBase = new ItemBase(elixirItemId[i]);
                    elixirItem.SetData(itemBase);
                    elixirItemList.Add(elixirItemId[i], elixirItem);
                    elixirGrid.transform.parent.GetComponent<UIScrollView>().UpdatePosition();
                    elixirGrid.Reposition();
                }
            }
        }
        // The final reposition and scroll update apply the new names to the order in the grid.
        elixirGrid.repositionNow = true;
        if (elixirGrid.sorting != UIGrid.Sorting.Alphabetic)
            elixirGrid.sorting = UIGrid.Sorting.Alphabetic;
        elixirGrid.Reposition();
        elixirGrid.transform.parent.GetComponent<UIScrollView>().UpdatePosition();
    }

    public void ElixirReposition()
    {
        elixirGrid.transform.parent.GetComponent<UIScrollView>().UpdatePosition();
        elixirGrid.Reposition();
    }

    //相关事件响应
    #region 一些点击事件的响应

	public void OnClickLieutenant( int arg )
	{
        // Out-of-range indexes and locked slots are ignored. An empty slot opens the lieutenant
        // list for this hero and slot, and a filled slot opens the info window with the item it
        // holds.
        if (arg >= lieutenantList.Length) return;
		QHUI_HeroLieutenantItem script = lieutenantList [arg].GetComponent<QHUI_HeroLieutenantItem>();
        if (!script.isUnLock) return;
        if (script.mItem == null)
        {
            if (UIManager.Instance.OpenUIWindow(UITYPE.LIEUTENANTLIST, SHOW_EFFECT.NONE))
            {
                QHUI_LieutenantList window = UIManager.Instance.GetWindowScript<QHUI_LieutenantList>(UITYPE.LIEUTENANTLIST);
                window.SetData(sData, arg);
            }
        }
        else
        {
            if (UIManager.Instance.OpenUIWindow(UITYPE.LIEUTENANT, SHOW_EFFECT.NONE))
            {
                QHUI_LieutenantInfo window = UIManager.Instance.GetWindowScript<QHUI_LieutenantInfo>(UITYPE.LIEUTENANT);
                if (window != null)
                {
                    window.SetData(sData, script.mItem, arg);
                }
            }
        }
    }

    private void OnClickClose()
    {
        UIManager.Instance.CloseUIWindow(UITYPE.HEROINFO);
    }

    private void OnClickNext()
    {
        // Clicks are ignored for one second after a switch; Update counts the cooldown down.
        if (spaceTime > 0)
        {
            return;
        }
        spaceTime = 1.0f;
        // Wraps around at the end, so with 5 heroes, index 4 goes to 0.
        if (mCurrentHero >= mHeroList.Count - 1)
        {
            mCurrentHero = 0;
        }
        else
        {
            mCurrentHero++;
        }
        // Pending toasts are cleared and the exp bar tween is stopped, so the previous hero's
        // animation does not play on the next hero's bar.
        mToaster.GetComponent<QHUI_ToasterManager>().Clear();
        QH_TweenProgressBarEx progressBarEx = expScrollBar.gameObject.GetComponent<QH_TweenProgressBarEx>();
        if (progressBarEx.isTween())
        {
            progressBarEx.Stop();
        }
        StartCoroutine(SetData(mHeroList[mCurrentHero]));
    }

    private void OnClickLast()
    {
        if (spaceTime > 0)
        {
            return;
        }
        spaceTime = 1.0f;
        // Wraps around at the start, so index 0 goes to the last hero in the list.
        if (mCurrentHero == 0)
        {
            mCurrentHero = mHeroList.Count - 1;
        }
        else
        {
            mCurrentHero--;
        }
        mToaster.GetComponent<QHUI_ToasterManager>().Clear();
        QH_TweenProgressBarEx progressBarEx = expScrollBar.gameObject.GetComponent<QH_TweenProgressBarEx>();
        if (progressBarEx.isTween())
        {
            progressBarEx.Stop();
        }
        StartCoroutine(SetData(mHeroList[mCurrentHero]));
    }

    /// <summary>
    /// Finds the best spare item for each equip type with the same filters as RefreshEquip. It
    /// keeps only those that beat what the hero wears in that type, or that fill an empty type, and
    /// sends their ids in one request. Nothing is sent when no item qualifies, and the window is
    /// redrawn when the server replies through the hero message handler.
    /// </summary>
    private void OnClickOneKeyEquip()
    {
        if(NewPlayerGuideManager.Instance.isGuideOpen)
        {
			NotifyManager.instance.OnTrigger(NOTIYFY_TYPE.OnTrigerNerPlayerEvent, PlayerGuideType.OneKeyEquip);
        }
        AlleFen.QHDictionary<int, SpecialItem> list = DataManager.Instance.data_itemBag.specialItemList;
        AlleFen.QHDictionary<int, SpecialItem> canEquiplist = new AlleFen.QHDictionary<int, SpecialItem>();
        for (int i = 0; i < list.Count; i++)
        {
            SpecialItem item = list[list.keyList[i]];
            if (item.equipType == -1) continue;
            if (item.GetEquipHeroId() != -1) continue;
            if (item.mItemType == 9) continue;
            if (canEquiplist.ContainsKey(item.equipType))
            {
                // Strictly greater, so a tie keeps the item found first.
                if (item.Quality > canEquiplist[item.equipType].Quality)
                {
                    canEquiplist[item.equipType] = item;
                }
            }
            else
            {
                canEquiplist.Add(item.equipType, item);
            }
        }
        AlleFen.QHList<SpecialItem> canChange = new AlleFen.QHList<SpecialItem>();
        for (int i = 0; i < canEquiplist.Count; i++)
        {
            int key = canEquiplist.keyList[i];
            if (sData.equipList.ContainsKey(key))
            {
                SpecialItem item = DataManager.Instance.data_itemBag.GetSpecialItem(sData.equipList[key]);
                // An equal quality is not treated as an upgrade, so that slot is left out of the
                // request.
                if (item.Quality < canEquiplist[key].Quality)
                {
                    canChange.Add(canEquiplist[key]);
                }
            }
            else
            {
                canChange.Add(canEquiplist[key]);
            }
        }
        if (canChange.Count == 0) 
        {
            return;
        }
        List<int> ids = new List<int>();
        for (int i = 0; i < canChange.Count; i++)
        {
            ids.Add(canChange[i].sId);
        }
        GGameMsgProcess.Instance.RequestOneKeyEquip(sData.heroId, ids);
    }

    private void OnClickOneKeyDrop()
    {
        // No request is sent when the hero wears nothing.
        if (sData.equipList.Count == 0)
        {
            return;
        }
        GGameMsgProcess.Instance.RequestOneKeyDrop(sData.heroId);
    }

    /// <summary>
    /// Toggles between the normal and enlarged card. Clicks are ignored outside guide free time and
    /// while a tween runs. Enlarging hides the attribute panel, plays all four tweens forward,
    /// lifts the card panel 1000 depth above the window, enables the collider on the alpha object
    /// and hides the resource bar. Shrinking plays the tweens in reverse and shows the resource bar
    /// at once, and OnCardTweenEnd restores the depth and the collider.
    /// </summary>
    private void OnClickCard()
    {
		if (!NewPlayerGuideManager.Instance.isFreeTime)
			return;
        if (isTweening)
        {
            return;
        }
        isTweening = true;
        if (mCardState == HeroInfo_CardState.CardNormal)
        {
            heroAttrContainer.SetActive(false);
            cardTweenPos.Play(true);
            cardTweenScale.Play(true);
            cardTweenRot.Play(true);
            cardTweenAlpha.Play(true);
            mCardState = HeroInfo_CardState.CardScaleMax;

            // The card panel is lifted 1000 above this window's panel depth so the enlarged card
            // draws over the rest of the window.
            cardTweenPos.gameObject.GetComponent<UIPanel>().depth = gameObject.GetComponent<UIPanel>().depth + 1000;

            cardTweenAlpha.gameObject.GetComponent<BoxCollider>().enabled = true;
            //黑底

            UIManager.Instance.mSystemOperation.SetResourceListActive(false);
        }
        else
        {
            cardTweenPos.Play(false);
            cardTweenScale.Play(false);
            cardTweenRot.Play(false);
            cardTweenAlpha.Play(false);
            mCardState = HeroInfo_CardState.CardNormal;

            UIManager.Instance.mSystemOperation.SetResourceListActive(true);
        }
    }

    private void OnCardTweenEnd()
    {
        // Only after shrinking does the card panel go back to one above the window and the
        // collider get switched off; the enlarged state keeps both as set by OnClickCard.
        if (mCardState == HeroInfo_CardState.CardNormal)
        {
            cardTweenPos.gameObject.GetComponent<UIPanel>().depth = gameObject.GetComponent<UIPanel>().depth + 1;
            cardTweenAlpha.gameObject.GetComponent<BoxCollider>().enabled = false;
            heroAttrContainer.SetActive(false);
        }
        isTweening = false;
    }

    /// <summary>
    /// Uses the same cost entry as RefreshUpGradeCost and does nothing at max class. With enough
    /// items it sends the class-up request and a marquee built from the player name, the hero name
    /// and classLevel + 1, before any reply arrives. Otherwise it opens the output guide with the
    /// item id, the count needed and the count held.
    /// </summary>
    public void OnClickUpGrade()
    {
        if (sData.classLevel - 1 < tableData.RisesClassConsume.Count)
        {
            Int2 cost = tableData.RisesClassConsume[sData.classLevel - 1];
            int haveNum = DataManager.Instance.data_itemBag.GetNormalItemNum(cost.field1);
            int needNum = cost.field2;
            if (haveNum >= needNum)
            {
                if(NewPlayerGuideManager.Instance.isGuideOpen)
                {
					NotifyManager.instance.OnTrigger(NOTIYFY_TYPE.OnTrigerNerPlayerEvent, PlayerGuideType.ClickHeroUpGrade);
                }
                GGameMsgProcess.Instance.RequestUpGradeHero(sData.tableID);
                string playerName = DataManager.Instance.data_player.name;
                QH_Data_HeroBase hero = TableManager.Instance.TableHeroBase.GetElement(sData.heroId);
                string nameString = LanguageManager.GetValue(hero.NameKey);
                string text = string.Format(LanguageManager.GetValue("Marquee.Advance_Text"), playerName, nameString, (sData.classLevel + 1).ToString());
                GGameMsgProcess.Instance.RequestMarquee(text);
            }
            else
            {
                AlleFen.QHList<int> outPutArg = new AlleFen.QHList<int>();
                outPutArg.Add(cost.field1);
                outPutArg.Add(needNum);
                outPutArg.Add(haveNum);
                OpenOutPutGuide(outPutArg);
            }
        }
    }

    private void OnClickLevelUp()
    {
        // The hero's level cap comes from the row for the player's level. For example, with
        // HeroMaxLevel 40, a hero at level 40 gets the cap prompt and no request is sent.
        if (sData.level >= TableManager.Instance.TableHeroLevelLimit.GetElement(DataManager.Instance.data_player.level).HeroMaxLevel)
        {
            UIManager.Instance.PushPrompt(LanguageManager.GetValue("Common.Notice_HeroLvUp_Err02"));
            return;
        }
        // isExploitEnouph is only updated by RefreshBaseInfo, so it reflects the last redraw, not
        // the current resource count.
        if (!isExploitEnouph)
        {
            UIManager.Instance.PushPrompt(LanguageManager.GetValue("Common.Notice_HeroLvUp_Err01"));
            return;
        }

        //为新手指引预留的接口
        if(NewPlayerGuideManager.Instance.isGuideOpen)
        {
			NotifyManager.instance.OnTrigger(NOTIYFY_TYPE.OnTrigerNerPlayerEvent, PlayerGuideType.HeroLevelUp);
        }
        GGameMsgProcess.Instance.RequestLevelUpHero(sData.tableID);
    }

    /// <summary>
    /// Repeats the level-up while the button is held: it waits one second, then calls
    /// OnClickLevelUp every half second until the cap is reached or exp runs short. sData and the
    /// flag only change when server replies are handled, so requests can go out before the reply to
    /// the previous one arrives.
    /// </summary>
    IEnumerator LeveUpCoroutine()
    {
        yield return new WaitForSeconds(1);
        while (true)
        {
            if (sData.level >= TableManager.Instance.TableHeroLevelLimit.GetElement(DataManager.Instance.data_player.level).HeroMaxLevel)
            {
                yield break;
            }
            if (!isExploitEnouph)
            {
                yield break;
            }
            OnClickLevelUp();
            yield return new WaitForSeconds(0.5f);
        }
    }

    /// <summary>
    /// Handle of the running hold-to-level coroutine, kept so that releasing the button can stop
    /// it.
    /// </summary>
    Coroutine leveUpcoroutine;

    void OnULevelUpPress(GameObject obj,bool pre)
    {
        // Pressing starts the repeat loop and releasing stops it; a tap shorter than one second
        // levels up only once, through the click handler.
        if(pre)
        {
            leveUpcoroutine = StartCoroutine(LeveUpCoroutine());
        }
        else
        {
            StopCoroutine(leveUpcoroutine);
        }
    }

    private void OnClickEquip(int index)
    {
        // The slot's item is null for an empty slot; the change window gets the equip type as the
        // slot index plus one, together with the hero.
        SpecialItem item = (SpecialItem)equipList[index].GetComponent<QHUI_Item>().mItem;
        if (UIManager.Instance.OpenUIWindow(UITYPE.HEROEQUIPCHANGE, SHOW_EFFECT.NONE))
        {
            QHUI_HeroEquipChange script = UIManager.Instance.GetWindowScript<QHUI_HeroEquipChange>(UITYPE.HEROEQUIPCHANGE);
            script.SetData(item, index+1, sData);
        }
    }

    public void OnClickHeroModel()
    {
        // Clicks before a model is built, or after its load failed, do nothing.
        if (modelAnimationController != null)
        {
            modelAnimationController.RandomAnimation();
            RandomVoid();
        }
    }

    public void OnClickTabSkill()
    {
        if(NewPlayerGuideManager.Instance.isGuideOpen)
        {
			NotifyManager.instance.OnTrigger(NOTIYFY_TYPE.OnTrigerNerPlayerEvent, PlayerGuideType.ClickSkillTab);
        }
        currentTab = HeroInfo_TabType.Skill;
        RefreshTab();
        // The skill list is dragged back to its start each time the tab opens.
        var script = skillList[0].transform.parent.parent.GetComponent<UIScrollView>();
        script.SetDragAmount(0, 0, false);
        // Analytics event carrying the player id, level and VIP level, plus the hero id when a
        // hero is set.
        var param = new Dictionary<string, object>
        {
            { TDAccount.APK_PLAYER_ID, DataManager.Instance.data_player.id },
            { TDAccount.APK_PLAYER_LEVEL, DataManager.Instance.data_player.level.ToString() },
            { TDAccount.APK_VIP_LEVEL, DataManager.Instance.data_player.vipLevel.ToString() }
        };
        if (tableData != null){
            param.Add(TDAccount.APK_HERO_ID, tableData.Id);
        }
        TDAccount.instance.onEvent(TDAccount.AID_CLICK_HEROINFO_SKILL, param);
    }

    public void OnClickTabCard()
    {
        currentTab = HeroInfo_TabType.Charactor;
        RefreshTab();
        // RefreshCard is called here because Refresh only rebuilds the card while this tab is
        // already open.
        RefreshCard();
    }

    public void OnClickTabAttr()
    {
        // The attribute list is scrolled back before the tab is shown.
        ResetAttrPosition();
        currentTab = HeroInfo_TabType.Attr;
        RefreshTab();
    }

    public void OnClickTabYoke()
    {
        currentTab = HeroInfo_TabType.Yoke;
        RefreshTab();
        // The yoke list is reset to the start after its container is shown.
        UIScrollView scroll = yokePanel.gameObject.GetComponent<UIScrollView>();
        scroll.verticalScrollBar.value = 0;
        scroll.UpdatePosition();
        var param = new Dictionary<string, object>
        {
            { TDAccount.APK_PLAYER_ID, DataManager.Instance.data_player.id },
            { TDAccount.APK_PLAYER_LEVEL, DataManager.Instance.data_player.level.ToString() },
            { TDAccount.APK_VIP_LEVEL, DataManager.Instance.data_player.vipLevel.ToString() }
        };
        if (tableData != null){
            param.Add(TDAccount.APK_HERO_ID, tableData.Id);
        }
        TDAccount.instance.onEvent(TDAccount.AID_CLICK_HEROINFO_YOKE, param);
    }

    public void OnClickTabLieutenant()
    {
        if(NewPlayerGuideManager.Instance.isGuideOpen)
        {
			NotifyManager.instance.OnTrigger(NOTIYFY_TYPE.OnTrigerNerPlayerEvent, PlayerGuideType.OnClickTabLieutenant);
        }
        currentTab = HeroInfo_TabType.Lieutenant;
        RefreshTab();
        var param = new Dictionary<string, object>
        {
            { TDAccount.APK_PLAYER_ID, DataManager.Instance.data_player.id },
            { TDAccount.APK_PLAYER_LEVEL, DataManager.Instance.data_player.level.ToString() },
            { TDAccount.APK_VIP_LEVEL, DataManager.Instance.data_player.vipLevel.ToString() }
        };
        if (tableData != null)
        {
            param.Add(TDAccount.APK_HERO_ID, tableData.Id);
        }
        TDAccount.instance.onEvent(TDAccount.AID_CLICK_HEROINFO_LIEUTENANT, param);
    }

    public void OnClickTabFate()
    {
        // Repeated clicks on the elixir tab return early, so they do not rerun the elixir refresh.
        if (currentTab == HeroInfo_TabType.Elixir) return;
        currentTab = HeroInfo_TabType.Elixir;
        RefreshTab();
    }

    public void OnClickNewSkilBack()
    {
        GetNewSkillContainer.SetActive(false);
    }

    private void RandomVoid()
    {
        // Random.Range with ints excludes the upper bound, so rand is 0 to 4 and equals 3 one time
        // in five; the sound index is then drawn from 0 to the sound count minus one.
        int rand = Random.Range(0, 5);
        if (rand == 3)
        {
            int voidCount = tableData.HeroSound.Count;
            if (voidCount > 0)
            {
                int voidRand = UnityEngine.Random.Range(0, voidCount);
                SoundManager.StaticPlaySE(tableData.HeroSound[voidRand]);
            }
        }
    }

    /// <summary>
    /// Turns the skill tab point off and sets the lieutenant tab point. It gathers the professions
    /// of spare lieutenants and returns if 6 or more are worn. It counts unlocked slots from the
    /// leading thresholds that are met, so 1,10,20 at level 15 gives 2, and returns when those
    /// slots are all filled or no spare exists. Otherwise the point shows when any spare profession
    /// is not among the professions this hero wears.
    /// </summary>
    public void CheckTabPoint()
    {
        //战灵提示红点
        TabLieutenantPoint.SetActive(false);
        TabSkillPoint.SetActive(false);
        //查找当前又没有可以装备的战虎
        AlleFen.QHList<int> currentLieutenant = new AlleFen.QHList<int>();
        AlleFen.QHDictionary<int, SpecialItem> itemList = DataManager.Instance.data_itemBag.specialItemNotInBagList;
        for (int i = 0; i < itemList.Count; i++)
        {
            SpecialItem item = itemList[itemList.keyList[i]];
            if (item.mTableType != ITEM_TABLE_TYPE.Lieutenant) continue;
            if (item.GetEquipHeroId() != -1) continue;
            QH_Data_ItemTemplate_Lieutenant sItem = item.mTableData as QH_Data_ItemTemplate_Lieutenant;
            if (!currentLieutenant.Contains(sItem.Profession))
            {
                currentLieutenant.Add(sItem.Profession);
            }
        }
        //查找开启了没有
        string[] temp = TableManager.Instance.TableItemBagConfig.GetElement(105).Config.Split(',');
        if (sData.lieutenantList.Count >= 6) return;
        int level = 0;
        for (int i = 0; i < temp.Length; i++)
        {
            int levelLimit = int.Parse(temp[i]);
            if (sData.level >= levelLimit)
            {
                level++;
            }
            else
            {
                // Counting stops at the first threshold not yet reached, so the count assumes the
                // thresholds are in ascending order.
                break;
            }
        }
        if (sData.lieutenantList.Count >= level) return;
        //查找当前已经装备的战虎类型
        if (currentLieutenant.Count == 0) return;
        AlleFen.QHList<int> currentLieutenantType = new AlleFen.QHList<int>();
        for (int i = 0; i < sData.lieutenantList.Count; i++)
        {
            int id = sData.lieutenantList[sData.lieutenantList.keyList[i]];
            SpecialItem sItem = DataManager.Instance.data_itemBag.GetSpecialItem(id);
            // Worn entries whose item is missing or not a lieutenant are skipped, so they add no
            // profession.
            if (sItem == null ||sItem.mTableType != ITEM_TABLE_TYPE.Lieutenant) continue;
            QH_Data_ItemTemplate_Lieutenant lieutenent = sItem.mTableData as QH_Data_ItemTemplate_Lieutenant;
            if (!currentLieutenantType.Contains(lieutenent.Profession))
            {
                currentLieutenantType.Add(lieutenent.Profession);
            }
        }
        //对比已经拥有的类型和能够装备的类型
        for (int i = 0; i < currentLieutenant.Count; i++)
        {
            int num = currentLieutenant[i];
            if (!currentLieutenantType.Contains(num))
            {
                TabLieutenantPoint.SetActive(true);
                return;
            }
        }
    }

    #endregion

    #region 接收消息回调的方法

    /// <summary>
    /// Several separate if checks on the reply's action; each branch redraws only the panels that
    /// action touches.
    /// </summary>
    public void OnReceiveHeroMsg(GTCPMessage msg)
    {
        NSMHeros data = msg as NSMHeros;
        // A successful manual level-up plays the sound, the label and particle effects, and an exp
        // bar tween.
        if (data.msg.action == Sm_Heros.Action.RSEP_MANUAL_UPGRADE && data.msg.resultCode == 0)
        {
            PlayLevelUpSound();
            PlayHeroLevelUpEffect();
            QH_TweenProgressBarEx progressBarEx = expScrollBar.gameObject.GetComponent<QH_TweenProgressBarEx>();
            if (progressBarEx.isTween())
            {
                // When the bar is already tweening, this step is added to the running tween
                // instead of restarting it.
                progressBarEx.AddTween(1, 0);
            }
            else
            {
                progressBarEx.Tween(0.5f, 1, 0, 0);
            }
        }

        if (data.msg.action == Sm_Heros.Action.RSEP_UPGRADE_SKILL)
        {
            if (data.msg.resultCode == 0)
            {
                int id = data.msg.skillId;
                for (int i = 0; i < mSkillList.Count; i++)
                {
                    if (mSkillList[i].skillTableData != null && mSkillList[i].skillTableData.Id == id)
                    {
                        // The floating text is a clone of copyLabel, placed through the matching
                        // skill item and then reparented to the window. Assigning transform.parent
                        // keeps the world position by default, so the text stays over the skill
                        // without being the skill item's child.
                        GameObject obj = UnityEngine.Object.Instantiate(copyLabel) as GameObject;
                        obj.transform.GetChild(0).GetComponent<UILabel>().text = LanguageManager.GetValue("Hero.SkillLevelUp_Text");
                        var script = obj.AddComponent<AutoDestroyObject>();
                        script.Initialize(1.3f);
                        Common.AddChildToGameObject(mSkillList[i].gameObject, obj);
                        obj.transform.parent = transform;
                        obj.SetActive(true);

                        mSkillList[i].PlayerTween();
                    }
                }
            }
            else if (data.msg.resultCode == 200)
            {
                //升级战法
                int id = data.msg.skillId;
                for (int i = 0; i < mSkillList.Count; i++)
                {
                    if (mSkillList[i].skillTableData != null && mSkillList[i].skillTableData.Id == id)
                    {
                        GameObject obj = UnityEngine.Object.Instantiate(copyLabel) as GameObject;
                        obj.transform.GetChild(0).GetComponent<UILabel>().text = LanguageManager.GetValue("Hero.SkillExpUp_Text");
                        var script = obj.AddComponent<AutoDestroyObject>();
                        script.Initialize(1.3f);
                        Common.AddChildToGameObject(mSkillList[i].gameObject, obj);
                        obj.transform.parent = transform;
                        obj.SetActive(true);
                    }
                }
            }
        }

        if (data.msg.action == Sm_Heros.Action.REFLESH_ATTR)
        {
            // An attribute refresh redraws the attributes, the header and the elixir grid, then
            // toasts the attribute changes.
            RefreshAttr();
            RefreshBaseInfo();
            UpdateElixirContainer();
            QHUI_ToasterManager script = mToaster.GetComponent<QHUI_ToasterManager>();
            script.AddAttrToster(sData.GetHeroAttrBecome());
        }

        if (data.msg.action == Sm_Heros.Action.RSEP_UPGRADE_HERO_CLASS && data.msg.resultCode == 0)
        {
            // Only the first hero entry in the reply is read for the new class level and hero id.
            int classLevelresult = data.msg.hero[0].calssLevel;
            int heroId = data.msg.hero[0].heroId;
            AlleFen.QHList<Int2> leftAttr = new AlleFen.QHList<Int2>();
            AlleFen.QHList<Int2> rightAttr = new AlleFen.QHList<Int2>();
            for (int i = 0; i < data.msg.attrChanges.Count; i++)
            {
                // Each attribute change becomes an old pair and a new pair of id and value, in the
                // same order, for the upgrade window.
                Int2 temp = new Int2(data.msg.attrChanges[i].oldAttr.id, data.msg.attrChanges[i].oldAttr.value);
                leftAttr.Add(temp);
                Int2 temp2 = new Int2(data.msg.attrChanges[i].newAttr.id, data.msg.attrChanges[i].newAttr.value);
                rightAttr.Add(temp2);
            }

            topMask.SetActive(true);
            // The mask and effect run for one second before the upgrade window opens; the
            // coroutine runs through Common, not through this component.
            Common.StartCoroutine(PlayUpGradeHeroClassEffect(heroId, classLevelresult, leftAttr, rightAttr));

            LoadClassEffect(classLevelresult);
            QHUI_ToasterManager script = UIManager.Instance.mSystemOperation.mToaster;
            AlleFen.QHList<string> texts = new AlleFen.QHList<string>();
            texts.Add(LanguageManager.GetValue("Hero.SkillUnLock_Text"));
            script.AddStringToaster(texts);
            //如果没有获得新技能的话也不用播放动画了
            if(data.msg.skillId == 0)
                return;
            // Replies with skill id 0 returned above, so this part only runs when the class-up
            // brought a new skill.
            SetGetNewSkillInfo(data.msg.skillId);
            // The new-skill popup appears after 2 seconds at panel depth 500 and is hidden 2
            // seconds later; its scale tween is restarted at the same time.
            StartCoroutine(CloseObj(GetNewSkillContainer, 2, 2));
            TweenScale script2 = GetNewSkillContainer.GetComponent<TweenScale>();
            script2.tweenFactor = 0;
            script2.Play(true);
        }
        //添加了装备
        if (data.msg.action == Sm_Heros.Action.RSEP_EQUIP)
        {
            // After an equip reply, the lock states, the whole view and the tab point are redrawn.
            InitLieutenantUnLock();
            UpdateCurrentHero();
            CheckTabPoint();
        }
        if (data.msg.action == Sm_Heros.Action.EQUIPCHANGED)
        {
            CheckTabPoint();
            //单个英雄产生的变化
            for (int i = 0; i < data.msg.hero.Count; i++)
            {
                // Only entries for the hero being shown trigger a full redraw, while the tab point
                // is checked for every message of this kind.
                if (data.msg.hero[i].heroId == sData.tableID)
                {
                    InitLieutenantUnLock();
                    UpdateCurrentHero();
                }
            }
        }

        if (data.msg.action == Sm_Heros.Action.LVRESTORE)
        {
            // Both restore actions only redraw the class-up cost.
            RefreshUpGradeCost();
        }

        if (data.msg.action == Sm_Heros.Action.LEVERESTORE)
        {
            RefreshUpGradeCost();
        }
    }

    public void OnReceiveItemMsg(GTCPMessage msg)
    {
        // Any item message redraws every panel that shows item counts: equipment, lieutenants,
        // attributes, tab point and skill upgrade cost.
        RefreshEquip();
        RefreshLieutenant();
        RefreshAttr();
        CheckTabPoint();
        RefreshSkillUpGradeCost();
    }

    public void OnReceiveResourceInfo(GTCPMessage msg)
    {
        // Resource changes update each skill item's unlock cost and recheck the tab point.
        for (int i = 0; i < mSkillList.Count; i++)
        {
            mSkillList[i].RefreshUnLockCost();
        }
        CheckTabPoint();
    }

    #endregion

    #region 视觉效果播放
	private void PlayLevelUpSound()
	{
		SoundManager.StaticPlaySE("Sound/SE/UISE_hero_lvup");
	}

    /// <summary>
    /// 播放战斗力增加的效果
    /// </summary>
    private void PlayFightPowerEffect()
    {
        TweenScale script = labelFightPower.gameObject.GetComponent<TweenScale>();
        script.tweenFactor = 0;
        script.Play(true);
    }

    private void PlayClassLevelEffect()
    {
        TweenScale script = labelClassLevel.gameObject.GetComponent<TweenScale>();
        script.tweenFactor = 0;
        script.Play(true);
    }


    private void PlayHeroLevelUpEffect()
    {
        // The level label's scale tween restarts from its beginning.
        TweenScale script = labelLevel.gameObject.GetComponent<TweenScale>();
        script.tweenFactor = 0;
        script.Play(true);
        //播放特效
        //生成粒子特效
        GameObject effect = UnityEngine.Object.Instantiate(levelUpEffect) as GameObject;
        Common.AddChildToGameObject(mTexture.gameObject, effect);
        // The level-up particles sit 200 units below the centre of the model texture and are
        // turned -90 degrees on x; AutoDestroyObject is given 3 seconds.
        effect.transform.localPosition = new Vector3(0f, -200f, 0f);
        effect.transform.localEulerAngles = new Vector3(-90f, 0f, 0);
        AutoDestroyObject script2 = effect.AddComponent<AutoDestroyObject>();
        script2.Initialize(3.0f, true);
        effect.SetActive(true);
    }

    /// <summary>
    /// Keeps the top mask on during the one-second class-up effect, then lifts it and opens the
    /// upgrade window with the attribute pairs.
    /// </summary>
    private IEnumerator PlayUpGradeHeroClassEffect(int heroId, int classLevel, AlleFen.QHList<Int2> leftAttr, AlleFen.QHList<Int2> rightAttr)
    {
        topMask.SetActive(true);
        GameObject obj = UnityEngine.Object.Instantiate(upGradeEffect) as GameObject;
        Common.AddChildToGameObject(mTexture.gameObject, obj);
        obj.transform.localPosition = new Vector3(-10, 10, 0);
        obj.SetActive(true);
        AutoDestroyObject script2 = obj.AddComponent<AutoDestroyObject>();
        script2.Initialize(1.0f, true);
        yield return new WaitForSeconds(1);
        topMask.SetActive(false);
        OpenUpGradeWindow(heroId, classLevel, leftAttr, rightAttr);
        yield break;
    }

    private void OpenUpGradeWindow(int heroId, int classLevel, AlleFen.QHList<Int2> leftAttr, AlleFen.QHList<Int2> rightAttr)
    {
        // The window gets its data only when it opens and its script is found.
        if (UIManager.Instance.OpenUIWindow(UITYPE.HEROUPGRADE, SHOW_EFFECT.NONE))
        {
            QHUI_UpGradeComplete script = UIManager.Instance.GetWindowScript<QHUI_UpGradeComplete>(UITYPE.HEROUPGRADE);
            if (script != null)
            {
                script.SetData(heroId, classLevel, leftAttr, rightAttr);
            }
        }
    }

    /// <summary>
    /// Shows the object after the first wait, raises its first child panel to depth 500, and hides
    /// it again after the second wait.
    /// </summary>
    private IEnumerator CloseObj(GameObject obj, float time, float time2)
    {
        yield return new WaitForSeconds(time);
        obj.SetActive(true);
        UIPanel panel = obj.GetComponentInChildren<UIPanel>();
        if (panel)
        {
            panel.depth = 500;
        }
        yield return new WaitForSeconds(time2);
        obj.SetActive(false);
    }
    #endregion
}
