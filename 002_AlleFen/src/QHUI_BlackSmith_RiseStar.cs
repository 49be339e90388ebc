/*
 * Shows and drives the star-rise panel for one antique item. SetData stores the item, and Refresh
 * reads the item's star level and template tables to fill the current and next star labels, the
 * cost icon and count, and the attribute rows held by the QHUI_Blacksmith_ShowItem on mParent.
 * Refresh also sets hasEnoughItem, which OnClickRiseStar checks before it sends the rise request,
 * so SetData must run before any click. While enabled, the panel listens for the
 * SM_ANTIQUE_RISES_ASTRAL reply and, on a successful rise, plays an effect under the item icon and
 * a sound.
 */
using UnityEngine;
using System;
using AlleFen;
using soldaNia.mProject.gameServer.protos;

public class QHUI_BlackSmith_RiseStar : UIBase
{
    public UILabel labelCurrentStarLevel;
    public UILabel labelNextStarLevel;
    public GameObject riseStarPoint;
    public UISprite spriteCostQuality;
    public UISprite spriteCostIcon;
    public UILabel labelCostNum;
    public UILabel labelRiseStar;
    public UILabel labelCostTitle;
    public GameObject mParent;
    public GameObject RiseStarEffect;

    /// <summary>
    /// Set by SetData. Refresh, OpenCostTips and OnClickRiseStar cast it to SpecialItem and its
    /// mTableData to QH_Data_ItemTemplate_Antique, so it must hold an antique item.
    /// </summary>
    private ItemBase mItem;
    /// <summary>
    /// Result of the last cost check in Refresh. It changes only when a next star level exists, so
    /// at max level it keeps its earlier value; OnClickRiseStar tests the max level first, so that
    /// stale value is never used.
    /// </summary>
    public bool hasEnoughItem = false;

    public override void OnStart()
    {
        // The localized title and button texts are written only on the first start.
        if (!isUIInitialized)
        {
            labelCostTitle.text = LanguageManager.GetValue("Common.Txt_GetStarCost");
            labelRiseStar.text = LanguageManager.GetValue("Common.Button_GetStar");
        }
        base.OnStart();
    }

    public override void OnEnable()
    {
        // The handler is added here and removed in OnDisable with the same delegate, so only an
        // enabled panel reacts to rise replies.
        GGameMsgProcess.Instance.AddMsgNotify((int)GMessageDefine.MsgTypeGameServer.SM_ANTIQUE_RISES_ASTRAL, OnReceiveRiseStarInfo);
        base.OnEnable();
    }

    public override void OnDisable()
    {
        GGameMsgProcess.Instance.DeleteMsgNotify((int)GMessageDefine.MsgTypeGameServer.SM_ANTIQUE_RISES_ASTRAL, OnReceiveRiseStarInfo);
        base.OnDisable();
    }


    public void SetData(ItemBase item)
    {
        mItem = item;
        Refresh();
    }

