using System;
using System.Collections.Generic;
using System.IO;

/// <summary>
/// One row of table CountryBattle_City_MonstersIdOfArmy; ReadMemory reads the fields in the order they stand in the file.
/// </summary>
public class QH_Data_CountryBattle_City_MonstersIdOfArmy : QH_Data_Base
{
	private int m_nId;
	private string m_NpcName;

	public void ReadMemory(BinaryReader reader)
	{
		m_nId = reader.ReadInt32();
		m_NpcName = RuntimeCommon.ReadString(reader);
	}

	public int ID { get { return m_nId; } }
	public int Id { get { return m_nId; } }
	public string NpcName { get { return m_NpcName; } }
}
