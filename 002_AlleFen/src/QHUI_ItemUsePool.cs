/*
 * Count picker for one fragment. SetData sets the maximum to the item's size, or to 1 if the size
 * is not positive, and starts at 1. The buttons step by 1 or by 10 and stay within 1 and the
 * maximum. Use sends the item and count to QHUI_HeroSelect.SetItemData on the PoolHero window and
 * then closes. OnEnable restarts a scale tween, and Onfinish removes the position and scale
 * tweens.
 */
using UnityEngine;
using AlleFen;

/// <summary>
/// 物品使用
/// </summary>
public class QHUI_ItemUsePool : UIBase
{
    public UILabel labelWindowName;
    public UILabel labelNum;
    public UILabel labelItem1;
    public UILabel labelItem2;
    public UILabel labelItemName;
    public UILabel labelUse;

    protected ItemBase mItem;

    protected int currentNum;
    protected int maxNum;

    protected EventRecieverData mEventData = new EventRecieverData(null, string.Empty);

    public override void OnStart()
    {
        // Labels are filled only while isUIInitialized is false.
        if (!isUIInitialized)
        {
            InitLabel();
        }
        base.OnStart();
    }

    private void InitLabel()
    {
        labelWindowName.text = LanguageManager.GetValue("Common.Button_AllUse");
        labelUse.text = LanguageManager.GetValue("Common.Button_Use");
        labelItem1.text = LanguageManager.GetValue("Common.AllUse_Txt1");
        labelItem2.text = LanguageManager.GetValue("Common.AllUse_Txt2");
    }

    public void SetData(ItemBase item)
    {
        mItem = item;
        // A size of 0 or less gives a maximum of 1, so the label still reads "1/1".
        maxNum = item.size > 0 ? item.size : 1;
        currentNum = 1;
        Refresh();
    }

    public override void Refresh()
    {
        // NGUI colour markup: the name is drawn in that colour up to "[-]".
        labelItemName.text = "[FFCC00]" + LanguageManager.GetValue(mItem.Name) + "[-]";
        // Lays out text, name and text in one row with 20-unit gaps. With labelItem1 at x -150 and
        // width 100, the name starts at -30. With a name width of 80, labelItem2 goes to 70.
        float total = labelItem1.transform.localPosition.x + labelItem1.width + 20f;
        labelItemName.transform.localPosition = new Vector3(total, 96.7f, 0);
        total += labelItemName.width + 20f;
        labelItem2.transform.localPosition = new Vector3(total, 96.7f, 0);
        RefreshNum();
    }

    private void RefreshNum()
    {
        labelNum.text = currentNum.ToString() + "/" + maxNum.ToString();
    }

    public void SetEvent(GameObject reciever, string function, object message)
    {
        mEventData.reciever = reciever;
        mEventData.function = function;
        mEventData.message = message;
    }

    public void OnClickIncrease()
    {
        if (currentNum >= maxNum)
            return;
        currentNum++;
        RefreshNum();
    }

    public void OnClickIncreaseTen()
    {
        if (currentNum >= maxNum)
            return;
        // With a maximum of 25, going from 20 gives 30, which is clamped to 25.
        currentNum += 10;
        if (currentNum > maxNum)
            currentNum = maxNum;
        RefreshNum();
    }

    public void OnClickReduce()
    {
        // The count never drops below 1.
        if (currentNum == 1)
            return;
        currentNum--;
        RefreshNum();
    }

    public void OnClickReduceTen()
    {
        if (currentNum == 1)
            return;
        // Going from 5 gives -5, which is raised to 1.
        currentNum -= 10;
        if (currentNum <= 0)
            currentNum = 1;
        RefreshNum();
    }

    public void OnClickUse()
    {
        // The count goes to the fragment row that the selection window remembered when it opened
        // this one.
        QHUI_HeroSelect script = UIManager.Instance.GetWindowScript<QHUI_HeroSelect>(UITYPE.PoolHero);
        script.SetItemData(mItem,currentNum);
        OnClickClose();
    }

    public void OnClickClose()
    {
        Close();
    }

    public void Close()
    {
        UIManager.Instance.CloseUIWindow(UITYPE.ItemUsePool);
    }

    public void OnClickMask()
    {
        UIManager.Instance.CloseUIWindow(UITYPE.ItemUsePool);
    }
    public override void OnEnable()
    {
        TweenScale tween = this.GetComponent<TweenScale>();
        // Resetting tweenFactor to 0 makes the scale tween replay from its start each time the
        // window is enabled.
        tween.tweenFactor = 0;
        tween.Play(true);
    }
    /// <summary>
    /// Removes whichever of the position and scale tweens are present.
    /// </summary>
    public void Onfinish()
    {
        if (this.GetComponent<TweenPosition>())
        {
            Destroy(this.GetComponent<TweenPosition>());
        }
        if (this.GetComponent<TweenScale>())
        {
            Destroy(this.GetComponent<TweenScale>());
        }
    }
}
