/*
 * Shows the cost and attribute growth for reinforcing an equipment item and sends single-level or
 * one-key reinforce requests. `SetData` stores the item and draws both the cost and the
 * attributes. The buttons check resources, player level and, for one-key, VIP level before
 * messaging the server. Listeners registered in `OnEnable` handle the reinforce reply, which shows
 * toasters, an effect and a sound, and resource updates, which recolor the cost.
 */
using System;
using System.Collections.Generic;
using AlleFen;
using System.Net.Mime;
using soldaNia.mProject.gameServer.protos;
using AlleFen.Formula;
using UnityEngine;
public class QHUI_BlackSmith_Reinforce : UIBase
{
    public UILabel labelCostTitle;
    public UILabel labelCostValue;
    public UILabel labelReinforce;
    public UILabel labelOneKeyReinforce;

    public GameObject mParent;
    public GameObject ReinforceEffect;
    public GameObject mToaster;
    public UILabel labelextraName;
    public UILabel labelArtifactAttrName;
    public UILabel labelArtifactAttrValue;
    public UILabel labelArtifactAttrActivater;
    private ItemBase mItem;
    public override void OnStart()
    {
        if (!isUIInitialized)
        {
            labelReinforce.text = LanguageManager.GetValue("Common.Button_Enhance");
            labelOneKeyReinforce.text = LanguageManager.GetValue("Common.Button_OnceEnhance");
            labelCostTitle.text = LanguageManager.GetValue("Common.Txt_EnhanceCost");
            labelextraName.text = "额外属性";
        }
        base.OnStart();
    }

    public override void OnEnable()
    {
        // Both listeners exist only while the panel is enabled and are removed in `OnDisable` with
        // the same handlers.
        GGameMsgProcess.Instance.AddMsgNotify(221, OnReceiveReinforce);
        GGameMsgProcess.Instance.AddMsgNotify(171, OnReceiveResource);
        base.OnEnable();
    }

    public override void OnDisable()
    {
        GGameMsgProcess.Instance.DeleteMsgNotify(221, OnReceiveReinforce);
        GGameMsgProcess.Instance.DeleteMsgNotify(171,OnReceiveResource);
        base.OnDisable();
    }

    void Update()
    {

    }

    /// <summary>
    /// Cost and attributes both read the item's current level, so the item must be a `SpecialItem`
    /// whose table data is an equipment template.
    /// </summary>
    public void SetData(ItemBase item)
    {
        mItem = item;
        RefreshCost();
        RefreshAttr();
    }

    /// <summary>
    /// Each row shows the current value, base plus level times increment, and the gain from one
    /// more level. Base 40, increment 3 and level 10 give 70 with +3. The artifact labels are
    /// filled after the rows, and unused rows are hidden.
    /// </summary>
    private void RefreshAttr()
    {
        QHUI_Blacksmith_ShowItem script = mParent.GetComponent<QHUI_Blacksmith_ShowItem>();
        int index = 0;
        SpecialItem si = mItem as SpecialItem;
        QH_Data_ItemTemplate_Equipment table = si.mTableData as QH_Data_ItemTemplate_Equipment;

        int currentLv = si.GetItemLevel();
        for (int i = 0; i < table.BaseAttrs.Count; i++)
        {
            QHUI_BlackSmith_AttrItem itemScript = script.GetAttrScript(index);
        
            var baseAttr = table.BaseAttrs[i];
            int value = baseAttr.field2 + currentLv * table.UpgradeAttrIncrementsPerLevel[i].field2;
            // One reinforce raises the level by one, so the preview is a single increment rather
            // than a multiple.
            int increaseValue = table.UpgradeAttrIncrementsPerLevel[i].field2;
            itemScript.SetData((HERO_ATTR)baseAttr.field1, value, increaseValue);
            index++;
        }

        //计算额外属性   
        if (table.ArtifactAttrs.Count != 0)
        {
            labelArtifactAttrName.gameObject.SetActive(true);
            labelArtifactAttrValue.gameObject.SetActive(true);
            labelArtifactAttrActivater.gameObject.SetActive(true);
            // Every pass writes the same three labels, so the entry with the highest index is what
            // stays on screen.
            for (int i = 0; i < table.ArtifactAttrs.Count; i++)
            {    
                labelArtifactAttrName.text = GameCommon.GetAttrName(table.ArtifactAttrs[i].field1) + ":";
                labelArtifactAttrValue.text = GameCommon.GetAttrValueStr(table.ArtifactAttrs[i]);
                int mHeroId = GameCommon.GetEquipHeroId(si);
                // The open text is used when the item's `artifact_hero` equals the hero id
                // returned for the item, otherwise the closed text; `string.Empty` fills the
                // format placeholder.
                if (mItem.artifact_hero == mHeroId)
                {
                    labelArtifactAttrActivater.text = string.Format(LanguageManager.GetValue("Item.AntiqueOpen"), string.Empty);
                }
                else
                {
                    labelArtifactAttrActivater.text = string.Format(LanguageManager.GetValue("Item.AntiqueClose"), string.Empty);
                }
            }
        }
        else
        {
            labelArtifactAttrName.gameObject.SetActive(false);
            labelArtifactAttrValue.gameObject.SetActive(false);
            labelArtifactAttrActivater.gameObject.SetActive(false);
        }

        for (int i = index; i < script.mAttrList.Count; i++)
        {
            script.mAttrList[i].SetActive(false);
        }
        script.mAttrGrid.SetPosition();
    }

