/*
 * Reads one guide record from a BinaryReader into scalar fields and exposes them through getters,
 * with ID and Id both returning m_nId. Each ReadMemory call overwrites every field.
 */
using System;
using System.Collections.Generic;
using System.IO;

/// <summary>
/// One row of table BattleGuide; ReadMemory reads the fields in the order they stand in the file.
/// </summary>
public class QH_Data_BattleGuide : QH_Data_Base
{
	private int m_nId;
	private string m_ConditionParam;
	private int m_nTimes;
	private bool m_bIsConstraint;
	private string m_GuideContentKey;
	private int m_nStoryID;

	public void ReadMemory(BinaryReader reader)
	{
		m_nId = reader.ReadInt32();
		m_ConditionParam = RuntimeCommon.ReadString(reader);
		m_nTimes = reader.ReadInt32();
		// ReadBoolean consumes one byte and yields true for any nonzero value, so this field
		// advances the stream by one byte, not four.
		m_bIsConstraint = reader.ReadBoolean();
		m_GuideContentKey = RuntimeCommon.ReadString(reader);
		m_nStoryID = reader.ReadInt32();
	}

	public int ID { get { return m_nId; } }
	public int Id { get { return m_nId; } }
	public string ConditionParam { get { return m_ConditionParam; } }
	public int Times { get { return m_nTimes; } }
	public bool IsConstraint { get { return m_bIsConstraint; } }
	public string GuideContentKey { get { return m_GuideContentKey; } }
	public int StoryID { get { return m_nStoryID; } }
}
