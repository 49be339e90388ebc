/*
 * Reads one ItemTemplate_EquipmentFragment row with no lists: the shared leading item fields, then
 * EquipmentId, NeedFragmentNum and CastCost. Leaving out its three strings, the row is a fixed 52
 * bytes: nine Int32 values plus two Int2 pairs.
 */
using System;
using System.Collections.Generic;
using System.IO;

/// <summary>
/// One row of table ItemTemplate_EquipmentFragment; ReadMemory reads the fields in the order they stand in the file.
/// </summary>
public class QH_Data_ItemTemplate_EquipmentFragment : QH_Data_Base
{
	private int m_nId;
	private string m_Name;
	private string m_Descripe;
	private string m_Icon;
	private int m_nQuality;
	private int m_nType;
	private int m_nSortOrder;
	private int m_nMaxStackSize;
	private Int2 m_n2BuyPrice;
	private int m_nSellPrice;
	private int m_nIsShowInBag;
	private int m_nEquipmentId;
	private int m_nNeedFragmentNum;
	private Int2 m_n2CastCost;

	public void ReadMemory(BinaryReader reader)
	{
		m_nId = reader.ReadInt32();
		m_Name = RuntimeCommon.ReadString(reader);
		m_Descripe = RuntimeCommon.ReadString(reader);
		m_Icon = RuntimeCommon.ReadString(reader);
		m_nQuality = reader.ReadInt32();
		m_nType = reader.ReadInt32();
		m_nSortOrder = reader.ReadInt32();
		m_nMaxStackSize = reader.ReadInt32();
		m_n2BuyPrice = new Int2(reader.ReadInt32(), reader.ReadInt32());
		m_nSellPrice = reader.ReadInt32();
		m_nIsShowInBag = reader.ReadInt32();
		// The layout matches ItemTemplate_AntiqueFragment, except that EquipmentId stands where
		// AntiqueId is and no Display value follows CastCost.
		m_nEquipmentId = reader.ReadInt32();
		m_nNeedFragmentNum = reader.ReadInt32();
		// CastCost's two Int32 values are the last bytes of the row.
		m_n2CastCost = new Int2(reader.ReadInt32(), reader.ReadInt32());
	}

	/// <summary>
	/// ID and Id return the same field, and the underscored getters cover the shared leading
	/// fields.
	/// </summary>
	public int ID { get { return m_nId; } }
	public int Id { get { return m_nId; } }
	public string _Name { get { return m_Name; } }
	public string _Descripe { get { return m_Descripe; } }
	public string _Icon { get { return m_Icon; } }
	public int _Quality { get { return m_nQuality; } }
	public int _Type { get { return m_nType; } }
	public int _SortOrder { get { return m_nSortOrder; } }
	public int _MaxStackSize { get { return m_nMaxStackSize; } }
	public Int2 _BuyPrice { get { return m_n2BuyPrice; } }
	public int _SellPrice { get { return m_nSellPrice; } }
	public int _IsShowInBag { get { return m_nIsShowInBag; } }
	public int EquipmentId { get { return m_nEquipmentId; } }
	public int NeedFragmentNum { get { return m_nNeedFragmentNum; } }
	public Int2 CastCost { get { return m_n2CastCost; } }
}
