using System.IO;
using AlleFen;
using System.Collections.Generic;

/////////////////////////////////////////////////////////////////////////
//
//		PVEMonster 数据项
//
//

public class QH_Data_PVEMonster : QH_Data_Base
{
	/// <summary>
	/// 数据项ID
	/// </summary>
	private int m_nId;

	/// <summary>
	/// 头像1
	/// </summary>
	private int m_nHeroId;

	/// <summary>
	/// 头像2
	/// </summary>
	private int m_nSoldierId;

	/// <summary>
	/// 士兵最低等级
	/// </summary>
	private int m_nSoldierLevel;

	/// <summary>
	/// 士兵人数
	/// </summary>
	private int m_nSoldierCount;

	/// <summary>
	/// 关卡技能等级
	/// </summary>
	private List<Int2> m_arraySkillLevel = new List<Int2>();

	/// <summary>
	/// 英雄等级
	/// </summary>
	private int m_nHeroLevel;

	/// <summary>
	/// 英雄星级
	/// </summary>
	private int m_nHeroStarLevel;

	/// <summary>
	/// 英雄职阶
	/// </summary>
	private int m_nHeroClassLevel;

	/// <summary>
	/// 英雄战力
	/// </summary>
	private int m_nHeroBattleValue;

	/// <summary>
	/// 怒气
	/// </summary>
	private int m_nMaxMp;

	/// <summary>
	/// 生命回复
	/// </summary>
	private int m_nHpRec;

	/// <summary>
	/// 怒气上升速度
	/// </summary>
	private int m_nMpSpd;

	/// <summary>
	/// 战斗开始时的怒气
	/// </summary>
	private int m_nMpIni;

	/// <summary>
	/// 怒气常回
	/// </summary>
	private int m_nMpRec;

	/// <summary>
	/// 生命上限
	/// </summary>
	private int m_nMaxHp;

	/// <summary>
	/// 物理攻击
	/// </summary>
	private int m_nPhyAtk;

	/// <summary>
	/// 魔法攻击
	/// </summary>
	private int m_nMagAtk;

	/// <summary>
	/// 物理防御
	/// </summary>
	private int m_nPhyDef;

	/// <summary>
	/// 魔法防御
	/// </summary>
	private int m_nMagDef;

	/// <summary>
	/// 物理暴击
	/// </summary>
	private int m_nPhyCri;

	/// <summary>
	/// 魔法暴击
	/// </summary>
	private int m_nMagCri;

	/// <summary>
	/// 物理穿透
	/// </summary>
	private int m_nPhyPierce;

	/// <summary>
	/// 魔法穿透
	/// </summary>
	private int m_nMagPierce;

	/// <summary>
	/// 生命偷取
	/// </summary>
	private int m_nHpSteal;

	/// <summary>
	/// 命中等级
	/// </summary>
	private int m_nHit;

	/// <summary>
	/// 闪避等级
	/// </summary>
	private int m_nDodge;

	/// <summary>
	/// 普通攻击伤害
	/// </summary>
	private int m_nExSkillDam;

	/// <summary>
	/// 普通攻击免伤
	/// </summary>
	private int m_nExSkillDef;

	/// <summary>
	/// 受到物理攻击伤害
	/// </summary>
	private int m_nDmgDownFromPhy;

	/// <summary>
	/// 受到魔法攻击伤害
	/// </summary>
	private int m_nDmgDownFromMag;

	/// <summary>
	/// 对魏增伤
	/// </summary>
	private int m_nDmgUpToWei;

	/// <summary>
	/// 对蜀增伤
	/// </summary>
	private int m_nDmgUpToShu;

	/// <summary>
	/// 对吴增伤
	/// </summary>
	private int m_nDmgUpToWu;

	/// <summary>
	/// 对群增伤
	/// </summary>
	private int m_nDmgUpToQun;

	/// <summary>
	/// 受到魏伤害
	/// </summary>
	private int m_nDmgDownFromWei;

