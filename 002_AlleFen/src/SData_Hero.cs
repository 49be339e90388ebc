/*
 * Holds one hero's data for the client and turns it into a table of attribute values keyed by
 * HERO_ATTR. Most constructors fill the record from one source: a server message, another hero, or
 * a monster table row. Monster rows get fixed attributes straight away; the other sources either
 * carry attributes from the server or leave them empty so that the AttrList getter builds them on
 * first read. GenerateAttr and GenerateOtherAttr rebuild attrList in a fixed order and save the
 * previous result in oldAttrList. That order is hero table formulas, growth bonuses, items,
 * equipment sets, passive skills, bonds, lieutenants, then growth and conversion formulas.
 * GetHeroFinalAttr, GetHeroFinalOldAttr and GetHeroAttrBecome fold the ratio attributes into both
 * tables and report what changed between them.
 */
using UnityEngine;
using System.Collections.Generic;

using soldaNia.mProject.gameServer.protos;
using AlleFen;
using AlleFen.Formula;

/// <summary>
/// One hero as the client sees it. Constructors and callers write the public fields directly.
/// Within this class, attrList is written only by the constructors, the two generate methods and
/// GenerateStoryHeroAttr.
/// </summary>
public class SData_Hero
{
    /// <summary>
    /// Stays -1 unless a constructor sets it. Generated enemies get a random negative id. The
    /// generate methods compare this value with an item's artifact_hero to decide whether artifact
    /// bonuses apply.
    /// </summary>
    public int heroId = -1;
    public int tableID;
    public int classLevel = 1;
    public int level = 1;
    public int exp;
    public int fightPower;
    public int soldierId = 1002;
    public int soldierLevel;
    public int increaseSoldierTime;

    public int soldierNum;
    /// <summary>
    /// Growth bonuses from the server. In the generate methods, entries with id 1, 2 and 3
    /// overwrite MIGHTGROWTHPLUS, LEADERSHIPGROWTHPLUS and WISDOMGROWTHPLUS, and other ids are
    /// ignored. No constructor fills this list.
    /// </summary>
    public List<Sm_Common_Battle_Attr> battleAttr = new List<Sm_Common_Battle_Attr>();

    /// <summary>
    /// The generate methods use only the values. Each value is the key passed to the item bag (or
    /// to the _data map in GenerateOtherAttr), and every item found there adds its attributes.
    /// </summary>
    public QHDictionary<int, int> equipList = new QHDictionary<int, int>();
    /// <summary>
    /// Values are looked up in the item bag the same way as equipList values. Each item found adds
    /// one attribute, scaled by the item's level.
    /// </summary>
    public QHDictionary<int, int> lieutenantList = new QHDictionary<int, int>();
    /// <summary>
    /// Keyed by skill id. Constructors put the skill level in field1 and the exp (or 0) in field2.
    /// Only field1 drives passive attribute bonuses.
    /// </summary>
    public QHDictionary<int, Int2> skillList = new QHDictionary<int, Int2>();
    /// <summary>
    /// Key is a bond id from the hero bond effect table and the value is its level. GenerateAttr
    /// counts positive values and uses each value as a 1-based index into that bond's effect lists.
    /// </summary>
    public QHDictionary<int, int> yokeList = new QHDictionary<int, int>();
    public QHDictionary<int, SpecialItem> specialItemList = new QHDictionary<int, SpecialItem>();

    /// <summary>
    /// Reset and recounted by each GenerateAttr or GenerateOtherAttr call. The battle-hero
    /// constructor sets it from the server instead.
    /// </summary>
    public int yokeActivatedCount { get; protected set; }	//激活的羁绊数量
    protected QHDictionaryEx<HERO_ATTR, float> attrList = new QHDictionaryEx<HERO_ATTR, float>();	// 经过 GenerateAttr() 方法 运算后的属性列表 //Get方法里可能会进行2次运算操作
    protected QHDictionaryEx<HERO_ATTR, float> oldAttrList = new QHDictionaryEx<HERO_ATTR, float>();	// 上一次的属性列表，主要用于比较各属性的改变(英雄属性改变)


    /// <summary>
    /// Lazy accessor. An empty attrList is treated as not yet built, so the first read runs
    /// GenerateAttr. A list already filled by a constructor or by GenerateStoryHeroAttr is returned
    /// as it is, without recalculation.
    /// </summary>
    public QHDictionaryEx<HERO_ATTR, float> AttrList
    {
        get
        {
            if (attrList == null || attrList.Count == 0) GenerateAttr();

            return attrList;
        }
    }
    /// <summary>
    /// Hero base table row for tableID, set by most constructors. GenerateAttr looks the row up
    /// again by tableID instead of reading this field.
    /// </summary>
    public QH_Data_HeroBase tableData;

    /// <summary>
    /// Set by the two monster-table constructors, whose attributes come straight from the monster
    /// row. The copy constructor carries it over.
    /// </summary>
    public bool isStoryHero;

    public SData_Hero()
    {
    }

    /// <summary>
    /// 战斗Demo将使用的词条
    /// </summary>
    /// <param name="herodata"></param>
    public SData_Hero(Sm_Common_Battle_Hero herodata)
    {
        // The server's attribute list is stored as it arrives. AttrList therefore returns it
        // without running GenerateAttr, unless the list arrives empty. Equipment, lieutenants and
        // bonds stay empty.
        this.level = herodata.level;
        this.tableID = herodata.heroId;
        tableData = TableManager.Instance.TableHeroBase.GetElement(tableID);
        // heroId equals the table id here. The enemy constructors draw a random negative id
        // instead.
        heroId = herodata.heroId;
        this.classLevel = herodata.calssLevel;
        this.yokeActivatedCount = herodata.yokeCount;

        this.soldierId = herodata.solider.soliderId;
        this.soldierLevel = herodata.solider.soliderLevel;
        this.soldierNum = herodata.solider.soliderNum;
        this.increaseSoldierTime = herodata.solider.addSoliderCount;
        skillList.Clear();
        for (int a = 0; a < herodata.skills.Count; a++)
        {
            // Each skill is stored as (level, exp), keyed by skill id.
            skillList.Add(herodata.skills[a].id, new Int2(herodata.skills[a].level, herodata.skills[a].exp));
        }

        attrList.Clear();
        for (int a = 0; a < herodata.attrs.Count; a++)
        {
            // Attribute ids are cast directly to HERO_ATTR, and values are stored without scaling.
            attrList.Add((HERO_ATTR)herodata.attrs[a].id, herodata.attrs[a].value);
        }
    }

    /// <summary>
    /// 用于传奇竞技场敌人信息
    /// </summary>
    /// <param name="herodata"></param>
    public SData_Hero(Sm_Pvp_Hero data)
    {
        // This message carries no attributes or equipment, so attrList stays empty. The first
        // AttrList read then computes attributes from the hero table through GenerateAttr. The
        // only inputs are level, class level and the empty item and bond lists.
        this.level = data.level;
        this.tableID = data.heroId;
        this.fightPower = data.battleValue;
        this.classLevel = data.calssLevel;
        this.soldierId = data.solider.soliderId;
        this.soldierLevel = data.solider.soliderLevel;
        this.soldierNum = data.solider.soliderNum;
        this.increaseSoldierTime = data.solider.addSoliderCount;

        tableData = TableManager.Instance.TableHeroBase.GetElement(tableID);
        // Unity's integer Random.Range excludes the upper bound, so the id falls between -29999
        // and -20001. That range does not overlap the -19999 to -10001 range the monster
        // constructors use. Two enemies can still draw the same id.
        heroId = Random.Range(-29999, -20000);
    }

    /// <summary>
    /// 用于夺宝奇兵敌人信息 （无法获取英雄属性，只能获取基础数据，以及英雄对应的攻击力。英雄强度算法要改变）
    /// </summary>
    /// <param name="herodata"></param>
    public SData_Hero(Sm_Grab_heroInfo data)
    {
        // This message has no soldier data, so soldierId comes from the hero table's InitSolider.
        // Soldier level, soldier count and attributes keep their defaults until AttrList triggers
        // GenerateAttr.
        this.level = data.heroLevel;
        this.tableID = data.heroId;
        this.fightPower = data.battleValue;
        this.classLevel = data.classLevel;

        tableData = TableManager.Instance.TableHeroBase.GetElement(tableID);
        this.soldierId = tableData.InitSolider;
        heroId = Random.Range(-29999, -20000);
    }

