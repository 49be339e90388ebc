/*
 * Loads the PVE stage table in its underscore-named form and serves QH_Data_PVE_Stage records by
 * integer ID. CheckVersion reads just the header's check string; Initialize repeats that check,
 * reads the index pairs, then decodes each record in turn. Each record is added to m_dataArray as
 * soon as it is read.
 */
using System;
using System.IO;
using UnityEngine;
using System.Security.Cryptography;

public class QH_Table_PVE_Stage
{
	const string FILE_MD5_CODE = "C83175F5D57B65EC9A6601663996988F"; 
	private AlleFen.QHDictionary<int, QH_Data_PVE_Stage> m_dataArray = new AlleFen.QHDictionary<int, QH_Data_PVE_Stage>();
    private string fileName = string.Empty;
    public QH_Table_PVE_Stage(string fileName)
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
		// Datas hands out this same instance, so a reference a caller took earlier has Clear
		// called on it and is refilled in place rather than replaced.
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
		
		// A record count of zero or less leaves the table empty. Each record's length is set by
		// QH_Data_PVE_Stage.ReadMemory, so a layout mismatch there misreads every later record.
		for (int i = 0; i < nTestRecordCount; ++i)
		{
			QH_Data_PVE_Stage item = new QH_Data_PVE_Stage();
			item.ReadMemory(reader0);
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
	/// Returns null when the ID is absent.
	/// </summary>
	public QH_Data_PVE_Stage GetElement(int ID)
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

	public AlleFen.QHDictionary<int, QH_Data_PVE_Stage> Datas()
	{
		return m_dataArray;
	}
}
