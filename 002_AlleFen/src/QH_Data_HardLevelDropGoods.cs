/*
 * Loads one HardLevelDropGoods row from a binary stream into private fields, which read-only
 * getters then expose. ReadMemory reads only Int32 values, in the order the fields are declared.
 * With list counts a, b and c, a row takes 24 + 8a + 8b + 12c bytes, so counts of 2, 1 and 1
 * consume 60 bytes.
 */
using System;
using System.Collections.Generic;
using System.IO;

/// <summary>
/// One row of table HardLevelDropGoods; ReadMemory reads the fields in the order they stand in the file.
/// </summary>
public class QH_Data_HardLevelDropGoods : QH_Data_Base
{
	private int m_nId;
	private Int2 m_n2EnemyBossId;
	private List<Int2> m_arrayEnemyIds = new List<Int2>();
	private List<Int2> m_arrayDrop_goods = new List<Int2>();
	private List<Int3> m_arrayRandom_drop_goods = new List<Int3>();

	public void ReadMemory(BinaryReader reader)
	{
		m_nId = reader.ReadInt32();
		// The boss entry is a single pair with no count in front of it, unlike EnemyIds. C#
		// evaluates arguments left to right, so the first Int32 read becomes the first constructor
		// argument.
		m_n2EnemyBossId = new Int2(reader.ReadInt32(), reader.ReadInt32());
		int nEnemyIdssize = reader.ReadInt32();
		for (int n = 0; n < nEnemyIdssize; ++n)
		{
			m_arrayEnemyIds.Add(new Int2(reader.ReadInt32(), reader.ReadInt32()));
		}
		int nDrop_goodssize = reader.ReadInt32();
		for (int n = 0; n < nDrop_goodssize; ++n)
		{
			m_arrayDrop_goods.Add(new Int2(reader.ReadInt32(), reader.ReadInt32()));
		}
		int nRandom_drop_goodssize = reader.ReadInt32();
		for (int n = 0; n < nRandom_drop_goodssize; ++n)
		{
			m_arrayRandom_drop_goods.Add(new Int3(reader.ReadInt32(), reader.ReadInt32(), reader.ReadInt32()));
		}
	}

	public int ID { get { return m_nId; } }
	public int Id { get { return m_nId; } }
	public Int2 EnemyBossId { get { return m_n2EnemyBossId; } }
	public List<Int2> EnemyIds { get { return m_arrayEnemyIds; } }
	public List<Int2> Drop_goods { get { return m_arrayDrop_goods; } }
	public List<Int3> Random_drop_goods { get { return m_arrayRandom_drop_goods; } }
}
