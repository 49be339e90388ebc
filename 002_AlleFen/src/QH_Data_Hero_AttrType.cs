using System;
using System.Collections.Generic;
using System.IO;

/// <summary>
/// One row of table Hero_AttrType; ReadMemory reads the fields in the order they stand in the file.
/// </summary>
public class QH_Data_Hero_AttrType : QH_Data_Base
{
	private int m_nId;
	private string m_LanguageKey;

	public void ReadMemory(BinaryReader reader)
	{
		m_nId = reader.ReadInt32();
		m_LanguageKey = RuntimeCommon.ReadString(reader);
	}

	public int ID { get { return m_nId; } }
	public int Id { get { return m_nId; } }
	public string LanguageKey { get { return m_LanguageKey; } }
}
