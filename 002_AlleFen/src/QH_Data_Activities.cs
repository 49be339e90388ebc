/*
 * Fills one activity record's fields from a BinaryReader and exposes them through read-only
 * getters; ID and Id both return m_nId. The reward list starts empty and ReadMemory only appends
 * to it, so read each instance once.
 */
using System;
using System.Collections.Generic;
using System.IO;

/// <summary>
/// One row of table Activities; ReadMemory reads the fields in the order they stand in the file.
/// </summary>
public class QH_Data_Activities : QH_Data_Base
{
	private int m_nId;
	private int m_nBelongGroupId;
	private string m_ActivityDes;
	private string m_CompleteConditionScript;
	private List<Int2> m_arrayPropsRewards = new List<Int2>();

	public void ReadMemory(BinaryReader reader)
	{
		m_nId = reader.ReadInt32();
		m_nBelongGroupId = reader.ReadInt32();
		m_ActivityDes = RuntimeCommon.ReadString(reader);
		m_CompleteConditionScript = RuntimeCommon.ReadString(reader);
		// The reward count comes first, and each entry then takes two Int32 reads, so a count of 3
		// consumes 4 + 3×8 = 28 bytes.
		int nPropsRewardssize = reader.ReadInt32();
		for (int n = 0; n < nPropsRewardssize; ++n)
		{
			m_arrayPropsRewards.Add(new Int2(reader.ReadInt32(), reader.ReadInt32()));
		}
	}

	public int ID { get { return m_nId; } }
	public int Id { get { return m_nId; } }
	public int BelongGroupId { get { return m_nBelongGroupId; } }
	public string ActivityDes { get { return m_ActivityDes; } }
	public string CompleteConditionScript { get { return m_CompleteConditionScript; } }
	public List<Int2> PropsRewards { get { return m_arrayPropsRewards; } }
}
