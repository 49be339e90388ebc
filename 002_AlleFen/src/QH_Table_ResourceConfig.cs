/*
 * Reads the resource configuration table from the buffer returned by RuntimeCommon.GetZipBuffer
 * and keys each row by ID. Both CheckVersion and Initialize compare the header's version string
 * with FILE_MD5_CODE and throw if they differ. Initialize then skips the member index pairs and
 * reads nLen fixed-size rows of two Int32s.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.IO;

public class QH_Table_ResourceConfig : QH_Table_Base
{
	private const string FILE_MD5_CODE = "B348BD177B583122A53BD540D79C5788";
private string fileName = string.Empty;
	private AlleFen.QHDictionary<int, QH_Data_ResourceConfig> m_dataArray = new AlleFen.QHDictionary<int, QH_Data_ResourceConfig>();
	public QH_Table_ResourceConfig(string fileName)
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
		// Clear runs before the buffer is read, so any exception below leaves this table empty.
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
		// Arrays sized by memberCount; a negative count throws here.
		int[] indexCount = new int[memberCount];
		int[] indexStart = new int[memberCount];
		Dictionary<int, QH_Data_ResourceConfig> valueData = new Dictionary<int, QH_Data_ResourceConfig>();
		for (int i = 0; i < memberCount; i++)
		{
			indexCount[i] = reader.ReadInt32();
			indexStart[i] = reader.ReadInt32();
		}
		for (int i = 0; i < nLen; i++)
		{
			QH_Data_ResourceConfig tableElement = new QH_Data_ResourceConfig();
			tableElement.ReadMemory(reader);
			// The check throws on a repeated ID, so Add below never sees a duplicate key.
			if (valueData.ContainsKey(tableElement.ID)) {throw new Exception("文件" + fileName + "有重复项 ID : " + tableElement.ID);}
			valueData.Add(tableElement.ID, tableElement);
		}
		// The finished dictionary replaces the field in one assignment.
		m_dataArray = new AlleFen.QHDictionary<int,QH_Data_ResourceConfig>(valueData);
	}

	public bool Contains(int ID)
	{
		return m_dataArray.ContainsKey(ID);
	}

	public QH_Data_ResourceConfig GetElement(int ID)
	{
		// GetElement yields null when Contains would return false.
		if (m_dataArray.ContainsKey(ID))
			return m_dataArray[ID];
		return null;
	}

	public int Count()
	{
		// Count is the number of distinct IDs loaded, 0 before Initialize.
		return m_dataArray.Count;
	}

	public AlleFen.QHDictionary<int , QH_Data_ResourceConfig> Datas()
	{
		return m_dataArray;
	}
}
