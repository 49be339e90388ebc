/*
 * Loads random-mission rows from a compressed binary table file into a dictionary keyed by ID. The
 * row layout matches QH_Data_Mission except that the completion condition is a counted list of
 * Int2 pairs instead of one string. QH_Table_MissionRandom validates the header's check string
 * against FILE_MD5_CODE and steps over the sort pairs. It then feeds the shared reader to
 * QH_Data_MissionRandom.ReadMemory once per row, rejecting repeated IDs. Lookups return nothing
 * until Initialize completes.
 */
using System;
using System.Collections.Generic;
using System.IO;

///////////////////////////////////////////////////////
public class QH_Data_MissionRandom : QH_Data_Base
{
		/// <summary>
		/// The dictionary key, returned by both ID and Id; a second row with the same value makes
		/// Initialize throw.
		/// </summary>
		private 	int 	m_nId; //任务Id
		private 	string 	m_Name; //任务名称
		private 	string 	m_Desc; //任务描述
		private 	string 	m_IconName; //图标名称
		private 	int 	m_nIsEffective; //是否有效
		private 	int 	m_nSortPriority; //排序优先权重
		private 	int 	m_nType; //任务类型:主线,支线,悬赏,限时
		private 	int 	m_nIsDisplay; //是否界面显示
		private 	string 	m_StartDate; //任务生成日期
		private 	int 	m_nDuration; //任务有效时长
	/// <summary>
	/// Starts empty, so a stored count of zero gives an empty list, not null.
	/// </summary>
	private		List<int>	m_arrayPreposedMissionIds = new List<int>(); //前置任务Id
		private 	Int2 	m_n2PlayerLevel; //触发任务玩家等级
	private		List<Int3>	m_arrayBuildingsLevel = new List<Int3>(); //触发任务建筑等级
	private		List<string>	m_arrayRegisterInnerMsg = new List<string>(); //任务注册内部消息
	/// <summary>
	/// Each element is one Int2 read as two Int32 values; it has no string form here.
	/// </summary>
	private		List<Int2>	m_arrayCompleteConditionScript = new List<Int2>(); //完成条件脚本
	private		List<Int2>	m_arrayPropsRewards = new List<Int2>(); //道具奖励[科技,武魂,金钱,粮食]
		private 	int 	m_nIsAutoComplete; //是否自动完成
		private 	int 	m_nSendRewardsType; //发送奖励方式[即时,邮件,任务完成窗口]
		private 	int 	m_nMailId; //邮件Id
		private 	Int2 	m_n2GotoOpenWindow; //前往打开窗口类型及Id
		
		 /// <summary>
		 /// Consumes exactly one row and leaves the reader on the next row's first byte; the lists
		 /// are only appended to, so each row needs a new instance, as Initialize provides.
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
			// Counted lists are an Int32 count followed by the entries; a count of 2 here takes 4
			// + 2 × 4 = 12 bytes.
			int nPreposedMissionIdssize = reader.ReadInt32();
			for(int n=0;n<nPreposedMissionIdssize;++n)
			{
				 m_arrayPreposedMissionIds.Add( reader.ReadInt32());
			}
			 // Arguments are evaluated left to right, so the first Int32 read fills the first Int2
			 // component.
			 m_n2PlayerLevel = new Int2(reader.ReadInt32(),reader.ReadInt32());
			int nBuildingsLevelsize = reader.ReadInt32();
			for(int n=0;n<nBuildingsLevelsize;++n)
			{
				 m_arrayBuildingsLevel.Add(new Int3( reader.ReadInt32(), reader.ReadInt32(), reader.ReadInt32()));
			}
			int nRegisterInnerMsgsize = reader.ReadInt32();
			for(int n=0;n<nRegisterInnerMsgsize;++n)
			{
				 m_arrayRegisterInnerMsg.Add(RuntimeCommon.ReadString(reader));
			}
			// A count of 2 here consumes 4 + 2 × 8 = 20 bytes, because each entry is two Int32
			// values.
			int nCompleteConditionScriptsize = reader.ReadInt32();
			for(int n=0;n<nCompleteConditionScriptsize;++n)
			{
				 m_arrayCompleteConditionScript.Add(new Int2( reader.ReadInt32(), reader.ReadInt32()));
			}
			int nPropsRewardssize = reader.ReadInt32();
			for(int n=0;n<nPropsRewardssize;++n)
			{
				 m_arrayPropsRewards.Add(new Int2( reader.ReadInt32(), reader.ReadInt32()));
			}
			 m_nIsAutoComplete = reader.ReadInt32();
			 m_nSendRewardsType = reader.ReadInt32();
			 m_nMailId = reader.ReadInt32();
			 // The last two Int32 values of a row; after them the reader sits on the next row's
			 // ID.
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
		public List<int> PreposedMissionIds { get{ return m_arrayPreposedMissionIds;}}
		public Int2 PlayerLevel { get{ return m_n2PlayerLevel;}}
		public List<Int3> BuildingsLevel { get{ return m_arrayBuildingsLevel;}}
		public List<string> RegisterInnerMsg { get{ return m_arrayRegisterInnerMsg;}}
		/// <summary>
		/// Returns the row's own list, so a caller's edits are visible to everyone holding this
		/// row.
		/// </summary>
		public List<Int2> CompleteConditionScript { get{ return m_arrayCompleteConditionScript;}}
		public List<Int2> PropsRewards { get{ return m_arrayPropsRewards;}}
		public int IsAutoComplete { get{ return m_nIsAutoComplete;}}
		public int SendRewardsType { get{ return m_nSendRewardsType;}}
		public int MailId { get{ return m_nMailId;}}
		public Int2 GotoOpenWindow { get{ return m_n2GotoOpenWindow;}}
	
};

