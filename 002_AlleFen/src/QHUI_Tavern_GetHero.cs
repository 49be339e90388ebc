/*
 * Plays the reveal of a hero obtained from the tavern. SetData stores the hero row and whether it
 * came as fragments, then Refresh starts LoadCard. LoadCard first loads the Spine model for a
 * whole hero, swaps the card atlas if needed, and plays the rotation and scale tweens.
 * OnCardTweenEnd ends the intro on the first tween finish and reveals the fragment text on later
 * ones. Clicks then either switch a whole hero from card to model, or shrink a fragment card and,
 * on the next click, close the window after telling an open TavernGain or LimitGodHeroGain window
 * to continue.
 */
using UnityEngine;
using System.Collections;


public class QHUI_Tavern_GetHero : UIBase
{
    #region 组件对象
    public TweenScale mCardTween;
    public TweenPosition posTween;
    public TweenRotation rotTween;

    public UISprite spriteCard;
    public UILabel labelCardToFragment;
    public GameObject heroModelContainer;
    public GameObject heroCardContainer;
    public GameObject heroSlot;
    public UILabel labelConfirm;
    public UILabel labelShare;
    public UILabel labelHeroName;

    public UISprite spriteCardForm;
    public UILabel labelTitle;
  
    public GameObject particle;
    #endregion

    #region 数据
    //碎片转为军魂是否出现
    public bool isFragMent;
    public QH_Data_HeroBase mData;
    /// <summary>
    /// Set by the first finish of the card tween; until then OnClickBack ignores clicks.
    /// </summary>
    protected bool isInitialize = false;
    /// <summary>
    /// Stops the fragment shrink tween from starting twice.
    /// </summary>
    protected bool isBeginTween = false;
    #endregion

    #region 缓存
    /// <summary>
    /// Spine model instance owned by this window and destroyed in OnDisable.
    /// </summary>
    protected GameObject mHeroModel;
    #endregion

    #region 初始化
    public override void OnStart()
    {
        ParticleSystem[] pars = particle.GetComponentsInChildren<ParticleSystem>(true);
        if (pars != null)
        {
            for (int i = 0; i < pars.Length; ++i)
            {
                // Queue 4001 draws the particles after Unity's Overlay queue, which is 4000.
                pars[i].renderer.material.renderQueue = 4001;
            }
        }
        
        PlayFireSound();
        // EventDelegate finds OnCardTweenEnd by name. It runs on every finish of mCardTween, for
        // both the intro and the fragment shrink.
        EventDelegate _Callback = new EventDelegate(this, "OnCardTweenEnd");
        mCardTween.onFinished.Add(_Callback);
        if (!isUIInitialized)
        {
            labelConfirm.text = LanguageManager.GetValue("Common.Button_OK");
            labelShare.text = LanguageManager.GetValue("Share.Button_Share");
            labelTitle.text = LanguageManager.GetValue("Tarven_GetNewHero");
        }
        base.OnStart();
    }

    /// <summary>
    /// 设置数据
    /// </summary>
    public void SetData(QH_Data_HeroBase data, bool isFragment)
    {
        mData = data;
        
        isFragMent = isFragment;
        // 英雄自已的完整描述
        if (isFragment)
        {
            // The fragment text is filled here but stays hidden until the shrink tween finishes.
            labelCardToFragment.text = string.Format(LanguageManager.GetValue("Tarven.Hero_Own_Txt"), mData.HeroFragmentCount);
        }
        Refresh();
    }
    #endregion

    #region 刷新界面
    public override void OnDisable()
    {
        if (mHeroModel != null)
        {
            DestroyImmediate(mHeroModel);
        }

        if (spriteCard.atlas != null)
        {
            // The atlas is unloaded under the sprite object's name, which LoadCard sets to the
            // card path.
            ResourceManager.Instance.UnloadAsset(spriteCard.atlas, spriteCard.gameObject.name);
        }
        base.OnDisable();
    }

    /// <summary>
    /// 刷新界面
    /// </summary>
    public override void Refresh()
    {
        StartCoroutine(LoadCard());
    }

    protected IEnumerator LoadCard()
    {
        // Whole heroes wait for their model to load before the card shows; fragments have no
        // model.
        if (!isFragMent)
        {
            yield return StartCoroutine(LoadHeroModel());
        }

        // The sprite object's name records which card path its atlas came from, so an unchanged
        // path skips the reload.
        if (spriteCard.gameObject.name != mData.CardPath)
        {
            if (spriteCard.atlas != null)
            {
                ResourceManager.Instance.UnloadAssetWithoutDefaultUnload(spriteCard.atlas, spriteCard.gameObject.name);
            }
            #region 更新卡牌
            CoroutineParam param = new CoroutineParam();
                        
            yield return ResourceManager.Instance.LoadResource(mData.CardPath, param, false, typeof(GameObject));
            GameObject card = (GameObject)param.param;
            // A failed load logs and ends the coroutine, so the card, the particles and the tweens
            // never appear.
            if (card == null)
            {
                LogManager.Instance.LogError("CardResourceError Name = ({0})", mData.CardPath);
                yield break;
            }
            spriteCard.atlas = card.GetComponent<UIAtlas>();
            spriteCard.gameObject.name = mData.CardPath;
            #endregion
        }

        spriteCard.spriteName = mData.CardName;
        spriteCardForm.spriteName = GameCommon.GetHeroCardForm(mData.InitClassLevel);

        yield return new WaitForEndOfFrame();
        particle.SetActive(true);
        heroCardContainer.SetActive(true);

        // Both tweens restart from factor 0, so the intro replays from the beginning on each
        // Refresh.
        rotTween.tweenFactor = 0f;
        rotTween.PlayForward();
        mCardTween.tweenFactor = 0f;
        mCardTween.Play(true);
        PlayCardOutSound();
    }

