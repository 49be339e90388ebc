/*
 * Holds one row of localized text: an integer ID, a lookup key and four language strings, all
 * filled by ReadMemory from a reader already placed at the row.
 */
using System;
using System.Collections.Generic;
using System.IO;

/// <summary>
/// One row of table Language; ReadMemory reads the fields in the order they stand in the file.
/// </summary>
public class QH_Data_Language : QH_Data_Base
{
	private int m_nId;
	private string m_Key;
	private string m_ChineseSimplified;
	private string m_ChineseTraditional;
	private string m_Japanese;
	private string m_Korean;

	/// <summary>
	/// Reads one int and then five strings in a fixed order; changing that order shifts every later
	/// read on the same reader.
	/// </summary>
	public void ReadMemory(BinaryReader reader)
	{
		m_nId = reader.ReadInt32();
		m_Key = RuntimeCommon.ReadString(reader);
		m_ChineseSimplified = RuntimeCommon.ReadString(reader);
		m_ChineseTraditional = RuntimeCommon.ReadString(reader);
		m_Japanese = RuntimeCommon.ReadString(reader);
		m_Korean = RuntimeCommon.ReadString(reader);
	}

	/// <summary>
	/// ID and Id both return m_nId.
	/// </summary>
	public int ID { get { return m_nId; } }
	public int Id { get { return m_nId; } }
	public string Key { get { return m_Key; } }
	public string ChineseSimplified { get { return m_ChineseSimplified; } }
	public string ChineseTraditional { get { return m_ChineseTraditional; } }
	public string Japanese { get { return m_Japanese; } }
	public string Korean { get { return m_Korean; } }
}
