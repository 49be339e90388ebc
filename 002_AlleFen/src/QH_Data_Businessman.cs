/*
 * Reads one merchant record: an id, a name, two integer settings, and then three count-prefixed
 * lists, all exposed through getters where ID and Id share m_nId. The list getters return the
 * stored lists themselves, and a second ReadMemory call would append onto them.
 */
using System;
using System.Collections.Generic;
using System.IO;

/// <summary>
/// One row of table Businessman; ReadMemory reads the fields in the order they stand in the file.
/// </summary>
public class QH_Data_Businessman : QH_Data_Base
{
	private int m_nId;
	private string m_Name;
	private int m_nVipLevel;
	private int m_nMallFlag;
	private List<Int2> m_arrayDailyRestockTime = new List<Int2>();
	private List<int> m_arrayDailyRestockMaxCount = new List<int>();
	private List<int> m_arrayRestockConsume = new List<int>();

	public void ReadMemory(BinaryReader reader)
	{
		m_nId = reader.ReadInt32();
		m_Name = RuntimeCommon.ReadString(reader);
		m_nVipLevel = reader.ReadInt32();
		m_nMallFlag = reader.ReadInt32();
		// Restock times are Int2 pairs of eight bytes each after the count. The two integer lists
		// that follow take four bytes per element.
		int nDailyRestockTimesize = reader.ReadInt32();
		for (int n = 0; n < nDailyRestockTimesize; ++n)
		{
			m_arrayDailyRestockTime.Add(new Int2(reader.ReadInt32(), reader.ReadInt32()));
		}
		// DailyRestockMaxCount and RestockConsume carry their own counts, so their lengths need
		// not match the number of restock times.
		int nDailyRestockMaxCountsize = reader.ReadInt32();
		for (int n = 0; n < nDailyRestockMaxCountsize; ++n)
		{
			m_arrayDailyRestockMaxCount.Add(reader.ReadInt32());
		}
		int nRestockConsumesize = reader.ReadInt32();
		for (int n = 0; n < nRestockConsumesize; ++n)
		{
			m_arrayRestockConsume.Add(reader.ReadInt32());
		}
	}

	public int ID { get { return m_nId; } }
	public int Id { get { return m_nId; } }
	public string Name { get { return m_Name; } }
	public int VipLevel { get { return m_nVipLevel; } }
	public int MallFlag { get { return m_nMallFlag; } }
	public List<Int2> DailyRestockTime { get { return m_arrayDailyRestockTime; } }
	public List<int> DailyRestockMaxCount { get { return m_arrayDailyRestockMaxCount; } }
	public List<int> RestockConsume { get { return m_arrayRestockConsume; } }
}
