/*
 * Shows one antique in the treasure list: its item, a mark when it can be compounded, and a
 * selection highlight. A click forwards the stored message by name through SendMessage.
 */
using UnityEngine;
public class QHUI_FindTreasue_AntiqueTab : UIBase
{
    public GameObject itemObj;
    public GameObject mark;
    public GameObject select;

    /// <summary>
    /// Filled by SetEvent. OnClick does nothing until a receiver and a non-empty function name are
    /// both set.
    /// </summary>
    protected EventRecieverData mEventData = new EventRecieverData(null, string.Empty);

    public void SetUIData(ItemBase itemBase, bool canCompound)
    {
        QHUI_Item item = itemObj.GetComponent<QHUI_Item>();
        item.SetData(itemBase);
        mark.SetActive(canCompound);
    }

    public void ChangeState(bool flag)
    {
        select.gameObject.SetActive(flag);
    }

    public void SetEvent(GameObject reciever, string function, object message)
    {
        mEventData.reciever = reciever;
        mEventData.function = function;
        mEventData.message = message;
    }

    void OnClick()
    {
        if(mEventData.reciever != null && !string.IsNullOrEmpty(mEventData.function))
        {
            mEventData.reciever.SendMessage(mEventData.function, mEventData.message);
        }
    }
   
}
