using System;
using System.Collections.Generic;
using System.IO;

/// <summary>
/// One row of table HeroExp; ReadMemory reads the fields in the order they stand in the file.
/// </summary>
public class QH_Data_HeroExp : QH_Data_Base
{
	private int m_nID;
	private int m_nExp;

	public void ReadMemory(BinaryReader reader)
	{
		m_nID = reader.ReadInt32();
		m_nExp = reader.ReadInt32();
	}

	public int ID { get { return m_nID; } }
	public int Id { get { return m_nID; } }
	public int Exp { get { return m_nExp; } }
}
