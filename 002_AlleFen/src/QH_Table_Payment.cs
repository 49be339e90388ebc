/*
 * Loads the payment table and serves QH_Data_Payment records by integer ID. The header gives a
 * record count, an index-pair count and a check string; CheckVersion validates only the string,
 * and Initialize validates it, reads the index pairs, then reads all records. Records go into a
 * local dictionary, which becomes m_dataArray only once every record has been read.
 */
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using System.Security.Cryptography;

public class QH_Table_Payment : QH_Table_Base
{
	const string FILE_MD5_CODE = "AA27982578645FCBDA5418010A95EE67"; 
	private AlleFen.QHDictionary<int, QH_Data_Payment> m_dataArray = new AlleFen.QHDictionary<int, QH_Data_Payment>();
    private string fileName = string.Empty;
    public QH_Table_Payment(string fileName)
    {
        this.fileName = fileName;
    }

	/// <summary>
	/// Reads the two header counts only to reach the check string; it loads the full buffer on each
	/// call and leaves m_dataArray as it was.
	/// </summary>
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
		// A record count of zero yields an empty table, and a negative one skips the record loop
		// entirely.
		int nTestRecordCount = reader0.ReadInt32();
		int nTestDataIndexCount = reader0.ReadInt32();
		string strMD5 = RuntimeCommon.ReadString(reader0);
		if (strMD5 != FILE_MD5_CODE)
		{
			throw new Exception("文件" + fileName + "版本验证失败");
		}
		int[] pSortItem = new int[nTestDataIndexCount];
		int[] pIndex = new int[nTestDataIndexCount];
		// Duplicate payment IDs throw here before m_dataArray is replaced.
		Dictionary<int, QH_Data_Payment> pDict = new Dictionary<int, QH_Data_Payment>();
		for (int i = 0; i < nTestDataIndexCount; ++i)
		{
			pSortItem[i] = reader0.ReadInt32();
			pIndex[i] = reader0.ReadInt32();
		}
		
		for (int i = 0; i < nTestRecordCount; ++i)
		{
			QH_Data_Payment item = new QH_Data_Payment();
			item.ReadMemory(reader0);
			if (pDict.ContainsKey(item.ID))
			{
				throw new Exception("文件" + fileName + "有重复项 ID : " + item.ID);
			}
			pDict.Add(item.ID, item);
		}
		m_dataArray = new AlleFen.QHDictionary<int, QH_Data_Payment>(pDict);
	}
	
	public bool Contains(int ID)
	{
		return m_dataArray.ContainsKey(ID);
	}

	/// <summary>
	/// Returns null when no payment has this ID.
	/// </summary>
	public QH_Data_Payment GetElement(int ID)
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

	/// <summary>
	/// Returns the field itself; after Initialize, fetch it again to see the new instance.
	/// </summary>
	public AlleFen.QHDictionary<int, QH_Data_Payment> Datas()
	{
		return m_dataArray;
	}
}
