/*
 * Reads the PVEConfig table, whose records each carry an ID and three strings, from a compressed
 * binary buffer and keeps them in a dictionary keyed by ID. Loading checks the header version
 * string against FILE_MD5_CODE, reads past the index pairs, reads nDataCount records in sequence
 * and rejects duplicate IDs. Contains and GetElement look up by ID, while Count and Datas expose
 * the size and the dictionary itself.
 */
using System;
using System.IO;
using AlleFen;
using System.Collections.Generic;

/////////////////////////////////////////////////////////////////////////
//
//		PVEConfig 数据表
//
//

public class QH_Table_PVEConfig : QH_Table_Base
{
	/// <summary>
	/// 表格文件的MD5码
	/// </summary>
	private const string FILE_MD5_CODE = "A3BAC49DCB9E5472C571BA8025EE9126";

	/// <summary>
	/// 表格文件名
	/// </summary>
	private string fileName = string.Empty;

	/// <summary>
	/// 表格数据
	/// </summary>
	private QHDictionary<int, QH_Data_PVEConfig> m_dataArray = new QHDictionary<int, QH_Data_PVEConfig>();

	/// 构造函数
	public QH_Table_PVEConfig(string fileName)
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

		// Discards the record count and index pair count so the reader reaches the version string
		// that follows them.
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
		// Called on the existing dictionary before anything is read, so a failure later in this
		// method leaves m_dataArray unreplaced.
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
		Dictionary<int, QH_Data_PVEConfig> tempArray = new Dictionary<int, QH_Data_PVEConfig>();
		// Reading both values of every pair is what positions the reader at the first record; the
		// records themselves are then read in file order.
		for (int nPairIdx = 0; nPairIdx < nIndexPairCount; nPairIdx++)
		{
			arrayUniqueIds[nPairIdx] = rReader.ReadInt32();
			arrayOffsets[nPairIdx] = rReader.ReadInt32();
		}

		// 读取数据
		for (int nDataIdx = 0; nDataIdx < nDataCount; nDataIdx++)
		{
			// Each record consumes one Int32 and three strings through
			// QH_Data_PVEConfig.ReadMemory.
			QH_Data_PVEConfig TmpData = new QH_Data_PVEConfig();
			TmpData.ReadMemory(rReader);

			if (tempArray.ContainsKey(TmpData.ID))
			{
				throw new System.Exception("文件" + fileName + "有重复项 ID : " + TmpData.ID);
			}

			tempArray.Add(TmpData.ID, TmpData);
		}

		m_dataArray = new QHDictionary<int, QH_Data_PVEConfig>(tempArray);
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
	public QH_Data_PVEConfig GetElement(int ID)
	{
		// Checking first lets an unknown ID return null instead of throwing.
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
	public QHDictionary<int, QH_Data_PVEConfig> Datas()
	{
		return m_dataArray;
	}
}
