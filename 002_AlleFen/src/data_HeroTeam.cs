/*
 * Three list-cell widgets for hero screens: a hero card, a lieutenant slot and a skill row. Each
 * one is filled through SetData from table rows or server hero data, then redraws itself from the
 * DataManager and TableManager singletons. The hero card and lieutenant slot pass clicks to
 * whatever receiver SetEvent stored, using SendMessage. On the hero card, Refresh first works out
 * the hero's state and a weight with ResetUIInfo, then draws that state. The skill row shows lock
 * and exp status, and it sends unlock and level-up requests through GGameMsgProcess, including a
 * repeat-while-held level-up loop.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using AlleFen;
using AlleFen.Formula;
using UnityEngine;

/// <summary>
/// Card for one hero row of the table. SetData must run before Refresh, because ResetUIInfo reads
/// tableData to find the hero id and fragment item.
/// </summary>
public class QHUI_HeroItem : UIBase {

    public UISpriteEx spriteHeroHeadIcon;
    public UISprite spriteHeroQuality;
    public UILabel labelHeroLevel;
    public UISprite spriteTypeIcon;
    public UISprite[] spriteEquipList;
    public UISprite[] spriteEquipQuality;
    public UILabel labelHeroName;
    public UISlider sliderSoulStone;
    public UILabel labelSoulStoneValue;
    public GameObject equipContainer;
    public UILabel labelHeroCanActive;
    public UISprite spriteBack;
    public GameObject UpGrade;
    public GameObject spritePoint;
    /// <summary>
    /// Weight set by ResetUIInfo. Each state falls in its own band: 9e10 for CanActivate, 5e10 and
    /// up for Activate, 1e10 and up for NoActivate.
    /// </summary>
    public long mWeight;
    public QH_Data_HeroBase tableData;
    /// <summary>
    /// Server-side hero record. It is non-null only in the Activate state.
    /// </summary>
    public SData_Hero sData;
    public HeroItemState mState;
    /// <summary>
    /// Count of owned fragments for this hero, read in ResetUIInfo and used by RefreshSoulStone.
    /// </summary>
    public int soulStoneValue;
    public GameObject mEffect;

    /// <summary>
    /// Starts with no receiver and an empty function, so OnClick does nothing until SetEvent is
    /// called.
    /// </summary>
    protected EventRecieverData mEventData = new EventRecieverData(null, string.Empty);

    /// <summary>
    /// Sets only the static name, head icon and type icon. State-dependent parts wait for Refresh.
    /// </summary>
    public void SetData(QH_Data_HeroBase data) {
        tableData = data;
        labelHeroName.text = LanguageManager.GetValue(data.NameKey);
        spriteHeroHeadIcon.spriteName = data.HeadResource;
        spriteTypeIcon.spriteName = GameCommon.GetHeroTypeIcon(tableData);
    }

    public override void Refresh() {
        // Order matters here. ResetUIInfo sets mState and sData, and RefreshUI reads both; in the
        // Activate branch it dereferences sData.
        ResetUIInfo();
        RefreshUI();
    }

    public void SetEvent(GameObject reciever, string function, object message) {
        mEventData.reciever = reciever;
        mEventData.function = function;
        mEventData.message = message;
    }

    /// <summary>
    /// Forwards the click with SendMessage to the stored receiver, passing the stored message.
    /// Nothing happens while no receiver or function name is set.
    /// </summary>
    public void OnClick() {
        if (mEventData.reciever != null &&
            !string.IsNullOrEmpty(mEventData.function)) {
            mEventData.reciever.SendMessage(mEventData.function, mEventData.message);
        }
    }

    /// <summary>
    /// Separate if blocks, one per state. Only the Activate branch reads sData, because ResetUIInfo
    /// nulls it for the other two states.
    /// </summary>
    private void RefreshUI() {
        if (mState == HeroItemState.Activate) {
            equipContainer.SetActive(true);
            labelHeroLevel.transform.parent.gameObject.SetActive(true);
            sliderSoulStone.gameObject.SetActive(false);
            // In this branch UpGrade and spritePoint are not set directly; RefreshPromptIcon sets
            // them below.
            SetColorNormal();
            // Owned heroes show the quality frame for their class level. The other two states
            // always show the frame for 1.
            spriteHeroQuality.spriteName = GameCommon.GetHeroForm(sData.classLevel);
            labelHeroLevel.text = sData.level.ToString();
            RefreshEquip();
            RefreshPromptIcon();
            // The effect object is shown only in the CanActivate state.
            mEffect.SetActive(false);
        }
        if (mState == HeroItemState.CanActivate) {
            equipContainer.SetActive(false);
            labelHeroLevel.transform.parent.gameObject.SetActive(false);
            sliderSoulStone.gameObject.SetActive(true);
            UpGrade.SetActive(false);
            spritePoint.SetActive(false);
            SetColorGray();
            spriteHeroQuality.spriteName = GameCommon.GetHeroForm(1);
            RefreshSoulStone();
            mEffect.SetActive(true);
        }
        if (mState == HeroItemState.NoActivate) {
            equipContainer.SetActive(false);
            labelHeroLevel.transform.parent.gameObject.SetActive(false);
            sliderSoulStone.gameObject.SetActive(true);
            UpGrade.SetActive(false);
            spritePoint.SetActive(false);
            spriteHeroQuality.spriteName = GameCommon.GetHeroForm(1);
            SetColorGray();
            RefreshSoulStone();
            mEffect.SetActive(false);
        }
    }

    /// <summary>
    /// Equipment slots in sData.equipList are keyed from 1, so sprite index i shows slot i + 1. An
    /// empty slot hides its icon and gets the quality sprite for 0.
    /// </summary>
    private void RefreshEquip() {
        for (int i = 0; i < spriteEquipList.Length; i++) {
            if (sData.equipList.ContainsKey(i + 1)) {
                SpecialItem itemData = DataManager.Instance.data_itemBag.GetSpecialItem(sData.equipList[i + 1]);
                spriteEquipList[i].spriteName = itemData.Icon;
                spriteEquipQuality[i].spriteName = GameCommon.GetQualitySprite42(itemData.Quality);
                spriteEquipList[i].gameObject.SetActive(true);
            } else {
                spriteEquipQuality[i].spriteName = GameCommon.GetQualitySprite42(0);
                spriteEquipList[i].gameObject.SetActive(false);
            }
        }
    }

    /// <summary>
    /// Picks the hint icons in a fixed order: rise first, then an unlockable skill, then a free
    /// lieutenant slot. The first check that passes shows its icons and returns. The
    /// free-lieutenant professions are gathered before any of the checks.
    /// </summary>
    public void RefreshPromptIcon() {
        UpGrade.SetActive(false);
        spritePoint.SetActive(false);

        // 副官检测
        QHList<int> professionList = new QHList<int>();
        QHDictionary<int, SpecialItem> specialItemNotInBagList = DataManager.Instance.data_itemBag.specialItemNotInBagList;
        // Collects each distinct Profession among Lieutenant-type entries of
        // specialItemNotInBagList that GetEquipHeroId reports as -1, meaning equipped on no hero.
        for (int i = 0; i < specialItemNotInBagList.Count; i++) {
            SpecialItem item = specialItemNotInBagList[specialItemNotInBagList.keyList[i]];
            if (item.mTableType != ITEM_TABLE_TYPE.Lieutenant) {
                continue;
            }
            if (item.GetEquipHeroId() != -1) {
                continue;
            }
            QH_Data_ItemTemplate_Lieutenant data = (QH_Data_ItemTemplate_Lieutenant)item.mTableData;
            if (!professionList.Contains(data.Profession)) {
                professionList.Add(data.Profession);
            }
        }

        // 进阶检测
        if (sData.classLevel - 1 < tableData.RisesClassConsume.Count) {
            Int2 riseInfo = tableData.RisesClassConsume[sData.classLevel - 1];
            int itemHad = DataManager.Instance.data_itemBag.GetNormalItemNum(riseInfo.field1);
            int itemNeed = riseInfo.field2;
            // Enough items for the next rise shows both UpGrade and the point, and then skips the
            // remaining checks.
            if (itemHad >= itemNeed) {
                UpGrade.SetActive(true);
                spritePoint.SetActive(true);
                return;
            }
        }

        // 技能检测
        for (int i = 0; i < sData.tableData.SkillList.Count; i++) {
            int skillId = sData.tableData.SkillList[i];
            int skillLevel = 0;
            if (sData.skillList.ContainsKey(skillId)) {
                skillLevel = sData.skillList[skillId].field1;
            }
            if (skillLevel > 0) {
                continue;
            }
            QH_Data_SkillBase skillData = TableManager.Instance.TableSkillBase.GetElement(skillId);
            if (skillData.hero_class_lv > sData.classLevel) {
                continue;
            }
            if (DataManager.Instance.data_playerResource.GetResourceNum(1) < skillData.Lr_UnlockConsumables) {
                continue;
            }
            spritePoint.SetActive(true);
            return;
        }

        // 副官列表
        string[] lieutenantList = TableManager.Instance.TableItemBagConfig.GetElement(105).Config.Split(new char[] { ',' });
        int lieutenantNum = 0;
        for (int i = 0; i < lieutenantList.Length; i++) {
            int data = int.Parse(lieutenantList[i]);
            if (sData.level >= data) {
                lieutenantNum++;
            } else {
                break;
            }
        }

        // 副官检测
        if (sData.lieutenantList.Count < lieutenantNum) {
            if (professionList.Count == 0) {
                return;
            }
            QHList<int> equipList = new QHList<int>();
            // Gathers the professions of the lieutenants already on this hero. Ids with no
            // matching item, or whose item is not a Lieutenant, are skipped.
            for (int i = 0; i < sData.lieutenantList.Count; i++) {
                int id = sData.lieutenantList[sData.lieutenantList.keyList[i]];
                SpecialItem item = DataManager.Instance.data_itemBag.GetSpecialItem(id);
                if (item == null || item.mTableType != ITEM_TABLE_TYPE.Lieutenant) {
                    continue;
                }
                QH_Data_ItemTemplate_Lieutenant data = (QH_Data_ItemTemplate_Lieutenant)item.mTableData;
                if (!equipList.Contains(data.Profession)) {
                    equipList.Add(data.Profession);
                }
            }
            // The point shows if any free lieutenant has a profession this hero does not yet have.
            for (int i = 0; i < professionList.Count; i++) {
                int data = professionList[i];
                if (!equipList.Contains(data)) {
                    spritePoint.SetActive(true);
                    return;
                }
            }
        }
    }

    private void RefreshSoulStone() {
        int maxSoulStoneNum = tableData.Er_FragmentCount;
        // The fill is the owned fraction of Er_FragmentCount. Example: 30 of 60 gives 0.5, and the
        // label reads "30/60" unless the state is CanActivate.
        sliderSoulStone.value = (float)soulStoneValue / maxSoulStoneNum;
        if (mState == HeroItemState.CanActivate) {
            labelSoulStoneValue.text = LanguageManager.GetValue("Hero.List_AbleGet");
        } else {
            labelSoulStoneValue.text = soulStoneValue.ToString() + "/" + maxSoulStoneNum.ToString();
        }
    }

    /// <summary>
    /// Classifies the hero. It is Activate if it is in mHasHeroList. Otherwise it is CanActivate if
    /// owned fragments reach Er_FragmentCount, or NoActivate if not.
    /// </summary>
    public void ResetUIInfo() {
        int heroID = tableData.Id;
        int soulStoneID = tableData.HeroFragmentId;
        soulStoneValue = DataManager.Instance.data_HeroTeam.GetFragmentNum(soulStoneID);

        if (DataManager.Instance.data_HeroTeam.mHasHeroList.ContainsKey(heroID)) {
            mState = HeroItemState.Activate;
            sData = DataManager.Instance.data_HeroTeam.mHasHeroList[heroID];
            // Activate weight adds level times 1e7 and fightPower to 5e10. Example: level 12 with
            // power 3456 gives 50,120,003,456.
            mWeight = 50000000000L;
            mWeight += sData.level * 10000000L;
            mWeight += sData.fightPower;
            sData = DataManager.Instance.data_HeroTeam.mHasHeroList[heroID];
        }
        else if (soulStoneValue >= tableData.Er_FragmentCount) {
            mState = HeroItemState.CanActivate;
            sData = null;
            // A fixed 9e10 puts every activatable hero above every owned hero, as long as owned
            // weights stay below that.
            mWeight = 90000000000L;
        }
        else {
            mState = HeroItemState.NoActivate;
            sData = null;
            mWeight = 10000000000L;
            // Adds the floored fragment percentage. Example: 30 of 60 fragments gives
            // 10,000,000,050.
            mWeight += (long)(Mathf.FloorToInt((float)soulStoneValue / tableData.Er_FragmentCount * 100));
        }
    }

    /// <summary>
    /// Grays the head icon and swaps the background sprite. RefreshUI uses this for both non-owned
    /// states.
    /// </summary>
    public void SetColorGray() {
        spriteHeroHeadIcon.useGray = true;
        spriteBack.spriteName = "com_BK_05_Samll";
    }

    public void SetColorNormal() {
        spriteHeroHeadIcon.useGray = false;
        spriteBack.spriteName = "com_BK_08_Samll";
    }
}

/// <summary>
/// Slot showing one SpecialItem, or an empty slot when given null.
/// </summary>
public class QHUI_HeroLieutenantItem : UIBase {

    public UILabel labelLock;
    public UILabel labelName;
    public UISprite spriteForm;
    public UISprite spriteIcon;
    public UILabel labelLevel;
    public SpecialItem mItem;

    protected EventRecieverData mEventData = new EventRecieverData(null, string.Empty);
    public bool isUnLock = true;

    public override void OnStart() {
        // nothing
    }

    /// <summary>
    /// A null item clears the icon, frame and name and hides the level badge. A real item shows the
    /// badge only when its level is above 0.
    /// </summary>
    public void SetData(SpecialItem item) {
        mItem = item;
        if (item == null) {
            spriteForm.spriteName = string.Empty;
            spriteIcon.spriteName = string.Empty;
            labelName.text = string.Empty;
            labelLevel.transform.parent.gameObject.SetActive(false);
        }
        else {
            spriteIcon.spriteName = item.Icon;
            spriteForm.spriteName = GameCommon.GetQualitySprite(item.Quality);
            labelName.text = LanguageManager.GetValue(item.Name);
            
            int level = item.GetItemLevel();
            if (level > 0) {
                labelLevel.transform.parent.gameObject.SetActive(true);
                labelLevel.text = level.ToString();
            }
            else {
                labelLevel.transform.parent.gameObject.SetActive(false);
            }
        }
        
    }

    /// <summary>
    /// Same forwarding pattern as the hero card: OnClick sends the stored function and message to
    /// the stored receiver, if both are set.
    /// </summary>
    public void SetEvent(GameObject reciever, string function, object message) {
        mEventData.reciever = reciever;
        mEventData.function = function;
        mEventData.message = message;
    }

    public void OnClick() {
        if (mEventData.reciever != null &&
            !string.IsNullOrEmpty(mEventData.function)) {
            mEventData.reciever.SendMessage(mEventData.function, mEventData.message);
        }
    }

    /// <summary>
    /// Builds "name:value" text from the first base attribute only. Returns empty when there is no
    /// item or the item is not a Lieutenant.
    /// </summary>
    public string GetAttrString() {
        if (mItem == null || mItem.mTableType != ITEM_TABLE_TYPE.Lieutenant) {
            return string.Empty;
        }
        string contentText = string.Empty;
        QH_Data_ItemTemplate_Lieutenant data = (QH_Data_ItemTemplate_Lieutenant)mItem.mTableData;
        int level = mItem.GetItemLevel();
        Int2 attr = new Int2(data.BaseAttrs[0].field1, data.BaseAttrs[0].field2);
        contentText = GameCommon.GetAttrName(attr.field1) + ":";
        // Adds the first per-level increment once for each level above 1. Example: base 100,
        // increment 5, level 3 gives 110.
        attr.field2 += (level - 1) * data.UpgradeAttrIncrementsPerLevel[0].field2;
        contentText += GameCommon.GetAttrValueStr(attr);
        return contentText;
    }
}

/// <summary>
/// Row for one skill of a hero: its lock state, level, exp bar, unlock cost and level-up button.
/// </summary>
public class QHUI_HeroSkillItem : UIBase {

    public UILabel labelName;
    public UISprite spriteSkillIcon;
    public UISprite spriteSkillQuality;
    public GameObject UnLock;
    /// <summary>
    /// Refresh sets this to true while the skill level is 0 and to false once the skill has a
    /// level.
    /// </summary>
    private bool isUnlock;
    public UILabel labelLevel;
    public UILabel labelLock;
    public UIProgressBar expBar;
    public UILabel labelExpValue;
    public UILabel labelUnLockCostValue;
    public GameObject BtnLevelUp;
    public SData_Hero sData;
    public QH_Data_SkillBase skillTableData;
    public int skillIndex;
    /// <summary>
    /// Stays false until the first Refresh that draws the exp bar. While false, the bar is set
    /// directly rather than tweened.
    /// </summary>
    public bool isInitialize = false;

    /// <summary>
    /// Exp value from the previous Refresh. A change against it triggers the bar tween.
    /// </summary>
    protected int currentSkillExp;
    protected EventRecieverData mEventData = new EventRecieverData(null, string.Empty);

    public override void OnStart() {

        // The press handler starts the repeat level-up loop on press-down and stops it on release.
        UIEventListener.Get(BtnLevelUp).onPress = OnULevelUpPress;

        base.OnStart();
    }

	public void SetData(SData_Hero dataHero, int skillId, int index) {
        sData = dataHero;
        skillTableData = TableManager.Instance.TableSkillBase.GetElement(skillId);
        spriteSkillIcon.spriteName = skillTableData.SkillIcon;
        labelName.text = LanguageManager.GetValue(skillTableData.NameKey);
        skillIndex = index;
        // Refresh must run before the branch below, because it sets isUnlock.
        Refresh();
        if (!isUnlock) {
            spriteSkillQuality.spriteName = GameCommon.GetHeroSkillForm(dataHero.classLevel);
        } else {
            switch (skillIndex) {
                case 0:
                    spriteSkillQuality.spriteName = GameCommon.GetHeroSkillForm(2);
                    break;
                case 1:
                    spriteSkillQuality.spriteName = GameCommon.GetHeroSkillForm(4);
                    break;
                case 2:
                    spriteSkillQuality.spriteName = GameCommon.GetHeroSkillForm(7);
                    break;
                case 3:
                    spriteSkillQuality.spriteName = GameCommon.GetHeroSkillForm(9);
                    break;
                case 4:
                    spriteSkillQuality.spriteName = GameCommon.GetHeroSkillForm(11);
                    break;
                default:
                    break;
            }
        }
    }

    public void OnClick() {
    }
    
    /// <summary>
    /// Acts only for a skill at level 0 whose hero_class_lv requirement is met. If resource 1 falls
    /// short of the cost, it prompts and sends nothing; otherwise it requests the unlock.
    /// </summary>
    public void ConfirmUnLock(object[] arg) {
        int skillLevel = 0;
        if (sData.skillList.ContainsKey(skillTableData.Id)) {
            skillLevel = sData.skillList[skillTableData.Id].field1;
        }
        if (skillLevel == 0) {
            if (sData.classLevel >= skillTableData.hero_class_lv) {
                // 航海币不足
                if (skillTableData.Lr_UnlockConsumables > DataManager.Instance.data_playerResource.GetResourceNum(1)) {
                    GameCommon.PushPromptResourceNotEnough(1);
                    return;
                }
                // 发送升级英雄技能
                GGameMsgProcess.Instance.RequestUnLockHeroSkill(sData.tableID, skillTableData.Id);
            }
        }
    }

    private Coroutine leveUpcoroutine;

    /// <summary>
    /// Repeats level-up while the button is held. It waits 1 second first, then loops every 0.5
    /// seconds. It stops with a prompt when the skill hits its cap or books run short, and stops
    /// silently when the skill is locked or has no exp row.
    /// </summary>
    public IEnumerator OnClickLevelUpCortine() {
        yield return new WaitForSeconds(1f);
        while (true) {
            // The skill level is read again on every pass, so changes made to sData.skillList
            // between passes are seen.
            int skillLevel = 0;
            if (sData.skillList.ContainsKey(skillTableData.Id)) {
                skillLevel = sData.skillList[skillTableData.Id].field1;
            }
            // 未解锁
            if (skillLevel == 0) {
                yield break;
            }
            // 技能已满时
            FormulaStringFx fx = new FormulaStringFx(skillTableData.Lr_CanNotAboveLevel);
            Dictionary<string, float> dic = new Dictionary<string, float>();
            dic.Add("hero_lv", sData.level);
            // The cap comes from the Lr_CanNotAboveLevel formula, evaluated with hero_lv set to
            // the hero's level and then floored. Example: 24.7 gives 24, so a skill already at 24
            // stops the loop.
            int maxLevel = Mathf.FloorToInt(fx.GetData(dic));
            if (maxLevel <= skillLevel) {
                UIManager.Instance.PushPrompt(LanguageManager.GetValue("Hero.SkillUp_Err02"));
                yield break;
            }
            
            QH_Data_SkillExp skillExpData = TableManager.Instance.TableSkillExp.GetElement(skillLevel);
            if (skillExpData == null) {
                yield break;
            }
            int currentNum = DataManager.Instance.data_itemBag.GetNormalItemNum(sData.tableData.SkillConsumeItemId);
            LogManager.Instance.Log(currentNum.ToString());
            // 技能书不足时
            if (currentNum < skillExpData.SkillExp) {
                UIManager.Instance.PushPrompt(LanguageManager.GetValue("Hero.SkillUp_Err01"));
                yield break;
            }

            // OnClickLevelUp repeats these same checks before sending the request, so the loop
            // exits with its prompt here rather than looping on a silent return.
            OnClickLevelUp();

            yield return new WaitForSeconds(0.5f);
        }
        
    }

    /// <summary>
    /// A release within the first second stops the coroutine before its first level-up.
    /// </summary>
    void OnULevelUpPress(GameObject obj, bool pre) {
        if (pre) {
            leveUpcoroutine = StartCoroutine(OnClickLevelUpCortine());
        }
        else {
            StopCoroutine(leveUpcoroutine);
        }
    }

    /// <summary>
    /// Single level-up. It goes through the same lock, cap, exp-row and item-count checks as the
    /// loop, fires the guide trigger when the guide is open, then sends the upgrade request.
    /// </summary>
    public void OnClickLevelUp() {
        int skillLevel = 0;
        if (sData.skillList.ContainsKey(skillTableData.Id)) {
            skillLevel = sData.skillList[skillTableData.Id].field1;
        }
        // 未解锁
        if (skillLevel == 0) {
            return;
        }
        // 技能已满时
        FormulaStringFx fx = new FormulaStringFx(skillTableData.Lr_CanNotAboveLevel);
        Dictionary<string, float> dic = new Dictionary<string, float>();
        dic.Add("hero_lv", sData.level);
        int maxLevel = Mathf.FloorToInt(fx.GetData(dic));
        if (maxLevel <= skillLevel) {
            UIManager.Instance.PushPrompt(LanguageManager.GetValue("Hero.SkillUp_Err02"));
            return;
        }

        QH_Data_SkillExp skillExpData = TableManager.Instance.TableSkillExp.GetElement(skillLevel);
        if (skillExpData == null) {
            return;
        }
        int currentNum = DataManager.Instance.data_itemBag.GetNormalItemNum(sData.tableData.SkillConsumeItemId);
        LogManager.Instance.Log(currentNum.ToString());
        // 技能书不足时
        if (currentNum < skillExpData.SkillExp) {
            UIManager.Instance.PushPrompt(LanguageManager.GetValue("Hero.SkillUp_Err01"));
            return;
        }

        if (NewPlayerGuideManager.Instance.isGuideOpen) {
            NotifyManager.instance.OnTrigger(NOTIYFY_TYPE.OnTrigerNerPlayerEvent, PlayerGuideType.ClickStudySkill);
        }
        GGameMsgProcess.Instance.RequestUpSkill(sData.tableID, skillTableData.Id);
    }

    /// <summary>
    /// Shows a tip anchored at the icon. Locked skills use LevelZeroDescriptionKey. Learned skills
    /// fill {0}, {1} and so on in the description from DescripeFormula.
    /// </summary>
    public void OnClickSkillIcon() {
        string titleText = LanguageManager.GetValue(skillTableData.NameKey);
        string contentText = string.Empty;
        int skillLevel = 0;
        if (sData.skillList.ContainsKey(skillTableData.Id)) {
            skillLevel = sData.skillList[skillTableData.Id].field1;
        }
        if (skillLevel == 0) {
            contentText = LanguageManager.GetValue(skillTableData.LevelZeroDescriptionKey);
        } else {
            contentText = LanguageManager.GetValue(skillTableData.DescriptionKey);
            if (skillTableData.DescripeFormula.Count > 0) {
                Dictionary<string, float> dic = new Dictionary<string, float>();
                dic.Add("hero_skill_lv", skillLevel);
                for (int i = 0; i < skillTableData.DescripeFormula.Count; i++) {
                    // Each entry is "precision:formula", evaluated with hero_skill_lv set to the
                    // skill level.
                    string[] arr = skillTableData.DescripeFormula[i].Split(new char[] { ':' });
                    int precision = int.Parse(arr[0]);
                    FormulaStringFx fx = new FormulaStringFx(arr[1]);
                    float value = fx.GetData(dic);
                    if (value < 0) {
                        value = 0;
                    }
                    // Negative values are clamped to 0, then floored to that many decimals.
                    // Example: 3.47 with precision 1 becomes 34.7, then 34, then 3.4.
                    value *= Mathf.Pow(10, precision);
                    int retValue = Mathf.FloorToInt(value);
                    value = retValue / Mathf.Pow(10, precision);
                    contentText = contentText.Replace("{" + i.ToString() + "}", value.ToString());
                }
            }
        }

        if (NewPlayerGuideManager.Instance.isGuideOpen) {
            NotifyManager.instance.OnTrigger(NOTIYFY_TYPE.OnTrigerNerPlayerEvent, PlayerGuideType.OnClickSkillItem);
        }

        StartCoroutine(GameCommon.PushTips(titleText, contentText, spriteSkillIcon.transform.position, spriteSkillIcon.transform.parent.GetComponent<UISprite>().localSize));
    }

    /// <summary>
    /// Skill level and exp come from field1 and field2 of the skillList entry. A missing entry
    /// counts as level 0 with 0 exp.
    /// </summary>
    public override void Refresh() {
        int skillLevel = 0;
        int currentExp = 0;
        if (sData.skillList.ContainsKey(skillTableData.Id)) {
            skillLevel = sData.skillList[skillTableData.Id].field1;
            currentExp = sData.skillList[skillTableData.Id].field2;
        }
        labelLevel.text = skillLevel.ToString();
        labelUnLockCostValue.transform.parent.gameObject.SetActive(false);
        // Locked state. The unlock cost row appears only once the hero's class level meets
        // hero_class_lv; otherwise the label shows the required class level.
        if (skillLevel == 0) {
            if (sData.classLevel >= skillTableData.hero_class_lv) {
                labelLock.text = "达到相应品阶解锁";
                labelUnLockCostValue.transform.parent.gameObject.SetActive(true);
                RefreshUnLockCost();
            } else {
                labelLock.text = string.Format(LanguageManager.GetValue("Hero.Skill_UnlockRequire"), skillTableData.hero_class_lv);
            }
            UnLock.SetActive(true);
            isUnlock = true;
            spriteSkillIcon.color = Color.gray;
            labelLock.gameObject.SetActive(true);
            expBar.transform.parent.gameObject.SetActive(false);
            labelLevel.transform.parent.gameObject.SetActive(false);
        } else {
            QH_Data_SkillExp exData = TableManager.Instance.TableSkillExp.GetElement(skillLevel);
            // With no exp row for this level, the method returns early, and the lock and
            // visibility settings below are not applied.
            if (exData == null) {
                return;
            }
            labelExpValue.text = currentExp.ToString() + "/" + exData.SkillExp.ToString();

            // 刷新技能经验条
            if (!isInitialize || currentExp == 0) {
                expBar.gameObject.GetComponent<QH_TweenProgressBarEx>().Stop();
                expBar.value = (float)currentExp / exData.SkillExp;
                isInitialize = true;
            }
            else if (currentExp != currentSkillExp) {
                QH_TweenProgressBarEx quickScrollBg = expBar.gameObject.GetComponent<QH_TweenProgressBarEx>();
                quickScrollBg.Stop();
                quickScrollBg.Tween(0.3f, 0, (float)currentExp / exData.SkillExp);
            }

            currentSkillExp = currentExp;

            isUnlock = false;
            spriteSkillIcon.color = Color.white;
            UnLock.SetActive(false);
            labelLock.gameObject.SetActive(false);
            expBar.transform.parent.gameObject.SetActive(true);
            labelLevel.transform.parent.gameObject.SetActive(true);
        }
    }

    /// <summary>
    /// Prefixes red color markup when resource 1 is below the unlock cost.
    /// </summary>
    public void RefreshUnLockCost() {
        if (skillTableData.Lr_UnlockConsumables > DataManager.Instance.data_playerResource.GetResourceNum(1)) {
            labelUnLockCostValue.text = Common.ColorToUITextString(Color.red) + skillTableData.Lr_UnlockConsumables.ToString();
        } else {
            labelUnLockCostValue.text = skillTableData.Lr_UnlockConsumables.ToString();
        }
    }

    public override void OnEnable() {

    }

    /// <summary>
    /// Plays a 0.3 second ease-in-out scale from y 0.8 to 1 on this row.
    /// </summary>
    public void PlayerTween() {
        TweenScale tw = UITweener.Begin<TweenScale>(gameObject, 0.3f);
        tw.from = new Vector3(1f, 0.8f, 1f);
        tw.to = new Vector3(1f, 1f, 1f);
        tw.method = UITweener.Method.EaseInOut;
        tw.PlayForward();
    }
}
