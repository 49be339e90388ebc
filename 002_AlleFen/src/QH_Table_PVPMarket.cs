/*
 * Loads the PVP market table and serves QH_Data_PVPMarket records by integer ID. Both public
 * loading methods fetch the whole buffer again and check the header string; Initialize then reads
 * the index pairs and each variable-length market record in sequence. The new table becomes
 * visible only when the final assignment replaces m_dataArray.
 */
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using System.Security.Cryptography;

public class QH_Table_PVPMarket : QH_Table_Base
{
	/// <summary>
	/// Any header string other than this makes both CheckVersion and Initialize throw before any
	/// record is read.
	/// </summary>
	const string FILE_MD5_CODE = "AA0CBAABDC2A9C9C086680CD5519AE34"; 
	private AlleFen.QHDictionary<int, QH_Data_PVPMarket> m_dataArray = new AlleFen.QHDictionary<int, QH_Data_PVPMarket>();
    private string fileName = string.Empty;
    public QH_Table_PVPMarket(string fileName)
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
		// An index count of 2 means 16 bytes of pairs are read before the first record; a negative
		// count throws OverflowException here.
		int[] pSortItem = new int[nTestDataIndexCount];
		int[] pIndex = new int[nTestDataIndexCount];
		Dictionary<int, QH_Data_PVPMarket> pDict = new Dictionary<int, QH_Data_PVPMarket>();
		for (int i = 0; i < nTestDataIndexCount; ++i)
		{
			pSortItem[i] = reader0.ReadInt32();
			pIndex[i] = reader0.ReadInt32();
		}
		
		for (int i = 0; i < nTestRecordCount; ++i)
		{
			// Each QH_Data_PVPMarket is new, so its lists start empty; a duplicate ID throws
			// before m_dataArray is replaced.
			QH_Data_PVPMarket item = new QH_Data_PVPMarket();
			item.ReadMemory(reader0);
			if (pDict.ContainsKey(item.ID))
			{
				throw new Exception("文件" + fileName + "有重复项 ID : " + item.ID);
			}
			pDict.Add(item.ID, item);
		}
		m_dataArray = new AlleFen.QHDictionary<int, QH_Data_PVPMarket>(pDict);
	}
	
	public bool Contains(int ID)
	{
		return m_dataArray.ContainsKey(ID);
	}

	public QH_Data_PVPMarket GetElement(int ID)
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
	/// Returns the field itself; callers can change the table through it and must call Datas again
	/// after Initialize, which installs a new instance.
	/// </summary>
	public AlleFen.QHDictionary<int, QH_Data_PVPMarket> Datas()
	{
		return m_dataArray;
	}
}
