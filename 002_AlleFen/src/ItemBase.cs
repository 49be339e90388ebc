/*
 * SetData takes a template id and checks the item template tables in a fixed order: material,
 * equipment, antique, reserve, antique fragment, equipment fragment, lieutenant, then hero base.
 * The first table that holds the id supplies its row, and Set copies that row's shared columns
 * into the public fields. The row itself is kept in mTableData, so GetItemBaseAttr can read the
 * base attributes, a column Set does not copy. If no table holds the id, only tableId changes and
 * every other field keeps what it held before.
 */
using System.Collections.Generic;
using AlleFen;

/// <summary>
/// An item by its template id: the item template table that holds the id gives its kind and looks.
/// </summary>
public class ItemBase
{
    /// <summary>
    /// Set by SetData even when no table holds the id.
    /// </summary>
    public int tableId;
    public int size;
    public ITEM_TYPE mType = ITEM_TYPE.NORMAL_ITEM;
    public ITEM_TABLE_TYPE mTableType = ITEM_TABLE_TYPE.ALL;
    /// <summary>
    /// The row SetData found, typed as the base row class; GetItemBaseAttr tests its runtime type.
    /// </summary>
    public QH_Data_Base mTableData;
    public int artifact_hero;

    public string Name;
    public string Descripe;
    public string Icon;
    public int Quality;
    public int mItemType;
    public int equipType;
    public int mSortOrder;
    public int maxSize;
    public Int2 BuyPrice;
    public int BuyBackPrice;
    public bool isShowInBag = true;

    public ItemBase()
    {
    }

    /// <summary>
    /// SetData is virtual, so a subclass override runs here, before the subclass constructor body.
    /// </summary>
    public ItemBase(int id)
    {
        SetData(id);
    }

    /// <summary>
    /// Finds the id in the item template tables; an id no table holds leaves the item without a kind.
    /// </summary>
    public virtual void SetData(int id)
    {
        tableId = id;
        // The checks stop at the first match, so an id present in two tables takes the earlier
        // table's row.
        TableManager tm = TableManager.Instance;
        if (tm.TableItemTemplate_Material.Contains(id))
        {
            QH_Data_ItemTemplate_Material d = tm.TableItemTemplate_Material.GetElement(id);
            Set(ITEM_TABLE_TYPE.MATERIAL, d, d._Name, d._Descripe, d._Icon, d._Quality, d._Type, d._SortOrder, d._MaxStackSize, d._BuyPrice, d._SellPrice, d._IsShowInBag, 0);
        }
        else if (tm.TableItemTemplate_Equipment.Contains(id))
        {
            QH_Data_ItemTemplate_Equipment d = tm.TableItemTemplate_Equipment.GetElement(id);
            // Only equipment and antique rows pass their EquipmentType; every other branch passes
            // 0.
            Set(ITEM_TABLE_TYPE.EQUIPMENT, d, d._Name, d._Descripe, d._Icon, d._Quality, d._Type, d._SortOrder, d._MaxStackSize, d._BuyPrice, d._SellPrice, d._IsShowInBag, d.EquipmentType);
        }
        else if (tm.TableItemTemplate_Antique.Contains(id))
        {
            QH_Data_ItemTemplate_Antique d = tm.TableItemTemplate_Antique.GetElement(id);
            Set(ITEM_TABLE_TYPE.ANTIQUE, d, d._Name, d._Descripe, d._Icon, d._Quality, d._Type, d._SortOrder, d._MaxStackSize, d._BuyPrice, d._SellPrice, d._IsShowInBag, d.EquipmentType);
        }
        else if (tm.TableItemTemplate_Reserve.Contains(id))
        {
            QH_Data_ItemTemplate_Reserve d = tm.TableItemTemplate_Reserve.GetElement(id);
            Set(ITEM_TABLE_TYPE.Reserve, d, d._Name, d._Descripe, d._Icon, d._Quality, d._Type, d._SortOrder, d._MaxStackSize, d._BuyPrice, d._SellPrice, d._IsShowInBag, 0);
        }
        else if (tm.TableItemTemplate_AntiqueFragment.Contains(id))
        {
            QH_Data_ItemTemplate_AntiqueFragment d = tm.TableItemTemplate_AntiqueFragment.GetElement(id);
            Set(ITEM_TABLE_TYPE.ANTIQUEFragment, d, d._Name, d._Descripe, d._Icon, d._Quality, d._Type, d._SortOrder, d._MaxStackSize, d._BuyPrice, d._SellPrice, d._IsShowInBag, 0);
        }
        else if (tm.TableItemTemplate_EquipmentFragment.Contains(id))
        {
            QH_Data_ItemTemplate_EquipmentFragment d = tm.TableItemTemplate_EquipmentFragment.GetElement(id);
            Set(ITEM_TABLE_TYPE.EQUIPMENTFragment, d, d._Name, d._Descripe, d._Icon, d._Quality, d._Type, d._SortOrder, d._MaxStackSize, d._BuyPrice, d._SellPrice, d._IsShowInBag, 0);
        }
        else if (tm.TableItemTemplate_Lieutenant.Contains(id))
        {
            QH_Data_ItemTemplate_Lieutenant d = tm.TableItemTemplate_Lieutenant.GetElement(id);
            Set(ITEM_TABLE_TYPE.Lieutenant, d, d._Name, d._Descripe, d._Icon, d._Quality, d._Type, d._SortOrder, d._MaxStackSize, d._BuyPrice, d._SellPrice, d._IsShowInBag, 0);
        }
        else if (tm.TableHeroBase.Contains(id))
        {
            QH_Data_HeroBase d = tm.TableHeroBase.GetElement(id);
            // A hero base row has no item columns, so fixed values stand in: item type 0, a stack
            // of 1, zero buy and sell prices, and showInBag 0 (hidden). InitClassLevel serves as
            // the quality.
            Set(ITEM_TABLE_TYPE.HeroFragment, d, d.NameKey, d.DescriptionKey, d.HeadResource, d.InitClassLevel, 0, d.SortOrder, 1, new Int2(0, 0), 0, 0, 0);
        }
    }

