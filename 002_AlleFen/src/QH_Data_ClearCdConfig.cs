using System;
using System.Collections.Generic;
using System.IO;

/// <summary>
/// One row of table ClearCdConfig; ReadMemory reads the fields in the order they stand in the file.
/// </summary>
public class QH_Data_ClearCdConfig : QH_Data_Base
{
	private int m_nId;
	private Int2 m_n2Building_CostVIPMoney;

	public void ReadMemory(BinaryReader reader)
	{
		m_nId = reader.ReadInt32();
		m_n2Building_CostVIPMoney = new Int2(reader.ReadInt32(), reader.ReadInt32());
	}

	public int ID { get { return m_nId; } }
	public int Id { get { return m_nId; } }
	public Int2 Building_CostVIPMoney { get { return m_n2Building_CostVIPMoney; } }
}
