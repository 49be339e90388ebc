/*
 * Client cache of owned heroes and hero-fragment counts, filled from Sm_Heros and Sm_Hero
 * messages. AddOrSetHasHero copies one hero message into an SData_Hero. When the hero is new or
 * its classLevel changed, it recomputes yoke levels through GenerateHeroYoke, then regenerates
 * attributes once the item bag is initialized. SetData replaces the whole cache; on its first call
 * it computes all yokes and attributes if the bag is ready. UpdateHero merges heroes and
 * recomputes all yokes. A yoke's level comes from the lowest classLevel among its required heroes,
 * checked against the yoke's HeroClass thresholds.
 */
using soldaNia.mProject.gameServer.protos;
using AlleFen;

public class SData_HeroTeam
{
    /// <summary>是否初始化</summary>
    public bool isInitialize;

    /// <summary>已有武将列表</summary>
    public QHDictionaryEx<int, SData_Hero> mHasHeroList = new QHDictionaryEx<int, SData_Hero>();
    /// <summary>已有武将碎片列表</summary>
    public QHDictionaryEx<int, int> mHeroFragmentList = new QHDictionaryEx<int, int>();

    /// <summary>请求武将的ID</summary>
    public int requestHeroId = -1;

    public SData_HeroTeam()
    {
    }


    /// <summary>添加英雄数据</summary>
    public void AddOrSetHasHero(int index, Sm_Hero sHeroData)
    {
        // isNoYoke becomes true for a new hero or a changed classLevel, and that triggers yoke
        // recalculation below.
        bool isNoYoke = false;
        SData_Hero heroitem = null;

        //是否已有
        if (mHasHeroList.ContainsKey(index))
        {
            heroitem = mHasHeroList[index];
        }
        else
        {
            isNoYoke = true;
            heroitem = new SData_Hero();
            heroitem.heroId = sHeroData.heroId;
            // Callers pass the hero id as index, and the yoke code looks heroes up by that same
            // key.
            mHasHeroList.Add(index, heroitem);
        }

        heroitem.tableID = sHeroData.heroId;
        heroitem.level = sHeroData.level;
        heroitem.exp = sHeroData.exp;
        heroitem.fightPower = sHeroData.battleValue;
        // The old classLevel is compared before it is overwritten on the next line.
        if (heroitem.classLevel != sHeroData.calssLevel)
        {
            isNoYoke = true;
        }
        heroitem.classLevel = sHeroData.calssLevel;
        heroitem.tableData = TableManager.Instance.TableHeroBase.GetElement(heroitem.tableID);
        heroitem.soldierId = sHeroData.solider.soliderId;
        heroitem.soldierLevel = sHeroData.solider.soliderLevel;
        heroitem.soldierNum = sHeroData.solider.soliderNum;
        heroitem.increaseSoldierTime = sHeroData.solider.addSoliderCount;

        //初始化技能列表
        heroitem.skillList.Clear();
        for (int i = 0; i < sHeroData.skillInfo.Count; i++)
        {
            // skillList is keyed by skillId and holds Int2(level, exp). It is cleared first, so
            // skills missing from the message do not linger.
            heroitem.skillList.Add(sHeroData.skillInfo[i].skillId, new Int2(sHeroData.skillInfo[i].skillLevel, sHeroData.skillInfo[i].skillExp));
        }

        //初始化装备列表
        heroitem.equipList.Clear();
        heroitem.lieutenantList.Clear();
        for (int i = 0; i < sHeroData.equipmentInfo.Count; i++)
        {
            Sm_HeroEquipmentInfo equipmentInfo = sHeroData.equipmentInfo[i];
            // Equipment types up to 6 go to equipList, and higher types go to lieutenantList. For
            // example, type 7 is stored as a lieutenant.
            if (equipmentInfo.equipmentType <= 6)
            {
                heroitem.equipList.Add(equipmentInfo.equipmentType, equipmentInfo.itemId);
            }
            else
            {
                heroitem.lieutenantList.Add(equipmentInfo.equipmentType, equipmentInfo.itemId);
            }
        }

        //---------------GenerateAttr  属性装备使用临时装备后改为永久替换，需要重新计算------------------//
        if (isNoYoke)
        {
            // Yokes are updated before GenerateAttr, so the regenerated attributes use the new
            // yoke levels.
            GenerateHeroYoke(sHeroData.heroId);
        }
        heroitem.battleAttr = sHeroData.extraAttr;
        // Attributes are only generated once the item bag is initialized. Before that, SetData's
        // first-call path computes them when the bag is ready.
        if (DataManager.Instance.data_itemBag.isInitialize)
        {
            heroitem.GenerateAttr();
        }
        //---------------end------------------//
    }

