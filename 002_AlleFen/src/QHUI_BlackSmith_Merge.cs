/*
 * Lets the player feed other antiques of the same equipment type into a target antique and
 * previews the levels and experience it would gain before sending the merge request. The panel
 * keeps two selections. `selectItemList` is the committed set shown in the slots and sent to the
 * server. `selectList` is a working copy edited in the pick window and copied back only on
 * confirm. Each edit to the working set recomputes the predicted gain in `CountSelectItemExp`, and
 * confirming copies it into `increaseLevel`/`increaseExp`, which `RefreshExp` and `RefreshAttr`
 * use to draw the preview. A successful merge reply, received through the listener registered in
 * `OnEnable`, clears both the selection and the preview.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using AlleFen;
using soldaNia.mProject.gameServer.protos;
using System.Security.Cryptography;
using AlleFen.Formula;
using System.Net.Mime;
using UnityEngine;
public class QHUI_BlackSmith_Merge : UIBase
{
    /// <summary>
    /// Cap on how many antiques can be fed in one merge; the pick window stops adding at this count
    /// and prints it as the denominator of the selection counter.
    /// </summary>
    private const int maxSelectNum = 6;
    /// <summary>
    /// Highest `Quality` value that auto-select will pick; items above it can only be added by
    /// hand.
    /// </summary>
    const int AutoAddLevel = 4;

    public UIProgressBar expBar;
    public UIProgressBar showExpBar;
    public UILabel labelTitle;

    public UISprite[] spriteQualityList;
    public UISprite[] spriteIconList;

    public UILabel labelMerge;
    public GameObject mParent;
    public GameObject ExpMax;

    public GameObject selectItemWindow;
    public QH_Grid selectItemGrid;
    public GameObject copyItem;
    public UILabel labelConfirm;
    public UILabel labelAutoSelect;
    public UILabel labelSelectItem;
    public UILabel labelSelectNum;
    public UIScrollView selectItemScroll;

    public GameObject MergeEffect;
    public UILabel labelCurrentLevel;
    public UILabel labelNextLevel;
    public UILabel labelAntiqueLevelMax;

    private ItemBase mItem;
    /// <summary>
    /// Committed predicted gain for the target: levels it would rise and experience left over at
    /// the new level, copied from the working values when the pick window is confirmed.
    /// </summary>
    private int increaseLevel;
    private int increaseExp;

    /// <summary>
    /// Level cap read once from config in `SetData`; 0 means it has not been loaded yet.
    /// </summary>
    private int mAntiqueMaxLevel = 0;

    /// <summary>
    /// Working counterparts of `increaseExp`/`increaseLevel` while the pick window is open;
    /// `selectItemExp` becomes -1 once the prediction reaches the level cap.
    /// </summary>
    private int selectItemExp = 0;
    private int selectItemLevel = 0;
    /// <summary>
    /// Committed picks keyed by item `sId`; their `keyList` order decides which slot each one
    /// fills.
    /// </summary>
    private QHDictionary<int, ItemBase> selectItemList = new QHDictionary<int, ItemBase>();
    /// <summary>
    /// Pool of entries created for the pick window, reused by index so reopening it does not
    /// instantiate again.
    /// </summary>
    private QHList<QHUI_Item> cacheItemList = new QHList<QHUI_Item>();
    /// <summary>
    /// Working picks keyed by `sId`; rebuilt from `selectItemList` every time the pick window
    /// opens, so closing without confirming discards edits.
    /// </summary>
    private QHDictionary<int, ItemBase> selectList = new QHDictionary<int, ItemBase>();

    public override void OnStart()
    {
        if (!isUIInitialized)
        {
            labelTitle.text = LanguageManager.GetValue("Common.Txt_AddCimelia");
            labelMerge.text = LanguageManager.GetValue("Common.Button_Merge");
            labelConfirm.text = LanguageManager.GetValue("Common.Button_OK");
            labelAutoSelect.text = LanguageManager.GetValue("Common.Button_AutoAdd");
            labelSelectItem.text = LanguageManager.GetValue("Common.Txt_ChosseCimelia");
            labelAntiqueLevelMax.text = LanguageManager.GetValue("Blacksmith.Forge_CimeliaMaxLv");
        }
        base.OnStart();
    }

    public override void OnEnable()
    {
        GGameMsgProcess.Instance.AddMsgNotify(233, OnReceiveMergeInfo);
        base.OnEnable();
    }

    public override void OnDisable()
    {
        GGameMsgProcess.Instance.DeleteMsgNotify(233, OnReceiveMergeInfo);
        mItem = null;
    }

    /// <summary>
    /// Keeps the current selection only when the same antique (same `sId`) is shown again; a new
    /// target clears picks and preview before the refreshes read them.
    /// </summary>
    public void SetData(ItemBase item)
    {
        if (mAntiqueMaxLevel == 0)
        {
            mAntiqueMaxLevel = int.Parse(TableManager.Instance.TableItemBagConfig.GetElement(21).Config);
        }
        if (mItem == null)
        {
            Clear();
        }
        else
        {
            if (((SpecialItem)mItem).sId != ((SpecialItem)item).sId)
            {
                Clear();
            }
        }

        mItem = item;
        RefreshExp();


        RefreshAttr();


        RefreshSelectItem();
    }

    /// <summary>
    /// Draws two bars. `expBar` holds current experience over the amount needed at the current
    /// level. `showExpBar` holds the predicted leftover over the amount needed at the predicted
    /// level. For example, 30 of 120 experience gives `expBar` 0.25. At the cap the bar is filled
    /// and the merge controls are hidden instead.
    /// </summary>
    private void RefreshExp()
    {
        var table = mItem.mTableData as QH_Data_ItemTemplate_Antique;
        FormulaStringFx formual = new FormulaStringFx(table.UpgradeExp);
        SpecialItem si = mItem as SpecialItem;
        if (selectItemList.Count > 0)
        {
            labelCurrentLevel.transform.parent.gameObject.SetActive(true);
        }
        else
        {
            labelCurrentLevel.transform.parent.gameObject.SetActive(false);
        }

        int currentLv = si.GetItemLevel();
        // At or above the cap nothing can be merged, so the slots, the merge button and the level
        // preview row are hidden and the max label is shown.
        if (currentLv >= mAntiqueMaxLevel)
        {
            expBar.gameObject.SetActive(true);
            expBar.value = 1;
            showExpBar.value = 0;
            ExpMax.SetActive(true);
            labelCurrentLevel.transform.parent.gameObject.SetActive(false);

            labelAntiqueLevelMax.gameObject.SetActive(true);
            spriteQualityList[0].transform.parent.parent.gameObject.SetActive(false);
            labelMerge.transform.parent.gameObject.SetActive(false);
            return;
        }

        if (selectItemList.Count > 0)
        {
            labelCurrentLevel.transform.parent.gameObject.SetActive(true);
        }
        else
        {
            labelCurrentLevel.transform.parent.gameObject.SetActive(false);
        }
        labelAntiqueLevelMax.gameObject.SetActive(false);
        spriteQualityList[0].transform.parent.parent.gameObject.SetActive(true);
        labelMerge.transform.parent.gameObject.SetActive(true);
        ExpMax.SetActive(false);

        labelCurrentLevel.text = string.Format(LanguageManager.GetValue("Common.Item_Level"),currentLv);
        labelNextLevel.text = string.Format(LanguageManager.GetValue("Common.Item_Level"),currentLv + increaseLevel);

        // The prediction reaches the cap, so there is no next-level requirement to divide by; the
        // preview bar is simply filled. This also covers the -1 leftover that `CountSelectItemExp`
        // stores in that case.
        if (increaseLevel > 0 && increaseLevel + currentLv >= mAntiqueMaxLevel)
        {
            expBar.gameObject.SetActive(false);
            showExpBar.value = 1;
            return;
        }

        Dictionary<string, float> paramDic = new Dictionary<string, float>();
        paramDic.Add("equip_lv", currentLv);
        // The table formula gives the experience needed to leave a level, evaluated with
        // `equip_lv` set to that level; a result of 0 is logged and stops the refresh before it
        // divides by it.
        int upgradeExp = Mathf.FloorToInt(formual.GetData(paramDic));
        if (upgradeExp == 0)
        {
            LogManager.Instance.Log(string.Format("{0}upgradeExp error", table.Id));
            return;
        }

        int exp = si.GetExperience();
        expBar.value = ((float)exp / upgradeExp);
        // The current-experience bar only makes sense when no level gain is pending; with a
        // pending gain only the preview bar is shown.
        if (increaseLevel == 0)
        {
            expBar.gameObject.SetActive(true);
        }
        else
        {
            expBar.gameObject.SetActive(false);
        }
        paramDic.Clear();
        paramDic.Add("equip_lv", currentLv + increaseLevel);
        upgradeExp = Mathf.FloorToInt(formual.GetData(paramDic));
        // Leftover experience is measured against the requirement of the predicted level, not the
        // current one.
        showExpBar.value = (float)increaseExp / upgradeExp;
    }

    /// <summary>
    /// Fills one attribute row per base attribute, pairing `BaseAttrs[i]` with
    /// `UpgradeAttrIncrementsPerLevel[i]` by index, so both lists must line up. With base 100,
    /// increment 5 and level 3 the row shows 115, and a pending gain of 2 levels adds +10. Rows
    /// beyond the attribute count are hidden.
    /// </summary>
    private void RefreshAttr()
    {
        QHUI_Blacksmith_ShowItem script = mParent.GetComponent<QHUI_Blacksmith_ShowItem>();
        int index = 0;
        SpecialItem si = mItem as SpecialItem;
        QH_Data_ItemTemplate_Antique table = si.mTableData as QH_Data_ItemTemplate_Antique;

        int currentLv = si.GetItemLevel();
        for (int i = 0; i < table.BaseAttrs.Count; i++)
        {
            QHUI_BlackSmith_AttrItem itemScript = script.GetAttrScript(index);

            var baseAttr = table.BaseAttrs[i];
            int value = baseAttr.field2 + currentLv * table.UpgradeAttrIncrementsPerLevel[i].field2;
            int increaseValue = table.UpgradeAttrIncrementsPerLevel[i].field2 * increaseLevel;
            itemScript.SetData((HERO_ATTR)baseAttr.field1, value, increaseValue);
            index++;
        }

        for (int i = index; i < script.mAttrList.Count; i++)
        {
            script.mAttrList[i].SetActive(false);
        }
        script.mAttrGrid.SetPosition();
    }

    /// <summary>
    /// Drops the committed picks and the pending gain and blanks every slot; the working
    /// `selectList` is left alone because opening the pick window rebuilds it.
    /// </summary>
    public void Clear()
    {
        selectItemList.Clear();
        increaseExp = 0;
        increaseLevel = 0;
        for (int i = 0; i < spriteQualityList.Length; i++)
        {
            spriteQualityList[i].spriteName = GameCommon.GetQualitySprite(0);
            spriteIconList[i].spriteName = string.Empty;
        }
        RefreshSelectItem();
    }

    public void OnClickSelectItem()
    {
        //打开满级增加的选择界面
        //选择界面整个重新刷新
        selectItemExp = increaseExp;
        // Seeds the pick window from the committed state: the working gain and set start as
        // copies, so the counter and level-cap checks reflect what is already chosen.
        selectItemLevel = increaseLevel;
        selectList.Clear();
        for (int i = 0; i < selectItemList.keyList.Count; i++)
        {
            int itemId = selectItemList.keyList[i];
            selectList.Add(itemId, selectItemList[itemId]);
        }
        RefreshSelectList();
        RefreshSelectNum();
        ResetPanel();

        if (NewPlayerGuideManager.Instance.isGuideOpen)
        {
            NotifyManager.instance.OnTrigger(NOTIYFY_TYPE.OnTrigerNerPlayerEvent, new object[1] { PlayerGuideType.OpenSelectAntiqueMerge });
        }
        selectItemWindow.SetActive(true);
    }

    /// <summary>
    /// Slot i shows the i-th committed pick in key order, and slots past the pick count are
    /// blanked; `spriteIconList` must be at least as long as `spriteQualityList`.
    /// </summary>
    public void RefreshSelectItem()
    {
        for (int i = 0; i < spriteQualityList.Length; i++)
        {
            if (i >= selectItemList.Count)
            {
                spriteQualityList[i].spriteName = GameCommon.GetQualitySprite(0);
                spriteIconList[i].spriteName = string.Empty;
            }
            else 
            {
                SpecialItem si = selectItemList[selectItemList.keyList[i]] as SpecialItem;
                spriteQualityList[i].spriteName = GameCommon.GetQualitySprite(si.Quality);
                spriteIconList[i].spriteName = si.Icon;
            }
        }
    }

    /// <summary>
    /// With no picks a prompt is shown and nothing is sent. Otherwise the number of picks with
    /// `Quality` 4 or higher decides whether the confirmation dialog runs first.
    /// </summary>
    void OnClickMerge()
    {
        if (selectItemList.Count == 0)
        {
            UIManager.Instance.PushPrompt(LanguageManager.GetValue("Common.Notice_AntiqueMerge_Err01"));
            return;
        }
        //如果选经典或精良,弹出二次确认框
        int o_count = 0;
        for (int i = 0; i < selectItemList.Count; i++)
        {
            if (selectItemList[selectItemList.keyList[i]].Quality >= 4)
            {
                o_count++;
            }
        }
        if (o_count > 0)
        {
            OpenMergeHighQualityConfirm(o_count);
            return;
        }
        ConfirmMerge();
    }

    /// <summary>
    /// The count of such items is passed in and formatted into the dialog text. Only the OK button
    /// carries `ConfirmMerge`; cancel has no callback, so nothing is sent.
    /// </summary>
    public void OpenMergeHighQualityConfirm(int arg)
    {
        //提示确认框
        SecondConfirmData.ButtonData button0 = new SecondConfirmData.ButtonData(RESOURCE_TYPE.NONE,
        LanguageManager.GetValue("Common.Button_OK"),
        0,
        ConfirmMerge, null);
        SecondConfirmData.ButtonData button1 = new SecondConfirmData.ButtonData(RESOURCE_TYPE.NONE,
        LanguageManager.GetValue("Common.Button_Cancel"),
        0,
        null, null);
        button1.SetButtonSprite("com_BT_05_Up", "com_BT_05_Up", "com_BT_05_Up", "com_BT_05_Up");
        SecondConfirmData confirmData = new SecondConfirmData(LanguageManager.GetValue("Common.Antique_ConfirmMerge_Title"),
            string.Format(LanguageManager.GetValue("Common.Antique_ConfirmMerge_Desc"), arg), button0, button1);
        UIManager.Instance.OpenSecondConfirmWindow(confirmData);
    }

    /// <summary>
    /// Takes `params object[]` to match the button callback it is handed to; the arguments are
    /// ignored. Sends the target `sId` and the `sId` of every committed pick in key order.
    /// </summary>
    void ConfirmMerge(params object[] arg)
    {
        List<int> itemIdList = new List<int>();
        for (int i = 0; i < selectItemList.Count; i++)
        {
            int itemId = ((SpecialItem)selectItemList[selectItemList.keyList[i]]).sId;
            itemIdList.Add(itemId);
        }
        if (NewPlayerGuideManager.Instance.isGuideOpen)
        {
            NotifyManager.instance.OnTrigger(NOTIYFY_TYPE.OnTrigerNerPlayerEvent, new object[1] { PlayerGuideType.OnClickMerge });
        }
        GGameMsgProcess.Instance.RequestMerge(((SpecialItem)mItem).sId, itemIdList);
    }

    /// <summary>
    /// Acts only on a successful upgrade reply. `Clear` runs first so the later refreshes see zero
    /// pending gain and redraw from the item's own level and experience.
    /// </summary>
    public void OnReceiveMergeInfo(GTCPMessage message)
    {
        NSMAntiqueMerge msg = message as NSMAntiqueMerge;
        if (msg.msg.action == Sm_AntiqueUpgrade.Action.ANTIQUEUPGRADE && msg.msg.resultCode == 0)
        {
            Clear();
            RefreshAttr();
            RefreshExp();
            RefreshSelectItem();
            PlayMergeEffect();
            PlayMergeSound();
        }
    }

    public void PlayMergeEffect()
    {
        GameObject effect = Instantiate(MergeEffect) as GameObject;
        UISprite iconSprite = mParent.GetComponent<QHUI_Blacksmith_ShowItem>().spriteIcon;
        Common.AddChildToGameObject(iconSprite.transform.parent.gameObject, effect);
        effect.AddComponent<AutoDestroyObject>().Initialize(1.5f);
        effect.SetActive(true);
    }

    public void PlayMergeSound()
    {
        SoundManager.StaticPlaySE("Sound/SE/UISE_treasure_up");
    }

    /// <summary>
    /// Returns the pooled entry for this index and reactivates it, or creates a new one under the
    /// grid, caches it and wires its click to `OnClickAntique`.
    /// </summary>
    private QHUI_Item getItemUIScript(int index)
    {
        QHUI_Item itemUIScript = null;
        if (index < cacheItemList.Count)
        {
            itemUIScript = cacheItemList[index];
            itemUIScript.gameObject.SetActive(true);
        }
        else
        {
            GameObject newItem = Instantiate(copyItem) as GameObject;
            Common.AddChildToGameObject(selectItemGrid.gameObject, newItem);
            // Index 7 gives `Item_07`; `RefreshSelectList` renames entries again after fetching
            // them.
            newItem.name = "Item_" + index.ToString().PadLeft(2, '0');
            itemUIScript = newItem.GetComponent<QHUI_Item>();
            cacheItemList.Add(itemUIScript);
            itemUIScript.SetEvent(gameObject, "OnClickAntique", itemUIScript);
            itemUIScript.gameObject.SetActive(true);
        }

        return itemUIScript;
    }

    /// <summary>
    /// Lists every bag item of the target's equipment type, skipping the target itself and any item
    /// whose `GetEquipHeroId` is not -1. The list is shown in ascending quality, entries already
    /// picked are marked, and surplus pooled entries are hidden.
    /// </summary>
    private void RefreshSelectList()
    {
        SpecialItem merge_si = mItem as SpecialItem;
        QHList<SpecialItem> si = DataManager.Instance.data_itemBag.GetSpecialItemByType(merge_si.equipType);
        // Ascending quality puts the lowest-quality items first; `OnClickAuto` walks the entries
        // in this order.
        si.Sort(CompareRule);

        int index = 0;
        for (int i = 0; i < si.Count; i++)
        {
            SpecialItem mSi = si[i];
            int mHeroId = GameCommon.GetEquipHeroId(mSi);
            if (mHeroId != -1)
            {
                continue;
            }
            if (mSi.sId == merge_si.sId)
            {
                continue;
            }
            QHUI_Item itemUIScript = getItemUIScript(index);
            itemUIScript.name = string.Format("item_{0:d4}", index);
            if (selectItemList.ContainsKey(mSi.sId))
            {
                itemUIScript.SetPoint(true);
            }
            else
            {
                itemUIScript.SetPoint(false);
            }
            itemUIScript.SetData(mSi);
            index++;
        }

        // Active entries always form a prefix of the pool, which `OnClickAuto` relies on when it
        // stops at the first inactive one.
        for (int i = index; i < cacheItemList.Count; i++)
        {
            cacheItemList[i].gameObject.SetActive(false);
        }
        selectItemGrid.SetPosition();
    }

    /// <summary>
    /// Ascending by `Quality`, e.g. 2 before 5; a plain subtraction of small values.
    /// </summary>
    public int CompareRule(SpecialItem a, SpecialItem b)
    {
        return a.Quality - b.Quality;
    }

    /// <summary>
    /// Toggles one entry. Removing is always allowed, while adding is refused once the predicted
    /// level already reaches the cap or the pick limit is hit. The counter is updated either way.
    /// </summary>
    public void OnClickAntique(QHUI_Item item)
    {
        SpecialItem si = item.mItem as SpecialItem;
        if (selectList.ContainsKey(si.sId))
        {
            item.SetPoint(false);
            RemoveItem(si);
        }
        else
        {
            if (((SpecialItem)mItem).GetItemLevel() + selectItemLevel >= mAntiqueMaxLevel)
            {
                return;
            }
            if (selectList.Count >= maxSelectNum)
            {
                return;
            }
            item.SetPoint(true);
            AddItem(si);

        }
        RefreshSelectNum();
    }

    private void AddItem(SpecialItem item)
    {
        selectList.Add(item.sId, item);
        CountSelectItemExp();
    }

    private void RemoveItem(SpecialItem item)
    {
        selectList.Remove(item.sId);
        CountSelectItemExp();
    }

    /// <summary>
    /// Recomputes the working gain from scratch. Each pick contributes its `BaseExp`, plus the
    /// requirement of every level below its own level under its own formula, plus its current
    /// experience. The target's current experience is added as well. The total then buys target
    /// levels one at a time.
    /// </summary>
    private void CountSelectItemExp()
    {
        QH_Data_ItemTemplate_Antique table = mItem.mTableData as QH_Data_ItemTemplate_Antique;
        FormulaStringFx formula = new FormulaStringFx(table.UpgradeExp);
        selectItemLevel = 0;
        selectItemExp = 0;
        for (int i = 0; i < selectList.keyList.Count; i++)
        {
            SpecialItem mAntique = selectList[selectList.keyList[i]] as SpecialItem;
            QH_Data_ItemTemplate_Antique mAntiqueTable = mAntique.mTableData as QH_Data_ItemTemplate_Antique;
            // Worked example: a pick with `BaseExp` 50, level 1 and 10 experience, where its
            // formula gives 100 at level 0, contributes 50 + 100 + 10 = 160. Adding the target's
            // 30 gives 190.
            selectItemExp += mAntiqueTable.BaseExp;
            int level = mAntique.GetItemLevel();

            Dictionary<string, float> paramDic = new Dictionary<string, float>();
            FormulaStringFx mFormula = new FormulaStringFx(mAntiqueTable.UpgradeExp);
            for (int j = 0; j < level; j++)
            {
                paramDic.Clear();
                paramDic.Add("equip_lv", j);
                selectItemExp += Mathf.FloorToInt(mFormula.GetData(paramDic));
            }
            selectItemExp += mAntique.GetExperience();
        }
        SpecialItem curentAntique = mItem as SpecialItem;

        int currentLv = curentAntique.GetItemLevel();
        Dictionary<string, float> param = new Dictionary<string, float>();
        param.Add("equip_lv", currentLv);
        int upgradeExp = Mathf.FloorToInt(formula.GetData(param));
        // A zero requirement would stop the level loop from consuming anything, so the calculation
        // stops here with only the raw sum stored.
        if (upgradeExp == 0)
        {
            LogManager.Instance.Log(string.Format("{0}upgradeExp error", table.Id));
            return;
        }
        int clv = curentAntique.GetExperience();
        selectItemExp += clv;

        // Continuing the example at target level 2: if level 2 needs 120 and level 3 needs 150,
        // 190 becomes 70 after one level and stops. The result is `selectItemLevel` 1 and
        // `selectItemExp` 70.
        while (selectItemExp >= upgradeExp)
        {
            selectItemExp -= upgradeExp;
            selectItemLevel++;
            // Reaching the cap ends the loop, and -1 marks that leftover experience no longer
            // applies.
            if (currentLv + selectItemLevel >= mAntiqueMaxLevel)
            {
                selectItemExp = -1;
                break;
            }
            param.Clear();
            param.Add("equip_lv", currentLv + selectItemLevel);
            upgradeExp = Mathf.FloorToInt(formula.GetData(param));

        }
    }

    /// <summary>
    /// Commits the working picks and gain, closes the window and redraws the preview, attributes
    /// and slots from the new committed state.
    /// </summary>
    public void OnClickConfirm()
    {
        selectItemList.Clear();
        for (int i = 0; i < selectList.keyList.Count; i++)
        {
            int mItemId = selectList.keyList[i];
            selectItemList.Add(mItemId, selectList[mItemId]);
        }
        increaseExp = selectItemExp;
        increaseLevel = selectItemLevel;
        selectItemWindow.SetActive(false);
        RefreshExp();
        RefreshAttr();
        RefreshSelectItem();
        if (NewPlayerGuideManager.Instance.isGuideOpen)
        {
            NotifyManager.instance.OnTrigger(NOTIYFY_TYPE.OnTrigerNerPlayerEvent, new object[1] { PlayerGuideType.OnClickConfirmSelectMerge });
        }
    }

    /// <summary>
    /// Closes without copying anything back; the next open rebuilds the working set from the
    /// committed one.
    /// </summary>
    public void OnClickCloseSelect()
    {
        selectItemWindow.SetActive(false);
    }

    /// <summary>
    /// Adds unpicked entries in display order, lowest quality first, skipping those above
    /// `AutoAddLevel`. It stops at the level cap, at the pick limit or at the first hidden pooled
    /// entry. Each add recomputes the gain, so the cap check sees the effect of the previous add.
    /// </summary>
    public void OnClickAuto()
    {
        for (int i = 0; i < cacheItemList.Count; i++)
        {
            if (((SpecialItem)mItem).GetItemLevel() + selectItemLevel >= mAntiqueMaxLevel)
            {
                break;
            }
            if (selectList.Count >= maxSelectNum)
            {
                break;
            }
            if (!cacheItemList[i].gameObject.activeSelf)
            {
                break;
            }
            SpecialItem si = cacheItemList[i].mItem as SpecialItem;
            if (selectList.ContainsKey(si.sId))
            {
                continue;
            }
            if (si.Quality > AutoAddLevel)
            {
                continue;
            }
            cacheItemList[i].SetPoint(true);
            AddItem(si);
        }
        if (NewPlayerGuideManager.Instance.isGuideOpen)
        {
            NotifyManager.instance.OnTrigger(NOTIYFY_TYPE.OnTrigerNerPlayerEvent, new object[1] { PlayerGuideType.OnClickAutoMerge });
        }
        RefreshSelectNum();
    }

    /// <summary>
    /// Shows the localized prefix followed by, for example, "3/6".
    /// </summary>
    private void RefreshSelectNum()
    {
        labelSelectNum.text = LanguageManager.GetValue("Common.Resole_Selected") + selectList.Count.ToString() + "/" + maxSelectNum.ToString();
    }

    /// <summary>
    /// Sets the pick list's vertical scroll bar back to 0 and repositions the view, so each opening
    /// starts from the same place.
    /// </summary>
    private void ResetPanel()
    {
        selectItemScroll.verticalScrollBar.value = 0;
        selectItemScroll.UpdatePosition();
    }
}
