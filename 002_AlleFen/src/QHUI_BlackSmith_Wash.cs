/*
 * Drives the equipment wash panel. SetData stores the item, RefreshAttr fills the shared attribute
 * rows of the QHUI_Blacksmith_ShowItem on mParent, and RefreshCost writes the single-wash and
 * ten-wash costs. The panel's state depends on the item's pending wash result. With none, the Wash
 * and TenWash buttons show and each row displays the current value with its maximum; with one,
 * Cancel and Replace show and the rows compare current and new values. Click handlers check cost,
 * the attribute cap and item level before sending wash, ten-wash or replace requests. The
 * SM_EQUIPMENT_WASH reply, heard only while enabled, produces a toast, an effect and a sound.
 */
using UnityEngine;
using soldaNia.mProject.gameServer.protos;
using System;
using AlleFen;

public class QHUI_BlackSmith_Wash : UIBase
{
    public UILabel labelWash;
    public UILabel labelCancel;
    public UILabel labelReplace;
    public UILabel labelTenWash;
    public UILabel labelCostValue;
    public UILabel labelTenCost;
    public UISprite spriteCostIcon;

    public GameObject mParent;
    public GameObject copyWashEffect;

    /// <summary>
    /// Set by SetData. The handlers cast it to SpecialItem and its table data to
    /// QH_Data_ItemTemplate_Equipment, so it must hold an equipment item.
    /// </summary>
    private ItemBase mItem;

    public override void OnStart()
    {
        if (!isUIInitialized)
        {
            labelWash.text = LanguageManager.GetValue("Common.Button_Wash");
            labelCancel.text = LanguageManager.GetValue("Common.Button_Cancel");
            labelReplace.text = LanguageManager.GetValue("Common.Button_Replace");
            labelTenWash.text = LanguageManager.GetValue("Common.Button_RMBWash");

            // Entry 104 of the item bag config holds "id:count" for the ten-wash cost. Here only
            // the id is used, for the icon; RefreshCost and OnClickTenWash parse the same entry
            // again.
            string[] consume = TableManager.Instance.TableItemBagConfig.GetElement(104).Config.Split(':');
            int itemId = int.Parse(consume[0]);
            spriteCostIcon.spriteName = GameCommon.GetNoFormIconName(itemId);
        }

        base.OnStart();
    }

    public override void OnEnable()
    {
        // Added here and removed in OnDisable with the same delegate, so a disabled panel ignores
        // wash replies.
        GGameMsgProcess.Instance.AddMsgNotify((int)GMessageDefine.MsgTypeGameServer.SM_EQUIPMENT_WASH, OnReceiveWashResult);
        base.OnEnable();
    }

    public override void OnDisable()
    {
        GGameMsgProcess.Instance.DeleteMsgNotify((int)GMessageDefine.MsgTypeGameServer.SM_EQUIPMENT_WASH, OnReceiveWashResult);
        base.OnDisable();
    }

    public void SetData(ItemBase item)
    {
        mItem = item;
        RefreshAttr();
        RefreshCost();
    }

