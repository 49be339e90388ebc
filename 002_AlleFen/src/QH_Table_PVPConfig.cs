/*
 * Loads the PVP configuration table from the bytes RuntimeCommon.GetZipBuffer returns for fileName
 * and serves records by integer ID. The header is a record count, an index-pair count and a check
 * string that must equal FILE_MD5_CODE; CheckVersion tests only the header, while Initialize tests
 * it and then reads the index pairs and all records. Records are gathered in a local dictionary
 * and installed as a new m_dataArray at the end.
 */
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using System.Security.Cryptography;

public class QH_Table_PVPConfig : QH_Table_Base
{
	const string FILE_MD5_CODE = "A3BAC49DCB9E5472C571BA8025EE9126"; 
	private AlleFen.QHDictionary<int, QH_Data_PVPConfig> m_dataArray = new AlleFen.QHDictionary<int, QH_Data_PVPConfig>();
    private string fileName = string.Empty;
    public QH_Table_PVPConfig(string fileName)
    {
        this.fileName = fileName;
    }

	public void CheckVersion() 
	{
		byte[] buffer0 = RuntimeCommon.GetZipBuffer(fileName);		
		MemoryStream stream0 = new MemoryStream(buffer0);
		BinaryReader reader0 = new BinaryReader(stream0);
		
		reader0.ReadInt32();
		reader0.ReadInt32();
		string strMD5 = RuntimeCommon.ReadString(reader0);
		
		if (strMD5 != FILE_MD5_CODE)
		{
			throw new Exception("文件" + fileName + "版本验证失败");
		}
	}
	
	public void Initialize()
	{
		m_dataArray.Clear();
		byte[] buffer0 = RuntimeCommon.GetZipBuffer(fileName);		
		MemoryStream stream0 = new MemoryStream(buffer0);
		BinaryReader reader0 = new BinaryReader(stream0);
		int nTestRecordCount = reader0.ReadInt32();
		int nTestDataIndexCount = reader0.ReadInt32();
		string strMD5 = RuntimeCommon.ReadString(reader0);
		if (strMD5 != FILE_MD5_CODE)
		{
			throw new Exception("文件" + fileName + "版本验证失败");
		}
		int[] pSortItem = new int[nTestDataIndexCount];
		int[] pIndex = new int[nTestDataIndexCount];
		// pDict collects records so m_dataArray is swapped to a new QHDictionary only after every
		// record has loaded; a reference obtained earlier from Datas stays on the old instance
		// that Clear was called on.
		Dictionary<int, QH_Data_PVPConfig> pDict = new Dictionary<int, QH_Data_PVPConfig>();
		for (int i = 0; i < nTestDataIndexCount; ++i)
		{
			pSortItem[i] = reader0.ReadInt32();
			pIndex[i] = reader0.ReadInt32();
		}
		
		for (int i = 0; i < nTestRecordCount; ++i)
		{
			QH_Data_PVPConfig item = new QH_Data_PVPConfig();
			item.ReadMemory(reader0);
			if (pDict.ContainsKey(item.ID))
			{
				throw new Exception("文件" + fileName + "有重复项 ID : " + item.ID);
			}
			pDict.Add(item.ID, item);
		}
		m_dataArray = new AlleFen.QHDictionary<int, QH_Data_PVPConfig>(pDict);
	}
	
	public bool Contains(int ID)
	{
		return m_dataArray.ContainsKey(ID);
	}

	/// <summary>
	/// Looks the key up twice, once to test and once to read; returns null when it is absent.
	/// </summary>
	public QH_Data_PVPConfig GetElement(int ID)
	{
		if (m_dataArray.ContainsKey(ID))
		{
			return m_dataArray[ID];
		}
		return null;
	}
	
	public int Count()
	{
		return m_dataArray.Count;
	}	

	public AlleFen.QHDictionary<int, QH_Data_PVPConfig> Datas()
	{
		return m_dataArray;
	}
}
