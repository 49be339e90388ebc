/*
 * A tab button that keeps its selection state, text and click target, and draws them lazily. The
 * setters only store values and raise the base class's needRefresh flag, and Update redraws once
 * on the next frame. The TabType passed to SetSelected picks the redraw: NONE swaps the selected
 * and normal objects, while CHECKBOX only toggles the selected object and leaves the normal one
 * showing. Clicks are forwarded by SendMessage to whatever receiver SetEvent stored.
 */
using UnityEngine;

/// <summary>
/// QH Tab界面类
/// </summary>
public class QHUITabPage : UIBase
{
    public UISprite spriteIcon; //图标
    public UISprite spriteMark; //角标
    public UILabel labelText;
    public GameObject objectSelected;
    public GameObject objectNormal;

    public bool isInitialized = false;
    public bool isSelected = false;

    /// <summary>
    /// Picks the redraw in Update; SetSelected(bool) puts it back to NONE.
    /// </summary>
    protected TabType type = TabType.NONE;
    ///////////////////////////////////// data
    protected EventRecieverData mEventData = new EventRecieverData(null, string.Empty);
    protected string mText = string.Empty;

    public override void OnStart()
    {
        base.OnStart();
        isInitialized = true;
    }

    void Update()
    {
        // Redraws at most once per frame, however many setters ran before it; any TabType other
        // than NONE or CHECKBOX clears the flag without redrawing.
        if (needRefresh)
        {
            if (type == TabType.NONE)
            {
                Refresh();
            }
            else if (type == TabType.CHECKBOX)
            {
                Refresh_CheckOut();
            }
            needRefresh = false;
        }
    }

    /// <summary>
    /// 设置是否选中
    /// </summary>
    /// <param name="selected"></param>
    public void SetSelected(bool selected)
    {
        isSelected = selected;
        needRefresh = true;
        type = TabType.NONE;
    }

    public void SetSelected(bool selected, TabType type)
    {
        this.type = type;
        isSelected = selected;
        needRefresh = true;
    }

    /// <summary>
    /// 设置消息
    /// </summary>
    public void SetEvent(GameObject reciever, string function, object message)
    {
        mEventData.reciever = reciever;
        mEventData.function = function;
        mEventData.message = message;
    }

    /// <summary>
    /// 设置图标
    /// </summary>
    /// <param name="iconName"></param>
    public void SetSprite(string iconName, string markName)
    {
        if (spriteIcon != null)
        {
            spriteIcon.spriteName = iconName;
        }

        if (spriteMark != null)
        {
            spriteMark.spriteName = markName;
        }
    }

    /// <summary>
    /// 设置图标和文字
    /// </summary>
    /// <param name="iconName"></param>
    /// <param name="text"></param>
    public void SetIconAndText(string iconName, string text)
    {
        if (spriteIcon != null)
        {
            spriteIcon.spriteName = iconName;
        }
        
        // Text is only stored when a label exists, so with no labelText the text argument is
        // dropped.
        if (labelText != null)
        {
            // Stores the text and marks the tab dirty, so the text appears at the next Update.
            mText = text;
            needRefresh = true;
        }
    }
    /// <summary>
    /// 设置文字
    /// </summary>
    /// <param name="text"></param>
    public void SetText(string text)
    {
        mText = text;
        needRefresh = true;
    }


    /// <summary>
    /// 点击回调函数
    /// </summary>
    public void OnClick()
    {
        // SendMessage calls the named method on the scripts of the receiver's GameObject, passing
        // the stored message.
        if (mEventData.reciever != null && !string.IsNullOrEmpty(mEventData.function))
        {
            mEventData.reciever.SendMessage(mEventData.function, mEventData.message);
        }
    }


    /// <summary>
    /// 刷新
    /// </summary>
    public override void Refresh()
    {
        // Reset first blanks the label and shows the normal object, so each redraw starts from the
        // default state before applying isSelected.
        Reset();
        if (objectSelected != null)
        {
            objectSelected.SetActive(isSelected);
        }
        if (objectNormal != null)
        {
            objectNormal.SetActive(!isSelected);
        }
        if (labelText != null)
        {
            labelText.text = mText;
        }
    }

    public void Refresh_CheckOut()
    {
        // Unlike Refresh, this leaves objectNormal active as Reset set it, so a checkbox keeps its
        // normal image under the selected mark.
        Reset();
        if (objectSelected != null)
        {
            objectSelected.SetActive(isSelected);
        }
        if (labelText != null)
        {
            labelText.text = mText;
        }
    }

    /// <summary>
    /// 恢复为默认值
    /// </summary>
    public void Reset()
    {
        if (objectSelected != null)
        {
            objectSelected.SetActive(false);
        }
        if (objectNormal != null)
        {
            objectNormal.SetActive(true);
        }
        if (labelText != null)
        {
            labelText.text = string.Empty;
        }
    }
}