	/// <summary>
	/// 受到蜀伤害
	/// </summary>
	private int m_nDmgDownFromShu;

	/// <summary>
	/// 受到吴伤害
	/// </summary>
	private int m_nDmgDownFromWu;

	/// <summary>
	/// 受到群伤害
	/// </summary>
	private int m_nDmgDownFromQun;

	/// <summary>
	/// 对男增伤
	/// </summary>
	private int m_nDmgUpToMan;

	/// <summary>
	/// 对女增伤
	/// </summary>
	private int m_nDmgUpToWoman;

	/// <summary>
	/// 对中增伤
	/// </summary>
	private int m_nDmgUpToEunuch;

	/// <summary>
	/// 攻速
	/// </summary>
	private int m_nAtkSpd;

	/// <summary>
	/// 移速
	/// </summary>
	private int m_nMoveSpd;

	/// <summary>
	/// 构造函数
	/// </summary>
	public QH_Data_PVEMonster()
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
	/// 头像1
	/// </summary>
	public int HeroId
	{
		get {return m_nHeroId;}
	}
	
	/// <summary>
	/// 头像2
	/// </summary>
	public int SoldierId
	{
		get {return m_nSoldierId;}
	}
	
	/// <summary>
	/// 士兵最低等级
	/// </summary>
	public int SoldierLevel
	{
		get {return m_nSoldierLevel;}
	}
	
	/// <summary>
	/// 士兵人数
	/// </summary>
	public int SoldierCount
	{
		get {return m_nSoldierCount;}
	}
	
	/// <summary>
	/// 关卡技能等级
	/// </summary>
	public List<Int2> SkillLevel
	{
		get {return m_arraySkillLevel;}
	}
	
	/// <summary>
	/// 英雄等级
	/// </summary>
	public int HeroLevel
	{
		get {return m_nHeroLevel;}
	}
	
	/// <summary>
	/// 英雄星级
	/// </summary>
	public int HeroStarLevel
	{
		get {return m_nHeroStarLevel;}
	}
	
	/// <summary>
	/// 英雄职阶
	/// </summary>
	public int HeroClassLevel
	{
		get {return m_nHeroClassLevel;}
	}
	
	/// <summary>
	/// 英雄战力
	/// </summary>
	public int HeroBattleValue
	{
		get {return m_nHeroBattleValue;}
	}
	
	/// <summary>
	/// 怒气
	/// </summary>
	public int MaxMp
	{
		get {return m_nMaxMp;}
	}
	
	/// <summary>
	/// 生命回复
	/// </summary>
	public int HpRec
	{
		get {return m_nHpRec;}
	}
	
	/// <summary>
	/// 怒气上升速度
	/// </summary>
	public int MpSpd
	{
		get {return m_nMpSpd;}
	}
	
	/// <summary>
	/// 战斗开始时的怒气
	/// </summary>
	public int MpIni
	{
		get {return m_nMpIni;}
	}
	
	/// <summary>
	/// 怒气常回
	/// </summary>
	public int MpRec
	{
		get {return m_nMpRec;}
	}
	
	/// <summary>
	/// 生命上限
	/// </summary>
	public int MaxHp
	{
		get {return m_nMaxHp;}
	}
	
	/// <summary>
	/// 物理攻击
	/// </summary>
	public int PhyAtk
	{
		get {return m_nPhyAtk;}
	}
	
	/// <summary>
	/// 魔法攻击
	/// </summary>
	public int MagAtk
	{
		get {return m_nMagAtk;}
	}
	
	/// <summary>
	/// 物理防御
	/// </summary>
	public int PhyDef
	{
		get {return m_nPhyDef;}
	}
	
	/// <summary>
	/// 魔法防御
	/// </summary>
	public int MagDef
	{
		get {return m_nMagDef;}
	}
	
	/// <summary>
	/// 物理暴击
	/// </summary>
	public int PhyCri
	{
		get {return m_nPhyCri;}
	}
	
