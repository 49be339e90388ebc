/*
 * Loads rank reward rows into a dictionary keyed by ID for lookup. The header gives the record
 * count, the member count and a version string that must equal FILE_MD5_CODE, or both CheckVersion
 * and Initialize throw. Each row is parsed by QH_Data_RankReward.ReadMemory, whose variable-length
 * lists decide where the next row begins.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.IO;

public class QH_Table_RankReward : QH_Table_Base
{
	private const string FILE_MD5_CODE = "C41DBBD85302BA1D30EFA6979B70423F";
private string fileName = string.Empty;
	private AlleFen.QHDictionary<int, QH_Data_RankReward> m_dataArray = new AlleFen.QHDictionary<int, QH_Data_RankReward>();
	public QH_Table_RankReward(string fileName)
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
		// Clearing happens before any reading, so a failed load leaves no rows.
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
		Dictionary<int, QH_Data_RankReward> valueData = new Dictionary<int, QH_Data_RankReward>();
		for (int i = 0; i < memberCount; i++)
		{
			indexCount[i] = reader.ReadInt32();
			// These two reads per member advance the reader past the index block; with memberCount
			// 2 that is 16 bytes.
			indexStart[i] = reader.ReadInt32();
		}
		for (int i = 0; i < nLen; i++)
		{
			QH_Data_RankReward tableElement = new QH_Data_RankReward();
			tableElement.ReadMemory(reader);
			// Duplicate IDs are rejected rather than overwritten.
			if (valueData.ContainsKey(tableElement.ID)) {throw new Exception("文件" + fileName + "有重复项 ID : " + tableElement.ID);}
			valueData.Add(tableElement.ID, tableElement);
		}
		m_dataArray = new AlleFen.QHDictionary<int,QH_Data_RankReward>(valueData);
	}

	public bool Contains(int ID)
	{
		return m_dataArray.ContainsKey(ID);
	}

	public QH_Data_RankReward GetElement(int ID)
	{
		// Two lookups are made: ContainsKey, then the indexer; a missing ID gives null.
		if (m_dataArray.ContainsKey(ID))
			return m_dataArray[ID];
		return null;
	}

	public int Count()
	{
		return m_dataArray.Count;
	}

	public AlleFen.QHDictionary<int , QH_Data_RankReward> Datas()
	{
		return m_dataArray;
	}
}