    /// <summary>
    /// 用于试练之塔敌人信息
    /// </summary>
    /// <param name="herodata"></param>
    public SData_Hero(Sm_TrialTower_Hero data)
    {
        // Reads the same fields as the arena constructor: level, battle value and soldier data
        // from the message. It sets no attributes and draws a random negative id.
        this.level = data.level;
        this.tableID = data.heroId;
        this.fightPower = data.battleValue;
        this.classLevel = data.calssLevel;
        
        this.soldierId = data.solider.soliderId;
        this.soldierLevel = data.solider.soliderLevel;
        this.soldierNum = data.solider.soliderNum;
        this.increaseSoldierTime = data.solider.addSoliderCount;

        tableData = TableManager.Instance.TableHeroBase.GetElement(tableID);
        heroId = Random.Range(-29999, -20000);
    }

    /// <summary>
    /// 支持点击查看缓存的属性数据
    /// </summary>
    /// <param name="data"></param>
    public SData_Hero(SData_Hero data)
    {
        // Copies the scalar fields, then rebuilds skills, attributes, equipment and lieutenants
        // entry by entry in the source's key order. yokeList, battleAttr, specialItemList,
        // yokeActivatedCount and oldAttrList are not copied. A later GenerateAttr on the copy
        // therefore has no bond or growth-bonus input and no previous snapshot.
        this.level = data.level;
        this.tableID = data.tableID;
        this.tableData = data.tableData;
        this.isStoryHero = data.isStoryHero;
        this.exp = data.exp;
        this.fightPower = data.fightPower;
        this.classLevel = data.classLevel;
        this.heroId = data.heroId;
        this.soldierId = data.soldierId;
        this.soldierNum = data.soldierNum;
        this.soldierLevel = data.soldierLevel;
        this.increaseSoldierTime = data.increaseSoldierTime;
        skillList.Clear();
        // A new Int2 is built from the source's fields, so the copy holds its own (level, exp)
        // pair for each skill.
        for (int a = 0; a < data.skillList.keyList.Count; a++)
        {
            int key = data.skillList.keyList[a];
            Int2 skillLevel = new Int2(data.skillList[key].field1, data.skillList[key].field2);
            skillList.Add(key, skillLevel);
        }

        // Reads the source's attrList field directly, not AttrList. An unbuilt source stays
        // unbuilt, and the copy starts empty too.
        attrList.Clear();
        for (int a = 0; a < data.attrList.keyList.Count; a++)
        {
            HERO_ATTR key = data.attrList.keyList[a];
            float value = data.attrList[key];
            attrList.Add(key, value);
        }

        // Keys and values are copied unchanged, so both heroes look up the same item bag entries.
        equipList.Clear();
        for (int a = 0; a < data.equipList.keyList.Count; a++)
        {
            int oid = data.equipList.keyList[a];
            int tableID = data.equipList[oid];
            equipList.Add(oid, tableID);
        }
        lieutenantList.Clear();
        for (int a = 0; a < data.lieutenantList.keyList.Count; a++)
        {
            int oid = data.lieutenantList.keyList[a];
            int tableID = data.lieutenantList[oid];
            lieutenantList.Add(oid, tableID);
        }
    }

    /// <summary>
    /// PVP 敌人数据
    /// </summary>
    /// <param name="data"></param>
    public SData_Hero(Sm_CountryWarPost_Player_Hero data)
    {
        // Only display fields are filled. heroId stays -1, soldier level and count stay 0, and
        // AttrList runs GenerateAttr on first read.
        this.level = data.level;
        this.tableID = data.heroId;
        this.tableData = TableManager.Instance.TableHeroBase.GetElement(tableID);
        this.fightPower = data.battleValue;
        this.classLevel = data.classLevel;
        this.soldierId = data.solider.soliderId;
    }

    /// <summary>
    /// 神秘洞窟敌人数据
    /// </summary>
    /// <param name="data"></param>
    public SData_Hero(QH_Data_MysteryCavernMonster data)
    {
        // isStoryHero is set before the null check. A null row therefore still yields a hero
        // flagged as story, with default fields and an empty attrList.
        isStoryHero = true;
        if (data == null)
        {
            LogManager.Instance.LogError("QH_Data_MysteryCavernMonster is null", string.Empty);
            return;
        }
        tableData = TableManager.Instance.TableHeroBase.GetElement(data.HeroId);
        soldierId = data.SoldierId;
        soldierLevel = data.SoldierLevel;
        soldierNum = data.SoldierCount;
        level = data.HeroLevel;
        fightPower = data.HeroBattleValue;
        tableID = data.HeroId;
        classLevel = data.HeroClassLevel;

        // SkillLevel entries are (skill id, level) pairs. Entries at level 0 or below are left
        // out, and exp is stored as 0.
        for (int a = 0; a < data.SkillLevel.Count; a++)
        {
            if (data.SkillLevel[a].field2 <= 0)
                continue;
            skillList.Add(data.SkillLevel[a].field1, new Int2(data.SkillLevel[a].field2, 0));
        }

        // The upper bound is excluded, so the id falls between -19999 and -10001.
        heroId = Random.Range(-19999, -10000);
        // Fills attrList straight from the monster row. Because the list is then non-empty,
        // AttrList never runs GenerateAttr for this hero.
        GenerateStoryHeroAttr(data);
    }

    /// <summary>
    /// NPC敌人数据
    /// </summary>
    /// <param name="data"></param>
    public SData_Hero(int monsterId)
    {
        // As in the cavern constructor, the story flag is set even when the id is missing from the
        // monster table. In that case only an error is logged and every other field keeps its
        // default.
        isStoryHero = true;
        QH_Data_PVEMonster HeroInfo = TableManager.Instance.TablePVEMonster.GetElement(monsterId);
        if (HeroInfo == null)
        {
            LogManager.Instance.LogError("QH_Data_PVEMonster is not contain id = ({0})", monsterId);
            return;
        }
        tableData = TableManager.Instance.TableHeroBase.GetElement(HeroInfo.HeroId);
        soldierId = HeroInfo.SoldierId;
        soldierLevel = HeroInfo.SoldierLevel;
        soldierNum = HeroInfo.SoldierCount;
        level = HeroInfo.HeroLevel;
        fightPower = HeroInfo.HeroBattleValue;
        tableID = HeroInfo.HeroId;
        classLevel = HeroInfo.HeroClassLevel;

        // Same filtering as the cavern constructor: levels of 0 or below are dropped and exp is
        // stored as 0.
        for (int a = 0; a < HeroInfo.SkillLevel.Count; a++)
        {
            if (HeroInfo.SkillLevel[a].field2 <= 0)
                continue;
            skillList.Add(HeroInfo.SkillLevel[a].field1, new Int2(HeroInfo.SkillLevel[a].field2, 0));
        }

        heroId = Random.Range(-19999, -10000);
        // Gives the hero the monster row's fixed values instead of any calculated stats.
        GenerateStoryHeroAttr(HeroInfo);
    }

    /// <summary>
    /// 获取武将等级表
    /// </summary>
    /// <returns></returns>
    public int GetMaxExp()
    {
        // Looks up the experience row for the current level. It returns -1 when there is no row,
        // so a negative result means the table has no entry for this level.
        QH_Data_HeroExp dataLv = TableManager.Instance.TableHeroExp.GetElement(level);
        if (dataLv == null) return -1;
        return dataLv.Exp;
    }

