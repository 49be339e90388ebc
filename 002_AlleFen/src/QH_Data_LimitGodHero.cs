/*
 * Holds one row of table LimitGodHero: an ID, two integer pairs and two count-prefixed lists, all
 * filled by ReadMemory from a reader placed at the row.
 */
using System;
using System.Collections.Generic;
using System.IO;

/// <summary>
/// One row of table LimitGodHero; ReadMemory reads the fields in the order they stand in the file.
/// </summary>
public class QH_Data_LimitGodHero : QH_Data_Base
{
	private int m_nId;
	private Int2 m_n2Price;
	private Int2 m_n2TenLotteryPrice;
	private List<Int3> m_arrayRankAwards = new List<Int3>();
	private List<string> m_arrayModelResource = new List<string>();

	public void ReadMemory(BinaryReader reader)
	{
		m_nId = reader.ReadInt32();
		// Each Int2 takes two consecutive ints. C# evaluates arguments left to right, so the first
		// int read becomes the first component.
		m_n2Price = new Int2(reader.ReadInt32(), reader.ReadInt32());
		m_n2TenLotteryPrice = new Int2(reader.ReadInt32(), reader.ReadInt32());
		// Each list is preceded by its element count, and a count of zero leaves it empty. Entries
		// are appended, so a second ReadMemory call on the same instance adds to the entries
		// already there.
		int nRankAwardssize = reader.ReadInt32();
		for (int n = 0; n < nRankAwardssize; ++n)
		{
			m_arrayRankAwards.Add(new Int3(reader.ReadInt32(), reader.ReadInt32(), reader.ReadInt32()));
		}
		int nModelResourcesize = reader.ReadInt32();
		for (int n = 0; n < nModelResourcesize; ++n)
		{
			m_arrayModelResource.Add(RuntimeCommon.ReadString(reader));
		}
	}

	public int ID { get { return m_nId; } }
	public int Id { get { return m_nId; } }
	public Int2 Price { get { return m_n2Price; } }
	public Int2 TenLotteryPrice { get { return m_n2TenLotteryPrice; } }
	public List<Int3> RankAwards { get { return m_arrayRankAwards; } }
	public List<string> ModelResource { get { return m_arrayModelResource; } }
}
