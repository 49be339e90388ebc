/*
 * Holds one table row read by ReadMemory: a key, two int drop fields, a list of info strings, then
 * rank and two money values. Read order follows the data, not the order in which the properties
 * are declared.
 */
using System.IO;
using System.Collections.Generic;
using AlleFen;
//此文件为自动生成,请不要修改
public class QH_Data_CountryBattlePostMarketGoods : QH_Data_Base
{
	private int m_nId;
	private int m_nFixedDrop;
	private int m_nDropCount;
	private int m_nLimitRank;
	private int m_nVipMoney;
	private int m_nGameMoney;
	private List<string> m_arrayinfo = new List<string>();

	public QH_Data_CountryBattlePostMarketGoods()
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
	
	public int FixedDrop
	{
		get { return m_nFixedDrop; }
	}
	
	public int DropCount
	{
		get { return m_nDropCount; }
	}
	
	public List<string> info
	{
		get { return m_arrayinfo; }
	}
	
	
	public int LimitRank
	{
		get { return m_nLimitRank; }
	}
	
	public int VipMoney
	{
		get { return m_nVipMoney; }
	}
	
	public int GameMoney
	{
		get { return m_nGameMoney; }
	}
	
	public void ReadMemory(BinaryReader reader)
	{
		m_nId = reader.ReadInt32();
		m_nFixedDrop = reader.ReadInt32();
		m_nDropCount = reader.ReadInt32();
		// The info strings come between the drop count and LimitRank, so the last three ints are
		// read only after all ninfoCount strings. A count of zero or less leaves the list empty.
		int ninfoCount = reader.ReadInt32();
		for (int i = 0; i < ninfoCount; i++)
		{
			m_arrayinfo.Add(RuntimeCommon.ReadString(reader));
		}
		m_nLimitRank = reader.ReadInt32();
		m_nVipMoney = reader.ReadInt32();
		m_nGameMoney = reader.ReadInt32();
	}
	
}