    /// <summary>
    /// Rebuilds attrList from scratch for a hero owned by the local player. Items come from
    /// DataManager's item bag and bonds from yokeList. The order is fixed because the last step
    /// multiplies growth by level and feeds the primary stats into conversion formulas. Anything
    /// that adds to MIGHT, WISDOM, LEADERSHIP or their growth must therefore come before that step
    /// to affect derived stats.
    /// </summary>
    public void GenerateAttr()
    {
        // The previous result is saved only when one exists. After a constructor that left
        // attrList empty, the first build leaves oldAttrList empty, and GetHeroAttrBecome reports
        // no changes until a second build.
        if (attrList.Count > 0)
            oldAttrList = new QHDictionaryEx<HERO_ATTR, float>(attrList);
        attrList.Clear();

        QH_Data_HeroBase HeroInfo = TableManager.Instance.TableHeroBase.GetElement(tableID);
        // The attribute type table is copied into a keyed map. hero_lv and hero_class_lv are the
        // only variables the base formulas can use.
        QHDictionaryEx<int, QH_Data_HeroAttrType> ListHeroAttrType = new QHDictionaryEx<int, QH_Data_HeroAttrType>(TableManager.Instance.TableHeroAttrType.Datas());
        Dictionary<string, float> dic = new Dictionary<string, float>();
        System.Type tt = typeof(QH_Data_HeroBase);
        dic.Add("hero_lv", level);
        dic.Add("hero_class_lv", classLevel);
        for (int i = 0; i < ListHeroAttrType.keyList.Count; i++)
        {
            QH_Data_HeroAttrType tableAttr = ListHeroAttrType[ListHeroAttrType.keyList[i]];
            if (tableAttr == null) continue;

            // Every attribute type row gets a key, even at 0. Later steps and the final conversion
            // can then read and add to it.
            if (!attrList.ContainsKey((HERO_ATTR)tableAttr.ID))
                attrList.Add((HERO_ATTR)tableAttr.ID, 0);

            // Reflection maps the row's AttrName to a property of the same name on the hero base
            // row. Rows without such a property keep 0. The property must hold a formula string:
            // any other type fails the cast, and a null or empty string is skipped.
            var p = tt.GetProperty(tableAttr.AttrName);
            if (p != null)
            {
                var value = p.GetValue(HeroInfo, null);
                if (value == null) continue;
                string formula = (string)value;
                if (string.IsNullOrEmpty(formula)) continue;
                FormulaStringFx fsFx = new FormulaStringFx(formula);
                // The formula result is floored before it is added. For example, 12.7 becomes 12
                // and -0.5 becomes -1.
                attrList[(HERO_ATTR)tableAttr.ID] += Mathf.FloorToInt(fsFx.GetData(dic));
            }
        }
        // The three growth-bonus keys are created here because the final growth step reads them
        // for every hero, even when battleAttr is empty.
        if (!attrList.ContainsKey(HERO_ATTR.MIGHTGROWTHPLUS))
            attrList.Add(HERO_ATTR.MIGHTGROWTHPLUS, 0);
        if (!attrList.ContainsKey(HERO_ATTR.LEADERSHIPGROWTHPLUS))
            attrList.Add(HERO_ATTR.LEADERSHIPGROWTHPLUS, 0);
        if (!attrList.ContainsKey(HERO_ATTR.WISDOMGROWTHPLUS))
            attrList.Add(HERO_ATTR.WISDOMGROWTHPLUS, 0);
        // These assignments overwrite rather than add, so if an id appears twice the last entry
        // wins.
        for (int i = 0; i < battleAttr.Count; i++)
        {
            if (battleAttr[i].id == 1)//武力成长加成
            {
                attrList[HERO_ATTR.MIGHTGROWTHPLUS] = battleAttr[i].value;
            }
            else if (battleAttr[i].id == 2)//统率成长加成
            {
                attrList[HERO_ATTR.LEADERSHIPGROWTHPLUS] = battleAttr[i].value;
            }
            else if (battleAttr[i].id == 3)//智力成长加成
            {
                attrList[HERO_ATTR.WISDOMGROWTHPLUS] = battleAttr[i].value;
            }
        }
        if (DataManager.Instance.data_itemBag.isInitialize)	//英雄属性值是单独存储的，内容有：成长、基础值、技能提升的值。装备属性值是在英雄身上所装备的属性加成。
        {
            // The whole item section runs only once the item bag reports it is initialized. A
            // build before then has no equipment, artifact, wash or set bonuses.
            List<int> keys = new List<int>(equipList.Keys);
            // Counts equipped pieces per set id. Set bonuses are applied only after every item has
            // been read.
            QHDictionary<int, int> dicEquipmentSet = new QHDictionary<int, int>();
            for (int a = 0; a < keys.Count; a++)
            {
                // The equipList value is the item bag key. An item missing from the bag adds
                // nothing.
                SpecialItem specialItem = DataManager.Instance.data_itemBag.GetSpecialItem(equipList[keys[a]]);
                if (specialItem == null) continue;

                List<int> keyAttr = null;
                HERO_ATTR heroattr = HERO_ATTR.NONE;
                if (specialItem.mTableType == ITEM_TABLE_TYPE.EQUIPMENT)
                {
                    QH_Data_ItemTemplate_Equipment equipment = (QH_Data_ItemTemplate_Equipment)specialItem.mTableData;
                    // BaseAttrs and UpgradeAttrIncrementsPerLevel are read in parallel by index,
                    // so the increment list needs at least as many entries. Example: base (attr 5,
                    // 100), increment (attr 5, 10) and item level 3 add 100 + 30 = 130 to
                    // attribute 5. The increment is multiplied by the full item level.
                    for (int i = 0; i < equipment.BaseAttrs.Count; i++)
                    {
                        Int2 baseAttr = equipment.BaseAttrs[i];
                        Int2 increase = equipment.UpgradeAttrIncrementsPerLevel[i];
                        heroattr = (HERO_ATTR)baseAttr.field1;
                        if (attrList.ContainsKey(heroattr))
                            attrList[heroattr] += baseAttr.field2;
                        else
                            attrList.Add(heroattr, baseAttr.field2);
                        heroattr = (HERO_ATTR)increase.field1;
                        if (attrList.ContainsKey(heroattr))
                            attrList[heroattr] += increase.field2 * specialItem.GetItemLevel();
                        else
                            attrList.Add(heroattr, increase.field2 * specialItem.GetItemLevel());
                    }
                    // Artifact attributes count only when the item's artifact_hero equals this
                    // hero's heroId. An enemy with a random negative id gets them only if the item
                    // carries that same id.
                    for (int i = 0; i < equipment.ArtifactAttrs.Count; i++)
                    {
                        Int2 artifact = equipment.ArtifactAttrs[i];
                        heroattr = (HERO_ATTR)artifact.field1;
                        if (heroId == specialItem.artifact_hero)
                        {
                            if (attrList.ContainsKey(heroattr))
                                attrList[heroattr] += artifact.field2;
                            else
                                attrList.Add(heroattr, artifact.field2);
                        }
                    }
                    // Wash attributes are added as stored, keyed by attribute id.
                    QHDictionary<int, int> washAttr = specialItem.GetWashAttr();
                    keyAttr = new QHList<int>(washAttr.Keys);
                    for (int wa = 0; wa < keyAttr.Count; wa++)
                    {
                        if (attrList.ContainsKey((HERO_ATTR)keyAttr[wa]))
                            attrList[(HERO_ATTR)keyAttr[wa]] += washAttr[keyAttr[wa]];
                        else
                            attrList.Add((HERO_ATTR)keyAttr[wa], washAttr[keyAttr[wa]]);
                    }
                    //套装属性累加
                    if (equipment.EquipmentSetId != 0)
                    {
                        // Set id 0 means the piece belongs to no set. Otherwise the piece count
                        // for that set goes up by one.
                        if (dicEquipmentSet.ContainsKey(equipment.EquipmentSetId))
                            dicEquipmentSet[equipment.EquipmentSetId] += 1;
                        else
                            dicEquipmentSet.Add(equipment.EquipmentSetId, 1);
                    }
                }
                // Checked separately from the equipment branch, so each item is handled by its own
                // type. Item types other than equipment and antique add nothing.
                if (specialItem.mTableType == ITEM_TABLE_TYPE.ANTIQUE)
                {
                    QH_Data_ItemTemplate_Antique antique = (QH_Data_ItemTemplate_Antique)specialItem.mTableData;
                    // Same base value plus level-scaled increment as equipment, read from the
                    // antique template.
                    for (int i = 0; i < antique.BaseAttrs.Count; i++)
                    {
                        Int2 baseAttr = antique.BaseAttrs[i];
                        Int2 increase = antique.UpgradeAttrIncrementsPerLevel[i];
                        heroattr = (HERO_ATTR)baseAttr.field1;
                        if (attrList.ContainsKey(heroattr))
                            attrList[heroattr] += baseAttr.field2;
                        else
                            attrList.Add(heroattr, baseAttr.field2);
                        heroattr = (HERO_ATTR)increase.field1;
                        if (attrList.ContainsKey(heroattr))
                            attrList[heroattr] += increase.field2 * specialItem.GetItemLevel();
                        else
                            attrList.Add(heroattr, increase.field2 * specialItem.GetItemLevel());
                    }
                    int starLevel = 0;
                    starLevel = specialItem.GetStarLevel();
                    if (starLevel > 0)
                    {
                        // Only the row for the current star level is used (row starLevel - 1), not
                        // the rows below it. The row is a set of "attr:amount" pairs joined by
                        // "&". For example, "3:50&4:20" adds 50 to attribute 3 and 20 to attribute
                        // 4. int.Parse throws on a malformed pair.
                        string[] rising = antique.RisesAstralAdditionalAttrs[starLevel - 1].Split('&');
                        for (int i = 0; i < rising.Length; i++)
                        {
                            string[] attrRising = rising[i].Split(':');
                            int attrKey = int.Parse(attrRising[0]);
                            int attrNum = int.Parse(attrRising[1]);
                            if (attrList.ContainsKey((HERO_ATTR)attrKey))
                                attrList[(HERO_ATTR)attrKey] += attrNum;
                            else
                                attrList.Add((HERO_ATTR)attrKey, attrNum);
                        }
                    }
                    // AdditionAttrs entries are (required level, attribute, amount), and the loop
                    // stops at the first level that is not met. The list must therefore be sorted
                    // by required level. Example: item level 7 with thresholds 5 and 10 applies
                    // the first entry and stops at the second.
                    int itemLevel = specialItem.GetItemLevel();
                    for (int i = 0; i < antique.AdditionAttrs.Count; i++)
                    {
                        Int3 key = antique.AdditionAttrs[i];
                        if (itemLevel >= key.field1)
                        {
                            if (attrList.ContainsKey((HERO_ATTR)key.field2))
                                attrList[(HERO_ATTR)key.field2] += key.field3;
                            else
                                attrList.Add((HERO_ATTR)key.field2, key.field3);
                        }
                        else break;
                    }
                }
            }
            // A set with n pieces equipped applies rows 0 to n-2 of EquipmentSetAttrs, and all
            // those rows stack. For example, 3 pieces apply rows 0 and 1, and a single piece gives
            // nothing. The set needs at least n-1 rows.
            for (int eq = 0; eq < dicEquipmentSet.keyList.Count; eq++)
            {
                int id = dicEquipmentSet.keyList[eq];
                int attrLv = dicEquipmentSet[id];
                if (attrLv < 2) continue;
                QH_Data_EquipmentSet equipmentSet = TableManager.Instance.TableEquipmentSet.GetElement(id);
                //循环激活的属性，套装属性是累加的
                for (int set = 0; set < attrLv - 1; set++)
                {
                    // Each row uses the same "attr:amount&attr:amount" format as the antique star
                    // rows.
                    string[] attrSet = equipmentSet.EquipmentSetAttrs[set].Split('&');
                    for (int i = 0; i < attrSet.Length; i++)
                    {
                        string[] attrvalue = attrSet[i].Split(':');
                        int attrKey = int.Parse(attrvalue[0]);
                        int attrNum = int.Parse(attrvalue[1]);
                        if (attrList.ContainsKey((HERO_ATTR)attrKey))
                            attrList[(HERO_ATTR)attrKey] += attrNum;
                        else
                            attrList.Add((HERO_ATTR)attrKey, attrNum);
                    }
                }
            }
        }
        List<int> keysLv = new QHList<int>(skillList.Keys);	//被动技能加成的属性值
        // Skips skills whose table row has no passive attributes, and skills at level 0.
        for (int key = 0; key < keysLv.Count; key++)
        {
            int id = keysLv[key];
            QH_Data_SkillBase skillBase = TableManager.Instance.TableSkillBase.GetElement(id);
            if (skillBase.PassiveAttrs.Count == 0) continue;
            Int2 value = skillList[id];
            int lv = value.field1;
            if (lv == 0) continue;
            Dictionary<string, float> paramDic = new Dictionary<string, float>();
            // hero_skill_lv is the only variable the passive formulas can use.
            paramDic.Add("hero_skill_lv", lv);
            if (skillBase.PassiveAttrs.Count > 0)
            {
                for (int i = 0; i < skillBase.PassiveAttrs.Count; i++)
                {
                    // Each entry is "attribute id:formula". Only the text between the first and
                    // second colon is used as the formula, and the floored result is added.
                    string[] passiveAttrs = skillBase.PassiveAttrs[i].Split(':');
                    int attri = int.Parse(passiveAttrs[0]);
                    FormulaStringFx fsFx = new FormulaStringFx(passiveAttrs[1]);
                    int num = Mathf.FloorToInt(fsFx.GetData(paramDic));

                    if (attrList.ContainsKey((HERO_ATTR)attri))
                        attrList[(HERO_ATTR)attri] += (int)num;
                    else
                        attrList.Add((HERO_ATTR)attri, (int)num);
                }
            }
        }

        // Reset so that the count matches yokeList exactly. Bonds at level 0 or below are not
        // counted and give no attributes.
        yokeActivatedCount = 0;
        for (int i = 0; i < yokeList.Count; i++)
        {
            int key = yokeList.keyList[i];
            int value = yokeList[key];
            if (value > 0)
                yokeActivatedCount++;
            QH_Data_HeroYokeEffect yokeEffect = TableManager.Instance.TableHeroYokeEffect.GetElement(key);
            // An unknown bond id adds nothing, but it still counts toward yokeActivatedCount when
            // its level is positive.
            if (yokeEffect == null || value <= 0) continue;
            // The level is a 1-based index into Effect1, so level 2 reads Effect1[1]. Attribute
            // slots that TABLE.IsInvalid rejects are skipped.
            if (!TABLE.IsInvalid(yokeEffect.AttrId1))
            {
                if (value > yokeEffect.Effect1.Count)
                {
                    LogManager.Instance.LogError("羁绊id:" + yokeEffect.Id + "当前等级:" + value + "属性数量:" + yokeEffect.Effect1.Count, string.Empty);
                    // This continue moves on to the next bond. A too-short Effect1 therefore also
                    // skips the second attribute slot of the same bond.
                    continue;
                }
                int yokeAttri = yokeEffect.AttrId1;
                int yokeAttrNum = yokeEffect.Effect1[value - 1];
                if (attrList.Contains((HERO_ATTR)yokeAttri))
                    attrList[(HERO_ATTR)yokeAttri] += yokeAttrNum;
                else
                    attrList.Add((HERO_ATTR)yokeAttri, yokeAttrNum);
            }
            // Second slot of the same bond, handled the same way using Effect2.
            if (!TABLE.IsInvalid(yokeEffect.AttrId2))
            {
                if (value > yokeEffect.Effect2.Count)
                {
                    LogManager.Instance.LogError("羁绊id:" + yokeEffect.Id + "当前等级:" + value + "属性数量:" + yokeEffect.Effect2.Count, string.Empty);
                    continue;
                }
                int yokeAttri = yokeEffect.AttrId2;
                int yokeAttrNum = yokeEffect.Effect2[value - 1];
                if (attrList.Contains((HERO_ATTR)yokeAttri))
                    attrList[(HERO_ATTR)yokeAttri] += yokeAttrNum;
                else
                    attrList.Add((HERO_ATTR)yokeAttri, yokeAttrNum);
            }
        }
        for (int i = 0; i < lieutenantList.Count; i++)	//麾下武将加成
        {
            // The value is used as the item bag key.
            int key = lieutenantList[lieutenantList.keyList[i]];
            SpecialItem specialItem = DataManager.Instance.data_itemBag.GetSpecialItem(key);
            if (specialItem == null) continue;
            // The cast treats every item found here as a lieutenant template. Only the first base
            // attribute and the first increment are used.
            QH_Data_ItemTemplate_Lieutenant data = (QH_Data_ItemTemplate_Lieutenant)specialItem.mTableData;

            int itemLevel = specialItem.GetItemLevel();
            Int2 baseAttr = data.BaseAttrs[0];
            Int2 increase = data.UpgradeAttrIncrementsPerLevel[0];
            // Unlike equipment, the increment counts from level 1. Base 200, increment 15 and item
            // level 4 give 200 + 3 * 15 = 245.
            Int2 baseStar = new Int2(baseAttr.field1, baseAttr.field2 + (itemLevel - 1) * increase.field2);
            if (attrList.ContainsKey((HERO_ATTR)baseStar.field1))
                attrList[(HERO_ATTR)baseStar.field1] += baseStar.field2;
            else
                attrList.Add((HERO_ATTR)baseStar.field1, baseStar.field2);
        }
        //公式计算出来的最终数据attrList
        attrList[HERO_ATTR.MIGHT] += level * (attrList[HERO_ATTR.MIGHTGROWTH] + attrList[HERO_ATTR.MIGHTGROWTHPLUS]);
        // Growth is applied after every flat bonus. Each primary stat gains level times (growth +
        // growth bonus). For example, level 10, growth 3 and bonus 0.5 add 35. The line above does
        // the same for MIGHT. All six growth keys are read here, not created.
        attrList[HERO_ATTR.WISDOM] += level * (attrList[HERO_ATTR.WISDOMGROWTH] + attrList[HERO_ATTR.WISDOMGROWTHPLUS]);
        attrList[HERO_ATTR.LEADERSHIP] += level * (attrList[HERO_ATTR.LEADERSHIPGROWTH] + attrList[HERO_ATTR.LEADERSHIPGROWTHPLUS]);
        FormulaStringFx fs = null;
        // The formula variables are replaced. Conversion formulas see only Might, Wisdom and
        // Leadership, which already include growth and every bonus above.
        dic.Clear();
        dic.Add("Might", attrList[HERO_ATTR.MIGHT]);//武力
        dic.Add("Wisdom", attrList[HERO_ATTR.WISDOM]);//智力
        dic.Add("Leadership", attrList[HERO_ATTR.LEADERSHIP]);//统率力
        // Each of the seven derived stats below adds the floored result of the AttrConversion
        // formula stored in one attribute type row. The row keys are fixed in code.
        fs = new FormulaStringFx(TableManager.Instance.TableHeroAttrType.GetElement(7).AttrConversion);
        attrList[HERO_ATTR.MAXHP] += Mathf.FloorToInt(fs.GetData(dic));
        fs = new FormulaStringFx(TableManager.Instance.TableHeroAttrType.GetElement(9).AttrConversion);
        attrList[HERO_ATTR.HPREC] += Mathf.FloorToInt(fs.GetData(dic));
        fs = new FormulaStringFx(TableManager.Instance.TableHeroAttrType.GetElement(13).AttrConversion);
        attrList[HERO_ATTR.PHYATK] += Mathf.FloorToInt(fs.GetData(dic));
        fs = new FormulaStringFx(TableManager.Instance.TableHeroAttrType.GetElement(11).AttrConversion);
        attrList[HERO_ATTR.MPINI] += Mathf.FloorToInt(fs.GetData(dic));
        fs = new FormulaStringFx(TableManager.Instance.TableHeroAttrType.GetElement(15).AttrConversion);
        attrList[HERO_ATTR.MAGATK] += Mathf.FloorToInt(fs.GetData(dic));
        fs = new FormulaStringFx(TableManager.Instance.TableHeroAttrType.GetElement(14).AttrConversion);
        attrList[HERO_ATTR.PHYDEF] += Mathf.FloorToInt(fs.GetData(dic));
        fs = new FormulaStringFx(TableManager.Instance.TableHeroAttrType.GetElement(16).AttrConversion);
        attrList[HERO_ATTR.MAGDEF] += Mathf.FloorToInt(fs.GetData(dic));
    }
    public void SetGrowthPlus()	//吃培养丹（瓶）时
    {
    }

