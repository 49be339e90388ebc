/*
 * One fragment row in the selection list. It shows the fragment's icon, its localized name, a
 * picked/total count and a selection marker, and it forwards clicks to a receiver through
 * SendMessage. SetLabelData must run before SetData, because SetData reads the stored fragData and
 * ignores its frag argument.
 */
using UnityEngine;

/// <summary>
/// 碎片
/// </summary>
public class QHUI_FragItem : UIBase
{
    public GameObject item;
    public UILabel labelName;
    public UILabel labelCount;
    public GameObject point;
    public ItemBase fragData;

    protected EventRecieverData mEventData = new EventRecieverData(null, string.Empty);

    public override void OnStart()
    {
        SetPonitActive(false);
    }
    public void SetData(ItemBase frag,int num)
    {
        labelName.text = LanguageManager.GetValue(fragData.Name);
        // The total comes from the stored fragment's size, so 3 picked of 10 owned reads "3/10".
        labelCount.text = num.ToString()+"/"+fragData.size.ToString();
    }



    public void SetLabelData(ItemBase frag)
    {
        fragData = frag;
        item.GetComponent<QHUI_Item>().SetData(fragData);
    }
    public void SetPonitActive(bool to)
    {
        point.SetActive(to);
    }

    public void SetEvent(GameObject reciever, string function, object message)
    {
        mEventData.reciever = reciever;
        mEventData.function = function;
        mEventData.message = message;
    }

    public void OnClick()
    {
        // Clicks are ignored until SetEvent has given both a receiver and a method name.
        if (mEventData.reciever != null && !string.IsNullOrEmpty(mEventData.function))
        {
            mEventData.reciever.SendMessage(mEventData.function, mEventData.message);
        }
    }

}
