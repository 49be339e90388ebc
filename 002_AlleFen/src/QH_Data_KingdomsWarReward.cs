using System;
using System.Collections.Generic;
using System.IO;

/// <summary>
/// One row of table KingdomsWarReward; ReadMemory reads the fields in the order they stand in the file.
/// </summary>
public class QH_Data_KingdomsWarReward : QH_Data_Base
{
	private int m_nId;
	private int m_nMinRocketNum;
	private List<Int2> m_arrayItemList = new List<Int2>();

	public void ReadMemory(BinaryReader reader)
	{
		m_nId = reader.ReadInt32();
		m_nMinRocketNum = reader.ReadInt32();
		int nItemListsize = reader.ReadInt32();
		for (int n = 0; n < nItemListsize; ++n)
		{
			m_arrayItemList.Add(new Int2(reader.ReadInt32(), reader.ReadInt32()));
		}
	}

	public int ID { get { return m_nId; } }
	public int Id { get { return m_nId; } }
	public int MinRocketNum { get { return m_nMinRocketNum; } }
	public List<Int2> ItemList { get { return m_arrayItemList; } }
}
