/*
 * Loads the PVEChapter table from a compressed binary file into a dictionary keyed by chapter ID.
 * The header holds the record count, the index pair count and a version string that must equal
 * FILE_MD5_CODE; both CheckVersion and Initialize enforce that check. Records follow the index
 * pairs back to back, so their byte layout must match QH_Data_PVEChapter.ReadMemory exactly or
 * every later record is misread.
 */
using System;
using System.IO;
using AlleFen;
using System.Collections.Generic;

/////////////////////////////////////////////////////////////////////////
//
//		PVEChapter 数据表
//
//

public class QH_Table_PVEChapter : QH_Table_Base
{
	/// <summary>
	/// 表格文件的MD5码
	/// </summary>
	private const string FILE_MD5_CODE = "81E6F838ABDE37DB2E86E8659098C930";

	/// <summary>
	/// 表格文件名
	/// </summary>
	private string fileName = string.Empty;

	/// <summary>
	/// 表格数据
	/// </summary>
	private QHDictionary<int, QH_Data_PVEChapter> m_dataArray = new QHDictionary<int, QH_Data_PVEChapter>();

	/// 构造函数
	public QH_Table_PVEChapter(string fileName)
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

		rReader.ReadInt32();
		rReader.ReadInt32();
		// Both header counts were skipped above; only the version string is compared here.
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
		// Records go into this local dictionary first, so m_dataArray is replaced only after the
		// whole file has loaded.
		Dictionary<int, QH_Data_PVEChapter> tempArray = new Dictionary<int, QH_Data_PVEChapter>();
		for (int nPairIdx = 0; nPairIdx < nIndexPairCount; nPairIdx++)
		{
			arrayUniqueIds[nPairIdx] = rReader.ReadInt32();
			arrayOffsets[nPairIdx] = rReader.ReadInt32();
		}

		// 读取数据
		for (int nDataIdx = 0; nDataIdx < nDataCount; nDataIdx++)
		{
			QH_Data_PVEChapter TmpData = new QH_Data_PVEChapter();
			// Consumes one record including its two count-prefixed lists: a StarLevel count of 2
			// means two more Int32 values are read before the reward count.
			TmpData.ReadMemory(rReader);

			if (tempArray.ContainsKey(TmpData.ID))
			{
				// A duplicate ID stops the load before m_dataArray is reassigned, so no partial
				// table is published.
				throw new System.Exception("文件" + fileName + "有重复项 ID : " + TmpData.ID);
			}

			tempArray.Add(TmpData.ID, TmpData);
		}

		m_dataArray = new QHDictionary<int, QH_Data_PVEChapter>(tempArray);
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
	public QH_Data_PVEChapter GetElement(int ID)
	{
		if (m_dataArray.ContainsKey(ID))
		{
			return m_dataArray[ID];
		}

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
	public QHDictionary<int, QH_Data_PVEChapter> Datas()
	{
		// Returns the stored dictionary itself; because Initialize assigns a new one, a reference
		// taken before a reload keeps pointing at the earlier instance.
		return m_dataArray;
	}
}
