using System;
using System.Collections.Generic;
using AlleFen;
using AlleFen.Formula;
using soldaNia.mProject.gameServer.protos;

/// <summary>
/// Barracks: the upgrade points (tokens) and when the next one comes, and the soldier attributes
/// worked out from the NewBarrracks table formulas.
/// </summary>
public class SData_NewBarracks
{
    public int upgradePoint;
    public long nextAddPointTime;
    public QHDictionaryEx<string, float> ShowSoldierAttrAdd = new QHDictionaryEx<string, float>();

    public void SetData(Sm_NewBarracks data)
    {
        if (data.action == Sm_NewBarracks.Action.RESP_ADD_SOLDIER)
        {
            return;
        }
        upgradePoint = data.skillPoint;
        nextAddPointTime = data.nextAddSkillPointTime;
    }

    /// <summary>
    /// Seconds until the next point, 0 when it is due or none is coming.
    /// </summary>
    public long SurplusCDTime()
    {
        if (nextAddPointTime == 0)
        {
            return 0;
        }
        double seconds = (TimeUtils.GetDateTime(nextAddPointTime.ToString()) - TimeUtils.GetServerDateTime()).TotalSeconds;
        return seconds <= 0 ? 0 : (long)Math.Ceiling(seconds);
    }

    /// <summary>
    /// Once the next point is due the barracks are synced, once.
    /// </summary>
    public static void UpdateCD()
    {
        SData_NewBarracks data = DataManager.Instance.data_NewBarracks;
        if (data.nextAddPointTime != 0 && data.SurplusCDTime() <= 0)
        {
            data.nextAddPointTime = 0;
            GGameMsgProcess.Instance.RequestSync_NewBarrack();
        }
    }