///////////////////////////////////////////////////////

//--------------------------------------------------------------------

	public class QH_Table_MissionRandom: QH_Table_Base
	{
	
		/**
	 * @brief fileName
	 */
	private string fileName =  string.Empty;
	///<MD5_string_CODE>
    private const string FILE_MD5_CODE = "745087D54C480821066491F1476D3289";
		/**
	 * @brief m_dataArray
	 */
	private AlleFen.QHDictionary<int,QH_Data_MissionRandom> m_dataArray = new AlleFen.QHDictionary<int,QH_Data_MissionRandom>();
		
	/////////////////////////
	public QH_Table_MissionRandom(string fileName)
	{	
		// Only stores the name; reading happens in CheckVersion or Initialize.
		this.fileName = fileName;	
	}
	//////////////////////////
	public void CheckVersion()
	{
		// Reads only the header, skipping the row count and the sort-pair count, and throws when
		// the check string differs.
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
		// Cleared first, so any exception later in the load leaves the table empty.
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

		Dictionary<int,QH_Data_MissionRandom> array = new Dictionary<int,QH_Data_MissionRandom>();

		//读取排序信息
		for(int i=0;i<nPrimsSize;i++)
		{
			// Reading these 8-byte pairs moves the reader past them to the first row; 3 pairs, for
			// example, advance it 24 bytes.
			arrayPrims[i] = reader.ReadInt32();
			arrayPos[i] = reader.ReadInt32();
		}
		for(int n=0;n<nCount;n++)
		{
			QH_Data_MissionRandom obj = new QH_Data_MissionRandom();
			obj.ReadMemory(reader);
			// Throws on a repeated ID instead of letting the later row overwrite the earlier one.
			if(array.ContainsKey(obj.ID))
			{
				throw new Exception("文件"+fileName+"有重复项 ID : "+obj.ID);
			}
			array.Add(obj.ID,obj);
		}
		// A new dictionary replaces the field, so references taken earlier from Datas keep the
		// old, cleared one.
		m_dataArray = new AlleFen.QHDictionary<int,QH_Data_MissionRandom>(array);
	}

	///////////////////////////////
	public bool Contains(int ID)
	{
		return m_dataArray.ContainsKey(ID);
	}
	///////////////////////////////
	public QH_Data_MissionRandom GetElement(int ID)
	{
		if(m_dataArray.ContainsKey(ID))
		{
			return m_dataArray[ID];
		}
		// Null signals an unknown ID.
		return null;
	}

	///////////////////////////////
	public int Count()
	{
		return m_dataArray.Count;
	}

	///////////////////////////////
	public AlleFen.QHDictionary<int,QH_Data_MissionRandom> Datas()
	{
		// Returns the table's own dictionary, not a copy.
		return m_dataArray;
	}
	
};
//--------------------------------------------------------------------
