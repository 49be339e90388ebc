/*
 * Keeps the BattleGuide rows from one packed file in a map keyed by row ID. The header holds the
 * row count, the index count and a version code. Initialize checks the code, steps over the index
 * pairs and reads the rows in file order, while CheckVersion stops after the code.
 */
using System;
using System.Collections.Generic;
using System.IO;
using AlleFen;

public class QH_Table_BattleGuide : QH_Table_Base
{
	private const string FILE_MD5_CODE = "B8705B4A44F5B9CC32D9B1CADEB444DF";
	private string fileName = string.Empty;
	private QHDictionary<int, QH_Data_BattleGuide> m_dataArray = new QHDictionary<int, QH_Data_BattleGuide>();

	public QH_Table_BattleGuide(string fileName)
	{
		this.fileName = fileName;
	}

	public void CheckVersion()
	{
		byte[] buffer = RuntimeCommon.GetZipBuffer(fileName);
		BinaryReader reader = new BinaryReader(new MemoryStream(buffer));
		reader.ReadInt32();
		reader.ReadInt32();
		if (RuntimeCommon.ReadString(reader) != FILE_MD5_CODE)
		{
			throw new Exception("文件" + fileName + "版本验证失败");
		}
	}

	/// <summary>
	/// Header: row count, index count, version code; then the index pairs, then the rows.
	/// A wrong code or a repeated ID throws and leaves the table empty.
	/// </summary>
	public void Initialize()
	{
		m_dataArray.Clear();
		byte[] buffer = RuntimeCommon.GetZipBuffer(fileName);
		BinaryReader reader = new BinaryReader(new MemoryStream(buffer));
		int count = reader.ReadInt32();
		int indexCount = reader.ReadInt32();
		if (RuntimeCommon.ReadString(reader) != FILE_MD5_CODE)
		{
			throw new Exception("文件" + fileName + "版本验证失败");
		}
		for (int i = 0; i < indexCount; ++i)
		{
			reader.ReadInt32();
			reader.ReadInt32();
		}
		Dictionary<int, QH_Data_BattleGuide> temp = new Dictionary<int, QH_Data_BattleGuide>();
		for (int i = 0; i < count; ++i)
		{
			QH_Data_BattleGuide data = new QH_Data_BattleGuide();
			data.ReadMemory(reader);
			// The ID is taken from the row just read, so two rows that share an ID throw even when
			// they stand far apart in the file.
			if (temp.ContainsKey(data.ID))
			{
				throw new Exception("文件" + fileName + "有重复项 ID : " + data.ID);
			}
			temp.Add(data.ID, data);
		}
		// Assigned only after the loop ends, which is why a throw above leaves the cleared map in
		// place.
		m_dataArray = new QHDictionary<int, QH_Data_BattleGuide>(temp);
		isInitialized = true;
	}

	public bool Contains(int ID)
	{
		return m_dataArray.ContainsKey(ID);
	}

	public QH_Data_BattleGuide GetElement(int ID)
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
	/// Hands out the stored map itself, so edits made through it change what Contains, GetElement
	/// and Count report.
	/// </summary>
	public QHDictionary<int, QH_Data_BattleGuide> Datas()
	{
		return m_dataArray;
	}
}
