/*
 * Loads QH_Data_CountryBattlePostMarket rows for fileName into a dictionary keyed by ID. The
 * header check string must equal FILE_MD5_CODE for both CheckVersion and Initialize. Initialize
 * also reads the index pairs and the rows, and rejects a repeated ID with an exception before
 * anything is assigned to m_dataArray.
 */
using System;
using System.IO;
using System.Collections.Generic;
using AlleFen;
//此文件为自动生成,请不要修改
public class QH_Table_CountryBattlePostMarket : QH_Table_Base
{
	/// <summary>
	/// This holds the same string as QH_Table_CountryBattleMarket. The row classes of the two
	/// tables read the same fields in the same order.
	/// </summary>
	private const string FILE_MD5_CODE = "AA0CBAABDC2A9C9C086680CD5519AE34";
	private string fileName = string.Empty;
	
	private QHDictionary<int, QH_Data_CountryBattlePostMarket> m_dataArray = new QHDictionary<int, QH_Data_CountryBattlePostMarket>();
	
	public QH_Table_CountryBattlePostMarket(string fileName)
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
		
		int[] uniqueArray = new int[iRowCount];
		int[] indexArray = new int[iRowCount];
		
		Dictionary<int, QH_Data_CountryBattlePostMarket> tmpData = new Dictionary<int, QH_Data_CountryBattlePostMarket>();
		
		for (int i=0; i<iRowCount; i++)
		{
			uniqueArray[i] = reader.ReadInt32();
			indexArray[i] = reader.ReadInt32();
		}
		
		// Each iteration reads a full row. Its three list counts decide how many ints the row
		// takes, for example two time pairs add four ints.
		for (int i=0; i<iStartTag; i++)
		{
			QH_Data_CountryBattlePostMarket element = new QH_Data_CountryBattlePostMarket();
			element.ReadMemory(reader);
			
			if (tmpData.ContainsKey(element.ID))
				throw new Exception(string.Format("文件{0}有重复项 ID : {1}", fileName, element.ID));
			
			tmpData.Add(element.ID, element);
		}
		
		// The new dictionary replaces the cleared one only after all rows have loaded without a
		// duplicate.
		m_dataArray = new QHDictionary<int, QH_Data_CountryBattlePostMarket>(tmpData);
	}
	
	public bool Contains (int ID)
	{
		return m_dataArray.ContainsKey(ID);
	}
	
	public QH_Data_CountryBattlePostMarket GetElement (int ID)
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
	/// Returns the live dictionary, not a snapshot.
	/// </summary>
	public QHDictionary<int, QH_Data_CountryBattlePostMarket> Datas ()
	{
		return m_dataArray;
	}
	
}
