using System;
using System.Collections.Generic;
using System.IO;

/// <summary>
/// One row of table FunctionUnlock; ReadMemory reads the fields in the order they stand in the file.
/// </summary>
public class QH_Data_FunctionUnlock : QH_Data_Base
{
	private int m_nId;
	private int m_nLowestPlayerLevel;
	private string m_LimitFunc;
	private string m_FuncIcon;

	public void ReadMemory(BinaryReader reader)
	{
		m_nId = reader.ReadInt32();
		m_nLowestPlayerLevel = reader.ReadInt32();
		m_LimitFunc = RuntimeCommon.ReadString(reader);
		m_FuncIcon = RuntimeCommon.ReadString(reader);
	}

	public int ID { get { return m_nId; } }
	public int Id { get { return m_nId; } }
	public int LowestPlayerLevel { get { return m_nLowestPlayerLevel; } }
	public string LimitFunc { get { return m_LimitFunc; } }
	public string FuncIcon { get { return m_FuncIcon; } }
}
