/*
 * Shows one fragment slot in the treasure ring: the fragment item, its sprite, the count held and
 * a numbered name. A label marks the fragment as robbable only when none are held. A click
 * forwards the stored message by name through SendMessage.
 */
using UnityEngine;
using soldaNia.mProject.gameServer.protos;
// 寻宝碎片
public class QHUI_FindTreasure_Fragment : UIBase
{
    public GameObject itemObj;
    public UISprite fragmentIcon;
    public UILabel itemNum;
    public UILabel canGrab;
    public UILabel itemName;

    protected EventRecieverData mEventData = new EventRecieverData(null, string.Empty);

    public void SetUIData(ItemBase itemBase, string iconName, int index)
    {
        QHUI_Item item = itemObj.GetComponent<QHUI_Item>();
        item.SetData(itemBase);
        fragmentIcon.spriteName = iconName;
        itemNum.text = itemBase.size.ToString();
        canGrab.text = LanguageManager.GetValue("Indiana_CanRob");
        // The label appears only at a count of exactly 0, matching OnFragmentClick, which refuses
        // fragments with size above 0.
        canGrab.gameObject.SetActive(itemBase.size == 0);
        itemName.text = string.Format(LanguageManager.GetValue("Indiana_Pieces"),index);
    }

    public void SetEvent(GameObject reciever, string function, object message)
    {
        mEventData.reciever = reciever;
        mEventData.function = function;
        mEventData.message = message;
    }

    void OnClick()
    {
        if (mEventData.reciever != null && !string.IsNullOrEmpty(mEventData.function))
        {
            mEventData.reciever.SendMessage(mEventData.function, mEventData.message);
        }
    }
}
