/*
 * Turns the file named by fileName into QH_Data_CountryBattleGuide rows keyed by ID. The header
 * gives a row count, a count of index pairs and a check string, which must equal FILE_MD5_CODE.
 * CheckVersion only performs that check. Initialize also reads and stores the rows, and Contains,
 * GetElement, Count and Datas read the dictionary it leaves.
 */
using System;
using System.IO;
using System.Collections.Generic;
using AlleFen;
//此文件为自动生成,请不要修改
public class QH_Table_CountryBattleGuide : QH_Table_Base
{
	private const string FILE_MD5_CODE = "FF34EC2227FB1EA9323A5C1D4FDE36A8";
	private string fileName = string.Empty;
	
	private QHDictionary<int, QH_Data_CountryBattleGuide> m_dataArray = new QHDictionary<int, QH_Data_CountryBattleGuide>();
	
	/// <summary>
	/// Only stores the name. Nothing is read until CheckVersion or Initialize runs, and until
	/// Initialize succeeds, lookups use the empty dictionary from the field initializer.
	/// </summary>
	public QH_Table_CountryBattleGuide(string fileName)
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
		if (fileMD5 != FILE_MD5_CODE)
			throw new Exception(string.Format("文件{0}版本验证失败", fileName));
		
		// The ints read into these arrays only advance the reader. With iRowCount 2, four ints are
		// skipped before the row data.
		int[] uniqueArray = new int[iRowCount];
		int[] indexArray = new int[iRowCount];
		
		Dictionary<int, QH_Data_CountryBattleGuide> tmpData = new Dictionary<int, QH_Data_CountryBattleGuide>();
		
		for (int i=0; i<iRowCount; i++)
		{
			uniqueArray[i] = reader.ReadInt32();
			indexArray[i] = reader.ReadInt32();
		}
		
		for (int i=0; i<iStartTag; i++)
		{
			QH_Data_CountryBattleGuide element = new QH_Data_CountryBattleGuide();
			element.ReadMemory(reader);
			
			// Duplicate IDs stop the load, and the message names the file and the ID.
			if (tmpData.ContainsKey(element.ID))
				throw new Exception(string.Format("文件{0}有重复项 ID : {1}", fileName, element.ID));
			
			tmpData.Add(element.ID, element);
		}
		
		m_dataArray = new QHDictionary<int, QH_Data_CountryBattleGuide>(tmpData);
	}
	
	public bool Contains (int ID)
	{
		return m_dataArray.ContainsKey(ID);
	}
	
	public QH_Data_CountryBattleGuide GetElement (int ID)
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
	
	public QHDictionary<int, QH_Data_CountryBattleGuide> Datas ()
	{
		return m_dataArray;
	}
	
}
