/*
 * Holds one resource setting, an ID and ProduceTimeUnit, which ReadMemory reads as two Int32s in
 * that order.
 */
using System.IO;
using UnityEngine;

public class QH_Data_ResourceConfig : QH_Data_Base
{
	private int m_nId;
	private int m_nProduceTimeUnit;

	public QH_Data_ResourceConfig() {}
	public int ID{
		get{return m_nId;}
	}

	public int Id{
		get{return m_nId;}
	}

	public int ProduceTimeUnit{
		get{return m_nProduceTimeUnit;}
	}

	public void ReadMemory(System.IO.BinaryReader reader )
	{
		m_nId = reader.ReadInt32();
		m_nProduceTimeUnit = reader.ReadInt32();
	}
}
