/*
 * Reads the QH_Data_CountryBattleConfig table for fileName into a dictionary keyed by row ID.
 * CheckVersion and Initialize both compare the header string with FILE_MD5_CODE and throw on
 * mismatch. Initialize also reads the rows into a temporary dictionary, rejects duplicate IDs, and
 * assigns the result only after every row has loaded.
 */
using System;
using System.IO;
using System.Collections.Generic;
using AlleFen;
//此文件为自动生成,请不要修改
public class QH_Table_CountryBattleConfig : QH_Table_Base
{
	private const string FILE_MD5_CODE = "A3BAC49DCB9E5472C571BA8025EE9126";
	private string fileName = string.Empty;
	
	private QHDictionary<int, QH_Data_CountryBattleConfig> m_dataArray = new QHDictionary<int, QH_Data_CountryBattleConfig>();
	
	public QH_Table_CountryBattleConfig(string fileName)
	{
		this.fileName = fileName;
	}
	
	public void CheckVersion ()
	{
		byte[] buffer = RuntimeCommon.GetZipBuffer(fileName);
		MemoryStream ms = new MemoryStream(buffer);
		BinaryReader reader = new BinaryReader(ms);
		
		// iStartTag and iRowCount must be read even here, because the check string follows them in
		// the header.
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
		if (fileMD5 != FILE_MD5_CODE)
			throw new Exception(string.Format("文件{0}版本验证失败", fileName));
		
		int[] uniqueArray = new int[iRowCount];
		int[] indexArray = new int[iRowCount];
		
		Dictionary<int, QH_Data_CountryBattleConfig> tmpData = new Dictionary<int, QH_Data_CountryBattleConfig>();
		
		for (int i=0; i<iRowCount; i++)
		{
			uniqueArray[i] = reader.ReadInt32();
			indexArray[i] = reader.ReadInt32();
		}
		
		// iStartTag, not iRowCount, sets how many rows are read. Each ReadMemory call leaves the
		// reader at the start of the next row.
		for (int i=0; i<iStartTag; i++)
		{
			QH_Data_CountryBattleConfig element = new QH_Data_CountryBattleConfig();
			element.ReadMemory(reader);
			
			if (tmpData.ContainsKey(element.ID))
				throw new Exception(string.Format("文件{0}有重复项 ID : {1}", fileName, element.ID));
			
			tmpData.Add(element.ID, element);
		}
		
		m_dataArray = new QHDictionary<int, QH_Data_CountryBattleConfig>(tmpData);
	}
	
	public bool Contains (int ID)
	{
		return m_dataArray.ContainsKey(ID);
	}
	
	public QH_Data_CountryBattleConfig GetElement (int ID)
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
	
	/// <summary>
	/// Returns the live dictionary. After a later Initialize, a reference taken earlier points to
	/// the old, cleared instance.
	/// </summary>
	public QHDictionary<int, QH_Data_CountryBattleConfig> Datas ()
	{
		return m_dataArray;
	}
	
}
