using System.IO;
using AlleFen;
using System.Collections.Generic;

/////////////////////////////////////////////////////////////////////////
//
//		PVEChapter 数据项
//
//

public class QH_Data_PVEChapter : QH_Data_Base
{
	/// <summary>
	/// 数据项ID
	/// </summary>
	private int m_nId;

	/// <summary>
	/// 章节名
	/// </summary>
	private string m_Name;

	/// <summary>
	/// 章节故事
	/// </summary>
	private string m_StoryDesc;

	/// <summary>
	/// 地图名
	/// </summary>
	private int m_nStoryMap;

	/// <summary>
	/// 父章节
	/// </summary>
	private int m_nParentChapterID;

	/// <summary>
	/// 开放条件
	/// </summary>
	private int m_nLevelRequire;

	/// <summary>
	/// 三星通关奖励
	/// </summary>
	private List<int> m_arrayStarLevel = new List<int>();

	/// <summary>
	/// 星级通关奖励
	/// </summary>
	private List<string> m_arrayStarLevelRewards = new List<string>();

	/// <summary>
	/// 是否启用
	/// </summary>
	private int m_nEnabled;

	/// <summary>
	/// 构造函数
	/// </summary>
	public QH_Data_PVEChapter()
	{
	}
	
	/// <summary>
	/// 主键ID
	/// </summary>
	public int ID
	{
		get {return m_nId;}
	}

	/// <summary>
	/// 主键ID
	/// </summary>
	public int Id
	{
		get {return m_nId;}
	}
	
	/// <summary>
	/// 章节名
	/// </summary>
	public string Name
	{
		get {return m_Name;}
	}
	
	/// <summary>
	/// 章节故事
	/// </summary>
	public string StoryDesc
	{
		get {return m_StoryDesc;}
	}
	
	/// <summary>
	/// 地图名
	/// </summary>
	public int StoryMap
	{
		get {return m_nStoryMap;}
	}
	
	/// <summary>
	/// 父章节
	/// </summary>
	public int ParentChapterID
	{
		get {return m_nParentChapterID;}
	}
	
	/// <summary>
	/// 开放条件
	/// </summary>
	public int LevelRequire
	{
		get {return m_nLevelRequire;}
	}
	
	/// <summary>
	/// 三星通关奖励
	/// </summary>
	public List<int> StarLevel
	{
		get {return m_arrayStarLevel;}
	}
	
	/// <summary>
	/// 星级通关奖励
	/// </summary>
	public List<string> StarLevelRewards
	{
		get {return m_arrayStarLevelRewards;}
	}
	
	/// <summary>
	/// 是否启用
	/// </summary>
	public int Enabled
	{
		get {return m_nEnabled;}
	}
	///////////////////////////////////////////////////////////////
	
	/// <summary>
	/// 从内存流中读取
	/// </summary>
	public void ReadMemory(BinaryReader reader)
	{
		// Fields are read in the exact order the file stores them. Moving, adding or dropping a
		// read shifts every later field.
		m_nId = reader.ReadInt32();
		m_Name = RuntimeCommon.ReadString(reader);
		m_StoryDesc = RuntimeCommon.ReadString(reader);
		m_nStoryMap = reader.ReadInt32();
		m_nParentChapterID = reader.ReadInt32();
		m_nLevelRequire = reader.ReadInt32();
		{
			// Each list is stored as an Int32 count followed by that many entries. A count of zero
			// or below reads nothing and leaves the list empty.
			int nArrayCount = reader.ReadInt32();
			for (int nArrIdx = 0; nArrIdx < nArrayCount; nArrIdx++)
			{
              	// Entries are appended to the existing list, so this reader fills an instance
              	// correctly only once, on a fresh object.
              	m_arrayStarLevel.Add(reader.ReadInt32());
			}
		}
		{
			// The rewards list carries its own count, so its length is not tied to the star level
			// list above.
			int nArrayCount = reader.ReadInt32();
			for (int nArrIdx = 0; nArrIdx < nArrayCount; nArrIdx++)
			{
              	m_arrayStarLevelRewards.Add(RuntimeCommon.ReadString(reader));
			}
		}
		// Enabled comes after both lists, so a wrong list count upstream misreads this value too.
		m_nEnabled = reader.ReadInt32();
	}
}
