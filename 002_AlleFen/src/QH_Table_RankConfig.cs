/*
 * Builds the rank configuration lookup from a versioned binary buffer keyed by row ID. Initialize
 * reads the header, checks the version string against FILE_MD5_CODE, steps past the member index
 * pairs and parses each record with QH_Data_RankConfig.ReadMemory. Lookups use only the dictionary
 * built by the last successful Initialize.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.IO;

public class QH_Table_RankConfig : QH_Table_Base
{
	private const string FILE_MD5_CODE = "A3BAC49DCB9E5472C571BA8025EE9126";
private string fileName = string.Empty;
	private AlleFen.QHDictionary<int, QH_Data_RankConfig> m_dataArray = new AlleFen.QHDictionary<int, QH_Data_RankConfig>();
	public QH_Table_RankConfig(string fileName)
	{
		this.fileName = fileName;
	}
	
	public void CheckVersion()
	{
		byte[] buffer = RuntimeCommon.GetZipBuffer(fileName);
		MemoryStream buff = new MemoryStream(buffer);
		BinaryReader reader = new BinaryReader(buff);
		// Only the header is checked here; the two leading Int32 counts are read and discarded.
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
		// A negative memberCount makes these array allocations throw, so a corrupt header fails
		// here.
		int[] indexCount = new int[memberCount];
		int[] indexStart = new int[memberCount];
		Dictionary<int, QH_Data_RankConfig> valueData = new Dictionary<int, QH_Data_RankConfig>();
		for (int i = 0; i < memberCount; i++)
		{
			indexCount[i] = reader.ReadInt32();
			indexStart[i] = reader.ReadInt32();
		}
		// nLen is the record count from the header; 0 yields an empty table with no error.
		for (int i = 0; i < nLen; i++)
		{
			QH_Data_RankConfig tableElement = new QH_Data_RankConfig();
			tableElement.ReadMemory(reader);
			if (valueData.ContainsKey(tableElement.ID)) {throw new Exception("文件" + fileName + "有重复项 ID : " + tableElement.ID);}
			valueData.Add(tableElement.ID, tableElement);
		}
		// Replacing the field means a dictionary obtained from Datas before a reload is the old,
		// now cleared instance.
		m_dataArray = new AlleFen.QHDictionary<int,QH_Data_RankConfig>(valueData);
	}

	public bool Contains(int ID)
	{
		return m_dataArray.ContainsKey(ID);
	}

	public QH_Data_RankConfig GetElement(int ID)
	{
		if (m_dataArray.ContainsKey(ID))
			return m_dataArray[ID];
		return null;
	}

	public int Count()
	{
		return m_dataArray.Count;
	}

	public AlleFen.QHDictionary<int , QH_Data_RankConfig> Datas()
	{
		return m_dataArray;
	}
}
