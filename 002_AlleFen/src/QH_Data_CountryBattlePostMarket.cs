/*
 * Holds one table row with the same fields, in the same read order, as
 * QH_Data_CountryBattleMarket: a key, name, description, int flag, then restock time pairs, max
 * counts and consume values. ReadMemory fills them from the reader's current position. The list
 * properties hand out the internal lists.
 */
using System.IO;
using System.Collections.Generic;
using AlleFen;
//此文件为自动生成,请不要修改
public class QH_Data_CountryBattlePostMarket : QH_Data_Base
{
	private int m_nId;
	private string m_Name;
	private string m_Descripe;
	private int m_nEnable;
	private List<Int2> m_arrayDailyRestockTime = new List<Int2>();
	private List<int> m_arrayDailyRestockMaxCount = new List<int>();
	private List<int> m_arrayRestockConsume = new List<int>();
	
	public QH_Data_CountryBattlePostMarket()
	{
	}
	
	public int ID
    { 
		get { return m_nId;}
	} 	
	
	public int Id
	{
		get { return m_nId; }
	}
	
	public string Name
	{
		get { return m_Name; }
	}
	
	public string Descripe
	{
		get { return m_Descripe; }
	}
	
	public int Enable 
	{
		get { return m_nEnable; }
	}
	
	public List<Int2> DailyRestockTime
	{
		get { return m_arrayDailyRestockTime; }
	}
	
	public List<int> DailyRestockMaxCount
	{
		get { return m_arrayDailyRestockMaxCount; }
	}
	
	public List<int> RestockConsume
	{
		get { return m_arrayRestockConsume; }
	}
	
	public void ReadMemory(BinaryReader reader)
	{
		m_nId = reader.ReadInt32();
		m_Name = RuntimeCommon.ReadString(reader);
		m_Descripe = RuntimeCommon.ReadString(reader);
		m_nEnable = reader.ReadInt32();
		// Each list is a count followed by its items: two ints per time pair and one int per max
		// count or consume entry. A negative or zero count adds nothing.
		int nDailyRestockTimeCount = reader.ReadInt32();
		for (int i = 0; i < nDailyRestockTimeCount; i++)
		{
			// Argument order is left to right, so the first int read is the first Int2 component.
			m_arrayDailyRestockTime.Add(new Int2(reader.ReadInt32(), reader.ReadInt32()));
		}
		nDailyRestockTimeCount = reader.ReadInt32();
		for (int i = 0; i < nDailyRestockTimeCount; i++)
		{
			m_arrayDailyRestockMaxCount.Add(reader.ReadInt32());
		}
		nDailyRestockTimeCount = reader.ReadInt32();
		for (int i = 0; i < nDailyRestockTimeCount; i++)
		{
			m_arrayRestockConsume.Add(reader.ReadInt32());
		}
		
	}
	
}
