/*
 * Loads the PVE chapter table and serves chapter records by integer ID. The file header holds a
 * record count, an index-pair count and a check string; CheckVersion validates only that string,
 * and Initialize validates it too before reading the index pairs and each record. Records go
 * straight into m_dataArray, so a duplicate ID throws with the earlier records still stored.
 */
using System;
using System.IO;
using UnityEngine;
using System.Security.Cryptography;

public class QH_Table_PVE_Chapter
{
	const string FILE_MD5_CODE = "80E21AF3C3A7066DB67B92FA8782C3A6"; 
	private AlleFen.QHDictionary<int, QH_Data_PVE_Chapter> m_dataArray = new AlleFen.QHDictionary<int, QH_Data_PVE_Chapter>();
    private string fileName = string.Empty;
    public QH_Table_PVE_Chapter(string fileName)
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
		for (int i = 0; i < nTestDataIndexCount; ++i)
		{
			pSortItem[i] = reader0.ReadInt32();
			pIndex[i] = reader0.ReadInt32();
		}
		
		for (int i = 0; i < nTestRecordCount; ++i)
		{
			QH_Data_PVE_Chapter item = new QH_Data_PVE_Chapter();
			item.ReadMemory(reader0);
			// Contains checks m_dataArray, which at this point holds only records from this load;
			// two records with ID 5 make the second one throw.
			if (Contains(item.ID))
			{
				throw new Exception("文件" + fileName + "有重复项 ID : " + item.ID);
			}
			m_dataArray.Add(item.ID, item);
		}
	}
	
	public bool Contains(int ID)
	{
		return m_dataArray.ContainsKey(ID);
	}

	/// <summary>
	/// Returns null for an unknown ID, so callers must check the result.
	/// </summary>
	public QH_Data_PVE_Chapter GetElement(int ID)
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

	public AlleFen.QHDictionary<int, QH_Data_PVE_Chapter> Datas()
	{
		return m_dataArray;
	}
}