    /// <summary>
    /// The cost comes from the table's reinforce formula evaluated at the current level and
    /// floored. It is drawn red when it exceeds `GetResourceNum(1)`, for example 250 against 200
    /// held, and white otherwise.
    /// </summary>
    private void RefreshCost()
    {
        SpecialItem si = mItem as SpecialItem;
        int level = si.GetItemLevel();
        QH_Data_ItemTemplate_Equipment table = mItem.mTableData as QH_Data_ItemTemplate_Equipment;
        Dictionary<string, float> param = new Dictionary<string, float>();
        param.Add("equip_lv", level);
        FormulaStringFx formula = new FormulaStringFx(table.ReinforceConsume);
        int cost = Mathf.FloorToInt(formula.GetData(param));
        if (cost <= DataManager.Instance.data_playerResource.GetResourceNum(1))
        {
            labelCostValue.text = Common.ColorToUITextString(Color.white) + cost.ToString() + "[-]";
        }
        else
        {
            labelCostValue.text = Common.ColorToUITextString(Color.red) + cost.ToString() + "[-]";
        }
    }

    /// <summary>
    /// Checks run in order: affordability, then item level against player level, then the guide
    /// trigger and request. Failing checks show a prompt and send nothing.
    /// </summary>
    public void OnClickReinforce()
    {
        QH_Data_ItemTemplate_Equipment table = mItem.mTableData as QH_Data_ItemTemplate_Equipment;
        SpecialItem si = mItem as SpecialItem;
        int level = si.GetItemLevel();
        Dictionary<string, float> param = new Dictionary<string, float>();
        param.Add("equip_lv", level);
        FormulaStringFx formula = new FormulaStringFx(table.ReinforceConsume);
        int cost = Mathf.FloorToInt(formula.GetData(param));
        int nBlackLevel = DataManager.Instance.data_buildings.GetBuildingLevel(BUILDINGTYPE.BLACKSMITH);
        if (cost > DataManager.Instance.data_playerResource.GetResourceNum(1))
        {
            GameCommon.PushPromptMoneyBuy();
            return;
        }

        //判断是不是超过了等级
        SpecialItem specItem = mItem as SpecialItem;
        // The item cannot reach the player's level: at item level 30 with player level 30 the
        // request is refused.
        if (specItem.GetItemLevel() >= DataManager.Instance.data_player.level)
        {
            UIManager.Instance.PushPrompt(LanguageManager.GetValue("Common.Notice_EquipEnhance_Err02"));
            return;
        }

        if (NewPlayerGuideManager.Instance.isGuideOpen)
        {
            NotifyManager.instance.OnTrigger(NOTIYFY_TYPE.OnTrigerNerPlayerEvent, new object[1] { PlayerGuideType.ClickReforceEquip });
        }

        GGameMsgProcess.Instance.RequestReinforce(si.sId);
    }

    /// <summary>
    /// The VIP requirement is read from config on every click and checked before anything else. The
    /// affordability check uses the cost of the current level only. Otherwise it follows the same
    /// checks as the single reinforce, but the guide trigger fires before them.
    /// </summary>
    public void OnClickOneKeyReinforce()
    {
        int vipLvLimit = int.Parse(TableManager.Instance.TableItemBagConfig.GetElement(103).Config);
        if (DataManager.Instance.data_player.vipLevel < vipLvLimit)
        {
            GameCommon.RechargeVip_VIPNotEnough(vipLvLimit);
            return;
        }
        if (NewPlayerGuideManager.Instance.isGuideOpen)
        {
            NotifyManager.instance.OnTrigger(NOTIYFY_TYPE.OnTrigerNerPlayerEvent, new object[1] { PlayerGuideType.ClickReforceEquip });
        }
        QH_Data_ItemTemplate_Equipment table = mItem.mTableData as QH_Data_ItemTemplate_Equipment;
        SpecialItem si = mItem as SpecialItem;
        int level = si.GetItemLevel();
        Dictionary<string, float> param = new Dictionary<string, float>();
        param.Add("equip_lv", level);
        FormulaStringFx formula = new FormulaStringFx(table.ReinforceConsume);
        int cost = Mathf.FloorToInt(formula.GetData(param));
        int nBlackLevel = DataManager.Instance.data_buildings.GetBuildingLevel(BUILDINGTYPE.BLACKSMITH);
        if (cost > DataManager.Instance.data_playerResource.GetResourceNum(1))
        {
            GameCommon.PushPromptMoneyBuy();
            return;
        }

        //判断是不是超过了等级
        SpecialItem specItem = mItem as SpecialItem;
        if (specItem.GetItemLevel() >= DataManager.Instance.data_player.level)
        {
            UIManager.Instance.PushPrompt(LanguageManager.GetValue("Common.Notice_EquipEnhance_Err02"));
            return;
        }

        GGameMsgProcess.Instance.RequestOneKeyReinforce(si.sId);
    }

