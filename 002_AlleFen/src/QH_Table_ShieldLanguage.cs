/*
 * Loads the ShieldLanguage rows into a dictionary keyed by ID for lookup. CheckVersion reads only
 * the header to compare its version string with FILE_MD5_CODE; Initialize repeats that check,
 * skips the member index pairs and reads nLen rows of an ID and a string. An ID seen twice aborts
 * the load.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.IO;

public class QH_Table_ShieldLanguage : QH_Table_Base
{
	private const string FILE_MD5_CODE = "811D2D194CB30C225BB322E462F22B88";
private string fileName = string.Empty;
	private AlleFen.QHDictionary<int, QH_Data_ShieldLanguage> m_dataArray = new AlleFen.QHDictionary<int, QH_Data_ShieldLanguage>();
	public QH_Table_ShieldLanguage(string fileName)
	{
		this.fileName = fileName;
	}
	
	public void CheckVersion()
	{
		byte[] buffer = RuntimeCommon.GetZipBuffer(fileName);
		MemoryStream buff = new MemoryStream(buffer);
		BinaryReader reader = new BinaryReader(buff);
		// Record count and member count are skipped; only the version string matters for this
		// check.
		reader.ReadInt32();
		reader.ReadInt32();
		string fileVersionCode = RuntimeCommon.ReadString(reader);
		if (fileVersionCode != FILE_MD5_CODE)
		{
			throw new Exception("文件" + fileName + "版本验证失败");
		}
	}
	
	public void Initialize()
	{
		// The old rows are cleared before parsing begins.
		m_dataArray.Clear();
		byte[] buffer = RuntimeCommon.GetZipBuffer(fileName);
		MemoryStream buff = new MemoryStream(buffer);
		BinaryReader reader = new BinaryReader(buff);
		int nLen = reader.ReadInt32();
		int memberCount = reader.ReadInt32();
		string fileVersionCode = RuntimeCommon.ReadString(reader);
		if (fileVersionCode != FILE_MD5_CODE)
		{
			throw new Exception("文件" + fileName + "版本验证失败");
		}
		int[] indexCount = new int[memberCount];
		int[] indexStart = new int[memberCount];
		Dictionary<int, QH_Data_ShieldLanguage> valueData = new Dictionary<int, QH_Data_ShieldLanguage>();
		for (int i = 0; i < memberCount; i++)
		{
			indexCount[i] = reader.ReadInt32();
			indexStart[i] = reader.ReadInt32();
		}
		for (int i = 0; i < nLen; i++)
		{
			QH_Data_ShieldLanguage tableElement = new QH_Data_ShieldLanguage();
			tableElement.ReadMemory(reader);
			if (valueData.ContainsKey(tableElement.ID)) {throw new Exception("文件" + fileName + "有重复项 ID : " + tableElement.ID);}
			valueData.Add(tableElement.ID, tableElement);
		}
		// Rows go into a new dictionary only after all nLen rows parse without error.
		m_dataArray = new AlleFen.QHDictionary<int,QH_Data_ShieldLanguage>(valueData);
	}

	public bool Contains(int ID)
	{
		// The answer is always false before Initialize has succeeded.
		return m_dataArray.ContainsKey(ID);
	}

	public QH_Data_ShieldLanguage GetElement(int ID)
	{
		if (m_dataArray.ContainsKey(ID))
			return m_dataArray[ID];
		return null;
	}

	public int Count()
	{
		return m_dataArray.Count;
	}

	public AlleFen.QHDictionary<int , QH_Data_ShieldLanguage> Datas()
	{
		return m_dataArray;
	}
}
