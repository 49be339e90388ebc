using System;
using System.Collections.Generic;
using System.IO;

/// <summary>
/// One row of table ConsortiaMarketGoods; ReadMemory reads the fields in the order they stand in the file.
/// </summary>
public class QH_Data_ConsortiaMarketGoods : QH_Data_Base
{
	private int m_nId;
	private List<Int3> m_arrayFixedDrop = new List<Int3>();

	public void ReadMemory(BinaryReader reader)
	{
		m_nId = reader.ReadInt32();
		int nFixedDropsize = reader.ReadInt32();
		for (int n = 0; n < nFixedDropsize; ++n)
		{
			m_arrayFixedDrop.Add(new Int3(reader.ReadInt32(), reader.ReadInt32(), reader.ReadInt32()));
		}
	}

	public int ID { get { return m_nId; } }
	public int Id { get { return m_nId; } }
	public List<Int3> FixedDrop { get { return m_arrayFixedDrop; } }
}