    /// <summary>
    /// The effect is parented beside the shown item's icon and destroys itself after 1.5 seconds.
    /// </summary>
    public void PlayReinforceEffect()
    {
        GameObject effect = Instantiate(ReinforceEffect) as GameObject;
        UISprite iconSprite = mParent.GetComponent<QHUI_Blacksmith_ShowItem>().spriteIcon;
        Common.AddChildToGameObject(iconSprite.transform.parent.gameObject, effect);
        effect.AddComponent<AutoDestroyObject>().Initialize(1.5f);
        effect.SetActive(true);
    }

    public void PlayReinforceSound()
    {
        SoundManager.StaticPlaySE("Sound/SE/UISE_equipment_up");
    }

    /// <summary>
    /// Handles both reply actions when `resultCode` is 0, and both play the effect and sound. The
    /// per-attribute toaster is built from `oneClickInfo`, which the single-reinforce branch checks
    /// for null first. Levels gained are `levelAfter - levelBefore`.
    /// </summary>
    public void OnReceiveReinforce(GTCPMessage msg)
    {
        NSMReinforce message = msg as NSMReinforce;
        if (message.msg.action == Sm_EquipmentReinforce.Action.EQUIPMENTREINFORCE && message.msg.resultCode==0)
        {
            if (message.msg.oneClickInfo != null)
            {
                int itemId = message.msg.oneClickInfo.itemId;
                int increaseLv = message.msg.oneClickInfo.levelAfter - message.msg.oneClickInfo.levelBefore;
                SpecialItem si = DataManager.Instance.data_itemBag.GetSpecialItem(itemId);
                if (si != null)
                {
                    QHList<string> toasterStringList = new QHList<string>();
                    toasterStringList.Add(Common.ColorToUITextString(Color.green) + string.Format(LanguageManager.GetValue("Blacksmith.OnceEnhance_Toaster"), message.msg.oneClickInfo.levelAfter));
                    QH_Data_ItemTemplate_Equipment equipTable = si.mTableData as QH_Data_ItemTemplate_Equipment;
                    for (int i = 0; i < equipTable.UpgradeAttrIncrementsPerLevel.Count; i++)
                    {
                        var attr = equipTable.UpgradeAttrIncrementsPerLevel[i];
                        QH_Data_HeroAttrType attrTable = TableManager.Instance.TableHeroAttrType.GetElement(attr.field1);
                        string str = string.Empty;
                        str = Common.ColorToUITextString(Color.green);
                        str += LanguageManager.GetValue(attrTable.LanguageKey) + ":  +";
                        // Each line scales the per-level increment by the levels gained: increment
                        // 5 with levels 10 to 14 shows +20.
                        str += (attr.field2 * increaseLv).ToString();
                        toasterStringList.Add(str);
                    }
                    mToaster.GetComponent<QHUI_ToasterManager>().AddStringToaster(toasterStringList);
                }
            }
            PlayReinforceEffect();
            PlayReinforceSound();
        }

        if (message.msg.action == Sm_EquipmentReinforce.Action.ONE_CLICK_REINFORCE && message.msg.resultCode == 0)
        {
            int itemId = message.msg.oneClickInfo.itemId;
            int increaseLv = message.msg.oneClickInfo.levelAfter - message.msg.oneClickInfo.levelBefore;
            SpecialItem si = DataManager.Instance.data_itemBag.GetSpecialItem(itemId);
            if (si != null)
            {
                QHList<string> toasterStringList = new QHList<string>();
                // Here the color code is part of the format string rather than prepended to the
                // formatted text; both produce a green line showing the new level.
                toasterStringList.Add(string.Format(Common.ColorToUITextString(Color.green) + LanguageManager.GetValue("Blacksmith.OnceEnhance_Toaster"), message.msg.oneClickInfo.levelAfter));
                QH_Data_ItemTemplate_Equipment equipTable = si.mTableData as QH_Data_ItemTemplate_Equipment;
                for (int i = 0; i < equipTable.UpgradeAttrIncrementsPerLevel.Count; i++)
                {
                    var attr = equipTable.UpgradeAttrIncrementsPerLevel[i];
                    QH_Data_HeroAttrType attrTable = TableManager.Instance.TableHeroAttrType.GetElement(attr.field1);
                    string str = string.Empty;
                    str = Common.ColorToUITextString(Color.green);  
                    str += LanguageManager.GetValue(attrTable.LanguageKey) + ":  +";
                    str += (attr.field2 * increaseLv).ToString();
                    toasterStringList.Add(str);
                }
                mToaster.GetComponent<QHUI_ToasterManager>().AddStringToaster(toasterStringList);
            }
            PlayReinforceEffect();
            PlayReinforceSound();
        }
    }

    /// <summary>
    /// Any resource update re-evaluates the cost color against the new amount held.
    /// </summary>
    public void OnReceiveResource(GTCPMessage msg)
    {
        RefreshCost();
    }
}
