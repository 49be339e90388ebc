using System;
using System.Collections.Generic;
using System.IO;

/// <summary>
/// One row of table FunctionOpenList; ReadMemory reads the fields in the order they stand in the file.
/// </summary>
public class QH_Data_FunctionOpenList : QH_Data_Base
{
	private int m_nId;
	private string m_Name;
	private string m_MainIcon;
	private int m_nLevel;

	public void ReadMemory(BinaryReader reader)
	{
		m_nId = reader.ReadInt32();
		m_Name = RuntimeCommon.ReadString(reader);
		m_MainIcon = RuntimeCommon.ReadString(reader);
		m_nLevel = reader.ReadInt32();
	}

	public int ID { get { return m_nId; } }
	public int Id { get { return m_nId; } }
	public string Name { get { return m_Name; } }
	public string MainIcon { get { return m_MainIcon; } }
	public int Level { get { return m_nLevel; } }
}
