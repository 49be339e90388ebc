/*
 * Builds a confirmation dialog from a SecondConfirmData description. SetData stores the data and
 * calls Refresh, which clones a template button into a grid for each non-null ButtonData and fills
 * the title, description and close button. Each clone reports clicks back to OnButtonClick with
 * its index. The click runs that button's delegate and then CloseUI, which fires the data's
 * finishEvent and then mFinishEvent with this dialog. Handlers do nothing until SetData has been
 * given non-null data.
 */
using UnityEngine;
using AlleFen;

/// <summary>
/// Plain data for one dialog: title, description, buttons in display order and the callbacks run on
/// close.
/// </summary>
public class SecondConfirmData
{
    /// <summary>
    /// 按钮数据
    /// </summary>
    [System.Serializable]
    public class ButtonData
    {
        /// <summary>
        /// 按钮上的文字
        /// </summary>
        public string buttonName;
        /// <summary>
        /// Empty sprite names leave the template button's own sprite for that state unchanged in
        /// Refresh.
        /// </summary>
        public string buttonSpriteNameNormal = string.Empty;
        public string buttonSpriteNameHover = string.Empty;
        public string buttonSpriteNamePress = string.Empty;
        public string buttonSpriteNameDisable = string.Empty;
        /// <summary>
        /// 按钮上的小图标类型
        /// </summary>
        public RESOURCE_TYPE resourceType;

        public int mResourceNum;//资源个数
        /// <summary>
        /// 按钮响应方法
        /// </summary>
        public ButtonDele mMethod;
        /// <summary>
        /// 按钮响应方法的参数
        /// </summary>
        public object[] methodParam;

        public ButtonData()
        {

        }

        /// <summary>
        /// With a resource type other than NONE, Refresh shows mResourceNum next to an icon instead
        /// of buttonName.
        /// </summary>
        public ButtonData(RESOURCE_TYPE type, string buttonName, int resourcenum, ButtonDele dele = null, params object[] param)
        {
            this.resourceType = type;
            this.buttonName = buttonName;
            this.mResourceNum = resourcenum;
            this.mMethod = dele;
            this.methodParam = param;
        }
        public void SetButtonSprite(string normalName, string hoverName, string pressName, string disableName)
        {
            buttonSpriteNameNormal = normalName;
            buttonSpriteNameHover = hoverName;
            buttonSpriteNamePress = pressName;
            buttonSpriteNameDisable = disableName;
        }
        public void Call()
        {
            // methodParam is passed as the whole params array, so the delegate receives exactly
            // the arguments given to the constructor.
            if(mMethod == null)
                return;   // 没有响应事件
            mMethod(methodParam);
        }
    }

    public delegate void ButtonDele(params object[] arg);

    public string mTitle;
    public string mDescibe;
    public bool mHideCloseButton = false;
    public ButtonDele closeButtonEvent;
    public bool isNetPrompt = false;
    /// <summary>
    /// 按钮列表
    /// </summary>
    public QHList<ButtonData> buttons = new QHList<ButtonData>();

    public ButtonDele finishEvent = null;

    /// <summary>
    /// Null entries in buttondatalist are kept here and skipped by Refresh, yet they still take up
    /// an index.
    /// </summary>
    public SecondConfirmData(string title, string describe, params ButtonData[] buttondatalist)
    {
        mTitle = title;
        mDescibe = describe;
        buttons.Clear();
        if(buttondatalist != null && buttondatalist.Length > 0)
        {
            for(int i = 0; i < buttondatalist.Length; i++)
            {
                buttons.Add(buttondatalist[i]);
            }
        }
    }
}

public class QHUI_SecondConfirm : UIBase
{
    public UIButton mCopyButton;
    public GameObject mTitle;
    public UILabel mTitleLabel;
    public UILabel mDescribe;
    public GameObject mCloseButton;
    public QH_Grid mButtonGrid;

    /// <summary>
    /// Guards every handler; it is set only by SetData with non-null data, so clicks before that
    /// are ignored.
    /// </summary>
    protected bool isInitialized = false;
    protected SecondConfirmData mData;

    /// <summary>
    /// Set by the owner; CloseUI calls it with this dialog as the only argument, so the owner can
    /// dispose of it.
    /// </summary>
    public SecondConfirmData.ButtonDele mFinishEvent;

    public void SetData(SecondConfirmData data)
    {
        if(data == null)
            return;
        mData = data;

        isInitialized = true;
        Refresh();
    }

