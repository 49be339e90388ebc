/*
 * Shows the items won by a lifelong roll. SetData stores the roll result and calls Init, which
 * fills one item object per resource entry under rewardsParent, sets each name label and
 * repositions the grid. Apart from that, the window only sets its confirm label and closes;
 * nothing here sends a request.
 */
using UnityEngine;
using System.Collections.Generic;

public class QHUI_LifeLongShakeRewards : UIBase
{
    public GameObject ui_Item;

    public GameObject rewardsParent;

    public UILabel labelClose;

    private SData_LifeLongRoll dataRoll;

    private int id = -1;

    /// <summary>
    /// 关闭当前界面
    /// </summary>
    public void OnClickClose()
    {
        UIManager.Instance.CloseUIWindow(UITYPE.LifeLongShakeRewards);
    }

    public override void OnStart()
    {
        labelClose.text = LanguageManager.GetValue("SDK.Text_Confirm");
    }

    /// <summary>
    /// Must be called once the window is open: dataRoll stays null until then, and Init reads it
    /// directly.
    /// </summary>
    public void SetData(SData_LifeLongRoll dataRoll)
    {
        this.dataRoll = dataRoll;
        Init();
    }

    public void Init()
    {
        // As in the claim dialog, surplus slots are hidden after the loop, so a shorter result list
        // leaves no older items showing.
        List<GameObject> itemList = Common.GetCanUseItemList(rewardsParent.gameObject);
        {
            // Each resource entry supplies itemId and count. An empty list fills no slot before
            // the leftover slots are handled.
            for (int i = 0; i < dataRoll.resource.Count; i++)
            {
                QHUI_Item item = Common.GetNewItemObj<QHUI_Item>(itemList, rewardsParent.gameObject, ui_Item);
                item.gameObject.name = string.Format("Item{0:D4}", i);
                ItemBase itemBase = new ItemBase();
                int itemID = dataRoll.resource[i].itemId;
                int num = dataRoll.resource[i].count;
                itemBase.SetData(itemID);
                // The count goes into itemBase.size before item.SetData receives the ItemBase.
                itemBase.size = num;
                item.SetData(itemBase);
                // Relies on the item prefab having a child named ItemName with a UILabel.
                UILabel labelItemName = item.transform.FindChild("ItemName").GetComponent<UILabel>();
                labelItemName.text = LanguageManager.GetValue(itemBase.Name);
            }
            Common.UnActiveUnuseItem(itemList);
            // The grid is repositioned only after every slot has been filled and the leftovers
            // handled.
            rewardsParent.gameObject.GetComponent<QH_Grid>().SetPosition();
        }
    }
    private bool IsItemBagCellEnough()
    {
        if (DataManager.Instance.data_itemBag.IsFull())
        {
            UIManager.Instance.OpenUIWindow(UITYPE.MAINBAGFULL, SHOW_EFFECT.NONE);
            return false;
        }
        return true;
    }
}
