/*
 * Loads QH_Data_ConsortiaTechnology rows keyed by ID from the buffer that
 * RuntimeCommon.GetZipBuffer returns for fileName, and answers lookups on them. CheckVersion reads
 * only the header and throws if its string differs from FILE_MD5_CODE. Initialize repeats that
 * check, passes over the index pairs, reads the rows and then swaps in the new dictionary.
 */
using System;
using System.IO;
using System.Collections.Generic;
using AlleFen;
//此文件为自动生成,请不要修改
public class QH_Table_ConsortiaTechnology : QH_Table_Base
{
	private const string FILE_MD5_CODE = "924AF91B20D8F95C8BCFE1457793D397";
	private string fileName = string.Empty;
	
	private QHDictionary<int, QH_Data_ConsortiaTechnology> m_dataArray = new QHDictionary<int, QH_Data_ConsortiaTechnology>();
	
	public QH_Table_ConsortiaTechnology(string fileName)
	{
		this.fileName = fileName;
	}
	
	public void CheckVersion ()
	{
		byte[] buffer = RuntimeCommon.GetZipBuffer(fileName);
		MemoryStream ms = new MemoryStream(buffer);
		BinaryReader reader = new BinaryReader(ms);
		
		// The header holds two ints and then the check string, so both ints must be read to reach
		// the string.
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
		
		Dictionary<int, QH_Data_ConsortiaTechnology> tmpData = new Dictionary<int, QH_Data_ConsortiaTechnology>();
		
		// Reading the pairs moves the reader to the first row. With iRowCount 3, six ints are
		// consumed before it.
		for (int i=0; i<iRowCount; i++)
		{
			uniqueArray[i] = reader.ReadInt32();
			indexArray[i] = reader.ReadInt32();
		}
		
		for (int i=0; i<iStartTag; i++)
		{
			QH_Data_ConsortiaTechnology element = new QH_Data_ConsortiaTechnology();
			element.ReadMemory(reader);
			
			if (tmpData.ContainsKey(element.ID))
				throw new Exception(string.Format("文件{0}有重复项 ID : {1}", fileName, element.ID));
			
			tmpData.Add(element.ID, element);
		}
		
		// A duplicate ID throws before this line. That leaves m_dataArray as the instance emptied
		// by the earlier Clear, not a partly filled one.
		m_dataArray = new QHDictionary<int, QH_Data_ConsortiaTechnology>(tmpData);
	}
	
	public bool Contains (int ID)
	{
		return m_dataArray.ContainsKey(ID);
	}
	
	public QH_Data_ConsortiaTechnology GetElement (int ID)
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
	
	public QHDictionary<int, QH_Data_ConsortiaTechnology> Datas ()
	{
		return m_dataArray;
	}
	
}
