/*
 * One hero row in the selection list. It shows the hero's head, a "LV: n" line and the localized
 * name, plus a selection marker that starts hidden in OnStart. Clicks go by SendMessage to
 * whatever receiver and method SetEvent last stored.
 */
using UnityEngine;
/// <summary>
/// 卡池选择栏目的英雄Item
/// </summary>
public class QHUI_HeroItems : UIBase
{
    public GameObject item;
    public UILabel labelName;
    public GameObject point;
    public UILabel labelLevel;
    public SData_Hero heroData;

    protected EventRecieverData mEventData = new EventRecieverData(null, string.Empty);

    public override void OnStart()
    {
        SetPonitActive(false);
    }
    public void SetData(SData_Hero hero)
    {
        heroData = hero;
        item.GetComponent<QHUI_HeroHead>().SetData(hero);
        // A hero at level 5 shows "LV: 5".
        labelLevel.text = "LV: "+hero.level.ToString();
        labelName.text = LanguageManager.GetValue(hero.tableData.NameKey);
    }
    public void SetEvent(GameObject reciever, string function, object message)
    {
        mEventData.reciever = reciever;
        mEventData.function = function;
        mEventData.message = message;
    }
    public void SetPonitActive(bool to)
    {
        point.SetActive(to);
    }
    public void OnClick()
    {
        // Nothing is sent until SetEvent has set both a receiver and a method name.
        if (mEventData.reciever != null && !string.IsNullOrEmpty(mEventData.function))
        {
            mEventData.reciever.SendMessage(mEventData.function, mEventData.message);
        }
    }
}
