/*
 * Holds one table row read by ReadMemory: a key, a name, a list of two-int items, three int values
 * and a closing description string. The item list returns the internal list, so edits to it change
 * this row.
 */
using System.IO;
using System.Collections.Generic;
using AlleFen;
//此文件为自动生成,请不要修改
public class QH_Data_CountryBattlePost : QH_Data_Base
{
	private int m_nId;
	private string m_PostName;
	private List<Int2> m_arrayItemList = new List<Int2>();
	private int m_nMinKillNum;
	private int m_nMaxKillNum;
	private int m_nPostRank;
	private string m_PostDesc;
	
	public QH_Data_CountryBattlePost()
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
	
	public string PostName
	{
		get { return m_PostName; }
	}
	
	public List<Int2> ItemList
	{
		get { return m_arrayItemList; }
	}
	
	public int MinKillNum
	{
		get { return m_nMinKillNum; }
	}
	
	public int MaxKillNum
	{
		get { return m_nMaxKillNum; }
	}
	
	public int PostRank
	{
		get { return m_nPostRank; }
	}
	
	public string PostDesc
	{
		get { return m_PostDesc; }
	}
	
	public void ReadMemory(BinaryReader reader)
	{
		m_nId = reader.ReadInt32();
		m_PostName = RuntimeCommon.ReadString(reader);
		// The item list sits between the name and the kill numbers. A count of 1 makes the reader
		// take two ints before it reads MinKillNum, and a count of 0 moves straight on to it.
		int nItemListCount = reader.ReadInt32();
		for (int i = 0; i < nItemListCount; i++)
		{
			m_arrayItemList.Add(new Int2(reader.ReadInt32(), reader.ReadInt32()));
		}
		m_nMinKillNum = reader.ReadInt32();
		m_nMaxKillNum = reader.ReadInt32();
		m_nPostRank = reader.ReadInt32();
		m_PostDesc = RuntimeCommon.ReadString(reader);
	}
	
}
