/*
 * One cell of the title shop, showing a goods entry, whether it has already been bought and
 * whether the player's title meets the entry's required title. SetData builds the item icon and
 * name from the goods data, works out both flags, sets labels and marks, then reports them through
 * two callbacks: func gets "still buyable" and func1 gets "title requirement met". The flags can
 * be read back later through GetHasBuyState and GetHasOfficerStatus, and clicks are forwarded
 * through mEventData.
 */
using System;
using UnityEngine;

public class QHUI_Pvp_OfficerShopItem : UIBase
{
    public GameObject ui_ItemObj;
    public UISprite bgSprite;
    public UILabel nameLabel;
    public UILabel countLabel;
    public UILabel scoreLabel;
    public GameObject Score;
    public GameObject buyMark;
    public GameObject selectMark;
    public GameObject officerMark;
    public EventRecieverData mEventData = new EventRecieverData(null, string.Empty);
    public string officer;
    bool hasBuy; //默认还没买
    BoolFunc SetStatus;
    int count;
    int cost;
    int limitOfficer;
    bool hasOfficer;

    public delegate void BoolFunc(bool state);
    public void SetEvent(GameObject reciever, String function, object message)
    {
        mEventData = new EventRecieverData(reciever, function, message);
    }
    public void SetData(soldaNia.mProject.gameServer.protos.Sm_MilitaryRank_Goods goodsInfo, QH_Data_CountryBattlePostMarketGoods goodsData, BoolFunc func, BoolFunc func1, int count, int limitOfficer)
    {
        this.count = count;
        SetStatus = func;
        ItemBase itemBase = new ItemBase(goodsData.FixedDrop);
        InitItem(itemBase);
        nameLabel.text = LanguageManager.GetValue(itemBase.Name);
        this.limitOfficer = limitOfficer;
        // GetOfficer reads limitOfficer, so this call has to come after the assignment above.
        hasOfficer = GetOfficer();
        officer = LanguageManager.GetValue(TableManager.Instance.TableCountryBattlePost.GetElement(limitOfficer).PostName);
        QH_Table_CountryBattlePostMarketGoods goodsTable = TableManager.Instance.TableCountryBattlePostMarketGoods;
        // A status of 0 means not yet bought: the remaining count goes into countLabel and
        // goodsInfo.count into scoreLabel.
        if (goodsInfo.status == 0)
        {
            countLabel.text = string.Format(LanguageManager.GetValue("Pvp.Shop_Amount_Txt"), this.count);
            scoreLabel.text = goodsInfo.count.ToString();
            hasBuy = false;
            SetState(true);
        }
        else
        {
            hasBuy = true;
            SetState(false);
        }
        // A required title of 0 means no restriction, so the title-met flag is reported as true.
        if (limitOfficer != 0)
        {
            // The mark sprite is the first entry of the goods table row's info list.
            officerMark.GetComponent<UISprite>().spriteName = goodsTable.GetElement(goodsInfo.id).info[0];
            // This runs after SetState and sets Score, countLabel and the background again, so the
            // title state decides the final look. A bought item whose title is met gets its score
            // and count shown again.
            SetofficerState(hasOfficer);
        }
        else
        {
            hasOfficer = true;
            officerMark.SetActive(false);
        }
        // Reported as "still buyable", the inverse of hasBuy.
        SetStatus(!hasBuy);
        func1(hasOfficer);
    }
    private void InitItem(ItemBase item)
    {
        QHUI_Item qhitem = ui_ItemObj.GetComponent<QHUI_Item>();
        qhitem.SetData(item, ItemUI_Type.Type_Simple);
    }

    private void SetState(bool state)
    {

        Score.SetActive(state);
        countLabel.gameObject.SetActive(state);
        buyMark.SetActive(!state);
        if (state)
        {
            bgSprite.spriteName = "com_BK_06_Samll";
        }
        else
        {
            bgSprite.spriteName = "com_BK_07_Samll";
        }
    }
    private void SetofficerState(bool state)
    {
        // The title mark is visible only while the requirement is not met.
        officerMark.SetActive(!state);
        Score.SetActive(state);
        countLabel.gameObject.SetActive(state);
        if (state)
        {
            bgSprite.spriteName = "com_BK_06_Samll";
        }
        else
        {
            bgSprite.spriteName = "com_BK_07_Samll";
        }
    }
    public void SetSelectState(bool state)
    {
        selectMark.SetActive(state);
    }

    public bool GetOfficer()
    {
        int myofficerId = DataManager.Instance.data_MilitaryRank.myInfo.militaryRank;
        // Title ids are compared numerically: a non-zero id at or below limitOfficer qualifies.
        // With limit 3, ids 1..3 pass, while 4 and 0 fail. Besides returning the result, this also
        // shows or hides officerMark.
        if (myofficerId != 0 && myofficerId <= limitOfficer)
        {
            officerMark.SetActive(false);
            return true;
        }
        else
        {
            officerMark.SetActive(true);
            return false;
        }
    }
    public bool GetHasBuyState()
    {
        return hasBuy;
    }
    public bool GetHasOfficerStatus()
    {
        return hasOfficer;
    }
    public void OnClick()
    {
        if (mEventData != null)
        {
            mEventData.Call();
        }
    }
}
