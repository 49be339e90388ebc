/*
 * Reads one group record: an Int32 id, then five strings through RuntimeCommon.ReadString, then
 * two Int32 values. Each value is exposed as a read-only getter, and ID and Id return the same id.
 * There are no lists here, so a repeated ReadMemory call just overwrites every field.
 */
using System;
using System.Collections.Generic;
using System.IO;

/// <summary>
/// One row of table ActivityGroups; ReadMemory reads the fields in the order they stand in the file.
/// </summary>
public class QH_Data_ActivityGroups : QH_Data_Base
{
	private int m_nId;
	private string m_ActivityTitle;
	private string m_ActivityDes;
	private string m_ActivityTime;
	private string m_ActivityTabName;
	private string m_ActivityTabIcon;
	private int m_nTabSort;
	private int m_nTempleteType;

	public void ReadMemory(BinaryReader reader)
	{
		m_nId = reader.ReadInt32();
		m_ActivityTitle = RuntimeCommon.ReadString(reader);
		m_ActivityDes = RuntimeCommon.ReadString(reader);
		m_ActivityTime = RuntimeCommon.ReadString(reader);
		m_ActivityTabName = RuntimeCommon.ReadString(reader);
		m_ActivityTabIcon = RuntimeCommon.ReadString(reader);
		// These two integers follow all five strings, so any change to how those strings are read
		// shifts where TabSort and TempleteType are taken from.
		m_nTabSort = reader.ReadInt32();
		m_nTempleteType = reader.ReadInt32();
	}

	public int ID { get { return m_nId; } }
	public int Id { get { return m_nId; } }
	public string ActivityTitle { get { return m_ActivityTitle; } }
	public string ActivityDes { get { return m_ActivityDes; } }
	public string ActivityTime { get { return m_ActivityTime; } }
	public string ActivityTabName { get { return m_ActivityTabName; } }
	public string ActivityTabIcon { get { return m_ActivityTabIcon; } }
	public int TabSort { get { return m_nTabSort; } }
	public int TempleteType { get { return m_nTempleteType; } }
}