    /// <summary>
    /// Every branch of SetData writes the same set of fields through this one method.
    /// </summary>
    private void Set(ITEM_TABLE_TYPE tableType, QH_Data_Base data, string name, string desc, string icon, int quality, int itemType, int sortOrder, int maxStack, Int2 buyPrice, int sellPrice, int showInBag, int equip)
    {
        mTableType = tableType;
        mTableData = data;
        Name = name;
        Descripe = desc;
        Icon = icon;
        Quality = quality;
        mItemType = itemType;
        mSortOrder = sortOrder;
        maxSize = maxStack;
        BuyPrice = buyPrice;
        BuyBackPrice = sellPrice;
        // The table stores the flag as an int: 1 gives true, 0 gives false.
        isShowInBag = showInBag != 0;
        equipType = equip;
        // Decided by the runtime type, not the table, so a SpecialItem instance always gets
        // SPECIAL_ITEM.
        mType = this is SpecialItem ? ITEM_TYPE.SPECIAL_ITEM : ITEM_TYPE.NORMAL_ITEM;
    }

    /// <summary>
    /// Base attributes (attribute id, value) of an equipment, antique or lieutenant template.
    /// </summary>
    public virtual QHList<Int2> GetItemBaseAttr()
    {
        List<Int2> attrs = null;
        // Only these three row types carry BaseAttrs; any other row leaves attrs null.
        if (mTableData is QH_Data_ItemTemplate_Equipment) attrs = ((QH_Data_ItemTemplate_Equipment)mTableData).BaseAttrs;
        else if (mTableData is QH_Data_ItemTemplate_Antique) attrs = ((QH_Data_ItemTemplate_Antique)mTableData).BaseAttrs;
        else if (mTableData is QH_Data_ItemTemplate_Lieutenant) attrs = ((QH_Data_ItemTemplate_Lieutenant)mTableData).BaseAttrs;
        // Never returns null: an item with no attribute column gives an empty list.
        return attrs == null ? new QHList<Int2>() : new QHList<Int2>(attrs);
    }
}