    /// <summary>
    /// Same pipeline as GenerateAttr for a hero whose items and bonds come from elsewhere.
    /// Equipment is looked up in _data by the equipList value instead of in the item bag. Bonds
    /// come from heroYoke, with a class level converted into a bond level. The item section is
    /// still gated on the local item bag being initialized, and lieutenants are still read from
    /// that bag.
    /// </summary>
    public void GenerateOtherAttr(List<Sm_HeroYoke> heroYoke, QHDictionary<int, SpecialItem> _data)	//暂时只用于竞技场对手
    {
        if (attrList.Count > 0)
            oldAttrList = new QHDictionaryEx<HERO_ATTR, float>(attrList);
        attrList.Clear();

        QH_Data_HeroBase HeroInfo = TableManager.Instance.TableHeroBase.GetElement(tableID);
        QHDictionaryEx<int, QH_Data_HeroAttrType> ListHeroAttrType = new QHDictionaryEx<int, QH_Data_HeroAttrType>(TableManager.Instance.TableHeroAttrType.Datas());
        Dictionary<string, float> dic = new Dictionary<string, float>();
        System.Type tt = typeof(QH_Data_HeroBase);
        dic.Add("hero_lv", level);
        dic.Add("hero_class_lv", classLevel);
        for (int i = 0; i < ListHeroAttrType.keyList.Count; i++)
        {
            QH_Data_HeroAttrType tableAttr = ListHeroAttrType[ListHeroAttrType.keyList[i]];
            if (tableAttr == null) continue;

            if (!attrList.ContainsKey((HERO_ATTR)tableAttr.ID))
                attrList.Add((HERO_ATTR)tableAttr.ID, 0);

            var p = tt.GetProperty(tableAttr.AttrName);
            if (p != null)
            {
                var value = p.GetValue(HeroInfo, null);
                // As in GenerateAttr, a null or empty formula leaves the attribute at 0.
                if (value == null) continue;
                string formula = (string)value;
                if (string.IsNullOrEmpty(formula)) continue;
                FormulaStringFx fsFx = new FormulaStringFx(formula);
                attrList[(HERO_ATTR)tableAttr.ID] += Mathf.FloorToInt(fsFx.GetData(dic));
            }
        }
        if (!attrList.ContainsKey(HERO_ATTR.MIGHTGROWTHPLUS))
            attrList.Add(HERO_ATTR.MIGHTGROWTHPLUS, 0);
        if (!attrList.ContainsKey(HERO_ATTR.LEADERSHIPGROWTHPLUS))
            attrList.Add(HERO_ATTR.LEADERSHIPGROWTHPLUS, 0);
        if (!attrList.ContainsKey(HERO_ATTR.WISDOMGROWTHPLUS))
            attrList.Add(HERO_ATTR.WISDOMGROWTHPLUS, 0);
        for (int i = 0; i < battleAttr.Count; i++)
        {
            if (battleAttr[i].id == 1)//武力成长加成
            {
                attrList[HERO_ATTR.MIGHTGROWTHPLUS] = battleAttr[i].value;
            }
            else if (battleAttr[i].id == 2)//统率成长加成
            {
                attrList[HERO_ATTR.LEADERSHIPGROWTHPLUS] = battleAttr[i].value;
            }
            else if (battleAttr[i].id == 3)//智力成长加成
            {
                attrList[HERO_ATTR.WISDOMGROWTHPLUS] = battleAttr[i].value;
            }
        }
        if (DataManager.Instance.data_itemBag.isInitialize)	//英雄属性值是单独存储的，内容有：成长、基础值、技能提升的值。装备属性值是在英雄身上所装备的属性加成。
        {
            List<int> keys = new List<int>(equipList.Keys);
            QHDictionary<int, int> dicEquipmentSet = new QHDictionary<int, int>();
            for (int a = 0; a < keys.Count; a++)
            {
                // A null or empty _data skips every equipped item. Only table, skill, bond and
                // lieutenant bonuses remain.
                if (_data == null || _data.Count == 0) continue;
                // Indexed by the equipList value, the same key GenerateAttr passes to the item
                // bag.
                SpecialItem specialItem = _data[equipList[keys[a]]];
                if (specialItem == null) continue;

                List<int> keyAttr = null;
                HERO_ATTR heroattr = HERO_ATTR.NONE;
                if (specialItem.mTableType == ITEM_TABLE_TYPE.EQUIPMENT)
                {
                    QH_Data_ItemTemplate_Equipment equipment = (QH_Data_ItemTemplate_Equipment)specialItem.mTableData;
                    for (int i = 0; i < equipment.BaseAttrs.Count; i++)
                    {
                        Int2 baseAttr = equipment.BaseAttrs[i];
                        Int2 increase = equipment.UpgradeAttrIncrementsPerLevel[i];
                        heroattr = (HERO_ATTR)baseAttr.field1;
                        if (attrList.ContainsKey(heroattr))
                            attrList[heroattr] += baseAttr.field2;
                        else
                            attrList.Add(heroattr, baseAttr.field2);
                        heroattr = (HERO_ATTR)increase.field1;
                        if (attrList.ContainsKey(heroattr))
                            attrList[heroattr] += increase.field2 * specialItem.GetItemLevel();
                        else
                            attrList.Add(heroattr, increase.field2 * specialItem.GetItemLevel());
                    }
                    for (int i = 0; i < equipment.ArtifactAttrs.Count; i++)
                    {
                        Int2 artifact = equipment.ArtifactAttrs[i];
                        heroattr = (HERO_ATTR)artifact.field1;
                        if (heroId == specialItem.artifact_hero)
                        {
                            if (attrList.ContainsKey(heroattr))
                                attrList[heroattr] += artifact.field2;
                            else
                                attrList.Add(heroattr, artifact.field2);
                        }
                    }
                    QHDictionary<int, int> washAttr = specialItem.GetWashAttr();
                    keyAttr = new QHList<int>(washAttr.Keys);
                    for (int wa = 0; wa < keyAttr.Count; wa++)
                    {
                        if (attrList.ContainsKey((HERO_ATTR)keyAttr[wa]))
                            attrList[(HERO_ATTR)keyAttr[wa]] += washAttr[keyAttr[wa]];
                        else
                            attrList.Add((HERO_ATTR)keyAttr[wa], washAttr[keyAttr[wa]]);
                    }
                    //套装属性累加
                    if (equipment.EquipmentSetId != 0)
                    {
                        if (dicEquipmentSet.ContainsKey(equipment.EquipmentSetId))
                            dicEquipmentSet[equipment.EquipmentSetId] += 1;
                        else
                            dicEquipmentSet.Add(equipment.EquipmentSetId, 1);
                    }
                }
                if (specialItem.mTableType == ITEM_TABLE_TYPE.ANTIQUE)
                {
                    QH_Data_ItemTemplate_Antique antique = (QH_Data_ItemTemplate_Antique)specialItem.mTableData;
                    for (int i = 0; i < antique.BaseAttrs.Count; i++)
                    {
                        Int2 baseAttr = antique.BaseAttrs[i];
                        Int2 increase = antique.UpgradeAttrIncrementsPerLevel[i];
                        heroattr = (HERO_ATTR)baseAttr.field1;
                        if (attrList.ContainsKey(heroattr))
                            attrList[heroattr] += baseAttr.field2;
                        else
                            attrList.Add(heroattr, baseAttr.field2);
                        heroattr = (HERO_ATTR)increase.field1;
                        if (attrList.ContainsKey(heroattr))
                            attrList[heroattr] += increase.field2 * specialItem.GetItemLevel();
                        else
                            attrList.Add(heroattr, increase.field2 * specialItem.GetItemLevel());
                    }
                    int starLevel = 0;
                    starLevel = specialItem.GetStarLevel();
                    if (starLevel > 0)
                    {
                        string[] rising = antique.RisesAstralAdditionalAttrs[starLevel - 1].Split('&');
                        for (int i = 0; i < rising.Length; i++)
                        {
                            string[] attrRising = rising[i].Split(':');
                            int attrKey = int.Parse(attrRising[0]);
                            int attrNum = int.Parse(attrRising[1]);
                            if (attrList.ContainsKey((HERO_ATTR)attrKey))
                                attrList[(HERO_ATTR)attrKey] += attrNum;
                            else
                                attrList.Add((HERO_ATTR)attrKey, attrNum);
                        }
                    }
                    int itemLevel = specialItem.GetItemLevel();
                    for (int i = 0; i < antique.AdditionAttrs.Count; i++)
                    {
                        Int3 key = antique.AdditionAttrs[i];
                        if (itemLevel >= key.field1)
                        {
                            if (attrList.ContainsKey((HERO_ATTR)key.field2))
                                attrList[(HERO_ATTR)key.field2] += key.field3;
                            else
                                attrList.Add((HERO_ATTR)key.field2, key.field3);
                        }
                        else break;
                    }
                }
            }
            for (int eq = 0; eq < dicEquipmentSet.keyList.Count; eq++)
            {
                int id = dicEquipmentSet.keyList[eq];
                int attrLv = dicEquipmentSet[id];
                // Same set rule as GenerateAttr: n pieces apply rows 0 to n-2, and a single piece
                // gives nothing.
                if (attrLv < 2) continue;
                QH_Data_EquipmentSet equipmentSet = TableManager.Instance.TableEquipmentSet.GetElement(id);
                //循环激活的属性，套装属性是累加的
                for (int set = 0; set < attrLv - 1; set++)
                {
                    string[] attrSet = equipmentSet.EquipmentSetAttrs[set].Split('&');
                    for (int i = 0; i < attrSet.Length; i++)
                    {
                        string[] attrvalue = attrSet[i].Split(':');
                        int attrKey = int.Parse(attrvalue[0]);
                        int attrNum = int.Parse(attrvalue[1]);
                        if (attrList.ContainsKey((HERO_ATTR)attrKey))
                            attrList[(HERO_ATTR)attrKey] += attrNum;
                        else
                            attrList.Add((HERO_ATTR)attrKey, attrNum);
                    }
                }
            }
        }
        List<int> keysLv = new QHList<int>(skillList.Keys);	//被动技能加成的属性值
        for (int key = 0; key < keysLv.Count; key++)
        {
            int id = keysLv[key];
            QH_Data_SkillBase skillBase = TableManager.Instance.TableSkillBase.GetElement(id);
            if (skillBase.PassiveAttrs.Count == 0) continue;
            Int2 value = skillList[id];
            int lv = value.field1;
            if (lv == 0) continue;
            Dictionary<string, float> paramDic = new Dictionary<string, float>();
            paramDic.Add("hero_skill_lv", lv);
            if (skillBase.PassiveAttrs.Count > 0)
            {
                for (int i = 0; i < skillBase.PassiveAttrs.Count; i++)
                {
                    string[] passiveAttrs = skillBase.PassiveAttrs[i].Split(':');
                    int attri = int.Parse(passiveAttrs[0]);
                    FormulaStringFx fsFx = new FormulaStringFx(passiveAttrs[1]);
                    int num = Mathf.FloorToInt(fsFx.GetData(paramDic));

                    if (attrList.ContainsKey((HERO_ATTR)attri))
                        attrList[(HERO_ATTR)attri] += (int)num;
                    else
                        attrList.Add((HERO_ATTR)attri, (int)num);
                }
            }
        }

        // yokeActivatedCount counts entries whose minClassLevel is above zero, before checking
        // whether that class reaches the first bond level.
        yokeActivatedCount = 0;
        for (int i = 0; i < heroYoke.Count; i++)
        {
            int key = heroYoke[i].yokeId;
            int value = heroYoke[i].minClassLevel;
            if (value > 0)
                yokeActivatedCount++;
            QH_Data_HeroYokeEffect yokeEffect = TableManager.Instance.TableHeroYokeEffect.GetElement(key);
            if (yokeEffect == null) continue;
            int yokeLevel = 0;
            // Converts the bond's minimum class level into a bond level. It scans the HeroClass
            // thresholds in order and stops at the first one not met. Example: thresholds [3, 5,
            // 8] and minClassLevel 6 give level 2, which reads Effect1[1]. minClassLevel 2 gives
            // 0, and the bond adds nothing.
            for (int classIndex = 0; classIndex < yokeEffect.HeroClass.Count; classIndex++)
            {
                if (value >= yokeEffect.HeroClass[classIndex])
                {
                    yokeLevel = classIndex + 1;
                }
                else
                {
                    break;
                }
            }
            value = yokeLevel;
            if (value <= 0) continue;
            if (!TABLE.IsInvalid(yokeEffect.AttrId1))
            {
                if (value > yokeEffect.Effect1.Count)
                {
                    LogManager.Instance.LogError("羁绊id:" + yokeEffect.Id + "当前等级:" + value + "属性数量:" + yokeEffect.Effect1.Count, string.Empty);
                    // As in GenerateAttr, this continue also skips the bond's second slot.
                    continue;
                }
                int yokeAttri = yokeEffect.AttrId1;
                int yokeAttrNum = yokeEffect.Effect1[value - 1];
                if (attrList.Contains((HERO_ATTR)yokeAttri))
                    attrList[(HERO_ATTR)yokeAttri] += yokeAttrNum;
                else
                    attrList.Add((HERO_ATTR)yokeAttri, yokeAttrNum);
            }
            if (!TABLE.IsInvalid(yokeEffect.AttrId2))
            {
                if (value > yokeEffect.Effect2.Count)
                {
                    LogManager.Instance.LogError("羁绊id:" + yokeEffect.Id + "当前等级:" + value + "属性数量:" + yokeEffect.Effect2.Count, string.Empty);
                    continue;
                }
                int yokeAttri = yokeEffect.AttrId2;
                int yokeAttrNum = yokeEffect.Effect2[value - 1];
                if (attrList.Contains((HERO_ATTR)yokeAttri))
                    attrList[(HERO_ATTR)yokeAttri] += yokeAttrNum;
                else
                    attrList.Add((HERO_ATTR)yokeAttri, yokeAttrNum);
            }
        }
        for (int i = 0; i < lieutenantList.Count; i++)	//麾下武将加成
        {
            int key = lieutenantList[lieutenantList.keyList[i]];
            // Lieutenants are read from the local item bag here too, not from _data.
            SpecialItem specialItem = DataManager.Instance.data_itemBag.GetSpecialItem(key);
            if (specialItem == null) continue;
            QH_Data_ItemTemplate_Lieutenant data = (QH_Data_ItemTemplate_Lieutenant)specialItem.mTableData;

            int itemLevel = specialItem.GetItemLevel();
            Int2 baseAttr = data.BaseAttrs[0];
            Int2 increase = data.UpgradeAttrIncrementsPerLevel[0];
            Int2 baseStar = new Int2(baseAttr.field1, baseAttr.field2 + (itemLevel - 1) * increase.field2);
            if (attrList.ContainsKey((HERO_ATTR)baseStar.field1))
                attrList[(HERO_ATTR)baseStar.field1] += baseStar.field2;
            else
                attrList.Add((HERO_ATTR)baseStar.field1, baseStar.field2);
        }
        //公式计算出来的最终数据attrList
        attrList[HERO_ATTR.MIGHT] += level * (attrList[HERO_ATTR.MIGHTGROWTH] + attrList[HERO_ATTR.MIGHTGROWTHPLUS]);
        attrList[HERO_ATTR.WISDOM] += level * (attrList[HERO_ATTR.WISDOMGROWTH] + attrList[HERO_ATTR.WISDOMGROWTHPLUS]);
        attrList[HERO_ATTR.LEADERSHIP] += level * (attrList[HERO_ATTR.LEADERSHIPGROWTH] + attrList[HERO_ATTR.LEADERSHIPGROWTHPLUS]);
        FormulaStringFx fs = null;
        // The growth and conversion steps match GenerateAttr exactly, so both methods produce
        // tables on the same scale.
        dic.Clear();
        dic.Add("Might", attrList[HERO_ATTR.MIGHT]);//武力
        dic.Add("Wisdom", attrList[HERO_ATTR.WISDOM]);//智力
        dic.Add("Leadership", attrList[HERO_ATTR.LEADERSHIP]);//统率力
        fs = new FormulaStringFx(TableManager.Instance.TableHeroAttrType.GetElement(7).AttrConversion);
        attrList[HERO_ATTR.MAXHP] += Mathf.FloorToInt(fs.GetData(dic));
        fs = new FormulaStringFx(TableManager.Instance.TableHeroAttrType.GetElement(9).AttrConversion);
        attrList[HERO_ATTR.HPREC] += Mathf.FloorToInt(fs.GetData(dic));
        fs = new FormulaStringFx(TableManager.Instance.TableHeroAttrType.GetElement(13).AttrConversion);
        attrList[HERO_ATTR.PHYATK] += Mathf.FloorToInt(fs.GetData(dic));
        fs = new FormulaStringFx(TableManager.Instance.TableHeroAttrType.GetElement(11).AttrConversion);
        attrList[HERO_ATTR.MPINI] += Mathf.FloorToInt(fs.GetData(dic));
        fs = new FormulaStringFx(TableManager.Instance.TableHeroAttrType.GetElement(15).AttrConversion);
        attrList[HERO_ATTR.MAGATK] += Mathf.FloorToInt(fs.GetData(dic));
        fs = new FormulaStringFx(TableManager.Instance.TableHeroAttrType.GetElement(14).AttrConversion);
        attrList[HERO_ATTR.PHYDEF] += Mathf.FloorToInt(fs.GetData(dic));
        fs = new FormulaStringFx(TableManager.Instance.TableHeroAttrType.GetElement(16).AttrConversion);
        attrList[HERO_ATTR.MAGDEF] += Mathf.FloorToInt(fs.GetData(dic));
    }

