/*
 * Reads one boss record: an id, an open level, three count-prefixed lists of pairs and strings,
 * and a final scene id. Here the id field is m_nID, and both ID and Id return it.
 */
using System;
using System.Collections.Generic;
using System.IO;

/// <summary>
/// One row of table ConsortiaBoss; ReadMemory reads the fields in the order they stand in the file.
/// </summary>
public class QH_Data_ConsortiaBoss : QH_Data_Base
{
	private int m_nID;
	private int m_nOpenLevel;
	private List<Int2> m_arrayExpend = new List<Int2>();
	private List<string> m_arrayBossHead = new List<string>();
	private List<Int2> m_arrayBattlePosition = new List<Int2>();
	private int m_nBattleSceneId;

	public void ReadMemory(BinaryReader reader)
	{
		m_nID = reader.ReadInt32();
		m_nOpenLevel = reader.ReadInt32();
		int nExpendsize = reader.ReadInt32();
		for (int n = 0; n < nExpendsize; ++n)
		{
			m_arrayExpend.Add(new Int2(reader.ReadInt32(), reader.ReadInt32()));
		}
		int nBossHeadsize = reader.ReadInt32();
		for (int n = 0; n < nBossHeadsize; ++n)
		{
			m_arrayBossHead.Add(RuntimeCommon.ReadString(reader));
		}
		int nBattlePositionsize = reader.ReadInt32();
		// Each position is two Int32 values, so with a count of 3 the loop reads six integers, 24
		// bytes, before m_nBattleSceneId.
		for (int n = 0; n < nBattlePositionsize; ++n)
		{
			m_arrayBattlePosition.Add(new Int2(reader.ReadInt32(), reader.ReadInt32()));
		}
		// The scene id sits after all the variable-length lists, so its offset depends on every
		// count read above.
		m_nBattleSceneId = reader.ReadInt32();
	}

	public int ID { get { return m_nID; } }
	public int Id { get { return m_nID; } }
	public int OpenLevel { get { return m_nOpenLevel; } }
	public List<Int2> Expend { get { return m_arrayExpend; } }
	public List<string> BossHead { get { return m_arrayBossHead; } }
	public List<Int2> BattlePosition { get { return m_arrayBattlePosition; } }
	public int BattleSceneId { get { return m_nBattleSceneId; } }
}
