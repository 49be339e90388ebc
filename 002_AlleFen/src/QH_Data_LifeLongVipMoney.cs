using System;
using System.Collections.Generic;
using System.IO;

/// <summary>
/// One row of table LifeLongVipMoney; ReadMemory reads the fields in the order they stand in the file.
/// </summary>
public class QH_Data_LifeLongVipMoney : QH_Data_Base
{
	private int m_nId;
	private int m_nvipMoney;
	private List<Int2> m_arrayPropsRewards = new List<Int2>();

	public void ReadMemory(BinaryReader reader)
	{
		m_nId = reader.ReadInt32();
		m_nvipMoney = reader.ReadInt32();
		int nPropsRewardssize = reader.ReadInt32();
		for (int n = 0; n < nPropsRewardssize; ++n)
		{
			m_arrayPropsRewards.Add(new Int2(reader.ReadInt32(), reader.ReadInt32()));
		}
	}

	public int ID { get { return m_nId; } }
	public int Id { get { return m_nId; } }
	public int vipMoney { get { return m_nvipMoney; } }
	public List<Int2> PropsRewards { get { return m_arrayPropsRewards; } }
}