    //刷新界面
    public override void Refresh()
    {
        // 清除了旧的button
        Common.ClearChild(mButtonGrid.gameObject);

        // 生成新的按钮
        for(int i = 0; i < mData.buttons.Count; i++)
        {
            SecondConfirmData.ButtonData data = mData.buttons[i];

            if(data == null)
                continue;

            // 复制新的
            GameObject go = Instantiate(mCopyButton.gameObject) as GameObject;
            // Names follow creation order, e.g. index 3 becomes Button0003.
            go.name = string.Format("Button{0:D4}", i);

            // 设定按钮得相关内容
            UIButton button = go.GetComponent<UIButton>();
            QH_ButtonMessage msg = go.AddComponent<QH_ButtonMessage>();
            // The click message carries index i back to OnButtonClick, so the index must match the
            // position in mData.buttons.
            msg.data = new EventRecieverData(gameObject, "OnButtonClick", i);
            // 标签
            UILabel label = go.transform.FindChild("Label").GetComponentInChildren<UILabel>();

            // 小icon
            UISprite icon = go.transform.FindChild("SpriteIcon").GetComponentInChildren<UISprite>();

            if(data.resourceType == RESOURCE_TYPE.NONE)
            {
                // 没有小图标
                icon.gameObject.SetActive(false);
                label.text = string.Format("{0}", data.buttonName);
                // Without an icon the label is centred; with one, the label keeps the position it
                // had in the template.
                label.transform.localPosition = Vector3.zero;
            }
            else
            {
                // 有小图标
                icon.gameObject.SetActive(true);
                label.text = string.Format("{0}", data.mResourceNum);
                icon.spriteName = GameCommon.GetNoFormIconName(data.resourceType);
                icon.MakePixelPerfect();// 图标保持原大小
            }
            if(!string.IsNullOrEmpty(data.buttonSpriteNameNormal))
            {
                button.normalSprite = data.buttonSpriteNameNormal;
            }
            if(!string.IsNullOrEmpty(data.buttonSpriteNameHover))
            {
                button.hoverSprite = data.buttonSpriteNameHover;
            }
            if(!string.IsNullOrEmpty(data.buttonSpriteNamePress))
            {
                button.pressedSprite = data.buttonSpriteNamePress;
            }
            if(!string.IsNullOrEmpty(data.buttonSpriteNameDisable))
            {
                button.disabledSprite = data.buttonSpriteNameDisable;
            }
            go.gameObject.SetActive(true);
            Common.AddChildToGameObject(mButtonGrid.gameObject, go);
        }

        mButtonGrid.SetPosition();
        mDescribe.text = mData.mDescibe;
        mTitleLabel.text = mData.mTitle;
        // The title object is hidden when the title is null or empty.
        mTitle.SetActive(!string.IsNullOrEmpty(mData.mTitle));
        mCloseButton.SetActive(!mData.mHideCloseButton);
    }

    // 关闭界面
    public void CloseUI()
    {
        // The data's finishEvent runs first, then mFinishEvent, whose handler in
        // QHUI_SystemOperation destroys this dialog.
        if(!isInitialized)
            return;
        if(mData.finishEvent != null)
        {
            mData.finishEvent();
        }

        if(mFinishEvent != null)
        {
            mFinishEvent(this);
        }
    }

    // 界面按钮事件
    public void OnButtonClick(object o)
    {
        if(!isInitialized)
            return;
        // The index is the one boxed into the click message when Refresh built the button.
        int index = (int)o;

        // 找不到的按钮事件直接关闭界面
        if(mData.buttons == null || mData.buttons.Count <= index)
        {
            CloseUI();
            return;
        }

        // The button's delegate runs before the dialog closes, so it still sees the dialog in
        // place.
        mData.buttons[index].Call();
        // 按钮点击之后界面的关闭
        CloseUI();
    }

    // 关闭按钮的响应事件
    public void OnClickClose()
    {
        if(!isInitialized)
            return;
        // closeButtonEvent receives a null argument array; the dialog then closes the same way a
        // button click closes it.
        if(mData.closeButtonEvent != null)
        {
            mData.closeButtonEvent(null);
        }
        CloseUI();
    }
    // 点击遮罩
    public void OnClickMask()
    {
    }

    /// <summary>
    /// Overridden with an empty body, so the base OnEnable logic is not run for this dialog.
    /// </summary>
    public override void OnEnable()
    {
    }
    public void OnCloseWindow()
    {
        // Removes any TweenPosition and TweenScale components from this object; Destroy takes
        // effect at the end of the frame.
        if(GetComponent<TweenPosition>())
        {
            Destroy(GetComponent<TweenPosition>());
        }
        if(GetComponent<TweenScale>())
        {
            Destroy(GetComponent<TweenScale>());
        }

    }
}
