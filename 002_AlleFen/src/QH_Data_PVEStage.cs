using System.IO;
using AlleFen;
using System.Collections.Generic;

/////////////////////////////////////////////////////////////////////////
//
//		PVEStage 数据项
//
//

public class QH_Data_PVEStage : QH_Data_Base
{
	/// <summary>
	/// 数据项ID
	/// </summary>
	private int m_nId;

	/// <summary>
	/// 关卡名字
	/// </summary>
	private string m_Name;

	/// <summary>
	/// 关卡故事
	/// </summary>
	private string m_StoryDesc;

	/// <summary>
	/// 关卡图标
	/// </summary>
	private string m_Icon;

	/// <summary>
	/// 图标位置
	/// </summary>
	private Float3 m_f3IconPos;

	/// <summary>
	/// 下个关卡ID
	/// </summary>
	private int m_nNextStageId;

	/// <summary>
	/// 父关卡
	/// </summary>
	private int m_nParentStageID;

	/// <summary>
	/// 入场体力上限
	/// </summary>
	private int m_nEnterEnergy;

	/// <summary>
	/// 胜场体力值上限
	/// </summary>
	private int m_nWinEnergy;

	/// <summary>
	/// 触发剧情战斗前开前显示的剧情
	/// </summary>
	private int m_nStartStoryID;

	/// <summary>
	/// 成功触发的剧情
	/// </summary>
	private int m_nSuccessStoryID;

	/// <summary>
	/// 失败触发的剧情
	/// </summary>
	private int m_nFailStoryID;

	/// <summary>
	/// 失败多少次才可以开启福利关
	/// </summary>
	private int m_nDBattleTimes;

	/// <summary>
	/// 出场敌人编号
	/// </summary>
	private List<Int2> m_arrayEnemyIds = new List<Int2>();

	/// <summary>
	/// Boss编号
	/// </summary>
	private Int2 m_n2EnemyBossId;

	/// <summary>
	/// 士兵属性
	/// </summary>
	private List<Int2> m_arraySoldierConfig = new List<Int2>();

	/// <summary>
	/// 掉落道具
	/// </summary>
	private List<Int4> m_arrayDropItem = new List<Int4>();

	/// <summary>
	/// 扫荡后物品
	/// </summary>
	private List<Int2> m_arrayMopUpDropItem = new List<Int2>();

	/// <summary>
	/// 成功后得到的经验值
	/// </summary>
	private int m_nSucExp;

	/// <summary>
	/// 成功后得到银币
	/// </summary>
	private int m_nSucMoney;

	/// <summary>
	/// 成功后得到浮萍
	/// </summary>
	private int m_nSucFeap;

	/// <summary>
	/// 成功后得到武将经验值
	/// </summary>
	private int m_nSucHeroExp;

	/// <summary>
	/// 出场剧情武将
	/// </summary>
	private List<Int2> m_arrayStoryHero = new List<Int2>();

	/// <summary>
	/// 战斗场景
	/// </summary>
	private int m_nBattleSceneId;

	/// <summary>
	/// 新手引导
	/// </summary>
	private int m_nTutorialId;

	/// <summary>
	/// 构造函数
	/// </summary>
	public QH_Data_PVEStage()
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
	/// 关卡名字
	/// </summary>
	public string Name
	{
		get {return m_Name;}
	}
	
	/// <summary>
	/// 关卡故事
	/// </summary>
	public string StoryDesc
	{
		get {return m_StoryDesc;}
	}
	
	/// <summary>
	/// 关卡图标
	/// </summary>
	public string Icon
	{
		get {return m_Icon;}
	}
	
	/// <summary>
	/// 图标位置
	/// </summary>
	public Float3 IconPos
	{
		get {return m_f3IconPos;}
	}
	
	/// <summary>
	/// 下个关卡ID
	/// </summary>
	public int NextStageId
	{
		get {return m_nNextStageId;}
	}

	/// <summary>
	/// 父关卡
	/// </summary>
	public int ParentStageID
	{
		get {return m_nParentStageID;}
	}
	
	/// <summary>
	/// 入场体力上限
	/// </summary>
	public int EnterEnergy
	{
		get {return m_nEnterEnergy;}
	}
	
	/// <summary>
	/// 胜场体力值上限
	/// </summary>
	public int WinEnergy
	{
		get {return m_nWinEnergy;}
	}
	
	/// <summary>
	/// 触发剧情战斗前开前显示的剧情
	/// </summary>
	public int StartStoryID
	{
		get {return m_nStartStoryID;}
	}
	
	/// <summary>
	/// 成功触发的剧情
	/// </summary>
	public int SuccessStoryID
	{
		get {return m_nSuccessStoryID;}
	}
	
	/// <summary>
	/// 失败触发的剧情
	/// </summary>
	public int FailStoryID
	{
		get {return m_nFailStoryID;}
	}
	
	/// <summary>
	/// 失败多少次才可以开启福利关
	/// </summary>
	public int DBattleTimes
	{
		get {return m_nDBattleTimes;}
	}
	
	/// <summary>
	/// 出场敌人编号
	/// </summary>
	public List<Int2> EnemyIds
	{
		get {return m_arrayEnemyIds;}
	}
	
	/// <summary>
	/// Boss编号
	/// </summary>
	public Int2 EnemyBossId
	{
		get {return m_n2EnemyBossId;}
	}
	
