/*
 * Holds one PVP configuration record: an ID followed by three strings, read in that order by
 * ReadMemory.
 */
using System;
using System.IO;

public class QH_Data_PVPConfig : QH_Data_Base
{
	private int m_nId;
	private string m_Config;
	private string m_Type;
	private string m_Desc;
	public QH_Data_PVPConfig() { }
	
	public int ID { get { return m_nId; } }
	public int Id { get { return m_nId; } }
	public string Config { get { return m_Config; } }
	public string Type { get { return m_Type; } }
	public string Desc { get { return m_Desc; } }
	
	/// <summary>
	/// Reads 4 bytes for the ID, then three strings in RuntimeCommon.ReadString's format; the order
	/// must match the file.
	/// </summary>
	public void ReadMemory(System.IO.BinaryReader reader)
	{
		m_nId =  reader.ReadInt32();
		m_Config = RuntimeCommon.ReadString(reader);
		m_Type = RuntimeCommon.ReadString(reader);
		m_Desc = RuntimeCommon.ReadString(reader);
	}
}
