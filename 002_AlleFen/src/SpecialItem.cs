/*
 * Wraps an owned equipment, antique or lieutenant item. SetData stores the server's extra values
 * as strings keyed by KeyType, and each getter parses its value on every call, falling back to a
 * default when the key is missing or not a number. The remaining methods read the item's template
 * in mTableData, checking its type first, and the equipment set table to work out reinforced,
 * star, set and wash attributes. The data constructor applies the template id before the server
 * data.
 */
using System.Collections.Generic;
using AlleFen;
using soldaNia.mProject.gameServer.protos;

/// <summary>
/// An equipment, antique or lieutenant the player owns: its own id (sId) and the server's extra
/// values (level, star, experience, wash attributes, wearing hero) on top of the template.
/// </summary>
public class SpecialItem : ItemBase
{
    public int sId;
    /// <summary>
    /// Filled only by SetData, which clears it first, so keys absent from the latest data fall back
    /// to their defaults.
    /// </summary>
    private Dictionary<Sm_SpecialItemExtInfo.KeyType, string> extInfo = new Dictionary<Sm_SpecialItemExtInfo.KeyType, string>();

    public SpecialItem()
    {
    }

    public SpecialItem(int templateId, Sm_SpecialItem data)
    {
        SetData(templateId);
        SetData(data);
    }

    public void SetData(Sm_SpecialItem data)
    {
        sId = data.itemId;
        size = 1;
        extInfo.Clear();
        for (int i = 0; i < data.extInfo.Count; i++)
        {
            extInfo[data.extInfo[i].key] = RuntimeCommon.GetStringByBuffer(data.extInfo[i].value);
        }
        // An unworn item stores 0 in artifact_hero while GetEquipHeroId reports -1, so a stored
        // hero id of 0 and a missing key both end as 0 here.
        int hero = GetEquipHeroId();
        artifact_hero = hero == -1 ? 0 : hero;
    }

    private int GetInt(Sm_SpecialItemExtInfo.KeyType key, int def)
    {
        string value;
        int result;
        // def is returned both when the key is absent and when its text does not parse as an int.
        if (extInfo.TryGetValue(key, out value) && int.TryParse(value, out result))
        {
            return result;
        }
        return def;
    }

    /// <summary>
    /// "attr:value" pairs separated by ',' as the server sends wash attributes.
    /// </summary>
    private QHDictionary<int, int> GetPairs(Sm_SpecialItemExtInfo.KeyType key)
    {
        QHDictionary<int, int> result = new QHDictionary<int, int>();
        string value;
        if (!extInfo.TryGetValue(key, out value) || string.IsNullOrEmpty(value))
        {
            return result;
        }
        // For example, "3:10,5:20" gives 3→10 and 5→20. A malformed pair such as "7" or "a:1" is
        // skipped, and a repeated attribute keeps the later value.
        string[] pairs = value.Split(',');
        for (int i = 0; i < pairs.Length; i++)
        {
            string[] kv = pairs[i].Split(':');
            int k, v;
            if (kv.Length == 2 && int.TryParse(kv[0], out k) && int.TryParse(kv[1], out v))
            {
                result[k] = v;
            }
        }
        return result;
    }

    public int GetItemLevel()
    {
        // An item with no level value counts as level 1.
        return GetInt(Sm_SpecialItemExtInfo.KeyType.EQUIPMENT_LEVEL, 1);
    }

    public int GetStarLevel()
    {
        return GetInt(Sm_SpecialItemExtInfo.KeyType.ANTIQUE_STAR_CLASS, 0);
    }

    public int GetExperience()
    {
        return GetInt(Sm_SpecialItemExtInfo.KeyType.ANTIQUE_REMAINING_EXP, 0);
    }

    public int GetLieutenantExperience()
    {
        return GetInt(Sm_SpecialItemExtInfo.KeyType.LIEUTENANT_REMAINING_EXP, 0);
    }

    /// <summary>
    /// The hero wearing the item, -1 when nobody wears it.
    /// </summary>
    public int GetEquipHeroId()
    {
        int hero = GetInt(Sm_SpecialItemExtInfo.KeyType.EQUIPMENTED_HEROID, -1);
        // A missing value and any id of 0 or below all map to -1.
        return hero <= 0 ? -1 : hero;
    }

