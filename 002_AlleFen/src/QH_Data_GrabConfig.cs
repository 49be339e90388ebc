using System;
using System.Collections.Generic;
using System.IO;

/// <summary>
/// One row of table GrabConfig; ReadMemory reads the fields in the order they stand in the file.
/// </summary>
public class QH_Data_GrabConfig : QH_Data_Base
{
	private int m_nId;
	private string m_Config;
	private string m_Type;
	private string m_Desc;

	public void ReadMemory(BinaryReader reader)
	{
		m_nId = reader.ReadInt32();
		m_Config = RuntimeCommon.ReadString(reader);
		m_Type = RuntimeCommon.ReadString(reader);
		m_Desc = RuntimeCommon.ReadString(reader);
	}

	public int ID { get { return m_nId; } }
	public int Id { get { return m_nId; } }
	public string Config { get { return m_Config; } }
	public string Type { get { return m_Type; } }
	public string Desc { get { return m_Desc; } }
}
