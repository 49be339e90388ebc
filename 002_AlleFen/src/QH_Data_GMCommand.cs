using System;
using System.Collections.Generic;
using System.IO;

/// <summary>
/// One row of table GMCommand; ReadMemory reads the fields in the order they stand in the file.
/// </summary>
public class QH_Data_GMCommand : QH_Data_Base
{
	private int m_nId;
	private string m_Name;
	private string m_CommandStr;
	private List<int> m_arrayBaseCommand = new List<int>();

	public void ReadMemory(BinaryReader reader)
	{
		m_nId = reader.ReadInt32();
		m_Name = RuntimeCommon.ReadString(reader);
		m_CommandStr = RuntimeCommon.ReadString(reader);
		int nBaseCommandsize = reader.ReadInt32();
		for (int n = 0; n < nBaseCommandsize; ++n)
		{
			m_arrayBaseCommand.Add(reader.ReadInt32());
		}
	}

	public int ID { get { return m_nId; } }
	public int Id { get { return m_nId; } }
	public string Name { get { return m_Name; } }
	public string CommandStr { get { return m_CommandStr; } }
	public List<int> BaseCommand { get { return m_arrayBaseCommand; } }
}