    /// <summary>同步武将数据</summary>
    public void SetData(Sm_Heros data)
    {
        // This is a full replace: heroes absent from the message are dropped.
        mHasHeroList.Clear();
        for (int i = 0; i < data.hero.Count; i++)
        {
            Sm_Hero app = data.hero[i];
            // Yoke levels computed inside this loop only see heroes added so far. On the first
            // call, GenerateAllHeroYoke below recomputes them against the full list, provided the
            // bag is initialized.
            AddOrSetHasHero(app.heroId, app);
        }

        mHeroFragmentList.Clear();
        for (int i = 0; i < data.heroFragment.Count; i++)
        {
            // If a message lists the same fragment id twice, the later count wins.
            if (mHeroFragmentList.ContainsKey(data.heroFragment[i].fragmentId))
            {
                mHeroFragmentList[data.heroFragment[i].fragmentId] = data.heroFragment[i].count;
            }
            else
            {
                mHeroFragmentList.Add(data.heroFragment[i].fragmentId, data.heroFragment[i].count);
            }
        }
        // Only the first SetData triggers the full yoke and attribute pass. Later calls depend on
        // the per-hero work in AddOrSetHasHero.
        if (!isInitialize)
        {
            isInitialize = true;
            if (DataManager.Instance.data_itemBag.isInitialize)
            {
                GenerateAllHeroYoke();
                GenerateAllHeroAttr();
            }
        }
    }

    /// <summary>生成所有武将羁绊</summary>
    public void GenerateAllHeroYoke()
    {
        // For each owned hero and each of its yoke ids, classNum becomes the lowest classLevel
        // among the yoke's required heroes. If any required hero is missing, the yoke is skipped.
        // Entries are overwritten but never removed, so a yoke that no longer qualifies keeps its
        // old level.
        for (int i = 0; i < mHasHeroList.Count; i++)
        {
            SData_Hero heroItem = mHasHeroList[mHasHeroList.keyList[i]];
            QH_Data_HeroBase heroData = heroItem.tableData;
            for (int j = 0; j < heroData.YokeIds.Count; j++)
            {
                QH_Data_HeroYokeEffect yokeData = TableManager.Instance.TableHeroYokeEffect.GetElement(heroData.YokeIds[j]);
                if (yokeData == null)
                {
                    continue;
                }
                int classNum = 0;
                for (int n = 0; n < yokeData.YokeHeros.Count; n++)
                {
                    int id = yokeData.YokeHeros[n];
                    if (mHasHeroList.ContainsKey(id))
                    {
                        // A classNum of 0 means no value has been taken yet, so the first owned
                        // hero always sets it.
                        if (mHasHeroList[id].classLevel < classNum || classNum == 0)
                        {
                            classNum = mHasHeroList[id].classLevel;
                        }
                    }
                    else
                    {
                        classNum = 0;
                        break;
                    }
                }
                if (classNum == 0)
                {
                    continue;
                }
                int yokeLevel = 0;
                for (int n = 0; n < yokeData.HeroClass.Count; n++)
                {
                    if (classNum >= yokeData.HeroClass[n])
                    {
                        // The yoke level counts the leading HeroClass thresholds that classNum
                        // meets. With classLevels 3 and 5, classNum is 3; thresholds [1,3,5] then
                        // give level 2.
                        yokeLevel = n + 1;
                    }
                    else
                    {
                        break;
                    }
                }
                if (yokeLevel > 0)
                {
                    if (heroItem.yokeList.ContainsKey(yokeData.Id))
                    {
                        heroItem.yokeList[yokeData.Id] = yokeLevel;
                    }
                    else
                    {
                        heroItem.yokeList.Add(yokeData.Id, yokeLevel);
                    }
                }
            }
        }
    }

