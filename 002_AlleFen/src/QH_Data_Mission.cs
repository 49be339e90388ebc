/*
 * Loads mission rows from a compressed binary table file into a dictionary keyed by mission ID.
 * QH_Table_Mission gets the file's bytes through RuntimeCommon.GetZipBuffer and reads a header
 * made of a row count, a sort-pair count and a check string. A check string that differs from
 * FILE_MD5_CODE rejects the file. It then steps over the sort pairs and passes the same
 * BinaryReader to QH_Data_Mission.ReadMemory once per row, so each row's fields must be read in
 * exactly the order they were written. Rows expose their data through read-only properties, and
 * lookups through Contains, GetElement, Count and Datas see an empty table until Initialize has
 * run.
 */
using System;
using System.Collections.Generic;
using System.IO;

///////////////////////////////////////////////////////
public class QH_Data_Mission : QH_Data_Base
{
		/// <summary>
		/// ID and Id both return this value, and it is the dictionary key, so Initialize rejects a
		/// file in which two rows share it.
		/// </summary>
		private 	int 	m_nId; //任务Id
		private 	string 	m_Name; //任务名称
		private 	string 	m_Desc; //任务描述
		private 	string 	m_IconName; //图标名称
		/// <summary>
		/// Kept as the raw 32-bit value from the file; nothing here turns it into a bool, so
		/// callers decide which values count as true.
		/// </summary>
		private 	int 	m_nIsEffective; //是否有效
		private 	int 	m_nSortPriority; //排序优先权重
		private 	int 	m_nType; //任务类型:主线,支线,悬赏,限时
		private 	int 	m_nIsDisplay; //是否界面显示
		private 	string 	m_StartDate; //任务生成日期
		private 	int 	m_nDuration; //任务有效时长
	/// <summary>
	/// Created empty with the object, so a row whose stored count is zero keeps an empty list
	/// rather than null.
	/// </summary>
	private		List<int>	m_arrayPreposedMissionIds = new List<int>(); //前置任务Id
		private 	Int2 	m_n2PlayerLevel; //触发任务玩家等级
	private		List<Int3>	m_arrayBuildingsLevel = new List<Int3>(); //触发任务建筑等级
	private		List<string>	m_arrayRegisterInnerMsg = new List<string>(); //任务注册内部消息
		private 	string 	m_CompleteConditionScript; //完成条件脚本
	private		List<Int2>	m_arrayPropsRewards = new List<Int2>(); //道具奖励[科技,武魂,金钱,粮食]
		private 	int 	m_nIsAutoComplete; //是否自动完成
		private 	int 	m_nSendRewardsType; //发送奖励方式[即时,邮件,任务完成窗口]
		private 	int 	m_nMailId; //邮件Id
		private 	Int2 	m_n2GotoOpenWindow; //前往打开窗口类型及Id
		
		 /// <summary>
		 /// Consumes one row starting at the reader's current position and leaves the reader just
		 /// past it, which is where the next row begins; changing the read order or the width of
		 /// any field shifts every later field and row. Lists are only appended to, so each call
		 /// needs a fresh instance, which is how Initialize uses it.
		 /// </summary>
		 public void ReadMemory(BinaryReader reader)
		{
			 m_nId = reader.ReadInt32();
			 m_Name = RuntimeCommon.ReadString(reader);
			 m_Desc = RuntimeCommon.ReadString(reader);
			 m_IconName = RuntimeCommon.ReadString(reader);
			 m_nIsEffective = reader.ReadInt32();
			 m_nSortPriority = reader.ReadInt32();
			 m_nType = reader.ReadInt32();
			 m_nIsDisplay = reader.ReadInt32();
			 m_StartDate = RuntimeCommon.ReadString(reader);
			 m_nDuration = reader.ReadInt32();
			// Each list is stored as an Int32 count followed by that many entries; for example, a
			// count of 2 here takes 4 + 2 × 4 = 12 bytes.
			int nPreposedMissionIdssize = reader.ReadInt32();
			for(int n=0;n<nPreposedMissionIdssize;++n)
			{
				 m_arrayPreposedMissionIds.Add( reader.ReadInt32());
			}
			 // C# evaluates arguments left to right, so the first Int32 read becomes the first
			 // Int2 component and the second read becomes the second.
			 m_n2PlayerLevel = new Int2(reader.ReadInt32(),reader.ReadInt32());
			int nBuildingsLevelsize = reader.ReadInt32();
			for(int n=0;n<nBuildingsLevelsize;++n)
			{
				 // Each entry is three Int32 values, or 12 bytes, so a count of 3 consumes 4 + 36
				 // = 40 bytes.
				 m_arrayBuildingsLevel.Add(new Int3( reader.ReadInt32(), reader.ReadInt32(), reader.ReadInt32()));
			}
			int nRegisterInnerMsgsize = reader.ReadInt32();
			for(int n=0;n<nRegisterInnerMsgsize;++n)
			{
				 m_arrayRegisterInnerMsg.Add(RuntimeCommon.ReadString(reader));
			}
			 // Here the completion condition is a single string, while QH_Data_MissionRandom reads
			 // a list of Int2 pairs at the same position, so the two row formats cannot be
			 // swapped.
			 m_CompleteConditionScript = RuntimeCommon.ReadString(reader);
			int nPropsRewardssize = reader.ReadInt32();
			for(int n=0;n<nPropsRewardssize;++n)
			{
				 m_arrayPropsRewards.Add(new Int2( reader.ReadInt32(), reader.ReadInt32()));
			}
			 m_nIsAutoComplete = reader.ReadInt32();
			 m_nSendRewardsType = reader.ReadInt32();
			 m_nMailId = reader.ReadInt32();
			 m_n2GotoOpenWindow = new Int2(reader.ReadInt32(),reader.ReadInt32());
		}
		///////////general property
		public int ID { get{ return m_nId;}}
		public int Id { get{ return m_nId;}}
		public string Name { get{ return m_Name;}}
		public string Desc { get{ return m_Desc;}}
		public string IconName { get{ return m_IconName;}}
		public int IsEffective { get{ return m_nIsEffective;}}
		public int SortPriority { get{ return m_nSortPriority;}}
		public int Type { get{ return m_nType;}}
		public int IsDisplay { get{ return m_nIsDisplay;}}
		public string StartDate { get{ return m_StartDate;}}
		public int Duration { get{ return m_nDuration;}}
		/// <summary>
		/// Returns the row's own list, so a change made by one caller is seen by every other holder
		/// of this row.
		/// </summary>
		public List<int> PreposedMissionIds { get{ return m_arrayPreposedMissionIds;}}
		public Int2 PlayerLevel { get{ return m_n2PlayerLevel;}}
		public List<Int3> BuildingsLevel { get{ return m_arrayBuildingsLevel;}}
		public List<string> RegisterInnerMsg { get{ return m_arrayRegisterInnerMsg;}}
		public string CompleteConditionScript { get{ return m_CompleteConditionScript;}}
		public List<Int2> PropsRewards { get{ return m_arrayPropsRewards;}}
		public int IsAutoComplete { get{ return m_nIsAutoComplete;}}
		public int SendRewardsType { get{ return m_nSendRewardsType;}}
		public int MailId { get{ return m_nMailId;}}
		public Int2 GotoOpenWindow { get{ return m_n2GotoOpenWindow;}}
	
};

