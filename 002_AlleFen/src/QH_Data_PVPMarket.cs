/*
 * Holds one PVP market record whose three lists are each stored in the file as an Int32 count
 * followed by that many entries.
 */
using System.IO;
using System.Collections.Generic;

public class QH_Data_PVPMarket : QH_Data_Base
{
	private int m_nId;
	private string m_Name;
	private string m_Descripe;
	private int m_nEnable;
	/// <summary>
	/// The lists are created with the object and ReadMemory only appends to them, so calling
	/// ReadMemory twice on one instance doubles their contents.
	/// </summary>
	private List<Int2> m_arrayDailyRestockTime = new List<Int2>(); 
	private List<int> m_arrayDailyRestockMaxCount = new List<int>(); 
	private List<int> m_arrayRestockConsume = new List<int>(); 
	public QH_Data_PVPMarket() { }
	
	public int ID { get { return m_nId; } }
	public int Id { get { return m_nId; } }
	public string Name { get { return m_Name; } }
	public string Descripe { get { return m_Descripe; } }
	public int Enable { get { return m_nEnable; } }
	public List<Int2> DailyRestockTime { get { return m_arrayDailyRestockTime; } }
	public List<int> DailyRestockMaxCount { get { return m_arrayDailyRestockMaxCount; } }
	public List<int> RestockConsume { get { return m_arrayRestockConsume; } }
	
	public void ReadMemory(System.IO.BinaryReader reader)
	{
		m_nId =  reader.ReadInt32();
		m_Name = RuntimeCommon.ReadString(reader);
		m_Descripe = RuntimeCommon.ReadString(reader);
		m_nEnable =  reader.ReadInt32();
		// arrayCount0 is reused for each list; a count of zero or less leaves that list empty.
		// Example: a count of 2 here consumes 4 more Int32s, 16 bytes, before the next count is
		// read.
		int arrayCount0 = reader.ReadInt32();
		for(int i = 0; i < arrayCount0; ++i)
		{
			m_arrayDailyRestockTime.Add(new Int2(reader.ReadInt32(), reader.ReadInt32()));
		}
		arrayCount0 = reader.ReadInt32();
		for(int i = 0; i < arrayCount0; ++i)
		{
			m_arrayDailyRestockMaxCount.Add(reader.ReadInt32());
		}
		arrayCount0 = reader.ReadInt32();
		for(int i = 0; i < arrayCount0; ++i)
		{
			m_arrayRestockConsume.Add(reader.ReadInt32());
		}
	}
}
