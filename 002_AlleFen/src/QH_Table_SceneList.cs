/*
 * Builds the scene list lookup from a versioned packed buffer, keyed by scene ID. Initialize
 * checks the version string against FILE_MD5_CODE, reads memberCount index pairs, then parses nLen
 * scene records with QH_Data_SceneList.ReadMemory. Because scene records mix strings and
 * count-prefixed lists, an error in one record shifts every record after it.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.IO;

public class QH_Table_SceneList : QH_Table_Base
{
	private const string FILE_MD5_CODE = "7C14CB7324EAECE2E51A04C4D037922F";
private string fileName = string.Empty;
	private AlleFen.QHDictionary<int, QH_Data_SceneList> m_dataArray = new AlleFen.QHDictionary<int, QH_Data_SceneList>();
	public QH_Table_SceneList(string fileName)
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
		// A failed reload leaves the table empty because of this early clear.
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
		Dictionary<int, QH_Data_SceneList> valueData = new Dictionary<int, QH_Data_SceneList>();
		for (int i = 0; i < memberCount; i++)
		{
			indexCount[i] = reader.ReadInt32();
			// Two Int32s per member; memberCount 0 skips the loop and records begin right after
			// the version string.
			indexStart[i] = reader.ReadInt32();
		}
		for (int i = 0; i < nLen; i++)
		{
			QH_Data_SceneList tableElement = new QH_Data_SceneList();
			tableElement.ReadMemory(reader);
			if (valueData.ContainsKey(tableElement.ID)) {throw new Exception("文件" + fileName + "有重复项 ID : " + tableElement.ID);}
			// Keys are unique because of the duplicate check.
			valueData.Add(tableElement.ID, tableElement);
		}
		m_dataArray = new AlleFen.QHDictionary<int,QH_Data_SceneList>(valueData);
	}

	public bool Contains(int ID)
	{
		return m_dataArray.ContainsKey(ID);
	}

	public QH_Data_SceneList GetElement(int ID)
	{
		if (m_dataArray.ContainsKey(ID))
			return m_dataArray[ID];
		// Callers must handle null for unknown scene IDs.
		return null;
	}

	public int Count()
	{
		return m_dataArray.Count;
	}

	public AlleFen.QHDictionary<int , QH_Data_SceneList> Datas()
	{
		return m_dataArray;
	}
}
