/*
 * Reads the QH_Data_CountryBattlePost table named by fileName into a dictionary keyed by ID.
 * CheckVersion validates only the header string against FILE_MD5_CODE. Initialize repeats that,
 * steps over the index pairs, and loads iStartTag rows, throwing on a duplicate ID. The query
 * methods then work on the dictionary it assigns.
 */
using System;
using System.IO;
using System.Collections.Generic;
using AlleFen;
//此文件为自动生成,请不要修改
public class QH_Table_CountryBattlePost : QH_Table_Base
{
	private const string FILE_MD5_CODE = "8C6477891C416EEE4D3093DE53C986D7";
	private string fileName = string.Empty;
	
	private QHDictionary<int, QH_Data_CountryBattlePost> m_dataArray = new QHDictionary<int, QH_Data_CountryBattlePost>();
	
	public QH_Table_CountryBattlePost(string fileName)
	{
		this.fileName = fileName;
	}
	
	public void CheckVersion ()
	{
		byte[] buffer = RuntimeCommon.GetZipBuffer(fileName);
		MemoryStream ms = new MemoryStream(buffer);
		BinaryReader reader = new BinaryReader(ms);
		
		// These reads only position the reader at the check string that follows them.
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
		
		Dictionary<int, QH_Data_CountryBattlePost> tmpData = new Dictionary<int, QH_Data_CountryBattlePost>();
		
		// Each of the iRowCount entries is two ints, so with iRowCount 5 the first row begins ten
		// ints after the check string.
		for (int i=0; i<iRowCount; i++)
		{
			uniqueArray[i] = reader.ReadInt32();
			indexArray[i] = reader.ReadInt32();
		}
		
		for (int i=0; i<iStartTag; i++)
		{
			QH_Data_CountryBattlePost element = new QH_Data_CountryBattlePost();
			element.ReadMemory(reader);
			
			if (tmpData.ContainsKey(element.ID))
				throw new Exception(string.Format("文件{0}有重复项 ID : {1}", fileName, element.ID));
			
			tmpData.Add(element.ID, element);
		}
		
		m_dataArray = new QHDictionary<int, QH_Data_CountryBattlePost>(tmpData);
	}
	
	public bool Contains (int ID)
	{
		return m_dataArray.ContainsKey(ID);
	}
	
	/// <summary>
	/// A missing ID returns null instead of throwing.
	/// </summary>
	public QH_Data_CountryBattlePost GetElement (int ID)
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
	
	public QHDictionary<int, QH_Data_CountryBattlePost> Datas ()
	{
		return m_dataArray;
	}
	
}
