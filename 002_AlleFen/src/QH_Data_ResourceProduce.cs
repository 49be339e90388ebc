/*
 * Holds one resource production row: an ID and two lists of Int2 pairs, ProductionSpeed and
 * Maxstorage, filled by ReadMemory.
 */
using System.IO;
using UnityEngine;
using System.Collections.Generic;

public class QH_Data_ResourceProduce : QH_Data_Base
{
	private int m_nId;
	private List<Int2> m_arrayProductionSpeed = new List<Int2>();
	private List<Int2> m_arrayMaxstorage = new List<Int2>();

	public QH_Data_ResourceProduce() {}
	public int ID{
		get{return m_nId;}
	}

	public int Id{
		get{return m_nId;}
	}

	public List<Int2> ProductionSpeed{
		get{return m_arrayProductionSpeed;}
	}

	public List<Int2> Maxstorage{
		get{return m_arrayMaxstorage;}
	}

	public void ReadMemory(System.IO.BinaryReader reader )
	{
		m_nId = reader.ReadInt32();
		// Each list is an Int32 count followed by that many pairs of Int32s, so a count of 2
		// consumes 16 bytes; ProductionSpeed is read before Maxstorage.
		int nLen = reader.ReadInt32();
		for (int i = 0; i < nLen; i++)
			m_arrayProductionSpeed.Add(new Int2(reader.ReadInt32(),reader.ReadInt32()));
		nLen = reader.ReadInt32();
		for (int i = 0; i < nLen; i++)
			m_arrayMaxstorage.Add(new Int2(reader.ReadInt32(),reader.ReadInt32()));
	}
}
