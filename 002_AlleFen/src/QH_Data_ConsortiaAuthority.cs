using System;
using System.Collections.Generic;
using System.IO;

/// <summary>
/// One row of table ConsortiaAuthority; ReadMemory reads the fields in the order they stand in the file.
/// </summary>
public class QH_Data_ConsortiaAuthority : QH_Data_Base
{
	private int m_nId;
	private int m_nKick;
	private int m_nDissolve;
	private int m_nUpgradeConsortia;
	private int m_nUpgradeTech;

	public void ReadMemory(BinaryReader reader)
	{
		m_nId = reader.ReadInt32();
		m_nKick = reader.ReadInt32();
		m_nDissolve = reader.ReadInt32();
		m_nUpgradeConsortia = reader.ReadInt32();
		m_nUpgradeTech = reader.ReadInt32();
	}

	public int ID { get { return m_nId; } }
	public int Id { get { return m_nId; } }
	public int Kick { get { return m_nKick; } }
	public int Dissolve { get { return m_nDissolve; } }
	public int UpgradeConsortia { get { return m_nUpgradeConsortia; } }
	public int UpgradeTech { get { return m_nUpgradeTech; } }
}