    private void RefreshAttr()
    {
        QHUI_Blacksmith_ShowItem showItemScript = mParent.GetComponent<QHUI_Blacksmith_ShowItem>();
        int showNum = 0;

        SpecialItem equipItem = (SpecialItem)mItem;
        QHDictionary<int,int> normalAttrs = equipItem.GetWashAttr();
        QHDictionary<int, int> washResult = equipItem.GetWashResult();

        // Both dictionaries are sorted by attribute id in ascending order, so rows keep the same
        // order in either state.
        normalAttrs.SortByKey(sortRule);
        washResult.SortByKey(sortRule);

        bool hasWashAttr = true;
        // An empty wash result means no wash is pending, so Wash and TenWash show. Otherwise
        // Cancel and Replace show, letting the player keep or drop the new values.
        if (washResult.Count == 0)
        {
            labelWash.transform.parent.gameObject.SetActive(true);
            labelTenWash.transform.parent.gameObject.SetActive(true);
            labelCancel.transform.parent.gameObject.SetActive(false);
            labelReplace.transform.parent.gameObject.SetActive(false);
            hasWashAttr = false;
        }
        else
        {
            labelWash.transform.parent.gameObject.SetActive(false);
            labelTenWash.transform.parent.gameObject.SetActive(false);
            labelCancel.transform.parent.gameObject.SetActive(true);
            labelReplace.transform.parent.gameObject.SetActive(true);
        }

        // Each current attribute takes one row. With a pending result, the row shows the current
        // and the new value, or 0 when the result lacks that id. The matched id is then removed
        // from washResult, so only ids new to the item remain. For example, current {1:10, 2:5}
        // and result {1:12, 3:4} give rows (1,10,12) and (2,5,0), and later (3,0,4).
        for (int i = 0; i < normalAttrs.keyList.Count; i++)
        {
            QHUI_BlackSmith_AttrItem attrItem = showItemScript.GetAttrScript(showNum);
            int attrTypeId = normalAttrs.keyList[i];
            int attrValue = normalAttrs[attrTypeId];
            if (hasWashAttr)
            {
                int newAttrValue = 0;
                if (washResult.ContainsKey(attrTypeId))
                {
                    newAttrValue = washResult[attrTypeId];
                    washResult.Remove(attrTypeId);
                }
                attrItem.SetData((HERO_ATTR)attrTypeId, attrValue, newAttrValue);
            }
            else
            {
                // Without a pending result, the third argument is gold-coloured text made of the
                // localized max label and the cap from GetWashMaxValue. The cap is 0 when the id
                // has none.
                int maxAttrValue = 0;
                QHDictionary<int, int> washMax = equipItem.GetWashMaxValue();
                if (washMax.Contains(attrTypeId))
                {
                    maxAttrValue = washMax[attrTypeId];
                }
                attrItem.SetData((HERO_ATTR)attrTypeId, attrValue,
                    Common.ColorToUITextString(new Color32(255, 230, 111, 255)) +
                    LanguageManager.GetValue("Common.Txt_Max") +
                    maxAttrValue.ToString());
            }
            showNum++;
        }

        // When the item has no wash attributes and washResult is empty, every capped attribute is
        // listed with current 0 and its max. Otherwise, any result ids still left are appended
        // with current 0.
        if (normalAttrs.Count == 0 && washResult.Count == 0)
        {
            QHDictionary<int, int> washMax = equipItem.GetWashMaxValue();
            washMax.SortByKey(sortRule);
            for (int i = 0; i < washMax.Count; i++)
            {
                QHUI_BlackSmith_AttrItem attrItem = showItemScript.GetAttrScript(showNum);
                int attrTypeId = washMax.keyList[i];
                int attrValue = washMax[attrTypeId];
                attrItem.SetData((HERO_ATTR)attrTypeId, 0,
                    Common.ColorToUITextString(new Color32(255, 230, 111, 255)) +
                    LanguageManager.GetValue("Common.Txt_Max") +
                    attrValue.ToString());
                showNum++;
            }
        }
        else
        {
            for (int i = 0; i < washResult.keyList.Count; i++)
            {
                int attrTypeId = washResult.keyList[i];
                int attrValue = washResult[attrTypeId];

                QHUI_BlackSmith_AttrItem attrItem = showItemScript.GetAttrScript(showNum);
                attrItem.SetData((HERO_ATTR)attrTypeId, 0, attrValue);
                showNum++;
            }
        }

        //////////////////////隐藏多余item/////////////
        for (int i = showNum; i < showItemScript.mAttrList.Count; i++)
        {
            showItemScript.mAttrList[i].SetActive(false);
        }

        //////////////////////调整item/////////////
        showItemScript.mAttrGrid.SetPosition();
    }

    /// <summary>
    /// Orders keys ascending: sortRule(7, 3) returns 4, so 3 sorts before 7.
    /// </summary>
    private int sortRule(int a,int b)
    {
        return a - b;
    }

    private void RefreshCost()
    {
        QH_Data_ItemTemplate_Equipment equipTemplate = (QH_Data_ItemTemplate_Equipment)mItem.mTableData;
        // A single wash spends WashConsume of bag item 100000. The label reads "cost/owned" and
        // turns red when owned is below cost; for example, "20/15" shows in red.
        int singCost = equipTemplate.WashConsume;
        int playerHaveNum = DataManager.Instance.data_itemBag.GetNormalItemNum(100000);
        if (playerHaveNum >= equipTemplate.WashConsume)
        {
            labelCostValue.text = Common.ColorToUITextString(new Color32(253, 254, 207, 255)) + singCost.ToString() + "/" + playerHaveNum.ToString();
        }
        else
        {
            labelCostValue.text = Common.ColorToUITextString(Color.red) + singCost.ToString() + "/" + playerHaveNum.ToString();
        }

        // The ten-wash cost is the count half of config entry 104. Only the cost is shown,
        // coloured by whether the bag holds that many of the item id.
        string[] consume = TableManager.Instance.TableItemBagConfig.GetElement(104).Config.Split(':');
        int itemId = int.Parse(consume[0]);
        int tenCost = int.Parse(consume[1]);

        playerHaveNum = DataManager.Instance.data_itemBag.GetNormalItemNum(itemId);

        if (playerHaveNum >= tenCost)
        {
            labelTenCost.text = Common.ColorToUITextString(new Color32(253, 254, 207, 255)) + tenCost.ToString();
        }
        else
        {
            labelTenCost.text = Common.ColorToUITextString(Color.red) + tenCost.ToString();
        }
    }

