/*
 * Draws one row of the VIP gift-bag list. SetUIData casts its argument to GiftBagAwardItem, and
 * that explicit cast throws for any other Activity_ItemCommon type. It then fills the target level
 * and remaining amount, rebuilds the reward icons and sets the button for the row's state. Each
 * reward icon is a new copy of copyItemObj or ui_HeroObj and opens a tip about itself when
 * clicked. The button opens the VIP window for a locked pack; in any other state it sends the
 * message given to SetEvent.
 */
using UnityEngine;
using System.Collections.Generic;

public class QHUI_VipGiftItem : UIBase
{
    /// <summary>
    /// Row data that adds the amount still needed (cost) and the target VIP level to the shared
    /// activity fields.
    /// </summary>
    public class GiftBagAwardItem : Activity_ItemCommon
    {
        public int cost;
        public int vipNum;
    }

    public UILabel desLabel1;
    public UILabel desLabel2;
    public UILabel vipNumLabel;
    public UILabel rechargeLabel;
    public UILabel rechargeCost;
    public UILabel btnLabel;
    public UISprite btnBgs;
    public QH_Grid grid;
    public GameObject copyItemObj;
    public UILabel alreadyGetLabel;
    public GameObject ui_HeroObj;

    private QHUI_VipGiftItem.GiftBagAwardItem itemData;

    private EventRecieverData mEventData = new EventRecieverData(null, string.Empty);

    public override void OnStart()
    {
        if (!isUIInitialized)
        {
            desLabel1.text = LanguageManager.GetValue("VipGift_TargetLeft");
            desLabel2.text = LanguageManager.GetValue("VipGift_TargetRight");
            rechargeLabel.text = LanguageManager.GetValue("VipGift_NeedInsert");
        }
        base.OnStart();
    }

    public void SetUIData(Activity_ItemCommon itemData)
    {
        this.itemData = (QHUI_VipGiftItem.GiftBagAwardItem)itemData;
        vipNumLabel.text = this.itemData.vipNum.ToString();
        rechargeCost.text = this.itemData.cost.ToString();
        SetAwardList(this.itemData.rewardList);
        SetBtnState(this.itemData.state);
    }

    private void SetAwardList(List<Int2> list)
    {
        // Old icons are removed first, so icons from an earlier SetUIData do not build up.
        Common.ClearChild(grid.gameObject);
        for (int i = 0; i < list.Count; ++i)
        {
            Int2 temp = list[i];
            // Ids from 410000 up to 419999 use the hero head prefab, and all other ids use the
            // item prefab.
            if (temp.field1 >= 410000 && temp.field1 < 420000)
            {
                //英雄模型、碎片
                SetHero(temp, i);
            }
            else
            {
                //物品
                SetItem(temp, i);
            }
        }
        grid.RePosition();
    }

    private void SetItem(Int2 data, int index)
    {
        GameObject obj = Instantiate(copyItemObj) as GameObject;
        // Names each icon with a zero-padded index, for example 0002 for the third reward.
        obj.name = string.Format("{0:D4}", index);
        Common.AddChildToGameObject(grid.gameObject, obj);
        // Shrinks each icon to 80 percent of its size.
        obj.transform.localScale = Vector3.one * 0.8f;
        QHUI_Item item = obj.GetComponent<QHUI_Item>();
        // The icon passes its own object as the message, so OpenTips1 can read the item, position
        // and size from it.
        item.SetEvent(gameObject, "OpenTips1", obj);
        ItemBase itemData = new ItemBase(data.field1);
        itemData.size = data.field2;
        item.SetData(itemData);
    }


    private void SetHero(Int2 data, int index)
    {
        GameObject obj = Instantiate(ui_HeroObj) as GameObject;
        obj.name = string.Format("{0:D4}", index);
        Common.AddChildToGameObject(grid.gameObject, obj);
        obj.transform.localScale = Vector3.one * 0.8f;
        QHUI_HeroHead headObj = obj.GetComponent<QHUI_HeroHead>();
        // Like the item icons, the hero head passes itself so OpenTips2 can read its table data
        // and placement.
        headObj.SetEvent(gameObject, "OpenTips2", obj);
        headObj.SetData(data.field1);
    }

    private void OpenTips1(GameObject obj)
    {
        ItemBase item = obj.GetComponent<QHUI_Item>().mItem;
        // Places the tip at the clicked icon's world position and sizes it from the icon's widget.
        Common.StartCoroutine(GameCommon.PushTips(item, obj.transform.position, obj.GetComponent<UIWidget>().localSize));
    }

    private void OpenTips2(GameObject obj)
    {
        QH_Data_HeroBase data = obj.GetComponent<QHUI_HeroHead>().tableData;
        Common.StartCoroutine(GameCommon.PushTips(data, obj.transform.position, obj.GetComponent<UIWidget>().localSize));
    }

    private void SetBtnState(Activity_ItemCommon.CurState state)
    {
        // The button is first made visible and the received label hidden, and each state branch
        // then changes only what it needs. A state not listed keeps this reset look and the
        // button's earlier text.
        BoxCollider collider = btnBgs.GetComponent<BoxCollider>();
        btnBgs.gameObject.SetActive(true);
        alreadyGetLabel.gameObject.SetActive(false);
        if (state == Activity_ItemCommon.CurState.AlreadyGet)
        {
            btnBgs.gameObject.SetActive(false);
            alreadyGetLabel.gameObject.SetActive(true);
            alreadyGetLabel.text = LanguageManager.GetValue("Common.Button_Received");
            // Hides the parent of rechargeLabel, which removes the whole requirement line.
            rechargeLabel.transform.parent.gameObject.SetActive(false);
        }
        else if (state == Activity_ItemCommon.CurState.CanGet)
        {
            btnLabel.text = LanguageManager.GetValue("Common.Button_Receive");
            btnBgs.spriteName = "com_BT_01_Up";
            collider.enabled = true;
            // A claimable pack needs no recharge, so the requirement line is hidden.
            rechargeLabel.transform.parent.gameObject.SetActive(false);
        }
        else if (state == Activity_ItemCommon.CurState.NotGet)
        {
            btnLabel.text = LanguageManager.GetValue("Common.Button_Recharge");
            btnBgs.spriteName = "com_BT_01_Up";
            collider.enabled = true;
            // Only a locked pack shows the requirement line with the amount still needed.
            rechargeLabel.transform.parent.gameObject.SetActive(true);
        }
    }

    //设置事件
    public void SetEvent(UnityEngine.GameObject reciever, string function, object message)
    {
        mEventData.reciever = reciever;
        mEventData.function = function;
        mEventData.message = message;
    }

    //领取奖励
    private void OnGetAwardClick()
    {
        // A locked pack's button does not claim; it opens the recharge (VIP) window. The message
        // is sent only in other states.
        if (itemData.state == Activity_ItemCommon.CurState.NotGet)
        {
            UIManager.Instance.OpenUIWindow(UITYPE.VIP, SHOW_EFFECT.NONE);
            return;
        }
        // Does nothing until SetEvent has set a receiver and a method name.
        if (mEventData.reciever != null && !string.IsNullOrEmpty(mEventData.function))
        {
            mEventData.reciever.SendMessage(mEventData.function, mEventData.message);
        }
    }

}
