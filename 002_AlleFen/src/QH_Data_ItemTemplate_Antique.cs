/*
 * Loads one ItemTemplate_Antique row. ReadMemory first reads the leading item fields that the
 * other ItemTemplate rows here also start with: Id, Name, Descripe, Icon, Quality, Type,
 * SortOrder, MaxStackSize, BuyPrice, SellPrice and IsShowInBag. It then reads the antique-specific
 * values, including three lists of Int2 or Int3 entries and two lists of strings, each preceded by
 * an Int32 count. Getters with a leading underscore return the shared fields, and the rest return
 * the antique-specific ones, with lists returned by reference.
 */
using System;
using System.Collections.Generic;
using System.IO;

/// <summary>
/// One row of table ItemTemplate_Antique; ReadMemory reads the fields in the order they stand in the file.
/// </summary>
public class QH_Data_ItemTemplate_Antique : QH_Data_Base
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
	private int m_nEquipmentType;
	private List<Int2> m_arrayBaseAttrs = new List<Int2>();
	private List<Int2> m_arrayUpgradeAttrIncrementsPerLevel = new List<Int2>();
	private List<Int3> m_arrayAdditionAttrs = new List<Int3>();
	private int m_nBaseExp;
	private string m_UpgradeExp;
	private List<string> m_arrayRisesAstralConsume = new List<string>();
	private List<string> m_arrayRisesAstralAdditionalAttrs = new List<string>();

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
		// BuyPrice is two Int32 values with no count, read left to right into an Int2. SellPrice
		// is a single Int32 after it.
		m_n2BuyPrice = new Int2(reader.ReadInt32(), reader.ReadInt32());
		m_nSellPrice = reader.ReadInt32();
		m_nIsShowInBag = reader.ReadInt32();
		m_nEquipmentType = reader.ReadInt32();
		// Int2 lists take 8 bytes per entry and the Int3 list takes 12. So a BaseAttrs count of 2
		// reads 4 + 16 bytes, and an AdditionAttrs count of 1 reads 4 + 12 bytes.
		int nBaseAttrssize = reader.ReadInt32();
		for (int n = 0; n < nBaseAttrssize; ++n)
		{
			m_arrayBaseAttrs.Add(new Int2(reader.ReadInt32(), reader.ReadInt32()));
		}
		int nUpgradeAttrIncrementsPerLevelsize = reader.ReadInt32();
		for (int n = 0; n < nUpgradeAttrIncrementsPerLevelsize; ++n)
		{
			m_arrayUpgradeAttrIncrementsPerLevel.Add(new Int2(reader.ReadInt32(), reader.ReadInt32()));
		}
		int nAdditionAttrssize = reader.ReadInt32();
		for (int n = 0; n < nAdditionAttrssize; ++n)
		{
			m_arrayAdditionAttrs.Add(new Int3(reader.ReadInt32(), reader.ReadInt32(), reader.ReadInt32()));
		}
		m_nBaseExp = reader.ReadInt32();
		// UpgradeExp is stored as a string, unlike BaseExp, which is read just before it as an
		// Int32.
		m_UpgradeExp = RuntimeCommon.ReadString(reader);
		// Both astral lists hold strings. A count of 0 reads no entries, and the next Int32 read
		// is the following count.
		int nRisesAstralConsumesize = reader.ReadInt32();
		for (int n = 0; n < nRisesAstralConsumesize; ++n)
		{
			m_arrayRisesAstralConsume.Add(RuntimeCommon.ReadString(reader));
		}
		int nRisesAstralAdditionalAttrssize = reader.ReadInt32();
		for (int n = 0; n < nRisesAstralAdditionalAttrssize; ++n)
		{
			m_arrayRisesAstralAdditionalAttrs.Add(RuntimeCommon.ReadString(reader));
		}
	}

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
	public int EquipmentType { get { return m_nEquipmentType; } }
	public List<Int2> BaseAttrs { get { return m_arrayBaseAttrs; } }
	public List<Int2> UpgradeAttrIncrementsPerLevel { get { return m_arrayUpgradeAttrIncrementsPerLevel; } }
	public List<Int3> AdditionAttrs { get { return m_arrayAdditionAttrs; } }
	public int BaseExp { get { return m_nBaseExp; } }
	public string UpgradeExp { get { return m_UpgradeExp; } }
	public List<string> RisesAstralConsume { get { return m_arrayRisesAstralConsume; } }
	public List<string> RisesAstralAdditionalAttrs { get { return m_arrayRisesAstralAdditionalAttrs; } }
}
