/*
 * Loads the PVP market goods table and serves records by integer ID. CheckVersion reads two header
 * integers only to reach the check string; Initialize checks it as well, reads the index pairs,
 * then reads each record, whose length varies with its two list counts. Records are built in a
 * local dictionary and moved into m_dataArray once all have loaded without error.
 */
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using System.Security.Cryptography;

public class QH_Table_PVPMarketGoods : QH_Table_Base
{
	const string FILE_MD5_CODE = "A3B90A58892D2B1B8C043B3C489AD788"; 
	private AlleFen.QHDictionary<int, QH_Data_PVPMarketGoods> m_dataArray = new AlleFen.QHDictionary<int, QH_Data_PVPMarketGoods>();
    private string fileName = string.Empty;
    public QH_Table_PVPMarketGoods(string fileName)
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
		// nTestDataIndexCount sizes both arrays; a value of 4 reads 8 Int32s, 32 bytes, and a
		// negative value throws OverflowException.
		int[] pSortItem = new int[nTestDataIndexCount];
		int[] pIndex = new int[nTestDataIndexCount];
		Dictionary<int, QH_Data_PVPMarketGoods> pDict = new Dictionary<int, QH_Data_PVPMarketGoods>();
		for (int i = 0; i < nTestDataIndexCount; ++i)
		{
			pSortItem[i] = reader0.ReadInt32();
			pIndex[i] = reader0.ReadInt32();
		}
		
		// The reader must be positioned exactly after the index pairs here, because each record is
		// read directly after the previous one with no offsets.
		for (int i = 0; i < nTestRecordCount; ++i)
		{
			QH_Data_PVPMarketGoods item = new QH_Data_PVPMarketGoods();
			item.ReadMemory(reader0);
			if (pDict.ContainsKey(item.ID))
			{
				throw new Exception("文件" + fileName + "有重复项 ID : " + item.ID);
			}
			pDict.Add(item.ID, item);
		}
		// Reached only when every ID is distinct; otherwise m_dataArray remains the instance Clear
		// was called on.
		m_dataArray = new AlleFen.QHDictionary<int, QH_Data_PVPMarketGoods>(pDict);
	}
	
	public bool Contains(int ID)
	{
		return m_dataArray.ContainsKey(ID);
	}

	public QH_Data_PVPMarketGoods GetElement(int ID)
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
	/// Returns the current dictionary; after another Initialize this reference points to the old
	/// instance.
	/// </summary>
	public AlleFen.QHDictionary<int, QH_Data_PVPMarketGoods> Datas()
	{
		return m_dataArray;
	}
}
