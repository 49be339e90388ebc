/*
 * Reads one technology record: an id, three strings, and then three integer lists that each carry
 * their own count. The values are exposed through getters, with ID and Id both returning m_nID.
 */
using System;
using System.Collections.Generic;
using System.IO;

/// <summary>
/// One row of table ConsortiaTechnology; ReadMemory reads the fields in the order they stand in the file.
/// </summary>
public class QH_Data_ConsortiaTechnology : QH_Data_Base
{
	private int m_nID;
	private string m_NameKey;
	private string m_Desc;
	private string m_Icon;
	private List<int> m_arrayTechLevelLimit = new List<int>();
	private List<int> m_arrayNeedBuild = new List<int>();
	private List<int> m_arrayValue = new List<int>();

	public void ReadMemory(BinaryReader reader)
	{
		m_nID = reader.ReadInt32();
		m_NameKey = RuntimeCommon.ReadString(reader);
		m_Desc = RuntimeCommon.ReadString(reader);
		m_Icon = RuntimeCommon.ReadString(reader);
		// A count of 0 leaves the list empty and moves on. A negative count does the same, because
		// the loop condition fails at once.
		int nTechLevelLimitsize = reader.ReadInt32();
		for (int n = 0; n < nTechLevelLimitsize; ++n)
		{
			m_arrayTechLevelLimit.Add(reader.ReadInt32());
		}
		int nNeedBuildsize = reader.ReadInt32();
		for (int n = 0; n < nNeedBuildsize; ++n)
		{
			m_arrayNeedBuild.Add(reader.ReadInt32());
		}
		// Value is read last, and its length comes from its own prefix, independent of
		// TechLevelLimit or NeedBuild above.
		int nValuesize = reader.ReadInt32();
		for (int n = 0; n < nValuesize; ++n)
		{
			m_arrayValue.Add(reader.ReadInt32());
		}
	}

	public int ID { get { return m_nID; } }
	public int Id { get { return m_nID; } }
	public string NameKey { get { return m_NameKey; } }
	public string Desc { get { return m_Desc; } }
	public string Icon { get { return m_Icon; } }
	public List<int> TechLevelLimit { get { return m_arrayTechLevelLimit; } }
	public List<int> NeedBuild { get { return m_arrayNeedBuild; } }
	public List<int> Value { get { return m_arrayValue; } }
}
