/*
 * Reads the initial-configuration table into an ID-keyed dictionary and serves lookups from it.
 * Both CheckVersion and Initialize pull the buffer from RuntimeCommon.GetZipBuffer and compare its
 * header version string with FILE_MD5_CODE, throwing on mismatch. Initialize then walks the
 * per-member index pairs and parses nLen records in sequence.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.IO;

public class QH_Table_PlayerInitConfig : QH_Table_Base
{
	private const string FILE_MD5_CODE = "A3BAC49DCB9E5472C571BA8025EE9126";
private string fileName = string.Empty;
	private AlleFen.QHDictionary<int, QH_Data_PlayerInitConfig> m_dataArray = new AlleFen.QHDictionary<int, QH_Data_PlayerInitConfig>();
	public QH_Table_PlayerInitConfig(string fileName)
	{
		this.fileName = fileName;
	}
	
	public void CheckVersion()
	{
		byte[] buffer = RuntimeCommon.GetZipBuffer(fileName);
		MemoryStream buff = new MemoryStream(buffer);
		BinaryReader reader = new BinaryReader(buff);
		reader.ReadInt32();
		reader.ReadInt32();
		string fileVersionCode = RuntimeCommon.ReadString(reader);
		if (fileVersionCode != FILE_MD5_CODE)
		{
			throw new Exception("文件" + fileName + "版本验证失败");
		}
	}
	
	public void Initialize()
	{
		// The old dictionary is cleared first, so if a later step throws, the table is left empty
		// rather than keeping stale rows.
		m_dataArray.Clear();
		byte[] buffer = RuntimeCommon.GetZipBuffer(fileName);
		MemoryStream buff = new MemoryStream(buffer);
		BinaryReader reader = new BinaryReader(buff);
		int nLen = reader.ReadInt32();
		int memberCount = reader.ReadInt32();
		string fileVersionCode = RuntimeCommon.ReadString(reader);
		if (fileVersionCode != FILE_MD5_CODE)
		{
			throw new Exception("文件" + fileName + "版本验证失败");
		}
		int[] indexCount = new int[memberCount];
		int[] indexStart = new int[memberCount];
		Dictionary<int, QH_Data_PlayerInitConfig> valueData = new Dictionary<int, QH_Data_PlayerInitConfig>();
		for (int i = 0; i < memberCount; i++)
		{
			indexCount[i] = reader.ReadInt32();
			indexStart[i] = reader.ReadInt32();
		}
		for (int i = 0; i < nLen; i++)
		{
			QH_Data_PlayerInitConfig tableElement = new QH_Data_PlayerInitConfig();
			tableElement.ReadMemory(reader);
			// A repeated ID aborts the whole load with an exception naming the file and the ID.
			if (valueData.ContainsKey(tableElement.ID)) {throw new Exception("文件" + fileName + "有重复项 ID : " + tableElement.ID);}
			valueData.Add(tableElement.ID, tableElement);
		}
		// Rows are collected in a local dictionary and wrapped only after every record parsed.
		m_dataArray = new AlleFen.QHDictionary<int,QH_Data_PlayerInitConfig>(valueData);
	}

	public bool Contains(int ID)
	{
		return m_dataArray.ContainsKey(ID);
	}

	public QH_Data_PlayerInitConfig GetElement(int ID)
	{
		// Returns null for an absent ID instead of throwing.
		if (m_dataArray.ContainsKey(ID))
			return m_dataArray[ID];
		return null;
	}

	public int Count()
	{
		return m_dataArray.Count;
	}

	public AlleFen.QHDictionary<int , QH_Data_PlayerInitConfig> Datas()
	{
		return m_dataArray;
	}
}
