/*
 * Builds the PVEMonster lookup table: the compressed file for fileName is read, its version string
 * is checked against FILE_MD5_CODE, and each monster record is read into a dictionary keyed by its
 * ID. The index pairs in the header are read past before the records, and a duplicate ID stops the
 * load. Contains, GetElement, Count and Datas all work on m_dataArray as last assigned by
 * Initialize.
 */
using System;
using System.IO;
using AlleFen;
using System.Collections.Generic;

/////////////////////////////////////////////////////////////////////////
//
//		PVEMonster 数据表
//
//

public class QH_Table_PVEMonster : QH_Table_Base
{
	/// <summary>
	/// 表格文件的MD5码
	/// </summary>
	private const string FILE_MD5_CODE = "F088565939A332EDED9FD0B4B69C5696";

	/// <summary>
	/// 表格文件名
	/// </summary>
	private string fileName = string.Empty;

	/// <summary>
	/// 表格数据
	/// </summary>
	private QHDictionary<int, QH_Data_PVEMonster> m_dataArray = new QHDictionary<int, QH_Data_PVEMonster>();

	/// 构造函数
	public QH_Table_PVEMonster(string fileName)
	{
		this.fileName = fileName;
	}

	/// <summary>
	/// 检查表格版本
	/// </summary>
	public void CheckVersion()
	{
		byte[] bytes = RuntimeCommon.GetZipBuffer(fileName);
		MemoryStream rStream = new MemoryStream(bytes);
		BinaryReader rReader = new BinaryReader(rStream);

		// The header counts are read and dropped so the version string can be compared.
		rReader.ReadInt32();
		rReader.ReadInt32();
		string md5Code = RuntimeCommon.ReadString(rReader);
		if (md5Code != FILE_MD5_CODE)
		{
			throw new System.Exception("文件" + fileName + "版本验证失败");
		}
	}

	/// <summary>
	/// 初始化表格
	/// </summary>
	public void Initialize()
	{
		// Done before reading, so any exception later leaves m_dataArray unreplaced.
		m_dataArray.Clear();

		byte[] bytes = RuntimeCommon.GetZipBuffer(fileName);
		MemoryStream rStream = new MemoryStream(bytes);
		BinaryReader rReader = new BinaryReader(rStream);

		// 读取文件头信息
		int nDataCount = rReader.ReadInt32();
		int nIndexPairCount = rReader.ReadInt32();
		string md5Code = RuntimeCommon.ReadString(rReader);
		if (md5Code != FILE_MD5_CODE)
		{
			throw new System.Exception("文件" + fileName + "版本验证失败");
		}

		// 读取数据索引对数组
		int[] arrayUniqueIds = new int[nIndexPairCount];
		int[] arrayOffsets = new int[nIndexPairCount];
		Dictionary<int, QH_Data_PVEMonster> tempArray = new Dictionary<int, QH_Data_PVEMonster>();
		// Reading each pair's ID and offset advances the reader past the index block to the first
		// record.
		for (int nPairIdx = 0; nPairIdx < nIndexPairCount; nPairIdx++)
		{
			arrayUniqueIds[nPairIdx] = rReader.ReadInt32();
			arrayOffsets[nPairIdx] = rReader.ReadInt32();
		}

		// 读取数据
		for (int nDataIdx = 0; nDataIdx < nDataCount; nDataIdx++)
		{
			QH_Data_PVEMonster TmpData = new QH_Data_PVEMonster();
			// A monster record is 5 Int32 values, a skill level count, 8 bytes per skill level
			// entry, then 38 more Int32 values; with 2 skill levels that is 176 + 16 = 192 bytes.
			TmpData.ReadMemory(rReader);

			if (tempArray.ContainsKey(TmpData.ID))
			{
				// Duplicates abort the load with the file name and the repeated ID.
				throw new System.Exception("文件" + fileName + "有重复项 ID : " + TmpData.ID);
			}

			tempArray.Add(TmpData.ID, TmpData);
		}

		m_dataArray = new QHDictionary<int, QH_Data_PVEMonster>(tempArray);
	}

	/// <summary>
	/// 是否包含指定ID的数据
	/// </summary>
	public bool Contains(int ID)
	{
		return m_dataArray.ContainsKey(ID);
	}

	/// <summary>
	/// 获取指定ID的数据
	/// </summary>
	public QH_Data_PVEMonster GetElement(int ID)
	{
		if (m_dataArray.ContainsKey(ID))
		{
			return m_dataArray[ID];
		}

		// Unknown IDs return null, so callers must check the result.
		return null;
	}

	/// <summary>
	/// 获取数据项的数量
	/// </summary>
	public int Count()
	{
		return m_dataArray.Count;
	}

	/// <summary>
	/// 返回所有数据
	/// </summary>
	public QHDictionary<int, QH_Data_PVEMonster> Datas()
	{
		return m_dataArray;
	}
}
