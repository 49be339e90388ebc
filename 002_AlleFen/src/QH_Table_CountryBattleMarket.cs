/*
 * Loads QH_Data_CountryBattleMarket rows for fileName and keeps them in m_dataArray keyed by ID.
 * Both CheckVersion and Initialize decode the same header and throw when its string is not
 * FILE_MD5_CODE. Initialize then skips the index pairs, reads iStartTag rows, and publishes them
 * as a new dictionary.
 */
using System;
using System.IO;
using System.Collections.Generic;
using AlleFen;
//此文件为自动生成,请不要修改
public class QH_Table_CountryBattleMarket : QH_Table_Base
{
	/// <summary>
	/// The same value appears in QH_Table_CountryBattlePostMarket, whose rows are read in the same
	/// field order.
	/// </summary>
	private const string FILE_MD5_CODE = "AA0CBAABDC2A9C9C086680CD5519AE34";
	private string fileName = string.Empty;
	
	private QHDictionary<int, QH_Data_CountryBattleMarket> m_dataArray = new QHDictionary<int, QH_Data_CountryBattleMarket>();
	
	public QH_Table_CountryBattleMarket(string fileName)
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
		m_dataArray.Clear();
		
		byte[] buffer = RuntimeCommon.GetZipBuffer(fileName);
		MemoryStream ms = new MemoryStream(buffer);
		BinaryReader reader = new BinaryReader(ms);
		
		int iStartTag = reader.ReadInt32();
		int iRowCount = reader.ReadInt32();
		
		string fileMD5 = RuntimeCommon.ReadString(reader);
		// A mismatch throws after Clear has already run, so the table is left empty.
		if (fileMD5 != FILE_MD5_CODE)
			throw new Exception(string.Format("文件{0}版本验证失败", fileName));
		
		int[] uniqueArray = new int[iRowCount];
		int[] indexArray = new int[iRowCount];
		
		Dictionary<int, QH_Data_CountryBattleMarket> tmpData = new Dictionary<int, QH_Data_CountryBattleMarket>();
		
		for (int i=0; i<iRowCount; i++)
		{
			uniqueArray[i] = reader.ReadInt32();
			indexArray[i] = reader.ReadInt32();
		}
		
		// With iStartTag 4, four rows are read back to back. Each row's list counts decide how
		// many bytes it takes.
		for (int i=0; i<iStartTag; i++)
		{
			QH_Data_CountryBattleMarket element = new QH_Data_CountryBattleMarket();
			element.ReadMemory(reader);
			
			if (tmpData.ContainsKey(element.ID))
				throw new Exception(string.Format("文件{0}有重复项 ID : {1}", fileName, element.ID));
			
			tmpData.Add(element.ID, element);
		}
		
		m_dataArray = new QHDictionary<int, QH_Data_CountryBattleMarket>(tmpData);
	}
	
	public bool Contains (int ID)
	{
		return m_dataArray.ContainsKey(ID);
	}
	
	public QH_Data_CountryBattleMarket GetElement (int ID)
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
	
	public QHDictionary<int, QH_Data_CountryBattleMarket> Datas ()
	{
		return m_dataArray;
	}
	
}
