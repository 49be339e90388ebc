using System;
using System.Collections.Generic;
using System.IO;

/// <summary>
/// One row of table EquipmentSet; ReadMemory reads the fields in the order they stand in the file.
/// </summary>
public class QH_Data_EquipmentSet : QH_Data_Base
{
	private int m_nId;
	private string m_Name;
	private List<string> m_arrayEquipmentSetAttrs = new List<string>();

	public void ReadMemory(BinaryReader reader)
	{
		m_nId = reader.ReadInt32();
		m_Name = RuntimeCommon.ReadString(reader);
		int nEquipmentSetAttrssize = reader.ReadInt32();
		for (int n = 0; n < nEquipmentSetAttrssize; ++n)
		{
			m_arrayEquipmentSetAttrs.Add(RuntimeCommon.ReadString(reader));
		}
	}

	public int ID { get { return m_nId; } }
	public int Id { get { return m_nId; } }
	public string Name { get { return m_Name; } }
	public List<string> EquipmentSetAttrs { get { return m_arrayEquipmentSetAttrs; } }
}
