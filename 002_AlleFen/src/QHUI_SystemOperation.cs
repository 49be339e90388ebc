/*
 * Owns the shared system-level windows, such as prompts, loading, connecting, toasts and confirm
 * dialogs. PreLoad loads each prefab in a fixed sequence, parents it here (the confirm templates
 * go under CopyItems) and keeps its component, so the Show and Set methods assume PreLoad has
 * finished. SetDepth layers the panels relative to depthStart. Confirm dialogs are cloned from the
 * hidden templates for each request, tracked in mSecondConfirmlist and destroyed through
 * FinishConfirm when they close.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using AlleFen;

public class QHUI_SystemOperation : UIBase
{
    public GameObject CopyItems;

    public QHUI_Connecting mConnecting;
    public QHUI_Loading mLoading;
    public QHUI_SecondConfirm mSecondConfirm;
    public QHUI_SecondConfirm mVipSecondConfirm;
    public QHUI_Prompt mPrompt;
    public QHUI_NewPlayerGuide mGuide;
    public QHUI_ResourceList mResourceList;
    public QHUI_Tips mTips;
    public QHUI_ToasterManager mToaster;
    public UI_FuzzyBack mFuzzyBack;
    public QHUI_TouchEffect mTouchEffect;
    /// <summary>
    /// Confirm dialogs currently on screen; FinishConfirm removes each one as it closes.
    /// </summary>
    protected QHList<QHUI_SecondConfirm> mSecondConfirmlist = new QHList<QHUI_SecondConfirm>();

    /// <summary>
    /// isInitializing stays true after PreLoad ends; together with isInitialized, it makes any
    /// second PreLoad call return at once.
    /// </summary>
    protected bool isInitialized = false;
    protected bool isInitializing = false;

    /// <summary>
    /// Base panel depth; SetDepth adds fixed offsets to it, and ShowSecondConfirm puts network
    /// confirms at depthStart + 81.
    /// </summary>
    public int depthStart = 0;

    public override void OnStart()
    {
        if(!isUIInitialized)
        {
            GameObject.DontDestroyOnLoad(this.gameObject);
        }
        // Each OnStart resets the depth base to 0 before the base start logic runs.
        depthStart = 0;
        base.OnStart();
    }

    /// <summary>
    /// start方法中执行初始化操作
    /// </summary>
    public override IEnumerator PreLoad()
    {
        if(isInitializing || isInitialized)
            yield break;

        isInitializing = true;

        // Each window gets its own CoroutineParam, whose param holds the created GameObject once
        // the yield returns.
        CoroutineParam param = new CoroutineParam();

        // UI_Prompt
        yield return openWindow(ResourceID.UI_PROMPT, param);
        {
            GameObject go = param.param as GameObject;
            // A failed load leaves the matching field unchanged, and the later steps still run.
            if(go != null)
            {
                Common.AddChildToGameObject(gameObject, go);
                mPrompt = go.GetComponent<QHUI_Prompt>();
            }
        }

        // UI_ResourceList
        CoroutineParam resourceListParam = new CoroutineParam();
        yield return openWindow(ResourceID.UI_RESOURCELIST, resourceListParam);
        {
            GameObject go = resourceListParam.param as GameObject;
            if(go != null)
            {
                Common.AddChildToGameObject(gameObject, go);
                mResourceList = go.GetComponent<QHUI_ResourceList>();
            }
        }
        // UI_TIP
        CoroutineParam tipParam = new CoroutineParam();
        yield return openWindow(ResourceID.UI_TIP, tipParam);
        {
            GameObject go = tipParam.param as GameObject;
            if(go != null)
            {
                Common.AddChildToGameObject(gameObject, go);
                mTips = go.GetComponent<QHUI_Tips>();
                // Tips, loading, connecting and the confirm templates start hidden, while the
                // toaster, blurred back and touch effect are switched on.
                go.SetActive(false);
            }
        }

        // QHUI_ToasterManager
        CoroutineParam toastCrator = new CoroutineParam();
        // The toaster, blurred back and touch effect load directly by resource path rather than
        // through openWindow, so a null result here logs nothing.
        yield return ResourceManager.Instance.InstantiateGameObjectFromResource(
                                            "Game/UI/CommonPrefab/Toaster", toastCrator);
        {
            GameObject go = toastCrator.param as GameObject;
            if(go != null)
            {
                Common.AddChildToGameObject(gameObject, go);
                mToaster = go.GetComponent<QHUI_ToasterManager>();
                go.SetActive(true);
            }
        }
        // UI_FuzzyBack
        CoroutineParam FuzzyParam = new CoroutineParam();
        yield return ResourceManager.Instance.InstantiateGameObjectFromResource(
                                    "Game/UI/Base/UI_FuzzyBack", FuzzyParam);
        {
            GameObject obj = FuzzyParam.param as GameObject;
            if(obj != null)
            {
                Common.AddChildToGameObject(gameObject, obj);
                mFuzzyBack = obj.GetComponent<UI_FuzzyBack>();
                obj.SetActive(true);
            }
        }
        CoroutineParam touchEffectParam = new CoroutineParam();
        yield return ResourceManager.Instance.InstantiateGameObjectFromResource(
                                            "Game/UI/Base/UI_TouchEffect", touchEffectParam);
        {
            GameObject obj = touchEffectParam.param as GameObject;
            if(obj != null)
            {
                Common.AddChildToGameObject(gameObject, obj);
                mTouchEffect = obj.GetComponent<QHUI_TouchEffect>();
                obj.SetActive(true);
            }
        }

        // UI_NEWPLAYERGUIDE 新手引导
        CoroutineParam GuideCopry = new CoroutineParam();
        yield return openWindow(ResourceID.UI_NEWPLAYERGUIDE, GuideCopry);
        {
            GameObject go = GuideCopry.param as GameObject;
            if(go != null)
            {
                Common.AddChildToGameObject(gameObject, go);
                mGuide = go.GetComponent<QHUI_NewPlayerGuide>();
            }
        }

        // UI_loading New
        CoroutineParam loadParam = new CoroutineParam();
        yield return openWindow(ResourceID.UI_LOADING, loadParam);
        {
            GameObject obj = loadParam.param as GameObject;
            if(obj != null)
            {
                Common.AddChildToGameObject(gameObject, obj);
                mLoading = obj.GetComponent<QHUI_Loading>();
                obj.SetActive(false);
            }
        }

        CoroutineParam connectParam = new CoroutineParam();
        yield return openWindow(ResourceID.UI_CONNECTING, connectParam);
        {
            GameObject obj = connectParam.param as GameObject;
            if(obj != null)
            {
                Common.AddChildToGameObject(gameObject, obj);
                mConnecting = obj.GetComponent<QHUI_Connecting>();
                obj.SetActive(false);
            }
        }

        CoroutineParam confirmParam = new CoroutineParam();
        yield return openWindow(ResourceID.UI_SecondConfirm, confirmParam);
        {
            GameObject obj = confirmParam.param as GameObject;
            if(obj != null)
            {
                // The confirm template is parented under CopyItems and hidden; ShowSecondConfirm
                // clones it for each dialog.
                Common.AddChildToGameObject(CopyItems, obj);
                mSecondConfirm = obj.GetComponent<QHUI_SecondConfirm>();
                mSecondConfirm.gameObject.SetActive(false);
            }
        }
        CoroutineParam vipConfirmParam = new CoroutineParam();
        yield return openWindow(ResourceID.UI_VipSecondConfirm, vipConfirmParam);
        {
            GameObject obj = vipConfirmParam.param as GameObject;
            if(obj != null)
            {
                Common.AddChildToGameObject(CopyItems, obj);
                mVipSecondConfirm = obj.GetComponent<QHUI_SecondConfirm>();
                mVipSecondConfirm.gameObject.SetActive(false);
            }
        }

        // Set only after every step has run, even if some windows failed to load.
        isInitialized = true;
        yield break;
    }

    public void SetDepth(int depth)
    {
        depthStart = depth;
        // Needs every panel field set by PreLoad. Offsets from depthStart order the panels:
        // confirms and tips at +10, guide +20, toaster +30, prompt +60, resource list +70,
        // connecting +80 and loading +90. The blurred back is fixed at -10001, below all the
        // others. For depthStart 100, loading sits at 190 and a network confirm at 181.
        Common.SetPanelDepth(mPrompt.gameObject.transform, depthStart + 60);
        Common.SetPanelDepth(mLoading.gameObject.transform, depthStart + 90);
        Common.SetPanelDepth(mResourceList.gameObject.transform, depthStart + 70);
        Common.SetPanelDepth(mConnecting.gameObject.transform, depthStart + 80);
        Common.SetPanelDepth(mSecondConfirm.gameObject.transform, depthStart + 10);
        Common.SetPanelDepth(mVipSecondConfirm.gameObject.transform, depthStart + 10);
        Common.SetPanelDepth(mGuide.gameObject.transform, depthStart + 20);
        Common.SetPanelDepth(mTips.gameObject.transform, depthStart + 10);
        Common.SetPanelDepth(mToaster.gameObject.transform, depthStart + 30);
        Common.SetPanelDepth(mFuzzyBack.gameObject.transform, -10001);
    }


    public Coroutine openWindow(ResourceID resID, CoroutineParam param)
    {
        // Started through Common.StartDontDestroyCoroutine rather than this component's
        // StartCoroutine; the caller yields on the returned Coroutine and then reads param.param.
        return Common.StartDontDestroyCoroutine(openWindow_impl(resID, param));
    }


    protected System.Collections.IEnumerator openWindow_impl(ResourceID resID, CoroutineParam param)
    {
        // On a null result, only an error naming resID is logged; callers still check param.param
        // themselves.
        yield return ResourceManager.Instance.InstantiateGameObjectFromResource(resID, param, true);
        GameObject obj = param.param as GameObject;
        if(obj == null)
        {
            LogManager.Instance.LogError("ui resource is null  {0}", resID);
            yield break;
        }
    }

    /// <summary>
    /// 显示广播
    /// </summary>
    /// <param name="text">广播内容</param>
    public void ShowPrompt(string text)
    {
        // Needs mPrompt from PreLoad; empty text shows nothing.
        mPrompt.AddPromptInfo(text);
    }

    public QHUI_ToasterManager ShowToaster()
    {
        // Returns the toaster manager without changing its state; callers queue lines on it.
        return mToaster;
    }

    public bool IsLoading()
    {
        // Reports the loading panel's own active flag, not whether a parent hides it.
        return mLoading.gameObject.activeSelf;
    }

    /// <summary>
    /// 显示loading界面
    /// </summary>
    /// <param name="show">显示状态</param>
    /// <param name="type"></param>
    public void ShowLoading(bool show, SCENETYPE type)
    {
        // After a log-out the scene change that loads scene Main ends while the new root's layer
        // is still being built, before it has a loading screen (SetLoadingValue skips it alike).
        if(!mLoading)
            return;
        // The progress is reset to 0 on both show and hide, and OnShow runs only when showing.
        mLoading.SetValue(0f);
        mLoading.gameObject.SetActive(show);
        if(show)
            mLoading.OnShow(type);
    }

    public void SetLoadingValue(float value)
    {
        if(mLoading)
        {
            mLoading.SetValue(value);
        }
    }

    /// <summary>
    /// 是否在连线状态
    /// </summary>
    /// <returns></returns>
    public bool IsConnecting()
    {
        if(mConnecting == null)
            return false;
        // Uses activeSelf, as IsLoading does; a connecting panel that failed to load reads as not
        // connecting.
        return mConnecting.gameObject.activeSelf;
    }

    /// <summary>
    /// 显示连线状态 connecting
    /// </summary>
    /// <param name="show">显示状态</param>
    public void ShowConnecting(bool show)
    {
        if(mConnecting != null)
        {
            mConnecting.gameObject.SetActive(show);
        }
    }

    public void ShowSecondConfirm(SecondConfirmData secondData)
    {
        // Each call clones the hidden template, so several confirms can be open at once, each one
        // added to mSecondConfirmlist.
        GameObject tempConfirm = Instantiate(mSecondConfirm.gameObject) as GameObject;
        tempConfirm.SetActive(true);
        Common.AddChildToGameObject(gameObject, tempConfirm);
        QHUI_SecondConfirm newConfirm = tempConfirm.GetComponent<QHUI_SecondConfirm>();
        if(newConfirm != null)
        {
            newConfirm.SetData(secondData);
            // FinishConfirm receives the dialog from its CloseUI and destroys it.
            newConfirm.mFinishEvent = FinishConfirm;
            if(secondData.isNetPrompt)
            {
                // Network prompts are placed one step above the connecting panel, which sits at
                // depthStart + 80.
                Common.SetPanelDepth(newConfirm.gameObject.transform, depthStart + 80 + 1);
            }

            mSecondConfirmlist.Add(newConfirm);
        }
        // While the new-player guide is open, opening a confirm is reported as a guide trigger.
        if(NewPlayerGuideManager.Instance.isGuideOpen)
        {
            NotifyManager.instance.OnTrigger(NOTIYFY_TYPE.OnTrigerNerPlayerEvent, PlayerGuideType.OpenSecondConfirm);
        }
    }
    public void ShowVipSecondConfirm(SecondConfirmData secondData)
    {
        // Same flow as ShowSecondConfirm, but cloned from the VIP template.
        GameObject tempConfirm = Instantiate(mVipSecondConfirm.gameObject) as GameObject;
        tempConfirm.SetActive(true);
        Common.AddChildToGameObject(gameObject, tempConfirm);
        QHUI_SecondConfirm newConfirm = tempConfirm.GetComponent<QHUI_SecondConfirm>();
        if(newConfirm != null)
        {
            newConfirm.SetData(secondData);
            newConfirm.mFinishEvent = FinishConfirm;
            if(secondData.isNetPrompt)
            {
                Common.SetPanelDepth(newConfirm.gameObject.transform, depthStart + 80 + 1);
            }

            mSecondConfirmlist.Add(newConfirm);
        }

        if(NewPlayerGuideManager.Instance.isGuideOpen)
        {
            NotifyManager.instance.OnTrigger(NOTIYFY_TYPE.OnTrigerNerPlayerEvent, PlayerGuideType.OpenSecondConfirm);
        }
    }

    public void FinishConfirm(params object[] obj)
    {
        // Expects the dialog as the first argument, as CloseUI passes it.
        if(obj == null)
        {
            return;
        }
        QHUI_SecondConfirm Confirm = obj[0] as QHUI_SecondConfirm;
        if(mSecondConfirmlist.Contains(Confirm))
        {
            mSecondConfirmlist.Remove(Confirm);
        }
        // DestroyImmediate removes the dialog at once; a null entry is then removed from the list
        // as well.
        DestroyImmediate(Confirm.gameObject);
        mSecondConfirmlist.Remove(null);
    }
    /// <summary>
    /// 显示Tips界面
    /// </summary>
    /// <param name="rect">提示范围</param>
    /// <param name="text">提示文字</param>
    public void ShowTips(Rect rect, string text)
    {

    }

    public void SetResourceListActive(bool b)
    {
        mResourceList.gameObject.SetActive(b);
    }
}
