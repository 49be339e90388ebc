/*
 * Holds one PVP market goods record: ID, level, a counted list of integer triples, a counted list
 * of integer quadruples, then a drop count.
 */
using System.IO;
using System.Collections.Generic;

public class QH_Data_PVPMarketGoods : QH_Data_Base
{
	private int m_nId;
	private int m_nLevel;
	private List<Int3> m_arrayFixedDrop = new List<Int3>(); 
	private List<Int4> m_arrayDrop = new List<Int4>(); 
	private int m_nDropCount;
	public QH_Data_PVPMarketGoods() { }
	
	public int ID { get { return m_nId; } }
	public int Id { get { return m_nId; } }
	public int Level { get { return m_nLevel; } }
	public List<Int3> FixedDrop { get { return m_arrayFixedDrop; } }
	public List<Int4> Drop { get { return m_arrayDrop; } }
	public int DropCount { get { return m_nDropCount; } }
	
	public void ReadMemory(System.IO.BinaryReader reader)
	{
		m_nId =  reader.ReadInt32();
		m_nLevel =  reader.ReadInt32();
		// Each triple takes 12 bytes and each quadruple 16, so counts of 2 and 3 consume 4+24 and
		// 4+48 bytes before DropCount is read from the record's last four bytes.
		int arrayCount0 = reader.ReadInt32();
		for(int i = 0; i < arrayCount0; ++i)
		{
			m_arrayFixedDrop.Add(new Int3(reader.ReadInt32(), reader.ReadInt32(), reader.ReadInt32()));
		}
		arrayCount0 = reader.ReadInt32();
		for(int i = 0; i < arrayCount0; ++i)
		{
			m_arrayDrop.Add(new Int4(reader.ReadInt32(), reader.ReadInt32(), reader.ReadInt32(), reader.ReadInt32()));
		}
		m_nDropCount = reader.ReadInt32();
	}
}
