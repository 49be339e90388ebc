/*
 * Shows the reward dialog for one daily-spend tier. SetData stores the tier's reward list and id,
 * fills the description from that tier's table row, and picks which of the three buttons is
 * visible. It then calls Init, which fills one item object per reward under rewardsParent.
 * GetRewards checks for bag space, fires a guide event if the guide is open, then sends the claim
 * request for the stored id. SetData has to run first, because id starts at -1 and propsRewards is
 * null until it does.
 */
using UnityEngine;
using System.Collections.Generic;

public class QHUI_LifeLongReward : UIBase
{
    public GameObject ui_Item;

    public UILabel labelTile;

    public UILabel labelGet;

    public UILabel labelHasGet;

    public UILabel labelNotGet;

    public UIButton canGetBtn;

    public UIButton hasGetBtn;

    public UIButton canNotGetBtn;

    public GameObject rewardsParent;

    public UILabel labelText1;

    public UILabel labelText2;

    private List<Int2> propsRewards;

    private SData_LifeLong data;

    private int id = -1;

    /// <summary>
    /// 关闭当前界面
    /// </summary>
    public void OnClickClose()
    {
        UIManager.Instance.CloseUIWindow(UITYPE.LifeLongRewards);
    }
    /// <summary>
    /// 领取奖励
    /// </summary>
    public void GetRewards()
    {
        // When the bag is full, the bag-full window opens and the method returns without sending a
        // claim request or playing the sound.
        if (IsItemBagCellEnough() == false)
        {
            return;
        }
        if (NewPlayerGuideManager.Instance.isGuideOpen)
        {
            //领取宝箱
            NotifyManager.instance.OnTrigger(NOTIYFY_TYPE.OnTrigerNerPlayerEvent, PlayerGuideType.PveGetRewardBox);
        }
        // Sends the id saved by SetData. If SetData has not run, the id is still -1.
        GGameMsgProcess.Instance.requestLifeLongGetReward(id);
        SoundManager.StaticPlaySE("Sound/SE/UISE_LingQuBaoXiang01");
    }

    public override void OnStart()
    {
        labelTile.text = LanguageManager.GetValue("LifeLong.MoneyDay_Title");
        labelGet.text = LanguageManager.GetValue("Common.Button_Receive");
        labelHasGet.text = LanguageManager.GetValue("Common.Button_Received");
        labelNotGet.text = LanguageManager.GetValue("Common.Button_Receive");
    }

    public void SetData(List<Int2> propsRewards, int id, bool isShow, bool isGain)
    {
        this.propsRewards = propsRewards;
        this.id = id;
        QH_Data_LifeLongVipMoney tableData = TableManager.Instance.TableLifeLongVipMoney.GetElement(id);
        labelText1.text = string.Format(LanguageManager.GetValue("LifeLong.MoneyDay_Title"));
        // The vipMoney threshold of the tier's table row fills the placeholder in the description
        // text.
        labelText2.text = string.Format(LanguageManager.GetValue("LifeLong.MoneyDay_Desc"), tableData.vipMoney);
        // A claimed tier (isShow) shows only the claimed button and ignores isGain. Otherwise
        // isGain chooses between the claim and cannot-claim buttons. For example, isShow=false
        // with isGain=true leaves only canGetBtn active.
        if (isShow)
        {
            hasGetBtn.gameObject.SetActive(isShow);
            canGetBtn.gameObject.SetActive(false);
            canNotGetBtn.gameObject.SetActive(false);
        }
        else
        {
            hasGetBtn.gameObject.SetActive(isShow);
            canGetBtn.gameObject.SetActive(isGain);
            canNotGetBtn.gameObject.SetActive(!isGain);
        }
        Init();
    }

    public void Init()
    {
        // itemList holds the reusable children of rewardsParent. Each loop pass takes one item
        // through GetNewItemObj, and UnActiveUnuseItem afterwards deals with those left over.
        List<GameObject> itemList = Common.GetCanUseItemList(rewardsParent.gameObject);
        {
            for (int i = 0; i < propsRewards.Count; i++)
            {
                QHUI_Item item = Common.GetNewItemObj<QHUI_Item>(itemList, rewardsParent.gameObject, ui_Item);
                // The zero-padded index keeps names a fixed width, e.g. i=7 gives "Item0007".
                item.gameObject.name = string.Format("Item{0:D4}", i);
                ItemBase itemBase = new ItemBase();
                // field1 is used as the item id and field2 as the stack count.
                int itemID = propsRewards[i].field1;
                int num = propsRewards[i].field2;
                itemBase.SetData(itemID);
                itemBase.size = num;
                item.SetData(itemBase);
                // Expects the item prefab to have a child named ItemName that carries a UILabel.
                UILabel labelItemName = item.transform.FindChild("ItemName").GetComponent<UILabel>();
                labelItemName.text = LanguageManager.GetValue(itemBase.Name);
            }
            Common.UnActiveUnuseItem(itemList);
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