    public void OnClickWash()
    {
        int playerHaveNum = DataManager.Instance.data_itemBag.GetNormalItemNum(100000);
        QH_Data_ItemTemplate_Equipment equipTemplate = (QH_Data_ItemTemplate_Equipment)mItem.mTableData;
        int singCost = equipTemplate.WashConsume;

        // The checks run in order: cost, then the attribute cap, then item level. Any failure
        // returns before the request is sent; the level-0 case returns without a prompt.
        if (singCost > playerHaveNum)
        {
            UIManager.Instance.PushPrompt(LanguageManager.GetValue("Common.Notice_EquipWash_Err01"));
            return;
        }
        SpecialItem equipItem = (SpecialItem)mItem;
        QHDictionary<int, int> maxWashKeyList = equipItem.GetWashMaxValue();
        QHDictionary<int, int> equipKeyList = equipItem.GetWashAttr();
        // isMax stays true only if every capped id exists on the item with a value at or above its
        // cap. One missing or lower id ends the scan. An item with no caps counts as maxed and
        // gets the upper-limit prompt.
        bool isMax = true;
        for (int i = 0; i < maxWashKeyList.Count; i++)
        {
            int typeID = maxWashKeyList.keyList[i];
            if (!equipKeyList.ContainsKey(typeID))
            {
                isMax = false;
                break;
            }
            else if (equipKeyList[typeID] < maxWashKeyList[typeID])
            {
                isMax = false;
                break;
            }
        }

        if (isMax)
        {
            UIManager.Instance.PushPrompt(LanguageManager.GetValue("Blacksmith.Wash_UpperLimit"));
            return;
        }

        if (equipItem.GetItemLevel() == 0)
        {
            return;
        }

        GGameMsgProcess.Instance.RequestWashEquip(equipItem.sId);
    }

    public void OnClickReplace()
    {
        SpecialItem equipItem = (SpecialItem)mItem;
        int equipServerId = equipItem.sId;
        // Only sends the replace request with the item's server id; this method changes no buttons
        // or rows itself.
        GGameMsgProcess.Instance.RequestReplaceWashAttr(equipServerId);
    }

    public void OnClickCancel()
    {
        // Runs locally and sends no request. Only the button set returns to the wash state; the
        // attribute rows keep showing the pending values until RefreshAttr runs again.
        labelWash.transform.parent.gameObject.SetActive(true);
        labelTenWash.transform.parent.gameObject.SetActive(true);
        labelCancel.transform.parent.gameObject.SetActive(false);
        labelReplace.transform.parent.gameObject.SetActive(false);
    }

    public void OnClickTenWash()
    {
        string[] consume = TableManager.Instance.TableItemBagConfig.GetElement(104).Config.Split(':');
        int itemId = int.Parse(consume[0]);
        int tenCost = int.Parse(consume[1]);

        // The ten-wash affordability check reads the player resource count for the id from entry
        // 104. When the player has too few, it pushes the resource-shortage prompt for that id.
        // The cap and level checks below mirror OnClickWash.
        if (tenCost > DataManager.Instance.data_playerResource.GetResourceNum(itemId))
        {
            GameCommon.PushPromptResourceNotEnough(itemId);
            return;
        }

        SpecialItem equipItem = (SpecialItem)mItem;
        QHDictionary<int, int> maxWashKeyList = equipItem.GetWashMaxValue();
        QHDictionary<int, int> equipKeyList = equipItem.GetWashAttr();
        bool isMax = true;
        for (int i = 0; i < maxWashKeyList.Count; i++)
        {
            int typeID = maxWashKeyList.keyList[i];
            if (!equipKeyList.ContainsKey(typeID))
            {
                isMax = false;
                break;
            }
            else if (equipKeyList[typeID] < maxWashKeyList[typeID])
            {
                isMax = false;
                break;
            }
        }

        if (isMax)
        {
            UIManager.Instance.PushPrompt(LanguageManager.GetValue("Blacksmith.Wash_UpperLimit"));
            return;
        }

        if (equipItem.GetItemLevel() == 0)
        {
            return;
        }

        GGameMsgProcess.Instance.RequestTenWash(equipItem.sId);
    }

