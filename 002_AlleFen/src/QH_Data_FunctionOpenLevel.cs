using System;
using System.Collections.Generic;
using System.IO;

/// <summary>
/// One row of table FunctionOpenLevel; ReadMemory reads the fields in the order they stand in the file.
/// </summary>
public class QH_Data_FunctionOpenLevel : QH_Data_Base
{
	private int m_nId;
	private string m_Key;
	private int m_nLevel;

	public void ReadMemory(BinaryReader reader)
	{
		m_nId = reader.ReadInt32();
		m_Key = RuntimeCommon.ReadString(reader);
		m_nLevel = reader.ReadInt32();
	}

	public int ID { get { return m_nId; } }
	public int Id { get { return m_nId; } }
	public string Key { get { return m_Key; } }
	public int Level { get { return m_nLevel; } }
}
