using System;
using System.Collections.Generic;
using System.IO;

/// <summary>
/// One row of table ConsortiaMarket; ReadMemory reads the fields in the order they stand in the file.
/// </summary>
public class QH_Data_ConsortiaMarket : QH_Data_Base
{
	private int m_nId;
	private List<int> m_arrayRestockConsume = new List<int>();
	private List<int> m_arrayDailyRestockMaxCount = new List<int>();

	public void ReadMemory(BinaryReader reader)
	{
		m_nId = reader.ReadInt32();
		int nRestockConsumesize = reader.ReadInt32();
		for (int n = 0; n < nRestockConsumesize; ++n)
		{
			m_arrayRestockConsume.Add(reader.ReadInt32());
		}
		int nDailyRestockMaxCountsize = reader.ReadInt32();
		for (int n = 0; n < nDailyRestockMaxCountsize; ++n)
		{
			m_arrayDailyRestockMaxCount.Add(reader.ReadInt32());
		}
	}

	public int ID { get { return m_nId; } }
	public int Id { get { return m_nId; } }
	public List<int> RestockConsume { get { return m_arrayRestockConsume; } }
	public List<int> DailyRestockMaxCount { get { return m_arrayDailyRestockMaxCount; } }
}
