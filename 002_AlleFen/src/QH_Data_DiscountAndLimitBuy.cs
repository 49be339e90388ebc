using System;
using System.Collections.Generic;
using System.IO;

/// <summary>
/// One row of table DiscountAndLimitBuy; ReadMemory reads the fields in the order they stand in the file.
/// </summary>
public class QH_Data_DiscountAndLimitBuy : QH_Data_Base
{
	private int m_nId;
	private Int2 m_n2PlayerVipLevelNeed;
	private int m_nDiscount;
	private int m_nOldPrice;

	public void ReadMemory(BinaryReader reader)
	{
		m_nId = reader.ReadInt32();
		m_n2PlayerVipLevelNeed = new Int2(reader.ReadInt32(), reader.ReadInt32());
		m_nDiscount = reader.ReadInt32();
		m_nOldPrice = reader.ReadInt32();
	}

	public int ID { get { return m_nId; } }
	public int Id { get { return m_nId; } }
	public Int2 PlayerVipLevelNeed { get { return m_n2PlayerVipLevelNeed; } }
	public int Discount { get { return m_nDiscount; } }
	public int OldPrice { get { return m_nOldPrice; } }
}