    /// <summary>更新武将羁绊等级</summary>
    public void GenerateHeroYoke(int id)
    {
        // Unknown heroes are ignored.
        if (!mHasHeroList.ContainsKey(id))
        {
            return;
        }
        QH_Data_HeroBase heroData = mHasHeroList[id].tableData;
        // If the hero is not in its own EffectHeros list, its own yokes are recomputed here. After
        // that, every owned hero in EffectHeros is checked as well.
        if (!heroData.EffectHeros.Contains(id))
        {
            SData_Hero heroItem = mHasHeroList[id];
            bool change = false;
            for (int i = 0; i < heroItem.tableData.YokeIds.Count; i++)
            {
                QH_Data_HeroYokeEffect yokeData = TableManager.Instance.TableHeroYokeEffect.GetElement(heroItem.tableData.YokeIds[i]);
                if (yokeData == null)
                {
                    continue;
                }
                int classNum = 0;
                for (int n = 0; n < yokeData.YokeHeros.Count; n++)
                {
                    int tempid = yokeData.YokeHeros[n];
                    if (mHasHeroList.ContainsKey(tempid))
                    {
                        if (mHasHeroList[tempid].classLevel < classNum || classNum == 0)
                        {
                            classNum = mHasHeroList[tempid].classLevel;
                        }
                    }
                    else
                    {
                        classNum = 0;
                        break;
                    }
                }
                if (classNum == 0)
                {
                    continue;
                }
                int yokeLevel = 0;
                for (int n = 0; n < yokeData.HeroClass.Count; n++)
                {
                    if (classNum >= yokeData.HeroClass[n])
                    {
                        yokeLevel = n + 1;
                    }
                    else
                    {
                        break;
                    }
                }
                if (yokeLevel > 0)
                {
                    if (heroItem.yokeList.ContainsKey(yokeData.Id))
                    {
                        if (heroItem.yokeList[yokeData.Id] != yokeLevel)
                        {
                            heroItem.yokeList[yokeData.Id] = yokeLevel;
                            change = true;
                        }
                    }
                    else
                    {
                        change = true;
                        heroItem.yokeList.Add(yokeData.Id, yokeLevel);
                    }
                }
            }

        }
        for (int i = 0; i < heroData.EffectHeros.Count; i++)
        {
            if (!mHasHeroList.ContainsKey(heroData.EffectHeros[i]))
            {
                continue;
            }
            SData_Hero heroItem = mHasHeroList[heroData.EffectHeros[i]];
            bool change = false;
            for (int j = 0; j < heroItem.tableData.YokeIds.Count; j++)
            {
                QH_Data_HeroYokeEffect yokeData = TableManager.Instance.TableHeroYokeEffect.GetElement(heroItem.tableData.YokeIds[j]);
                // For the affected heroes, only yokes that include the changed hero are
                // recomputed.
                if (yokeData == null || !yokeData.YokeHeros.Contains(id))
                {
                    continue;
                }
                int classNum = 0;
                for (int n = 0; n < yokeData.YokeHeros.Count; n++)
                {
                    int tempid = yokeData.YokeHeros[n];
                    if (mHasHeroList.ContainsKey(tempid))
                    {
                        if (mHasHeroList[tempid].classLevel < classNum || classNum == 0)
                        {
                            classNum = mHasHeroList[tempid].classLevel;
                        }
                    }
                    else
                    {
                        classNum = 0;
                        break;
                    }
                }
                if (classNum == 0)
                {
                    continue;
                }
                int yokeLevel = 0;
                for (int n = 0; n < yokeData.HeroClass.Count; n++)
                {
                    if (classNum >= yokeData.HeroClass[n])
                    {
                        yokeLevel = n + 1;
                    }
                    else
                    {
                        break;
                    }
                }
                if (yokeLevel > 0)
                {
                    if (heroItem.yokeList.ContainsKey(yokeData.Id))
                    {
                        if (heroItem.yokeList[yokeData.Id] != yokeLevel)
                        {
                            heroItem.yokeList[yokeData.Id] = yokeLevel;
                            change = true;
                        }
                    }
                    else
                    {
                        change = true;
                        heroItem.yokeList.Add(yokeData.Id, yokeLevel);
                    }
                }
            }
            // An affected hero's attributes are regenerated only when one of its yoke levels
            // changed and it is not the changed hero itself. The changed hero's attributes are
            // regenerated in AddOrSetHasHero.
            if (change && heroItem.tableID != id)
            {
                heroItem.GenerateAttr();
            }

        }
    }

