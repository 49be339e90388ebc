/*
 * Holds one initial-configuration row: an Int32 ID followed by three strings, all filled by
 * ReadMemory in file order.
 */
using System;
using System.IO;
using UnityEngine;

public class QH_Data_PlayerInitConfig : QH_Data_Base
{
	private int m_nId;
	private string m_Config;
	private string m_Type;
	private string m_Desc;

	public QH_Data_PlayerInitConfig() {}
	public int ID{
		get{return m_nId;}
	}

	public int Id{
		get{return m_nId;}
	}

	public string Config{
		get{return m_Config;}
	}

	public string Type{
		get{return m_Type;}
	}

	public string Desc{
		get{return m_Desc;}
	}

	/// <summary>
	/// Reads the ID, then Config, Type and Desc through RuntimeCommon.ReadString; the read order
	/// must match the file, or every later field shifts.
	/// </summary>
	public void ReadMemory(System.IO.BinaryReader reader )
	{
		m_nId = reader.ReadInt32();
		m_Config = RuntimeCommon.ReadString(reader);
		m_Type = RuntimeCommon.ReadString(reader);
		m_Desc = RuntimeCommon.ReadString(reader);
	}
}