    public override void Refresh()
    {
        QH_Data_ItemTemplate_Antique equipTemplate = (QH_Data_ItemTemplate_Antique)mItem.mTableData;
        SpecialItem equipItem = (SpecialItem)mItem;
        QHUI_Blacksmith_ShowItem showItemScript = mParent.GetComponent<QHUI_Blacksmith_ShowItem>();

        int curStarLevel = equipItem.GetStarLevel();
        labelCurrentStarLevel.text = Common.ColorToUITextString(Color.white) + LanguageManager.GetValue("Common.Item_Star") + "[-]" + Common.ColorToUITextString(Color.white) + curStarLevel.ToString();

        // RisesAstralConsume holds one "id:count" cost per step, indexed by the current star. At
        // star 2 with 5 entries, entry 2 is the cost to reach star 3. At star 5 the else branch
        // clears the next-level label and hides the arrow point and the cost block.
        if (curStarLevel < equipTemplate.RisesAstralConsume.Count)
        {
            spriteCostQuality.transform.parent.gameObject.SetActive(true);
            labelNextStarLevel.text = Common.ColorToUITextString(Color.white) + LanguageManager.GetValue("Common.Item_Star") + "[-]" + Common.ColorToUITextString(Color.white) + (curStarLevel + 1).ToString();

            riseStarPoint.SetActive(true);
            string[] pair = equipTemplate.RisesAstralConsume[curStarLevel].Split(':');

            int itemId_cost = int.Parse(pair[0]);
            int itemNum_cost = int.Parse(pair[1]);
            ItemBase costItem = new ItemBase(itemId_cost);
            spriteCostQuality.spriteName = GameCommon.GetQualitySprite(costItem.Quality);
            spriteCostIcon.spriteName = costItem.Icon;

            int playerHasItemNum = DataManager.Instance.data_itemBag.GetNormalItemNum(itemId_cost);
            // The bag count is compared with the needed count. For example, 3 owned of 5 needed
            // shows "(3/5)" in red and clears hasEnoughItem.
            if (playerHasItemNum < itemNum_cost)
            {
                labelCostNum.text = Common.ColorToUITextString(Color.red) + "(" + playerHasItemNum.ToString() + "/" + itemNum_cost.ToString() + ")[-]";
                hasEnoughItem = false;
            }
            else
            {
                labelCostNum.text = Common.ColorToUITextString(Color.white) + "(" + playerHasItemNum.ToString() + "/" + itemNum_cost.ToString() + ")[-]";
                hasEnoughItem = true;
            }
        }
        else
        {
            labelNextStarLevel.text = string.Empty;
            riseStarPoint.SetActive(false);
            spriteCostQuality.transform.parent.gameObject.SetActive(false);
        }
        ////////////////////─↑─当前和升级后星级////////////////////////

        QHDictionary<int, int> attrDictionary = new QHDictionary<int, int>();
        // RisesAstralAdditionalAttrs holds the attributes for each star as
        // "type:value&type:value". Entry star-1 gives the values the item has now; at star 0 the
        // dictionary stays empty.
        if (curStarLevel != 0)
        {
            string[] attrList = equipTemplate.RisesAstralAdditionalAttrs[curStarLevel - 1].Split('&');
            for (int i = 0; i < attrList.Length; i++)
            {
                string[] pair = attrList[i].Split(':');
                attrDictionary.Add(int.Parse(pair[0]), int.Parse(pair[1]));
            }
        }

        int itemNum_show = 0;
        // At or past the last attribute entry, only the current values are shown, with a zero
        // third argument. Otherwise the next star's entry is compared against the current one.
        if (curStarLevel >= equipTemplate.RisesAstralAdditionalAttrs.Count)
        {
            itemNum_show = attrDictionary.Count;
            for (int i = 0; i < attrDictionary.Count; i++)
            {
                int attrTypeId = attrDictionary.keyList[i];
                int attrValue = attrDictionary[attrTypeId];
                QHUI_BlackSmith_AttrItem item = showItemScript.GetAttrScript(i);
                item.SetData((HERO_ATTR)attrTypeId, attrValue, 0);
            }
        }
        else
        {
            string[] attrList = equipTemplate.RisesAstralAdditionalAttrs[curStarLevel].Split('&');
            itemNum_show = attrList.Length;
            for (int i = 0; i < attrList.Length; i++)
            {
                QHUI_BlackSmith_AttrItem item = showItemScript.GetAttrScript(i);
                string[] pair = attrList[i].Split(':');
                int attrTypeId = int.Parse(pair[0]);
                int attrValue = int.Parse(pair[1]);

                // Each next-star attribute is paired with its current value and the difference.
                // Current "3:50" and next "3:80&9:5" give rows (3, 50, 30) and (9, 0, 5).
                if (attrDictionary.ContainsKey(attrTypeId))
                {
                    item.SetData((HERO_ATTR)attrTypeId, attrDictionary[attrTypeId], attrValue - attrDictionary[attrTypeId]);
                }
                else
                {
                    item.SetData((HERO_ATTR)attrTypeId, 0, attrValue);
                }
            }
        }

        //////////////////////隐藏多余item/////////////
        QHList<GameObject> attrItemList = showItemScript.mAttrList;
        // Rows are pooled in mAttrList. Rows past the number filled are hidden, and the grid is
        // repositioned afterwards.
        for (int i = itemNum_show; i < attrItemList.Count; i++)
        {
            attrItemList[i].SetActive(false);
        }

        //////////////////////调整item/////////////
        showItemScript.mAttrGrid.SetPosition();
    }

