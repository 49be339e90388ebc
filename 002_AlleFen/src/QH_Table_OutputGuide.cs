/*
 * Loads one compressed binary table of OutputGuide records into a dictionary keyed by record ID
 * and answers lookups from it. CheckVersion and Initialize each fetch the bytes by file name
 * through RuntimeCommon.GetZipBuffer and compare the header string with FILE_MD5_CODE, throwing on
 * a mismatch, so Initialize does not depend on CheckVersion having run. Initialize collects
 * records in a local dictionary and assigns m_dataArray only after every record has loaded.
 */
using System;
using System.IO;
using AlleFen;
using System.Collections.Generic;

/////////////////////////////////////////////////////////////////////////
//
//		OutputGuide 数据表
//
//

public class QH_Table_OutputGuide : QH_Table_Base
{
	/// <summary>
	/// 表格文件的MD5码
	/// </summary>
	private const string FILE_MD5_CODE = "D68E706A0A336AD2FEE607E6FFDFCDB5";

	/// <summary>
	/// 表格文件名
	/// </summary>
	private string fileName = string.Empty;

	/// <summary>
	/// 表格数据
	/// </summary>
	private QHDictionary<int, QH_Data_OutputGuide> m_dataArray = new QHDictionary<int, QH_Data_OutputGuide>();

	/// 构造函数
	public QH_Table_OutputGuide(string fileName)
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

		// The first two header values are the record count and the index pair count; here they are
		// read only to move the reader onto the version string.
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
		// Runs before anything is read, so if a later step throws, m_dataArray is never replaced
		// and keeps what this call left.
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
		Dictionary<int, QH_Data_OutputGuide> tempArray = new Dictionary<int, QH_Data_OutputGuide>();
		// Each pair is two Int32 values, so with 3 pairs the reader advances 24 bytes and then
		// stands at the first record.
		for (int nPairIdx = 0; nPairIdx < nIndexPairCount; nPairIdx++)
		{
			arrayUniqueIds[nPairIdx] = rReader.ReadInt32();
			arrayOffsets[nPairIdx] = rReader.ReadInt32();
		}

		// 读取数据
		for (int nDataIdx = 0; nDataIdx < nDataCount; nDataIdx++)
		{
			QH_Data_OutputGuide TmpData = new QH_Data_OutputGuide();
			TmpData.ReadMemory(rReader);

			if (tempArray.ContainsKey(TmpData.ID))
			{
				// One repeated ID aborts the whole load, naming the file and the ID.
				throw new System.Exception("文件" + fileName + "有重复项 ID : " + TmpData.ID);
			}

			tempArray.Add(TmpData.ID, TmpData);
		}

		m_dataArray = new QHDictionary<int, QH_Data_OutputGuide>(tempArray);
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
	public QH_Data_OutputGuide GetElement(int ID)
	{
		if (m_dataArray.ContainsKey(ID))
		{
			return m_dataArray[ID];
		}

		// A missing ID yields null, not an exception.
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
	public QHDictionary<int, QH_Data_OutputGuide> Datas()
	{
		return m_dataArray;
	}
}