    private IEnumerator LoadHeroModel()
    {
        labelHeroName.text = LanguageManager.GetValue(mData.NameKey);
        #region 更新英雄模型
        CoroutineParam param = new CoroutineParam();
            
        yield return ResourceManager.Instance.InstantiateGameObjectFromResource(mData.ModelResource, param, false, typeof(GameObject));
        mHeroModel =  (GameObject)param.param;

        // On failure the card still loads, because LoadCard resumes once this coroutine ends.
        if (mHeroModel == null)
        {
            LogManager.Instance.LogError("HeroModel is null. ResourceName = ({0})", mData.ModelResource);
            yield break;
        }
        mHeroModel.layer = LayerMask.NameToLayer("HeroSkill");

        // The animation controller is added at runtime and bound to the model's SkeletonAnimation
        // before Initialize and Idle1 run.
        BattleAnimationControllerSpine modelAnimationController = mHeroModel.AddComponent<BattleAnimationControllerSpine>();
        modelAnimationController.mAnimation = mHeroModel.GetComponent<SkeletonAnimation>();
        modelAnimationController.Initialize();
        modelAnimationController.Idle1();
        Common.AddChildToGameObject(heroSlot, mHeroModel);
        #endregion

        yield return new WaitForEndOfFrame();
    }
    #endregion

    #region 事件
    private void OnCardTweenEnd()
    {
        // The first finish is the intro, so the rotation is stopped and zeroed. Any later finish
        // comes from the shrink in OnClickBack and reveals the fragment text.
        if (!isInitialize)
        {
            rotTween.enabled = false;
            rotTween.transform.localEulerAngles = Vector3.zero;
            isInitialize = true;
        }
        else
        {
            labelCardToFragment.gameObject.SetActive(true);
        }
    }
    #endregion

    #region 响应点击事件
    private void OnClickBack()
    {
        if (!isInitialize)
        {
            return;
        }

        if (isFragMent)
        { 
            // The fragment flow takes two clicks. The first shrinks and moves the card; the second
            // closes, once the text is showing.
            if (labelCardToFragment.gameObject.activeSelf)
            {
                CloseWindow();
            }
            else
            {
                if (isBeginTween)
                {
                    return;
                }
                // 抽取的是武将碎片,卡片上移缩小消失
                isBeginTween = true;
                // The scale tween is repointed from 1 to 0.9 and reused, so its finish triggers
                // OnCardTweenEnd again.
                mCardTween.from = Vector3.one;
                mCardTween.to = new Vector3(0.9f, 0.9f, 1f);
                mCardTween.tweenFactor = 0;
                mCardTween.Play(true);
                posTween.tweenFactor = 0;
                posTween.Play(true);
            }
        }
        else
        {
            // A whole hero swaps from card to model on the first click; later clicks change
            // nothing here.
            if (!heroModelContainer.activeSelf)
            {
                heroModelContainer.SetActive(true);
                heroCardContainer.SetActive(false);
                particle.SetActive(false);
            }
        }
    }

    private void CloseWindow()
    {
        // Each open gain window is told to continue before this window closes.
        if (UIManager.Instance.IsOpen(UITYPE.TAVERNGAIN))
        {
            QHUI_TavernGain script = UIManager.Instance.GetWindowScript<QHUI_TavernGain>(UITYPE.TAVERNGAIN);
            if (script != null)
            {
                script.Continue();
            }
        }

        if (UIManager.Instance.IsOpen(UITYPE.LimitGodHeroGain))
        {
            QHUI_LimitGodHeroGain script = UIManager.Instance.GetWindowScript<QHUI_LimitGodHeroGain>(UITYPE.LimitGodHeroGain);
            if (script != null)
            {
                script.Continue();
            }
        }
        UIManager.Instance.CloseUIWindow(UITYPE.TAVERNGETHERO);
    }


    private void OnClickShare()
    {
        LogManager.Instance.Log("OnClickShare");
        LogManager.Instance.Log("UNITY_ANDROID");
    }

    private void PlayCardOutSound()
    {
        SoundManager.StaticPlaySE("Sound/SE/UISE_card_get");
    }

    private void PlayFireSound()
    {
        SoundManager.StaticPlaySE("Sound/SE/UISE_fireworks");
    }
    #endregion

}