    public int GetItemWashNum()
    {
        return GetInt(Sm_SpecialItemExtInfo.KeyType.EQUIPMENT_WASH_TIMES, 0);
    }

    public QHDictionary<int, int> GetWashAttr()
    {
        return GetPairs(Sm_SpecialItemExtInfo.KeyType.EQUIPMENT_WASH_ATTRS);
    }

    public QHDictionary<int, int> GetWashResult()
    {
        return GetPairs(Sm_SpecialItemExtInfo.KeyType._SERVER_EQUIPMENT_WASH_RANDOM_ATTR_INCREMENTS);
    }

    /// <summary>
    /// Highest wash value of each attribute, from the template's wash attributes (attr, max, step).
    /// </summary>
    public QHDictionary<int, int> GetWashMaxValue()
    {
        QHDictionary<int, int> result = new QHDictionary<int, int>();
        QH_Data_ItemTemplate_Equipment equip = mTableData as QH_Data_ItemTemplate_Equipment;
        if (equip != null)
        {
            for (int i = 0; i < equip.WashAttrs.Count; i++)
            {
                // Keyed by field1 with field2 as the value, so a repeated attribute keeps the
                // later entry.
                result[equip.WashAttrs[i].field1] = equip.WashAttrs[i].field2;
            }
        }
        return result;
    }

    public QHList<Int2> GetAttrIncreasePerLevel()
    {
        List<Int2> inc = null;
        if (mTableData is QH_Data_ItemTemplate_Equipment) inc = ((QH_Data_ItemTemplate_Equipment)mTableData).UpgradeAttrIncrementsPerLevel;
        else if (mTableData is QH_Data_ItemTemplate_Antique) inc = ((QH_Data_ItemTemplate_Antique)mTableData).UpgradeAttrIncrementsPerLevel;
        else if (mTableData is QH_Data_ItemTemplate_Lieutenant) inc = ((QH_Data_ItemTemplate_Lieutenant)mTableData).UpgradeAttrIncrementsPerLevel;
        // Returns a new list, empty when the template is another type or has no increments.
        return inc == null ? new QHList<Int2>() : new QHList<Int2>(inc);
    }

    /// <summary>
    /// Base attributes grown by level times the per-level increment of the same slot, as the reinforce panel and the
    /// hero's attributes count them.
    /// </summary>
    public QHList<Int2> GetItemBaseAttrAfterReinforce()
    {
        QHList<Int2> attrs = GetItemBaseAttr();
        QHList<Int2> inc = GetAttrIncreasePerLevel();
        int level = GetItemLevel();
        QHList<Int2> result = new QHList<Int2>();
        for (int i = 0; i < attrs.Count; i++)
        {
            // Increments are paired with base attributes by position, not by attribute id, and a
            // slot without an increment adds nothing. For example, base (1, 100) with increment
            // (1, 5) at level 3 gives (1, 115).
            int add = i < inc.Count ? inc[i].field2 * level : 0;
            result.Add(new Int2(attrs[i].field1, attrs[i].field2 + add));
        }
        return result;
    }

    public QHList<Int2> GetItemArtifactReinforce()
    {
        QH_Data_ItemTemplate_Equipment equip = mTableData as QH_Data_ItemTemplate_Equipment;
        // A new list built from the template's ArtifactAttrs, or an empty one when the template is
        // not equipment.
        return equip == null ? new QHList<Int2>() : new QHList<Int2>(equip.ArtifactAttrs);
    }