	/// <summary>
	/// 士兵属性
	/// </summary>
	public List<Int2> SoldierConfig
	{
		get {return m_arraySoldierConfig;}
	}
	
	/// <summary>
	/// 掉落道具
	/// </summary>
	public List<Int4> DropItem
	{
		get {return m_arrayDropItem;}
	}
	
	/// <summary>
	/// 扫荡后物品
	/// </summary>
	public List<Int2> MopUpDropItem
	{
		get {return m_arrayMopUpDropItem;}
	}
	
	/// <summary>
	/// 成功后得到的经验值
	/// </summary>
	public int SucExp
	{
		get {return m_nSucExp;}
	}
	
	/// <summary>
	/// 成功后得到银币
	/// </summary>
	public int SucMoney
	{
		get {return m_nSucMoney;}
	}
	
	/// <summary>
	/// 成功后得到浮萍
	/// </summary>
	public int SucFeap
	{
		get {return m_nSucFeap;}
	}
	
	/// <summary>
	/// 成功后得到武将经验值
	/// </summary>
	public int SucHeroExp
	{
		get {return m_nSucHeroExp;}
	}
	
	/// <summary>
	/// 出场剧情武将
	/// </summary>
	public List<Int2> StoryHero
	{
		get {return m_arrayStoryHero;}
	}
	
	/// <summary>
	/// 战斗场景
	/// </summary>
	public int BattleSceneId
	{
		get {return m_nBattleSceneId;}
	}
	
	/// <summary>
	/// 新手引导
	/// </summary>
	public int TutorialId
	{
		get {return m_nTutorialId;}
	}
	///////////////////////////////////////////////////////////////
	
	/// <summary>
	/// 从内存流中读取
	/// </summary>
	public void ReadMemory(BinaryReader reader)
	{
		// The file order is fixed: ID, three strings, three floats, eight Int32 values, then lists
		// mixed with fixed fields. Any change shifts all later reads.
		m_nId = reader.ReadInt32();
		m_Name = RuntimeCommon.ReadString(reader);
		m_StoryDesc = RuntimeCommon.ReadString(reader);
		m_Icon = RuntimeCommon.ReadString(reader);
		// IconPos is three 32-bit floats, 12 bytes, read as X, Y and Z in argument order.
		m_f3IconPos = new Float3(reader.ReadSingle(), reader.ReadSingle(), reader.ReadSingle());
		m_nNextStageId = reader.ReadInt32();
		m_nParentStageID = reader.ReadInt32();
		m_nEnterEnergy = reader.ReadInt32();
		m_nWinEnergy = reader.ReadInt32();
		m_nStartStoryID = reader.ReadInt32();
		m_nSuccessStoryID = reader.ReadInt32();
		m_nFailStoryID = reader.ReadInt32();
		m_nDBattleTimes = reader.ReadInt32();
		{
			// Each enemy entry is two Int32 values preceded by a count. A count of zero or below
			// leaves the list empty.
			int nArrayCount = reader.ReadInt32();
			for (int nArrIdx = 0; nArrIdx < nArrayCount; nArrIdx++)
			{
              	// Entries are appended, so the lists are correct only on a freshly constructed
              	// stage.
              	m_arrayEnemyIds.Add(new Int2(reader.ReadInt32(), reader.ReadInt32()));
			}
		}
		// The boss is a single fixed pair with no count in front of it, unlike the enemy list just
		// before.
		m_n2EnemyBossId = new Int2(reader.ReadInt32(), reader.ReadInt32());
		{
			int nArrayCount = reader.ReadInt32();
			for (int nArrIdx = 0; nArrIdx < nArrayCount; nArrIdx++)
			{
              	m_arraySoldierConfig.Add(new Int2(reader.ReadInt32(), reader.ReadInt32()));
			}
		}
		{
			// Drop entries are four Int32 values, 16 bytes each. Two drops take 4 + 32 = 36 bytes
			// including the count.
			int nArrayCount = reader.ReadInt32();
			for (int nArrIdx = 0; nArrIdx < nArrayCount; nArrIdx++)
			{
              	m_arrayDropItem.Add(new Int4(reader.ReadInt32(), reader.ReadInt32(), reader.ReadInt32(), reader.ReadInt32()));
			}
		}
		{
			// Mop-up drops are pairs, not the four-value layout of the drop list above, and they
			// have their own count.
			int nArrayCount = reader.ReadInt32();
			for (int nArrIdx = 0; nArrIdx < nArrayCount; nArrIdx++)
			{
              	m_arrayMopUpDropItem.Add(new Int2(reader.ReadInt32(), reader.ReadInt32()));
			}
		}
		// Four fixed reward values sit between the drop lists and the story hero list.
		m_nSucExp = reader.ReadInt32();
		m_nSucMoney = reader.ReadInt32();
		m_nSucFeap = reader.ReadInt32();
		m_nSucHeroExp = reader.ReadInt32();
		{
			// StoryHero is the last list. The two Int32 fields after it end the row.
			int nArrayCount = reader.ReadInt32();
			for (int nArrIdx = 0; nArrIdx < nArrayCount; nArrIdx++)
			{
              	m_arrayStoryHero.Add(new Int2(reader.ReadInt32(), reader.ReadInt32()));
			}
		}
		m_nBattleSceneId = reader.ReadInt32();
		// TutorialId is the final field. The next stage row begins immediately after it.
		m_nTutorialId = reader.ReadInt32();
	}
}
