/*
 * Holds one HeroAttrType row read by ReadMemory: three Int32 values and three strings, taken in a
 * fixed interleaved order with no count-prefixed lists. The Int32 part is therefore always 12
 * bytes, whatever the strings hold.
 */
using System;
using System.Collections.Generic;
using System.IO;

/// <summary>
/// One row of table HeroAttrType; ReadMemory reads the fields in the order they stand in the file.
/// </summary>
public class QH_Data_HeroAttrType : QH_Data_Base
{
	private int m_nID;
	private string m_AttrName;
	private string m_LanguageKey;
	private int m_nNumberScale;
	private int m_nSortNum;
	private string m_AttrConversion;

	public void ReadMemory(BinaryReader reader)
	{
		m_nID = reader.ReadInt32();
		m_AttrName = RuntimeCommon.ReadString(reader);
		m_LanguageKey = RuntimeCommon.ReadString(reader);
		// NumberScale and SortNum sit between LanguageKey and AttrConversion, so reordering these
		// reads would shift every later field.
		m_nNumberScale = reader.ReadInt32();
		m_nSortNum = reader.ReadInt32();
		m_AttrConversion = RuntimeCommon.ReadString(reader);
	}

	public int ID { get { return m_nID; } }
	public int Id { get { return m_nID; } }
	public string AttrName { get { return m_AttrName; } }
	public string LanguageKey { get { return m_LanguageKey; } }
	public int NumberScale { get { return m_nNumberScale; } }
	public int SortNum { get { return m_nSortNum; } }
	public string AttrConversion { get { return m_AttrConversion; } }
}