	/// <summary>
	/// 魔法暴击
	/// </summary>
	public int MagCri
	{
		get {return m_nMagCri;}
	}
	
	/// <summary>
	/// 物理穿透
	/// </summary>
	public int PhyPierce
	{
		get {return m_nPhyPierce;}
	}
	
	/// <summary>
	/// 魔法穿透
	/// </summary>
	public int MagPierce
	{
		get {return m_nMagPierce;}
	}
	
	/// <summary>
	/// 生命偷取
	/// </summary>
	public int HpSteal
	{
		get {return m_nHpSteal;}
	}
	
	/// <summary>
	/// 命中等级
	/// </summary>
	public int Hit
	{
		get {return m_nHit;}
	}
	
	/// <summary>
	/// 闪避等级
	/// </summary>
	public int Dodge
	{
		get {return m_nDodge;}
	}
	
	/// <summary>
	/// 普通攻击伤害
	/// </summary>
	public int ExSkillDam
	{
		get {return m_nExSkillDam;}
	}
	
	/// <summary>
	/// 普通攻击免伤
	/// </summary>
	public int ExSkillDef
	{
		get {return m_nExSkillDef;}
	}
	
	/// <summary>
	/// 受到物理攻击伤害
	/// </summary>
	public int DmgDownFromPhy
	{
		get {return m_nDmgDownFromPhy;}
	}
	
	/// <summary>
	/// 受到魔法攻击伤害
	/// </summary>
	public int DmgDownFromMag
	{
		get {return m_nDmgDownFromMag;}
	}
	
	/// <summary>
	/// 对魏增伤
	/// </summary>
	public int DmgUpToWei
	{
		get {return m_nDmgUpToWei;}
	}
	
	/// <summary>
	/// 对蜀增伤
	/// </summary>
	public int DmgUpToShu
	{
		get {return m_nDmgUpToShu;}
	}
	
	/// <summary>
	/// 对吴增伤
	/// </summary>
	public int DmgUpToWu
	{
		get {return m_nDmgUpToWu;}
	}
	
	/// <summary>
	/// 对群增伤
	/// </summary>
	public int DmgUpToQun
	{
		get {return m_nDmgUpToQun;}
	}
	
	/// <summary>
	/// 受到魏伤害
	/// </summary>
	public int DmgDownFromWei
	{
		get {return m_nDmgDownFromWei;}
	}
	
	/// <summary>
	/// 受到蜀伤害
	/// </summary>
	public int DmgDownFromShu
	{
		get {return m_nDmgDownFromShu;}
	}
	
	/// <summary>
	/// 受到吴伤害
	/// </summary>
	public int DmgDownFromWu
	{
		get {return m_nDmgDownFromWu;}
	}
	
	/// <summary>
	/// 受到群伤害
	/// </summary>
	public int DmgDownFromQun
	{
		get {return m_nDmgDownFromQun;}
	}
	
	/// <summary>
	/// 对男增伤
	/// </summary>
	public int DmgUpToMan
	{
		get {return m_nDmgUpToMan;}
	}
	
	/// <summary>
	/// 对女增伤
	/// </summary>
	public int DmgUpToWoman
	{
		get {return m_nDmgUpToWoman;}
	}
	
	/// <summary>
	/// 对中增伤
	/// </summary>
	public int DmgUpToEunuch
	{
		get {return m_nDmgUpToEunuch;}
	}
	
	/// <summary>
	/// 攻速
	/// </summary>
	public int AtkSpd
	{
		get {return m_nAtkSpd;}
	}
	
	/// <summary>
	/// 移速
	/// </summary>
	public int MoveSpd
	{
		get {return m_nMoveSpd;}
	}
	///////////////////////////////////////////////////////////////
	