    public void PlayWashEffect()
    {
        // Each call instantiates a new copy of the wash effect under the item icon's parent and
        // gives it an AutoDestroyObject initialized with 1.5f.
        GameObject newObj = GameObject.Instantiate(copyWashEffect) as GameObject;

        UISprite equipIcon = mParent.GetComponent<QHUI_Blacksmith_ShowItem>().spriteIcon;
        Common.AddChildToGameObject(equipIcon.transform.parent.gameObject, newObj);
        newObj.AddComponent<AutoDestroyObject>().Initialize(1.5f);
        newObj.SetActive(true);
    }

    public void PlayWashSound()
    {
        SoundManager.StaticPlaySE("Sound/SE/UISE_equipment_up");
    }

    public void OnReceiveWashResult(GTCPMessage message)
    {
        NSMWash msg = message as NSMWash;
        // Both action branches below build the same toast: a green success line, then one line per
        // increment. Each line pairs attrId[i] with attrIncrementValue[i] by index, so attrId
        // needs at least as many entries. Non-zero result codes leave the panel untouched.
        Sm_WashResult wahsedResult = msg.msg.washResult;

        if (msg.msg.action == Sm_EquipmentWash.Action.RSEP_WASH_EQUIPMENT)
        {
            if (msg.msg.resultCode == 0)
            {
                QHList<string> rankNotice = new QHList<string>();
                rankNotice.Add(string.Format(Common.ColorToUITextString(Color.green) +
                    LanguageManager.GetValue("Common.Notice_EquipWash_Succeed")));

                QH_Data_ItemTemplate_Equipment equipTemplate = (QH_Data_ItemTemplate_Equipment)mItem.mTableData;
                // For an increment of 3, the line is the attribute's localized name followed by ":
                // +3", all in green.
                for (int i = 0; i < wahsedResult.attrIncrementValue.Count; i++)
                {
                    QH_Data_HeroAttrType attr = TableManager.Instance.TableHeroAttrType.GetElement(wahsedResult.attrId[i]);
                    string strNotice = string.Empty;
                    strNotice = Common.ColorToUITextString(Color.green);
                    strNotice = strNotice + LanguageManager.GetValue(attr.LanguageKey) + ":  +";
                    strNotice += wahsedResult.attrIncrementValue[i].ToString();

                    rankNotice.Add(strNotice);
                }

                PlayWashEffect();
                PlayWashSound();

                UIManager.Instance.mSystemOperation.mToaster.AddStringToaster(rankNotice);
            }
        }

        // The one-key wash reply is handled the same way as a single wash: success toast, effect
        // and sound.
        if (msg.msg.action == Sm_EquipmentWash.Action.RSEP_ONE_KEY_WASH_EQUIPMENT)
        {
            if (msg.msg.resultCode == 0)
            {
                QHList<string> rankNotice = new QHList<string>();
                rankNotice.Add(string.Format(Common.ColorToUITextString(Color.green) +
                    LanguageManager.GetValue("Common.Notice_EquipWash_Succeed")));

                QH_Data_ItemTemplate_Equipment equipTemplate = (QH_Data_ItemTemplate_Equipment)mItem.mTableData;
                for (int i = 0; i < wahsedResult.attrIncrementValue.Count; i++)
                {
                    QH_Data_HeroAttrType attr = TableManager.Instance.TableHeroAttrType.GetElement(wahsedResult.attrId[i]);
                    string strNotice = string.Empty;
                    strNotice = Common.ColorToUITextString(Color.green);
                    strNotice = strNotice + LanguageManager.GetValue(attr.LanguageKey) + ":  +";
                    strNotice += wahsedResult.attrIncrementValue[i].ToString();

                    rankNotice.Add(strNotice);
                }

                PlayWashEffect();
                PlayWashSound();

                UIManager.Instance.mSystemOperation.mToaster.AddStringToaster(rankNotice);
            }
        }
    }
}
