/*
 * Loads the PVE stage table from the bytes RuntimeCommon.GetZipBuffer returns for fileName and
 * serves its records by integer ID. CheckVersion reads only the header's check string; Initialize
 * reads the header, then the index pairs, then every record into a local dictionary that replaces
 * m_dataArray only after all records succeed. Nothing can be looked up until Initialize runs.
 */
using System;
using System.Collections.Generic;
using System.IO;
using ICSharpCode.SharpZipLib.Zip;
using UnityEngine;
using System.Security.Cryptography;

public class QH_Table_PVEStage : QH_Table_Base
{
	/// <summary>
	/// Both CheckVersion and Initialize compare this to the check string in the file header.
	/// </summary>
	const string FILE_MD5_CODE = "A3FC63D434F069BFEBA3386CBF935573"; 
	private AlleFen.QHDictionary<int, QH_Data_PVEStage> m_dataArray = new AlleFen.QHDictionary<int, QH_Data_PVEStage>();
    private string fileName = string.Empty;
    public QH_Table_PVEStage(string fileName)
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
		Dictionary<int, QH_Data_PVEStage> pDict = new Dictionary<int, QH_Data_PVEStage>();
		// Each index entry is two Int32s, so an index count of 3 moves the reader 24 bytes;
		// records start only after this block. A negative count makes the array allocation above
		// throw OverflowException.
		for (int i = 0; i < nTestDataIndexCount; ++i)
		{
			pSortItem[i] = reader0.ReadInt32();
			pIndex[i] = reader0.ReadInt32();
		}
		
		for (int i = 0; i < nTestRecordCount; ++i)
		{
			QH_Data_PVEStage item = new QH_Data_PVEStage();
			item.ReadMemory(reader0);
			// On a duplicate ID the throw leaves m_dataArray as the instance Clear was called on,
			// not a partial table.
			if (pDict.ContainsKey(item.ID))
			{
				throw new Exception("文件" + fileName + "有重复项 ID : " + item.ID);
			}
			pDict.Add(item.ID, item);
		}
		m_dataArray = new AlleFen.QHDictionary<int, QH_Data_PVEStage>(pDict);
	}
	
	public bool Contains(int ID)
	{
		return m_dataArray.ContainsKey(ID);
	}

	public QH_Data_PVEStage GetElement(int ID)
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

	public AlleFen.QHDictionary<int, QH_Data_PVEStage> Datas()
	{
		return m_dataArray;
	}
}