    /// <summary>
    /// Replaces attrList with a new map that holds the monster row's nineteen values as flat
    /// numbers. No growth, conversion or ratio keys are added, and oldAttrList is left unchanged.
    /// </summary>
    public void GenerateStoryHeroAttr(QH_Data_PVEMonster data)
    {
        // Uses a new instance rather than Clear. A map already handed out by AttrList therefore
        // keeps its old contents.
        attrList = new QHDictionaryEx<HERO_ATTR, float>();
        attrList.Add(HERO_ATTR.MAXHP, data.MaxHp);
        attrList.Add(HERO_ATTR.MAXMP, data.MaxMp);
        attrList.Add(HERO_ATTR.HPREC, data.HpRec);
        attrList.Add(HERO_ATTR.MPSPD, data.MpSpd);
        attrList.Add(HERO_ATTR.MPINI, data.MpIni);
        attrList.Add(HERO_ATTR.MPREC, data.MpRec);
        attrList.Add(HERO_ATTR.PHYATK, data.PhyAtk);
        attrList.Add(HERO_ATTR.PHYDEF, data.PhyDef);
        attrList.Add(HERO_ATTR.MAGATK, data.MagAtk);
        attrList.Add(HERO_ATTR.MAGDEF, data.MagDef);
        attrList.Add(HERO_ATTR.PHYCRI, data.PhyCri);
        attrList.Add(HERO_ATTR.MAGCRI, data.MagCri);
        attrList.Add(HERO_ATTR.PHYPIERCE, data.PhyPierce);
        attrList.Add(HERO_ATTR.MAGPIERCE, data.MagPierce);
        attrList.Add(HERO_ATTR.HPSTEAL, data.HpSteal);
        attrList.Add(HERO_ATTR.HIT, data.Hit);
        attrList.Add(HERO_ATTR.DODGE, data.Dodge);
        attrList.Add(HERO_ATTR.ATKSPD, data.AtkSpd);
        attrList.Add(HERO_ATTR.MoveSpd, data.MoveSpd);
    }
    /// <summary>
    /// Reads the same nineteen fields from a cavern monster row.
    /// </summary>
    public void GenerateStoryHeroAttr(QH_Data_MysteryCavernMonster data)
    {
        attrList = new QHDictionaryEx<HERO_ATTR, float>();
        attrList.Add(HERO_ATTR.MAXHP, data.MaxHp);
        attrList.Add(HERO_ATTR.MAXMP, data.MaxMp);
        attrList.Add(HERO_ATTR.HPREC, data.HpRec);
        attrList.Add(HERO_ATTR.MPSPD, data.MpSpd);
        attrList.Add(HERO_ATTR.MPINI, data.MpIni);
        attrList.Add(HERO_ATTR.MPREC, data.MpRec);
        attrList.Add(HERO_ATTR.PHYATK, data.PhyAtk);
        attrList.Add(HERO_ATTR.PHYDEF, data.PhyDef);
        attrList.Add(HERO_ATTR.MAGATK, data.MagAtk);
        attrList.Add(HERO_ATTR.MAGDEF, data.MagDef);
        attrList.Add(HERO_ATTR.PHYCRI, data.PhyCri);
        attrList.Add(HERO_ATTR.MAGCRI, data.MagCri);
        attrList.Add(HERO_ATTR.PHYPIERCE, data.PhyPierce);
        attrList.Add(HERO_ATTR.MAGPIERCE, data.MagPierce);
        attrList.Add(HERO_ATTR.HPSTEAL, data.HpSteal);
        attrList.Add(HERO_ATTR.HIT, data.Hit);
        attrList.Add(HERO_ATTR.DODGE, data.Dodge);
        attrList.Add(HERO_ATTR.ATKSPD, data.AtkSpd);
        attrList.Add(HERO_ATTR.MoveSpd, data.MoveSpd);
    }

