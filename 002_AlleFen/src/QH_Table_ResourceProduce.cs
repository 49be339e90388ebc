/*
 * Loads resource production rows into an ID-keyed dictionary and exposes lookups on it. The buffer
 * header holds the record count, the member count and a version string compared against
 * FILE_MD5_CODE; a mismatch throws in both CheckVersion and Initialize. After the member index
 * pairs, rows are parsed one after another, and each row's list counts decide where the next
 * begins.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.IO;

public class QH_Table_ResourceProduce : QH_Table_Base
{
	private const string FILE_MD5_CODE = "A45A607223F6C7C849610E1B8E0C8C8C";
private string fileName = string.Empty;
	private AlleFen.QHDictionary<int, QH_Data_ResourceProduce> m_dataArray = new AlleFen.QHDictionary<int, QH_Data_ResourceProduce>();
	public QH_Table_ResourceProduce(string fileName)
	{
		this.fileName = fileName;
	}
	
	public void CheckVersion()
	{
		byte[] buffer = RuntimeCommon.GetZipBuffer(fileName);
		MemoryStream buff = new MemoryStream(buffer);
		BinaryReader reader = new BinaryReader(buff);
		reader.ReadInt32();
		// The second skipped Int32 is the member count; the version string follows directly.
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
		int[] indexCount = new int[memberCount];
		int[] indexStart = new int[memberCount];
		Dictionary<int, QH_Data_ResourceProduce> valueData = new Dictionary<int, QH_Data_ResourceProduce>();
		for (int i = 0; i < memberCount; i++)
		{
			indexCount[i] = reader.ReadInt32();
			// The pairs are read only to move the reader forward to the records.
			indexStart[i] = reader.ReadInt32();
		}
		for (int i = 0; i < nLen; i++)
		{
			QH_Data_ResourceProduce tableElement = new QH_Data_ResourceProduce();
			tableElement.ReadMemory(reader);
			// A repeated ID stops the load with an exception.
			if (valueData.ContainsKey(tableElement.ID)) {throw new Exception("文件" + fileName + "有重复项 ID : " + tableElement.ID);}
			valueData.Add(tableElement.ID, tableElement);
		}
		m_dataArray = new AlleFen.QHDictionary<int,QH_Data_ResourceProduce>(valueData);
	}

	public bool Contains(int ID)
	{
		return m_dataArray.ContainsKey(ID);
	}

	public QH_Data_ResourceProduce GetElement(int ID)
	{
		if (m_dataArray.ContainsKey(ID))
			return m_dataArray[ID];
		return null;
	}

	public int Count()
	{
		return m_dataArray.Count;
	}

	public AlleFen.QHDictionary<int , QH_Data_ResourceProduce> Datas()
	{
		// Datas hands out the dictionary held in the field, not a copy.
		return m_dataArray;
	}
}