    /// <summary>生成所有武将属性</summary>
    public void GenerateAllHeroAttr()
    {
        for (int i = 0; i < mHasHeroList.Count; i++)
        {
            // Heroes are visited in keyList order, and each regenerates its own attributes.
            mHasHeroList[mHasHeroList.keyList[i]].GenerateAttr();
        }
    }

    public void GenerateOtherHeroAttr(Sm_Heros hero, QHDictionary<int, SpecialItem> _data)
    {
        for (int i = 0; i < hero.hero.Count; i++)
        {
            // The i-th hero in the message is paired by position with the i-th key of
            // mHasHeroList, and its heroYoke and _data are passed to GenerateOtherAttr.
            mHasHeroList[mHasHeroList.keyList[i]].GenerateOtherAttr(hero.hero[i].heroYoke, _data);
        }
    }

    /// <summary>同步武将数据</summary>
    public void UpdateHero(Sm_Heros data)
    {
        for (int i = 0; i < data.hero.Count; i++)
        {
            Sm_Hero app = data.hero[i];
            // Heroes are merged without removing any. Attributes are regenerated per hero inside
            // AddOrSetHasHero only when the bag is initialized.
            AddOrSetHasHero(app.heroId, app);
        }
        // All yokes are recomputed after the merge, so yoke levels reflect the complete updated
        // list.
        GenerateAllHeroYoke();
    }

    /// <summary>更新武将碎片</summary>
    public void UpdataHeroFragment(Sm_Heros data)
    {
        // Fragments not named in the message keep their counts.
        for (int i = 0; i < data.heroFragment.Count; i++)
        {
            if (mHeroFragmentList.ContainsKey(data.heroFragment[i].fragmentId))
            {
                mHeroFragmentList[data.heroFragment[i].fragmentId] = data.heroFragment[i].count;
            }
            else
            {
                mHeroFragmentList.Add(data.heroFragment[i].fragmentId, data.heroFragment[i].count);
            }
        }
    }

    /// <summary>删除武将</summary>
    public void DeleteHero(int id)
    {
        if (mHasHeroList.ContainsKey(id))
        {
            mHasHeroList.Remove(id);
        }
    }

    /// <summary>删除武将碎片</summary>
    public void DeleteHeroFragment(int id)
    {
        if (mHeroFragmentList.ContainsKey(id))
        {
            mHeroFragmentList.Remove(id);
        }
    }


    /// <summary>通过武将ID获得碎片数量</summary>
    public int GetFragmentByHeroId(int id)
    {
        // The hero's TableHeroBase row gives its fragment id. The count is 0 when no such fragment
        // is held.
        int fragmentId = TableManager.Instance.TableHeroBase.GetElement(id).HeroFragmentId;
        return GetFragmentNum(fragmentId);//已有碎片数
    }

    /// <summary>获得碎片数量</summary>
    public int GetFragmentNum(int id)
    {
        if (mHeroFragmentList.ContainsKey(id))
        {
            return mHeroFragmentList[id];
        }
        return 0;
    }

    /// <summary>通过类型获得武将列表</summary>
    public QHDictionaryEx<int, SData_Hero> GetHeroListByType(int type)
    {
        // A copy of the hero list is sorted with BarrackCompareSort, leaving mHasHeroList's own
        // order unchanged.
        QHDictionaryEx<int, SData_Hero> sortList = new QHDictionaryEx<int, SData_Hero>(mHasHeroList);
        sortList.SortByValue(GameCommon.BarrackCompareSort);

        QHDictionaryEx<int, SData_Hero> heroList = new QHDictionaryEx<int, SData_Hero>();
        // The copy has the same number of keys, so this bound matches sortList. Type 0 returns
        // every hero in sorted order; any other type keeps only heroes whose tableData.Type equals
        // it.
        for (int i = 0; i < mHasHeroList.keyList.Count; i++)
        {
            int key = sortList.keyList[i];
            SData_Hero item = sortList[key];
            if (type != 0 && item.tableData.Type != type)
            {
                continue;
            }
            heroList.Add(key, item);
        }
        return heroList;
    }
}
