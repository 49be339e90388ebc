using System;
using System.Collections.Generic;
using System.IO;

/// <summary>
/// One row of table KingdomsWarFodder; ReadMemory reads the fields in the order they stand in the file.
/// </summary>
public class QH_Data_KingdomsWarFodder : QH_Data_Base
{
	private int m_nId;
	private int m_nFodder;
	private int m_nMoney;
	private string m_FodderPic;

	public void ReadMemory(BinaryReader reader)
	{
		m_nId = reader.ReadInt32();
		m_nFodder = reader.ReadInt32();
		m_nMoney = reader.ReadInt32();
		m_FodderPic = RuntimeCommon.ReadString(reader);
	}

	public int ID { get { return m_nId; } }
	public int Id { get { return m_nId; } }
	public int Fodder { get { return m_nFodder; } }
	public int Money { get { return m_nMoney; } }
	public string FodderPic { get { return m_FodderPic; } }
}
