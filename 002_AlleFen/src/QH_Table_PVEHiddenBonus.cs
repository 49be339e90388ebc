/*
 * Loads the PVEHiddenBonus table from a compressed buffer into a dictionary keyed by ID and
 * answers queries against it. The header gives the record count, the index pair count and a
 * version string compared with FILE_MD5_CODE. Initialize reads past the pairs, reads each record
 * through QH_Data_PVEHiddenBonus.ReadMemory, refuses duplicate IDs and publishes the finished
 * dictionary in one assignment at the end.
 */
using System;
using System.IO;
using AlleFen;
using System.Collections.Generic;

/////////////////////////////////////////////////////////////////////////
//
//		PVEHiddenBonus 数据表
//
//

public class QH_Table_PVEHiddenBonus : QH_Table_Base
{
	/// <summary>
	/// 表格文件的MD5码
	/// </summary>
	private const string FILE_MD5_CODE = "0A8B1C2019E94E7ED73ABD5CB150DA6B";

	/// <summary>
	/// 表格文件名
	/// </summary>
	private string fileName = string.Empty;

	/// <summary>
	/// 表格数据
	/// </summary>
	private QHDictionary<int, QH_Data_PVEHiddenBonus> m_dataArray = new QHDictionary<int, QH_Data_PVEHiddenBonus>();

	/// 构造函数
	public QH_Table_PVEHiddenBonus(string fileName)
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

		// Two header counts are skipped; the version string comes right after them.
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
		// Cleared up front; if reading fails afterwards, m_dataArray is not replaced.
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
		Dictionary<int, QH_Data_PVEHiddenBonus> tempArray = new Dictionary<int, QH_Data_PVEHiddenBonus>();
		// Each pair occupies 8 bytes, so an nIndexPairCount of 5 moves the reader 40 bytes further
		// before the first record.
		for (int nPairIdx = 0; nPairIdx < nIndexPairCount; nPairIdx++)
		{
			arrayUniqueIds[nPairIdx] = rReader.ReadInt32();
			arrayOffsets[nPairIdx] = rReader.ReadInt32();
		}

		// 读取数据
		for (int nDataIdx = 0; nDataIdx < nDataCount; nDataIdx++)
		{
			QH_Data_PVEHiddenBonus TmpData = new QH_Data_PVEHiddenBonus();
			// A record is three Int32 values, a reward count, then three Int32 per reward: with 2
			// rewards it spans 12 + 4 + 24 = 40 bytes.
			TmpData.ReadMemory(rReader);

			if (tempArray.ContainsKey(TmpData.ID))
			{
				// Repeated IDs abort loading and report the file and the ID.
				throw new System.Exception("文件" + fileName + "有重复项 ID : " + TmpData.ID);
			}

			tempArray.Add(TmpData.ID, TmpData);
		}

		m_dataArray = new QHDictionary<int, QH_Data_PVEHiddenBonus>(tempArray);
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
	public QH_Data_PVEHiddenBonus GetElement(int ID)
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
	public QHDictionary<int, QH_Data_PVEHiddenBonus> Datas()
	{
		// Hands back the stored dictionary rather than a new one; a later Initialize assigns a
		// fresh instance, so references taken earlier are not updated.
		return m_dataArray;
	}
}