    /// <summary>
    /// Works on a copy of the attrList field, not AttrList, so nothing is generated here. Each
    /// ratio attribute present scales its base stat by ratio / NumberScale of a fixed attribute
    /// type row and is then removed. Example: MAXHP 1000, ratio 500 and NumberScale 10000 give 1000
    /// + 1000 * 500 / 10000 = 1050.
    /// </summary>
    public QHDictionaryEx<HERO_ATTR, float> GetHeroFinalAttr()
    {
        QHDictionaryEx<HERO_ATTR, float> attrs = new QHDictionaryEx<HERO_ATTR, float>(attrList);

        // Only the five ratios below are folded in. Every other key passes through unchanged.
        if (attrs.ContainsKey(HERO_ATTR.MaxHp_Ratio))	//最终生命值
        {
            QH_Data_HeroAttrType tableData = TableManager.Instance.TableHeroAttrType.GetElement(1007);
            attrs[HERO_ATTR.MAXHP] = attrs[HERO_ATTR.MAXHP] + attrs[HERO_ATTR.MAXHP] * attrs[HERO_ATTR.MaxHp_Ratio] / tableData.NumberScale;
            attrs.Remove(HERO_ATTR.MaxHp_Ratio);
        }
        if (attrs.ContainsKey(HERO_ATTR.PhyAtk_Ratio))	//物攻
        {
            QH_Data_HeroAttrType tableData = TableManager.Instance.TableHeroAttrType.GetElement(1013);
            attrs[HERO_ATTR.PHYATK] = attrs[HERO_ATTR.PHYATK] + attrs[HERO_ATTR.PHYATK] * attrs[HERO_ATTR.PhyAtk_Ratio] / tableData.NumberScale;
            attrs.Remove(HERO_ATTR.PhyAtk_Ratio);
        }
        if (attrs.ContainsKey(HERO_ATTR.PhyDef_Ratio))	//物理防御
        {
            QH_Data_HeroAttrType tableData = TableManager.Instance.TableHeroAttrType.GetElement(1014);
            attrs[HERO_ATTR.PHYDEF] = attrs[HERO_ATTR.PHYDEF] + attrs[HERO_ATTR.PHYDEF] * attrs[HERO_ATTR.PhyDef_Ratio] / tableData.NumberScale;
            attrs.Remove(HERO_ATTR.PhyDef_Ratio);
        }
        if (attrs.ContainsKey(HERO_ATTR.MagAtk_Ratio))	//法术攻击
        {
            QH_Data_HeroAttrType tableData = TableManager.Instance.TableHeroAttrType.GetElement(1015);
            attrs[HERO_ATTR.MAGATK] = attrs[HERO_ATTR.MAGATK] + attrs[HERO_ATTR.MAGATK] * attrs[HERO_ATTR.MagAtk_Ratio] / tableData.NumberScale;
            attrs.Remove(HERO_ATTR.MagAtk_Ratio);
        }
        if (attrs.ContainsKey(HERO_ATTR.MagDef_Ratio))	//法术防御
        {
            QH_Data_HeroAttrType tableData = TableManager.Instance.TableHeroAttrType.GetElement(1016);
            attrs[HERO_ATTR.MAGDEF] = attrs[HERO_ATTR.MAGDEF] + attrs[HERO_ATTR.MAGDEF] * attrs[HERO_ATTR.MagDef_Ratio] / tableData.NumberScale;
            attrs.Remove(HERO_ATTR.MagDef_Ratio);
        }
        return attrs;
    }