    public static bool ShowRedMark()
    {
        QHDictionaryEx<int, SData_Hero> heros = DataManager.Instance.data_HeroTeam.mHasHeroList;
        for (int i = 0; i < heros.keyList.Count; i++)
        {
            SData_Hero hero = heros[heros.keyList[i]];
            if (CanAddSoldier(hero) || CanUpgradeSoldier(hero))
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// An add step is left, its items are held and the hero has its level.
    /// </summary>
    public static bool CanAddSoldier(SData_Hero hero)
    {
        QH_Data_NewBarrracks barracks = TableManager.Instance.TableNewBarrracks.GetElement(hero.soldierId);
        QH_Data_HeroBase heroBase = TableManager.Instance.TableHeroBase.GetElement(hero.tableID);
        if (barracks == null || heroBase == null)
        {
            return false;
        }
        if (hero.increaseSoldierTime >= barracks.AddSoliderLevel.Count || hero.increaseSoldierTime >= heroBase.AddSoliderResource.Count)
        {
            return false;
        }
        Int2 cost = heroBase.AddSoliderResource[hero.increaseSoldierTime];
        if (DataManager.Instance.data_itemBag.GetNormalItemNum(cost.field1) < cost.field2)
        {
            return false;
        }
        return hero.level >= barracks.AddSoliderLevel[hero.increaseSoldierTime].field1;
    }

    /// <summary>
    /// The soldier is below its hero's level and a point is left; money is not checked.
    /// </summary>
    public static bool CanUpgradeSoldier(SData_Hero hero)
    {
        return hero.soldierLevel < hero.level && DataManager.Instance.data_NewBarracks.upgradePoint > 0;
    }

    /// <summary>
    /// Each attribute whose name is a NewBarrracks column gets that column's formula at hero_lv =
    /// level, floored; then HP, MP and attack/defence add their conversion from Might, Leadership
    /// and Wisdom, as the battle's soldiers do.
    /// </summary>
    public static QHDictionaryEx<HERO_ATTR, float> GenerateSoldierAttr(int soldierId, int level)
    {
        QHDictionaryEx<HERO_ATTR, float> attrList = new QHDictionaryEx<HERO_ATTR, float>();
        QH_Data_NewBarrracks barracks = TableManager.Instance.TableNewBarrracks.GetElement(soldierId);
        if (barracks == null)
        {
            return attrList;
        }
        Dictionary<string, float> table = new Dictionary<string, float>();
        table.Add("hero_lv", level);
        QHDictionary<int, QH_Data_HeroAttrType> attrTypes = TableManager.Instance.TableHeroAttrType.Datas();
        for (int i = 0; i < attrTypes.keyList.Count; i++)
        {
            QH_Data_HeroAttrType attrType = attrTypes[attrTypes.keyList[i]];
            HERO_ATTR attr = (HERO_ATTR)attrType.ID;
            if (!attrList.ContainsKey(attr))
            {
                attrList.Add(attr, 0);
            }
            System.Reflection.PropertyInfo property = typeof(QH_Data_NewBarrracks).GetProperty(attrType.AttrName);
            string formula = property == null ? null : property.GetValue(barracks, null) as string;
            if (!string.IsNullOrEmpty(formula))
            {
                attrList[attr] += (int)UnityEngine.Mathf.FloorToInt(new FormulaStringFx(formula).GetData(table));
            }
        }
        table.Clear();
        table.Add("Might", attrList.ContainsKey(HERO_ATTR.MIGHT) ? attrList[HERO_ATTR.MIGHT] : 0);
        table.Add("Leadership", attrList.ContainsKey(HERO_ATTR.LEADERSHIP) ? attrList[HERO_ATTR.LEADERSHIP] : 0);
        table.Add("Wisdom", attrList.ContainsKey(HERO_ATTR.WISDOM) ? attrList[HERO_ATTR.WISDOM] : 0);
        HERO_ATTR[] converted = { HERO_ATTR.MAXHP, HERO_ATTR.HPREC, HERO_ATTR.MPINI, HERO_ATTR.PHYATK, HERO_ATTR.PHYDEF, HERO_ATTR.MAGATK, HERO_ATTR.MAGDEF };
        for (int i = 0; i < converted.Length; i++)
        {
            QH_Data_HeroAttrType attrType = TableManager.Instance.TableHeroAttrType.GetElement((int)converted[i]);
            if (attrType == null || string.IsNullOrEmpty(attrType.AttrConversion))
            {
                continue;
            }
            float value = new FormulaStringFx(attrType.AttrConversion).GetData(table);
            attrList[converted[i]] = (attrList.ContainsKey(converted[i]) ? attrList[converted[i]] : 0) + value;
        }
        return attrList;
    }

    /// <summary>
    /// The non-zero attributes at level by their shown name, in the table's sort order; fills
    /// ShowSoldierAttrAdd with what the next level adds.
    /// </summary>
    public QHDictionaryEx<string, float> ShowSoldierAttr(int soldierId, int level)
    {
        QHDictionaryEx<HERO_ATTR, float> cur = GenerateSoldierAttr(soldierId, level);
        QHDictionaryEx<HERO_ATTR, float> next = GenerateSoldierAttr(soldierId, level + 1);
        List<QH_Data_HeroAttrType> types = new List<QH_Data_HeroAttrType>();
        for (int i = 0; i < cur.keyList.Count; i++)
        {
            QH_Data_HeroAttrType attrType = TableManager.Instance.TableHeroAttrType.GetElement((int)cur.keyList[i]);
            if (attrType != null && cur[cur.keyList[i]] != 0)
            {
                types.Add(attrType);
            }
        }
        types.Sort((a, b) => a.SortNum.CompareTo(b.SortNum));
        QHDictionaryEx<string, float> shown = new QHDictionaryEx<string, float>();
        ShowSoldierAttrAdd.Clear();
        for (int i = 0; i < types.Count; i++)
        {
            HERO_ATTR attr = (HERO_ATTR)types[i].ID;
            string name = LanguageManager.GetValue(types[i].LanguageKey);
            shown[name] = cur[attr];
            ShowSoldierAttrAdd[name] = (next.ContainsKey(attr) ? next[attr] : 0) - cur[attr];
        }
        return shown;
    }
}