    /// <summary>
    /// 打开星级升级消耗的物品tips
    /// </summary>
    public void OpenCostTips()
    {
        QH_Data_ItemTemplate_Antique equipTemplate = (QH_Data_ItemTemplate_Antique)mItem.mTableData;
        SpecialItem equipItem = (SpecialItem)mItem;
        int curStarLevel = equipItem.GetStarLevel();

        // Uses the same cost lookup as Refresh, so at max star no tip opens. The tip is anchored
        // at the cost sprite's position and size.
        if (curStarLevel < equipTemplate.RisesAstralConsume.Count)
        {
            string[] pair = equipTemplate.RisesAstralConsume[curStarLevel].Split(':');
            int itemId_cost = int.Parse(pair[0]);
            ItemBase costItem = new ItemBase(itemId_cost);
            Common.StartCoroutine(GameCommon.PushTips(costItem, spriteCostQuality.transform.position, spriteCostQuality.localSize));
        }
    }

    public void OnClickRiseStar()
    {
        SpecialItem equipItem = (SpecialItem)mItem;
        int curStarLevel = equipItem.GetStarLevel();
        QH_Data_ItemTemplate_Antique equipTemplate = (QH_Data_ItemTemplate_Antique)equipItem.mTableData;

        // The max-level check runs first and then the cached hasEnoughItem check. Only if both
        // pass is the rise request sent with the item's server id.
        if (curStarLevel >= equipTemplate.RisesAstralConsume.Count)
        {
            UIManager.Instance.PushPrompt(LanguageManager.GetValue("Common.Notice_AntiqueGetStar_Err02"));
            return;
        }

        if (!hasEnoughItem)
        {
            UIManager.Instance.PushPrompt(LanguageManager.GetValue("Common.Notice_AntiqueGetStar_Err01"));
            return;
        }

        GGameMsgProcess.Instance.RequestRiseStar(equipItem.sId);
    }

    public void OnReceiveRiseStarInfo(GTCPMessage message)
    {
        NSMAntiqueRiseStar msg = message as NSMAntiqueRiseStar;

        // Only a RISE action with result code 0 plays the effect and sound. Other replies are
        // ignored, and this handler does not refresh the labels.
        if (msg.msg.action == soldaNia.mProject.gameServer.protos.Sm_AntiqueRisesAstral.Action.RISE &&
            msg.msg.resultCode == 0)
        {
            PlayRiseStarEffect();
            PlayRiseStarSound();
        }
    }

    public void OnClickCostItem()
    {
    }

    public void PlayRiseStarEffect()
    {
        // A fresh copy of the effect prefab is parented under the item icon's parent and given an
        // AutoDestroyObject initialized with 1.5f, so each rise gets its own instance.
        GameObject newObj = GameObject.Instantiate(RiseStarEffect) as GameObject;

        UISprite equipIcon = mParent.GetComponent<QHUI_Blacksmith_ShowItem>().spriteIcon;
        Common.AddChildToGameObject(equipIcon.transform.parent.gameObject, newObj);
        newObj.AddComponent<AutoDestroyObject>().Initialize(1.5f);
        newObj.SetActive(true);
    }

    public void PlayRiseStarSound()
    {
        SoundManager.StaticPlaySE("Sound/SE/UISE_treasure_up");
    }
}