///////////////////////////////////////////////////////

//--------------------------------------------------------------------

	public class QH_Table_Mission: QH_Table_Base
	{
	
		/**
	 * @brief fileName
	 */
	private string fileName =  string.Empty;
	///<MD5_string_CODE>
    private const string FILE_MD5_CODE = "E044BF8E440900B6C5A05FCB5F25D891";
		/**
	 * @brief m_dataArray
	 */
	private AlleFen.QHDictionary<int,QH_Data_Mission> m_dataArray = new AlleFen.QHDictionary<int,QH_Data_Mission>();
		
	/////////////////////////
	public QH_Table_Mission(string fileName)
	{	
		// Only stores the name; no file is read until CheckVersion or Initialize is called.
		this.fileName = fileName;	
	}
	//////////////////////////
	public void CheckVersion()
	{
		// Reads only the header: it skips the two leading Int32 values and compares the check
		// string, so a mismatch fails without building any rows.
		byte[] buff = RuntimeCommon.GetZipBuffer(fileName);
		MemoryStream ms = new MemoryStream(buff);
		BinaryReader reader = new BinaryReader(ms);		
		reader.ReadInt32();
		reader.ReadInt32();
		string sMd5 = RuntimeCommon.ReadString(reader);
		if(sMd5 != FILE_MD5_CODE)
		{
			throw new Exception("文件" + fileName + "版本验证失败");
		}	
	}

	//////////////////////////
	public void Initialize()
	{
		// Clear runs before anything is read, so if the header check, a row read or the duplicate
		// check throws, the table is left empty instead of holding its previous rows.
		m_dataArray.Clear();
		
		byte[] buff = RuntimeCommon.GetZipBuffer(fileName);
		MemoryStream ms = new MemoryStream(buff);
		BinaryReader reader = new BinaryReader(ms);		
		int nCount = reader.ReadInt32();
		// Number of 8-byte sort pairs that lie between the header and the first row.
		int nPrimsSize = reader.ReadInt32();
		string sMd5 = RuntimeCommon.ReadString(reader);
		if(sMd5 != FILE_MD5_CODE)
		{
			throw new Exception("文件" + fileName + "版本验证失败");
		}
		int[] arrayPrims = new int[nPrimsSize];
		int[] arrayPos = new int[nPrimsSize];

		Dictionary<int,QH_Data_Mission> array = new Dictionary<int,QH_Data_Mission>();

		//读取排序信息
		for(int i=0;i<nPrimsSize;i++)
		{
			// Reading every pair moves the reader onto the first row; for example, 5 pairs move it
			// 40 bytes forward.
			arrayPrims[i] = reader.ReadInt32();
			arrayPos[i] = reader.ReadInt32();
		}
		for(int n=0;n<nCount;n++)
		{
			QH_Data_Mission obj = new QH_Data_Mission();
			obj.ReadMemory(reader);
			// A repeated ID aborts the whole load with an exception that names the file and the
			// ID, instead of letting a later row replace an earlier one.
			if(array.ContainsKey(obj.ID))
			{
				throw new Exception("文件"+fileName+"有重复项 ID : "+obj.ID);
			}
			array.Add(obj.ID,obj);
		}
		// The field is replaced by a new dictionary built from the finished rows, so a reference
		// taken from Datas before this call still points at the old, cleared dictionary.
		m_dataArray = new AlleFen.QHDictionary<int,QH_Data_Mission>(array);
	}

	///////////////////////////////
	public bool Contains(int ID)
	{
		return m_dataArray.ContainsKey(ID);
	}
	///////////////////////////////
	public QH_Data_Mission GetElement(int ID)
	{
		// Returns null for an unknown ID, so callers check the result or call Contains first.
		if(m_dataArray.ContainsKey(ID))
		{
			return m_dataArray[ID];
		}
		return null;
	}

	///////////////////////////////
	public int Count()
	{
		return m_dataArray.Count;
	}

	///////////////////////////////
	public AlleFen.QHDictionary<int,QH_Data_Mission> Datas()
	{
		// Hands out the table's own dictionary rather than a copy made here.
		return m_dataArray;
	}
	
};
//--------------------------------------------------------------------
