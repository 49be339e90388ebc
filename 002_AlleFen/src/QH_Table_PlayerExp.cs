/*
 * Loads player experience rows from a packed buffer into a dictionary keyed by ID and answers
 * lookups from it. The buffer holds a record count, a member count and a version string, then
 * member-count pairs of Int32s, then the records. CheckVersion and Initialize both throw when the
 * version string differs from FILE_MD5_CODE. Until Initialize succeeds, Contains, GetElement,
 * Count and Datas all see an empty dictionary.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.IO;

public class QH_Table_PlayerExp : QH_Table_Base
{
	private const string FILE_MD5_CODE = "5238EF0201950C1A672A8BE310EAB1FD";
private string fileName = string.Empty;
	private AlleFen.QHDictionary<int, QH_Data_PlayerExp> m_dataArray = new AlleFen.QHDictionary<int, QH_Data_PlayerExp>();
	public QH_Table_PlayerExp(string fileName)
	{
		this.fileName = fileName;
	}
	
	public void CheckVersion()
	{
		byte[] buffer = RuntimeCommon.GetZipBuffer(fileName);
		MemoryStream buff = new MemoryStream(buffer);
		BinaryReader reader = new BinaryReader(buff);
		// CheckVersion skips the two header counts so the reader lands on the version string.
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
		int[] indexCount = new int[memberCount];
		int[] indexStart = new int[memberCount];
		Dictionary<int, QH_Data_PlayerExp> valueData = new Dictionary<int, QH_Data_PlayerExp>();
		// Each member entry is two Int32s, so with memberCount 3 this loop consumes 24 bytes and
		// leaves the reader at the first record.
		for (int i = 0; i < memberCount; i++)
		{
			indexCount[i] = reader.ReadInt32();
			indexStart[i] = reader.ReadInt32();
		}
		for (int i = 0; i < nLen; i++)
		{
			QH_Data_PlayerExp tableElement = new QH_Data_PlayerExp();
			tableElement.ReadMemory(reader);
			if (valueData.ContainsKey(tableElement.ID)) {throw new Exception("文件" + fileName + "有重复项 ID : " + tableElement.ID);}
			valueData.Add(tableElement.ID, tableElement);
		}
		m_dataArray = new AlleFen.QHDictionary<int,QH_Data_PlayerExp>(valueData);
	}

	public bool Contains(int ID)
	{
		return m_dataArray.ContainsKey(ID);
	}

	public QH_Data_PlayerExp GetElement(int ID)
	{
		if (m_dataArray.ContainsKey(ID))
			return m_dataArray[ID];
		return null;
	}

	public int Count()
	{
		return m_dataArray.Count;
	}

	public AlleFen.QHDictionary<int , QH_Data_PlayerExp> Datas()
	{
		return m_dataArray;
	}
}