    /// <summary>
    /// Applies the same folding to the snapshot from the previous build, so old and new values are
    /// compared on the same basis.
    /// </summary>
    public QHDictionaryEx<HERO_ATTR, float> GetHeroFinalOldAttr()
    {
        QHDictionaryEx<HERO_ATTR, float> attrs = new QHDictionaryEx<HERO_ATTR, float>(oldAttrList);

        if (attrs.ContainsKey(HERO_ATTR.MaxHp_Ratio))	//最终生命值
        {
            QH_Data_HeroAttrType tableData = TableManager.Instance.TableHeroAttrType.GetElement(1007);
            attrs[HERO_ATTR.MAXHP] = attrs[HERO_ATTR.MAXHP] + attrs[HERO_ATTR.MAXHP] * attrs[HERO_ATTR.MaxHp_Ratio] / tableData.NumberScale;
            attrs.Remove(HERO_ATTR.MaxHp_Ratio);
        }
        if (attrs.ContainsKey(HERO_ATTR.PhyAtk_Ratio))	//物攻
        {
            QH_Data_HeroAttrType tableData = TableManager.Instance.TableHeroAttrType.GetElement(1013);
            attrs[HERO_ATTR.PHYATK] = attrs[HERO_ATTR.PHYATK] + attrs[HERO_ATTR.PHYATK] * attrs[HERO_ATTR.PhyAtk_Ratio] / tableData.NumberScale;
            attrs.Remove(HERO_ATTR.PhyAtk_Ratio);
        }
        if (attrs.ContainsKey(HERO_ATTR.PhyDef_Ratio))	//物理防御
        {
            QH_Data_HeroAttrType tableData = TableManager.Instance.TableHeroAttrType.GetElement(1014);
            attrs[HERO_ATTR.PHYDEF] = attrs[HERO_ATTR.PHYDEF] + attrs[HERO_ATTR.PHYDEF] * attrs[HERO_ATTR.PhyDef_Ratio] / tableData.NumberScale;
            attrs.Remove(HERO_ATTR.PhyDef_Ratio);
        }
        if (attrs.ContainsKey(HERO_ATTR.MagAtk_Ratio))	//法术攻击
        {
            QH_Data_HeroAttrType tableData = TableManager.Instance.TableHeroAttrType.GetElement(1015);
            attrs[HERO_ATTR.MAGATK] = attrs[HERO_ATTR.MAGATK] + attrs[HERO_ATTR.MAGATK] * attrs[HERO_ATTR.MagAtk_Ratio] / tableData.NumberScale;
            attrs.Remove(HERO_ATTR.MagAtk_Ratio);
        }
        if (attrs.ContainsKey(HERO_ATTR.MagDef_Ratio))	//法术防御
        {
            QH_Data_HeroAttrType tableData = TableManager.Instance.TableHeroAttrType.GetElement(1016);
            attrs[HERO_ATTR.MAGDEF] = attrs[HERO_ATTR.MAGDEF] + attrs[HERO_ATTR.MAGDEF] * attrs[HERO_ATTR.MagDef_Ratio] / tableData.NumberScale;
            attrs.Remove(HERO_ATTR.MagDef_Ratio);
        }
        return attrs;
    }

