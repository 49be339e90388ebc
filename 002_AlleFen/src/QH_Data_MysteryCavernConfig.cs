/*
 * Loads cavern configuration rows of ID, config text, type and description from a compressed
 * binary table file, keyed by ID. The row layout and the check string are the same as in
 * QH_Table_MissionConfig. The table reads the header, throws when the check string differs, steps
 * over the sort pairs, and then reads one row per count through
 * QH_Data_MysteryCavernConfig.ReadMemory. The table stays empty until Initialize finishes.
 */
using System;
using System.Collections.Generic;
using System.IO;

///////////////////////////////////////////////////////
public class QH_Data_MysteryCavernConfig : QH_Data_Base
{
		/// <summary>
		/// Serves as the dictionary key; repeated values make Initialize throw.
		/// </summary>
		private 	int 	m_nId; //编号
		private 	string 	m_Config; //配置内容
		private 	string 	m_Type; //类型
		private 	string 	m_Desc; //描述
		
		 /// <summary>
		 /// Reads one Int32 and three strings in order; the reader ends where the next row begins.
		 /// </summary>
		 public void ReadMemory(BinaryReader reader)
		{
			 m_nId = reader.ReadInt32();
			 m_Config = RuntimeCommon.ReadString(reader);
			 m_Type = RuntimeCommon.ReadString(reader);
			 m_Desc = RuntimeCommon.ReadString(reader);
		}
		///////////general property
		public int ID { get{ return m_nId;}}
		public int Id { get{ return m_nId;}}
		public string Config { get{ return m_Config;}}
		public string Type { get{ return m_Type;}}
		public string Desc { get{ return m_Desc;}}
	
};

///////////////////////////////////////////////////////

//--------------------------------------------------------------------

	public class QH_Table_MysteryCavernConfig: QH_Table_Base
	{
	
		/**
	 * @brief fileName
	 */
	private string fileName =  string.Empty;
	///<MD5_string_CODE>
    private const string FILE_MD5_CODE = "A3BAC49DCB9E5472C571BA8025EE9126";
		/**
	 * @brief m_dataArray
	 */
	private AlleFen.QHDictionary<int,QH_Data_MysteryCavernConfig> m_dataArray = new AlleFen.QHDictionary<int,QH_Data_MysteryCavernConfig>();
		
	/////////////////////////
	public QH_Table_MysteryCavernConfig(string fileName)
	{	
		// Stores the name only; no data is read here.
		this.fileName = fileName;	
	}
	//////////////////////////
	public void CheckVersion()
	{
		byte[] buff = RuntimeCommon.GetZipBuffer(fileName);
		MemoryStream ms = new MemoryStream(buff);
		BinaryReader reader = new BinaryReader(ms);		
		reader.ReadInt32();
		reader.ReadInt32();
		string sMd5 = RuntimeCommon.ReadString(reader);
		// The same check string as QH_Table_MissionConfig, so this comparison cannot tell a file
		// of one table from a file of the other.
		if(sMd5 != FILE_MD5_CODE)
		{
			throw new Exception("文件" + fileName + "版本验证失败");
		}	
	}

	//////////////////////////
	public void Initialize()
	{
		// Emptied before reading, so a failed load leaves no rows.
		m_dataArray.Clear();
		
		byte[] buff = RuntimeCommon.GetZipBuffer(fileName);
		MemoryStream ms = new MemoryStream(buff);
		BinaryReader reader = new BinaryReader(ms);		
		int nCount = reader.ReadInt32();
		int nPrimsSize = reader.ReadInt32();
		string sMd5 = RuntimeCommon.ReadString(reader);
		if(sMd5 != FILE_MD5_CODE)
		{
			throw new Exception("文件" + fileName + "版本验证失败");
		}
		int[] arrayPrims = new int[nPrimsSize];
		int[] arrayPos = new int[nPrimsSize];

		Dictionary<int,QH_Data_MysteryCavernConfig> array = new Dictionary<int,QH_Data_MysteryCavernConfig>();

		//读取排序信息
		for(int i=0;i<nPrimsSize;i++)
		{
			// Each pair is two Int32 values; consuming them positions the reader at the first row.
			arrayPrims[i] = reader.ReadInt32();
			arrayPos[i] = reader.ReadInt32();
		}
		for(int n=0;n<nCount;n++)
		{
			QH_Data_MysteryCavernConfig obj = new QH_Data_MysteryCavernConfig();
			obj.ReadMemory(reader);
			// A repeated ID stops the load with an exception naming the file and the ID.
			if(array.ContainsKey(obj.ID))
			{
				throw new Exception("文件"+fileName+"有重复项 ID : "+obj.ID);
			}
			array.Add(obj.ID,obj);
		}
		// Replaced only after all rows are read; earlier Datas results still refer to the old,
		// cleared dictionary.
		m_dataArray = new AlleFen.QHDictionary<int,QH_Data_MysteryCavernConfig>(array);
	}

	///////////////////////////////
	public bool Contains(int ID)
	{
		return m_dataArray.ContainsKey(ID);
	}
	///////////////////////////////
	public QH_Data_MysteryCavernConfig GetElement(int ID)
	{
		if(m_dataArray.ContainsKey(ID))
		{
			return m_dataArray[ID];
		}
		// Null is returned for an ID that is not present.
		return null;
	}

	///////////////////////////////
	public int Count()
	{
		return m_dataArray.Count;
	}

	///////////////////////////////
	public AlleFen.QHDictionary<int,QH_Data_MysteryCavernConfig> Datas()
	{
		return m_dataArray;
	}
	
};
//--------------------------------------------------------------------
