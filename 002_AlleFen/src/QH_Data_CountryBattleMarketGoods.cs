/*
 * Holds one table row read by ReadMemory: a key, a level, a list of three-int fixed drops, a list
 * of four-int drops and a final drop count. Field order in the data must match the order of the
 * reads.
 */
using System.IO;
using System.Collections.Generic;
using AlleFen;
//此文件为自动生成,请不要修改
public class QH_Data_CountryBattleMarketGoods : QH_Data_Base
{
	private int m_nId;
	private int m_nLevel;
	private List<Int3> m_arrayFixedDrop = new List<Int3>();
	private List<Int4> m_arrayDrop = new List<Int4>();
	private int m_nDropCount;

	public QH_Data_CountryBattleMarketGoods()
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
	
	public int Level
	{
		get { return m_nLevel; }
	}
	
	public List<Int3> FixedDrop
	{
		get { return m_arrayFixedDrop; }
	}
	
	public List<Int4> Drop
	{
		get { return m_arrayDrop; }
	}
	
	public int DropCount
	{
		get { return m_nDropCount; }
	}
	
	public void ReadMemory(BinaryReader reader)
	{
		m_nId = reader.ReadInt32();
		m_nLevel = reader.ReadInt32();
		int nFixedDropCount = reader.ReadInt32();
		for (int i = 0; i < nFixedDropCount; i++)
		{
			// Each fixed drop takes three ints and each drop takes four, assigned in argument
			// order. The drop count comes after both lists, so it is read only once all their
			// items have been consumed.
			m_arrayFixedDrop.Add(new Int3(reader.ReadInt32(), reader.ReadInt32(), reader.ReadInt32()));
		}
		nFixedDropCount = reader.ReadInt32();
		for (int i = 0; i < nFixedDropCount; i++)
		{
			m_arrayDrop.Add(new Int4(reader.ReadInt32(), reader.ReadInt32(), reader.ReadInt32(), reader.ReadInt32()));
		}
		m_nDropCount = reader.ReadInt32();
	}
	
}
