using AlleFen;
using soldaNia.mProject.gameServer.protos;

/// <summary>
/// The bag: plain items by template id (count in size), owned equipment/antiques/lieutenants by
/// their own id; items that take no cell (worn, fragments) are kept apart.
/// </summary>
public class SData_ItemBag
{
    public bool isInitialize = false;
    public int maxCellCount = 0;

    public QHDictionary<int, ItemBase> normalItemList = new QHDictionary<int, ItemBase>();
    public QHDictionary<int, ItemBase> itemNotInBagList = new QHDictionary<int, ItemBase>();
    public QHDictionary<int, SpecialItem> specialItemList = new QHDictionary<int, SpecialItem>();
    public QHDictionary<int, SpecialItem> specialItemNotInBagList = new QHDictionary<int, SpecialItem>();

    /// <summary>
    /// The first message holds the whole bag; later ones change the cells they name and drop deleteIds.
    /// </summary>
    public void SetData(Sm_ItemBag data)
    {
        if (data.maxCellCount > 0)
        {
            maxCellCount = data.maxCellCount;
        }
        SetPlain(normalItemList, data.plainCell);
        SetPlain(itemNotInBagList, data.pCellNotUseCellCout);
        SetSpecial(specialItemList, data.specialCell);
        SetSpecial(specialItemNotInBagList, data.sCellNotUseCellCout);
        for (int i = 0; i < data.deleteIds.Count; i++)
        {
            specialItemList.Remove(data.deleteIds[i]);
            specialItemNotInBagList.Remove(data.deleteIds[i]);
        }
        isInitialize = true;
    }

    private static void SetPlain(QHDictionary<int, ItemBase> list, System.Collections.Generic.List<Sm_PlainCell> cells)
    {
        for (int i = 0; i < cells.Count; i++)
        {
            int id = cells[i].itemTemplateId;
            if (cells[i].currentStackSize <= 0)
            {
                list.Remove(id);
                continue;
            }
            if (!list.ContainsKey(id))
            {
                list.Add(id, new ItemBase(id));
            }
            list[id].size = cells[i].currentStackSize;
        }
    }

    private void SetSpecial(QHDictionary<int, SpecialItem> list, System.Collections.Generic.List<Sm_SpecialCell> cells)
    {
        for (int i = 0; i < cells.Count; i++)
        {
            SpecialItem item = new SpecialItem(cells[i].itemTemplateId, cells[i].specialItem);
            specialItemList.Remove(item.sId);
            specialItemNotInBagList.Remove(item.sId);
            list.Add(item.sId, item);
        }
    }

    public int GetNormalItemNum(int tableId)
    {
        // the callers ask for resources (money 1, gold 2, ...) by the same ids; those are counted by the resource-point message
        if (tableId < 1000) return DataManager.Instance.data_playerResource.GetResourceNum(tableId);
        int num = 0;
        if (normalItemList.ContainsKey(tableId)) num += normalItemList[tableId].size;
        if (itemNotInBagList.ContainsKey(tableId)) num += itemNotInBagList[tableId].size;
        return num;
    }

    public SpecialItem GetSpecialItem(int sId)
    {
        if (specialItemList.ContainsKey(sId)) return specialItemList[sId];
        if (specialItemNotInBagList.ContainsKey(sId)) return specialItemNotInBagList[sId];
        return null;
    }

    /// <summary>
    /// Owned special items of one equipment type, worn ones included.
    /// </summary>
    public QHList<SpecialItem> GetSpecialItemByType(int equipType)
    {
        QHList<SpecialItem> result = new QHList<SpecialItem>();
        foreach (SpecialItem item in specialItemList.Values)
        {
            if (item.equipType == equipType) result.Add(item);
        }
        foreach (SpecialItem item in specialItemNotInBagList.Values)
        {
            if (item.equipType == equipType) result.Add(item);
        }
        return result;
    }

    private int UsedCellCount()
    {
        int count = 0;
        foreach (ItemBase item in normalItemList.Values)
        {
            if (item.mTableType != ITEM_TABLE_TYPE.Lieutenant) count++;
        }
        foreach (SpecialItem item in specialItemList.Values)
        {
            if (item.mTableType != ITEM_TABLE_TYPE.Lieutenant) count++;
        }
        return count;
    }

    public bool IsFull()
    {
        return UsedCellCount() >= maxCellCount;
    }

    /// <summary>
    /// Lieutenants share the bag's cell limit among themselves.
    /// </summary>
    public bool IsLieutenanFull()
    {
        int count = 0;
        foreach (SpecialItem item in specialItemList.Values)
        {
            if (item.mTableType == ITEM_TABLE_TYPE.Lieutenant) count++;
        }
        return count >= maxCellCount;
    }

    public bool CanIncreaseItemBag()
    {
        return maxCellCount < int.Parse(TableManager.Instance.TableItemBagConfig.GetElement(QH_Table_ItemBagConfig.MAX_CELL_COUNT).Config);
    }

    /// <summary>
    /// True when some fragment count reaches what its equipment or antique needs.
    /// </summary>
    public bool CanMerge()
    {
        foreach (ItemBase item in itemNotInBagList.Values)
        {
            QH_Data_ItemTemplate_EquipmentFragment ef = item.mTableData as QH_Data_ItemTemplate_EquipmentFragment;
            if (ef != null && item.size >= ef.NeedFragmentNum) return true;
        }
        foreach (ItemBase item in normalItemList.Values)
        {
            QH_Data_ItemTemplate_EquipmentFragment ef = item.mTableData as QH_Data_ItemTemplate_EquipmentFragment;
            if (ef != null && item.size >= ef.NeedFragmentNum) return true;
        }
        return false;
    }

    /// <summary>
    /// Whether a free (not worn) item of this equipment type is in the bag.
    /// </summary>
    public bool isHaveTheTypeOfEquip(int equipType)
    {
        foreach (SpecialItem item in specialItemList.Values)
        {
            if (item.equipType == equipType && item.GetEquipHeroId() == -1) return true;
        }
        return false;
    }
}
