using System;
using System.Collections.Generic;
using System.IO;

/// <summary>
/// One row of table ConsortiaContribute; ReadMemory reads the fields in the order they stand in the file.
/// </summary>
public class QH_Data_ConsortiaContribute : QH_Data_Base
{
	private int m_nId;
	private Int2 m_n2Need;
	private int m_nAddBuild;
	private int m_nPersondContribution;

	public void ReadMemory(BinaryReader reader)
	{
		m_nId = reader.ReadInt32();
		m_n2Need = new Int2(reader.ReadInt32(), reader.ReadInt32());
		m_nAddBuild = reader.ReadInt32();
		m_nPersondContribution = reader.ReadInt32();
	}

	public int ID { get { return m_nId; } }
	public int Id { get { return m_nId; } }
	public Int2 Need { get { return m_n2Need; } }
	public int AddBuild { get { return m_nAddBuild; } }
	public int PersondContribution { get { return m_nPersondContribution; } }
}