    /// <summary>
    /// Returns, for each attribute, the new final value minus the old final value, with ratios
    /// folded into both. Returns an empty map when there is no previous build.
    /// </summary>
    public QHDictionaryEx<HERO_ATTR, float> GetHeroAttrBecome()
    {
        // This local hides the attrList field. The field is read only through GetHeroFinalAttr.
        QHDictionaryEx<HERO_ATTR, float> attrList = new QHDictionaryEx<HERO_ATTR, float>();
        if (oldAttrList.Count == 0) return attrList;

        // Both sides are fresh copies, so the keys added to newAttrs below do not reach the stored
        // attribute maps.
        QHDictionaryEx<HERO_ATTR, float> newAttrs = GetHeroFinalAttr();
        QHDictionaryEx<HERO_ATTR, float> oldAttrs = GetHeroFinalOldAttr();
        // The key list starts from the new values and gains the keys found only in the old values,
        // so removed attributes also appear.
        QHList<HERO_ATTR> keys = newAttrs.keyList;
        for (int a = 0; a < oldAttrs.keyList.Count; a++)
        {
            HERO_ATTR key = oldAttrs.keyList[a];
            if (keys.Contains(key)) continue;
            keys.Add(key);
        }
        float newAttr;
        float oldAttr = 0;
        for (int a = 0; a < keys.Count; a++)
        {
            HERO_ATTR key = keys[a];
            // A key missing on either side counts as 0, so a removed attribute shows as a negative
            // change.
            if (newAttrs.Contains(key))
                newAttr = newAttrs[key];
            else
                newAttr = 0;
            if (oldAttrs.Contains(key))
                oldAttr = oldAttrs[key];
            else
                oldAttr = 0;
            // Changes smaller than 1 in size are dropped. A change from 1049.5 to 1050 is skipped,
            // while 1050 to 1060 is reported as 10.
            if (oldAttr == newAttr || System.Math.Abs(newAttr - oldAttr) < 1) continue;
            attrList.Add(key, newAttr - oldAttr);
        }
        return attrList;
    }
}
