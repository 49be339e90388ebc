using System;
using System.Collections.Generic;
using System.IO;

/// <summary>
/// One row of table LimitGodHeroTotalsAwards; ReadMemory reads the fields in the order they stand in the file.
/// </summary>
public class QH_Data_LimitGodHeroTotalsAwards : QH_Data_Base
{
	private int m_nId;
	private int m_nNeedTotals;
	private List<Int2> m_arrayAwards = new List<Int2>();

	public void ReadMemory(BinaryReader reader)
	{
		m_nId = reader.ReadInt32();
		m_nNeedTotals = reader.ReadInt32();
		int nAwardssize = reader.ReadInt32();
		for (int n = 0; n < nAwardssize; ++n)
		{
			m_arrayAwards.Add(new Int2(reader.ReadInt32(), reader.ReadInt32()));
		}
	}

	public int ID { get { return m_nId; } }
	public int Id { get { return m_nId; } }
	public int NeedTotals { get { return m_nNeedTotals; } }
	public List<Int2> Awards { get { return m_arrayAwards; } }
}
