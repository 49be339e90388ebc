/*
 * Holds the settings of one UI panel: its type, priority, resource id and the resource types it
 * needs. It also holds flags for preloading, staying in back, black masks, hiding the main screen
 * or camera, and a blurred backdrop. Once the panel is loaded, it keeps the instantiated
 * GameObject and its UIBase script. The constructor fills the settings, and SetObject must run
 * before GetUIScript can return a script. IsOpen reports whether that object is present and
 * active.
 */
using AlleFen;
using UnityEngine;

/// <summary>
/// UI的数据类
/// 包含UI的类型，预设和脚本引用，是否隐藏主界面等数据
/// </summary>
public class UIData
{
    /// <summary>
    /// UI名称
    /// </summary>
    public UITYPE uiType;
    /// <summary>
    /// UI预设路径
    /// </summary>
    public ResourceID resID;
    /// <summary>
    /// UI预设对象
    /// </summary>
    public GameObject uiObject;
    /// <summary>
    /// 显示特效类型
    /// </summary>
    public SHOW_EFFECT effect;
    /// <summary>
    /// UI资源类型
    /// </summary>
    public QHList<RESOURCE_TYPE> resourceList;
    /// <summary>
    /// UI优先级
    /// </summary>
    public UI_PRIORITY priority = UI_PRIORITY.FUNCTION;
    /// <summary>
    /// 退出UI后隐藏界面是否需要保留原界面，如果不是则直接关闭
    /// </summary>
    public bool canStayInBack;
    /// <summary>
    /// 再打开时候是否需要预加载
    /// </summary>
    public bool needPreLoad;
    /// <summary>
    /// UI脚本
    /// </summary>
    public UIBase mUIScript;
    /// <summary>
    /// 是否需要黑色遮罩
    /// </summary>
    public bool needBlackBack = true;
    /// <summary>
    /// 打开之后是否隐藏主界面
    /// </summary>
    public bool hideMain;
    /// <summary>
    /// 是否关闭主摄像机
    /// </summary>
    public bool hideMainCamera;
    /// <summary>
    /// 打开UI是否需要隐藏主界面黑色遮罩
    /// </summary>
    public bool hideMainWithBlackBack = true;
    /// <summary>
    /// 是否需要显示模糊背景
    /// </summary>
    public bool isShowFuzzyBack = false;

    /// <summary>
    /// needBlackBack, hideMain, hideMainCamera, hideMainWithBlackBack and effect are not parameters
    /// and keep their field initial values: true, false, false, true and the enum default.
    /// </summary>
    public UIData(UITYPE uiType,
                  UI_PRIORITY priority,
                  ResourceID resID,
                  bool needPreLoad,
                  bool canStayInBack,
                  bool isShowFuzzy,
                  QHList<RESOURCE_TYPE> resourceList)
    {
        this.uiType = uiType;
        this.priority = priority;
        this.resID = resID;
        this.canStayInBack = canStayInBack;
        this.needPreLoad = needPreLoad;
        this.resourceList = resourceList;
        this.isShowFuzzyBack = isShowFuzzy;
    }

    public void SetObject(GameObject obj)
    {
        this.uiObject = obj;
        // Caches the UIBase component found on obj; if obj has none, mUIScript becomes null and
        // later GetUIScript calls log an error and return null.
        mUIScript = obj.GetComponent<UIBase>();
    }

    public T GetUIScript<T>() where T : UIBase
    {
        // The missing-object case is thrown and caught locally, so it is logged through LogManager
        // and turned into a null result instead of reaching the caller.
        try
        {
            if (this.uiObject == null || mUIScript == null)
            {
                throw new System.Exception("UI不存在");
            }
        }
        catch (System.Exception ex)
        {
            LogManager.Instance.LogError("GetUIScript Error {0}", new object[] { ex.Message });
            return null;
        }

        // The as cast also yields null, without logging, when the cached script exists but is not
        // of type T.
        return this.mUIScript as T;

    }

    public bool IsOpen()
    {
        // A destroyed or never-set object, or one deactivated with SetActive(false), counts as
        // closed; activeSelf ignores whether its parents are active.
        if (this.uiObject == null || !this.uiObject.activeSelf)
        {
            return false;
        }
        return true;
    }
}