    /// <summary>
    /// Attributes the antique's star gives: the star's RisesAstralAdditionalAttrs entry, "attr:value" pairs joined by '&amp;'.
    /// </summary>
    public QHList<Int2> GetStarLevelAttr()
    {
        QHList<Int2> result = new QHList<Int2>();
        QH_Data_ItemTemplate_Antique antique = mTableData as QH_Data_ItemTemplate_Antique;
        int star = GetStarLevel();
        // Star n reads entry n - 1. Star 0, a star beyond the list, or a template that is not an
        // antique gives no attributes.
        if (antique == null || star <= 0 || star > antique.RisesAstralAdditionalAttrs.Count)
        {
            return result;
        }
        // For example, "2:30&4:15" gives (2, 30) and (4, 15); pieces that do not parse are
        // skipped.
        string[] pairs = antique.RisesAstralAdditionalAttrs[star - 1].Split('&');
        for (int i = 0; i < pairs.Length; i++)
        {
            string[] kv = pairs[i].Split(':');
            int k, v;
            if (kv.Length >= 2 && int.TryParse(kv[0], out k) && int.TryParse(kv[1], out v))
            {
                result.Add(new Int2(k, v));
            }
        }
        return result;
    }

    /// <summary>
    /// The attributes the antique's levels unlock (level, attr, value): its AdditionAttrs.
    /// </summary>
    public QHList<Int3> GetAllLockAttr()
    {
        QH_Data_ItemTemplate_Antique antique = mTableData as QH_Data_ItemTemplate_Antique;
        return antique == null ? new QHList<Int3>() : new QHList<Int3>(antique.AdditionAttrs);
    }

    private QH_Data_EquipmentSet GetEquipSet()
    {
        QH_Data_ItemTemplate_Equipment equip = mTableData as QH_Data_ItemTemplate_Equipment;
        // A set id of 0 means the equipment belongs to no set.
        if (equip == null || equip.EquipmentSetId == 0)
        {
            return null;
        }
        return TableManager.Instance.TableEquipmentSet.GetElement(equip.EquipmentSetId);
    }

    /// <summary>
    /// Set bonus by number of pieces: entry i holds "attr&amp;value" pairs joined by '|' for i + 2 pieces.
    /// </summary>
    public QHDictionary<int, QHList<Int2>> GetEquipSetAttr()
    {
        QHDictionary<int, QHList<Int2>> result = new QHDictionary<int, QHList<Int2>>();
        QH_Data_EquipmentSet set = GetEquipSet();
        if (set == null)
        {
            return result;
        }
        for (int i = 0; i < set.EquipmentSetAttrs.Count; i++)
        {
            QHList<Int2> attrs = new QHList<Int2>();
            string[] entries = set.EquipmentSetAttrs[i].Split('|');
            for (int j = 0; j < entries.Length; j++)
            {
                string[] kv = entries[j].Split('&');
                int k, v;
                if (kv.Length >= 2 && int.TryParse(kv[0], out k) && int.TryParse(kv[1], out v))
                {
                    attrs.Add(new Int2(k, v));
                }
            }
            // Keys start at 2 pieces, so entry 0 becomes the 2-piece bonus and entry 1 the 3-piece
            // one. For example, "1&50|3&20" gives (1, 50) and (3, 20).
            result.Add(i + 2, attrs);
        }
        return result;
    }

    public string GetEquipSetName()
    {
        QH_Data_EquipmentSet set = GetEquipSet();
        // An item in no set gets an empty name.
        return set == null ? string.Empty : set.Name;
    }

    /// <summary>
    /// Pieces of this item's set that its wearer has on.
    /// </summary>
    public int GetEquipSetActiveCount()
    {
        QH_Data_ItemTemplate_Equipment equip = mTableData as QH_Data_ItemTemplate_Equipment;
        int hero = GetEquipHeroId();
        // An unworn item, an item that is not equipment, or an item in no set counts 0 pieces.
        if (equip == null || equip.EquipmentSetId == 0 || hero == -1)
        {
            return 0;
        }
        int count = 0;
        // Scans DataManager's specialItemNotInBagList and counts items worn by the same hero with
        // the same set id. This item counts only if it is in that collection.
        foreach (SpecialItem item in DataManager.Instance.data_itemBag.specialItemNotInBagList.Values)
        {
            QH_Data_ItemTemplate_Equipment other = item.mTableData as QH_Data_ItemTemplate_Equipment;
            if (item.GetEquipHeroId() == hero && other != null && other.EquipmentSetId == equip.EquipmentSetId)
            {
                count++;
            }
        }
        return count;
    }
}