	/// <summary>
	/// 从内存流中读取
	/// </summary>
	public void ReadMemory(BinaryReader reader)
	{
		// The read order here is the file layout: five Int32 values, the skill list, then 38 Int32
		// stats. Reordering any line misreads every value after it.
		m_nId = reader.ReadInt32();
		m_nHeroId = reader.ReadInt32();
		m_nSoldierId = reader.ReadInt32();
		m_nSoldierLevel = reader.ReadInt32();
		m_nSoldierCount = reader.ReadInt32();
		{
			// The skill list is a count followed by that many pairs of two Int32 values each. A
			// count of zero or below reads no pairs.
			int nArrayCount = reader.ReadInt32();
			for (int nArrIdx = 0; nArrIdx < nArrayCount; nArrIdx++)
			{
              	// Pairs are appended, so this works only on a freshly constructed monster.
              	// Argument order fills the Int2 in file order.
              	m_arraySkillLevel.Add(new Int2(reader.ReadInt32(), reader.ReadInt32()));
			}
		}
		// Everything from here on is fixed size, 38 Int32 values or 152 bytes. A monster with 3
		// skill pairs therefore takes 20 + 4 + 24 + 152 = 200 bytes.
		m_nHeroLevel = reader.ReadInt32();
		m_nHeroStarLevel = reader.ReadInt32();
		m_nHeroClassLevel = reader.ReadInt32();
		m_nHeroBattleValue = reader.ReadInt32();
		// MaxMp is read before HpRec, even though the rage related fields around it are not
		// grouped together in the file.
		m_nMaxMp = reader.ReadInt32();
		m_nHpRec = reader.ReadInt32();
		m_nMpSpd = reader.ReadInt32();
		m_nMpIni = reader.ReadInt32();
		m_nMpRec = reader.ReadInt32();
		// MaxHp comes after the five rage and recovery values, not next to HeroBattleValue. Keep
		// this order when adding fields.
		m_nMaxHp = reader.ReadInt32();
		m_nPhyAtk = reader.ReadInt32();
		m_nMagAtk = reader.ReadInt32();
		m_nPhyDef = reader.ReadInt32();
		m_nMagDef = reader.ReadInt32();
		m_nPhyCri = reader.ReadInt32();
		m_nMagCri = reader.ReadInt32();
		m_nPhyPierce = reader.ReadInt32();
		m_nMagPierce = reader.ReadInt32();
		m_nHpSteal = reader.ReadInt32();
		m_nHit = reader.ReadInt32();
		m_nDodge = reader.ReadInt32();
		m_nExSkillDam = reader.ReadInt32();
		m_nExSkillDef = reader.ReadInt32();
		// The two damage-taken values for physical and magic come before the faction values and
		// must stay in this order.
		m_nDmgDownFromPhy = reader.ReadInt32();
		m_nDmgDownFromMag = reader.ReadInt32();
		// Faction damage bonuses come first, then damage taken from each faction, each in the
		// order Wei, Shu, Wu, Qun. Swapping two lines swaps the factions silently, with no error.
		m_nDmgUpToWei = reader.ReadInt32();
		m_nDmgUpToShu = reader.ReadInt32();
		m_nDmgUpToWu = reader.ReadInt32();
		m_nDmgUpToQun = reader.ReadInt32();
		m_nDmgDownFromWei = reader.ReadInt32();
		m_nDmgDownFromShu = reader.ReadInt32();
		m_nDmgDownFromWu = reader.ReadInt32();
		m_nDmgDownFromQun = reader.ReadInt32();
		// The three target-type bonuses have no matching damage-taken fields, so the Int32 count
		// after the faction block is exactly three.
		m_nDmgUpToMan = reader.ReadInt32();
		m_nDmgUpToWoman = reader.ReadInt32();
		m_nDmgUpToEunuch = reader.ReadInt32();
		// The last two reads end the row. The next row starts right after MoveSpd.
		m_nAtkSpd = reader.ReadInt32();
		m_nMoveSpd = reader.ReadInt32();
	}
}
