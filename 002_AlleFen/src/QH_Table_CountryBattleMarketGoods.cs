/*
 * Loads QH_Data_CountryBattleMarketGoods rows from the buffer for fileName into a dictionary keyed
 * by ID. CheckVersion checks only the header string against FILE_MD5_CODE. Initialize does the
 * same check, reads past the index pairs, builds the rows in a temporary dictionary, and assigns
 * it to m_dataArray once every row is in.
 */
using System;
using System.IO;
using System.Collections.Generic;
using AlleFen;
//此文件为自动生成,请不要修改
public class QH_Table_CountryBattleMarketGoods : QH_Table_Base
{
	private const string FILE_MD5_CODE = "A3B90A58892D2B1B8C043B3C489AD788";
	private string fileName = string.Empty;
	
	private QHDictionary<int, QH_Data_CountryBattleMarketGoods> m_dataArray = new QHDictionary<int, QH_Data_CountryBattleMarketGoods>();
	
	public QH_Table_CountryBattleMarketGoods(string fileName)
	{
		this.fileName = fileName;
	}
	
	public void CheckVersion ()
	{
		byte[] buffer = RuntimeCommon.GetZipBuffer(fileName);
		MemoryStream ms = new MemoryStream(buffer);
		BinaryReader reader = new BinaryReader(ms);
		
		int iStartTag = reader.ReadInt32();
		int iRowCount = reader.ReadInt32();
		
		string fileMD5 = RuntimeCommon.ReadString(reader);
		if (fileMD5 != FILE_MD5_CODE)
			throw new Exception(string.Format("文件{0}版本验证失败", fileName));
	}
	
	public void Initialize ()
	{
		// Clearing happens before any reading. A failing load therefore leaves this table empty,
		// and anyone holding the result of Datas() sees the emptied dictionary.
		m_dataArray.Clear();
		
		byte[] buffer = RuntimeCommon.GetZipBuffer(fileName);
		MemoryStream ms = new MemoryStream(buffer);
		BinaryReader reader = new BinaryReader(ms);
		
		int iStartTag = reader.ReadInt32();
		int iRowCount = reader.ReadInt32();
		
		string fileMD5 = RuntimeCommon.ReadString(reader);
		if (fileMD5 != FILE_MD5_CODE)
			throw new Exception(string.Format("文件{0}版本验证失败", fileName));
		
		int[] uniqueArray = new int[iRowCount];
		int[] indexArray = new int[iRowCount];
		
		Dictionary<int, QH_Data_CountryBattleMarketGoods> tmpData = new Dictionary<int, QH_Data_CountryBattleMarketGoods>();
		
		for (int i=0; i<iRowCount; i++)
		{
			uniqueArray[i] = reader.ReadInt32();
			indexArray[i] = reader.ReadInt32();
		}
		
		// Rows vary in size with their drop list counts, so each ReadMemory call must consume
		// exactly its own row for the next one to start at the right byte.
		for (int i=0; i<iStartTag; i++)
		{
			QH_Data_CountryBattleMarketGoods element = new QH_Data_CountryBattleMarketGoods();
			element.ReadMemory(reader);
			
			if (tmpData.ContainsKey(element.ID))
				throw new Exception(string.Format("文件{0}有重复项 ID : {1}", fileName, element.ID));
			
			tmpData.Add(element.ID, element);
		}
		
		// m_dataArray is reassigned only after all rows have loaded.
		m_dataArray = new QHDictionary<int, QH_Data_CountryBattleMarketGoods>(tmpData);
	}
	
	public bool Contains (int ID)
	{
		return m_dataArray.ContainsKey(ID);
	}
	
	public QH_Data_CountryBattleMarketGoods GetElement (int ID)
	{
		if (m_dataArray.ContainsKey(ID))
		{
			return m_dataArray[ID];
		}
		// 由静态表所在的类所负责判空
		return null;					
	}
	
	public int Count()
	{
		return m_dataArray.Count;
	}
	
	public QHDictionary<int, QH_Data_CountryBattleMarketGoods> Datas ()
	{
		return m_dataArray;
	}
	
}
