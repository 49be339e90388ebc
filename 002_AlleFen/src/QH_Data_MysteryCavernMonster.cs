/*
 * Holds one monster row that ReadMemory fills from a BinaryReader positioned at the row's start.
 * The row is five Int32 values, a counted list of Int2 skill entries, twenty-one Int32 stats,
 * fifteen strings and two final Int32 values. The values are exposed unchanged through read-only
 * properties. Because fields are read strictly in sequence, reordering or resizing any field
 * shifts every value after it and every later row.
 */
using System.Collections.Generic;
using System.IO;

///////////////////////////////////////////////////////
public class QH_Data_MysteryCavernMonster : QH_Data_Base
{
		/// <summary>
		/// Returned by both ID and Id.
		/// </summary>
		private 	int 	m_nId; //编号
		private 	int 	m_nHeroId; //武将Id
		private 	int 	m_nSoldierId; //士兵Id
		private 	int 	m_nSoldierLevel; //士兵等级
		private 	int 	m_nSoldierCount; //士兵数量
	/// <summary>
	/// Starts empty, so a stored count of zero leaves an empty list rather than null.
	/// </summary>
	private		List<Int2>	m_arraySkillLevel = new List<Int2>(); //主动战技
		private 	int 	m_nHeroLevel; //武将等级
		private 	int 	m_nHeroStarLevel; //武将星级
		private 	int 	m_nHeroClassLevel; //武将阶级
		private 	int 	m_nHeroBattleValue; //武将战斗力
		private 	int 	m_nMaxMp; //最大战术值
		private 	int 	m_nHpRec; //初始战术值/每秒
		private 	int 	m_nMpSpd; //战术值获取速度(战斗)
		private 	int 	m_nMpIni; //初始战术值(战斗)
		private 	int 	m_nMpRec; //战术值获取速度(战斗)
		private 	int 	m_nMaxHp; //最大生命值
		private 	int 	m_nPhyAtk; //物理攻击
		private 	int 	m_nMagAtk; //术法攻击
		private 	int 	m_nPhyDef; //物理防御
		private 	int 	m_nMagDef; //术法防御
		private 	int 	m_nPhyCri; //物理暴击
		private 	int 	m_nMagCri; //术法暴击
		private 	int 	m_nPhyPierce; //物理无视
		private 	int 	m_nMagPierce; //术法无视
		private 	int 	m_nHpSteal; //生命偷取
		private 	int 	m_nHit; //命中
		private 	int 	m_nDodge; //闪避
		/// <summary>
		/// Kept as raw text; nothing in this class parses these strings into numbers.
		/// </summary>
		private 	string 	m_ExSkillDam; //额外附加伤害
		private 	string 	m_ExSkillDef; //额外免伤
		private 	string 	m_DmgDownFromPhy; //来自物理伤害降低
		private 	string 	m_DmgDownFromMag; //来自术法伤害降低
		private 	string 	m_DmgUpToWei; //对魏国加深伤害
		private 	string 	m_DmgUpToShu; //对蜀国加深伤害
		private 	string 	m_DmgUpToWu; //对吴国加深伤害
		private 	string 	m_DmgUpToQun; //对群雄加深伤害
		private 	string 	m_DmgDownFromWei; //魏国伤害降低
		private 	string 	m_DmgDownFromShu; //蜀国伤害降低
		private 	string 	m_DmgDownFromWu; //吴国伤害降低
		private 	string 	m_DmgDownFromQun; //群雄伤害降低
		private 	string 	m_DmgUpToMan; //对男性加深伤害
		private 	string 	m_DmgUpToWoman; //对女性加深伤害
		private 	string 	m_DmgUpToEunuch; //对太监加深伤害
		private 	int 	m_nAtkSpd; //攻击速度
		private 	int 	m_nMoveSpd; //移动速度
		
		 /// <summary>
		 /// Without the strings, a row takes 20 + 4 + 8·n + 84 + 8 bytes for n skill entries; with
		 /// 3 entries that is 140 bytes. The list is only appended to, so each row needs a fresh
		 /// instance.
		 /// </summary>
		 public void ReadMemory(BinaryReader reader)
		{
			 m_nId = reader.ReadInt32();
			 m_nHeroId = reader.ReadInt32();
			 m_nSoldierId = reader.ReadInt32();
			 m_nSoldierLevel = reader.ReadInt32();
			 m_nSoldierCount = reader.ReadInt32();
			// Int32 count of skill entries; each entry that follows is two Int32 values.
			int nSkillLevelsize = reader.ReadInt32();
			for(int n=0;n<nSkillLevelsize;++n)
			{
				 // Left-to-right argument evaluation puts the first Int32 read into the first Int2
				 // component.
				 m_arraySkillLevel.Add(new Int2( reader.ReadInt32(), reader.ReadInt32()));
			}
			 // Twenty-one Int32 values follow in this exact order, up to Dodge.
			 m_nHeroLevel = reader.ReadInt32();
			 m_nHeroStarLevel = reader.ReadInt32();
			 m_nHeroClassLevel = reader.ReadInt32();
			 m_nHeroBattleValue = reader.ReadInt32();
			 m_nMaxMp = reader.ReadInt32();
			 m_nHpRec = reader.ReadInt32();
			 m_nMpSpd = reader.ReadInt32();
			 m_nMpIni = reader.ReadInt32();
			 m_nMpRec = reader.ReadInt32();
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
			 // Fifteen strings are read in sequence through RuntimeCommon.ReadString, so their
			 // byte length depends on that method's encoding.
			 m_ExSkillDam = RuntimeCommon.ReadString(reader);
			 m_ExSkillDef = RuntimeCommon.ReadString(reader);
			 m_DmgDownFromPhy = RuntimeCommon.ReadString(reader);
			 m_DmgDownFromMag = RuntimeCommon.ReadString(reader);
			 m_DmgUpToWei = RuntimeCommon.ReadString(reader);
			 m_DmgUpToShu = RuntimeCommon.ReadString(reader);
			 m_DmgUpToWu = RuntimeCommon.ReadString(reader);
			 m_DmgUpToQun = RuntimeCommon.ReadString(reader);
			 m_DmgDownFromWei = RuntimeCommon.ReadString(reader);
			 m_DmgDownFromShu = RuntimeCommon.ReadString(reader);
			 m_DmgDownFromWu = RuntimeCommon.ReadString(reader);
			 m_DmgDownFromQun = RuntimeCommon.ReadString(reader);
			 m_DmgUpToMan = RuntimeCommon.ReadString(reader);
			 m_DmgUpToWoman = RuntimeCommon.ReadString(reader);
			 m_DmgUpToEunuch = RuntimeCommon.ReadString(reader);
			 // The final two Int32 values of the row; after them the reader sits on the next row.
			 m_nAtkSpd = reader.ReadInt32();
			 m_nMoveSpd = reader.ReadInt32();
		}
		///////////general property
		public int ID { get{ return m_nId;}}
		/// <summary>
		/// Same value as ID.
		/// </summary>
		public int Id { get{ return m_nId;}}
		public int HeroId { get{ return m_nHeroId;}}
		public int SoldierId { get{ return m_nSoldierId;}}
		public int SoldierLevel { get{ return m_nSoldierLevel;}}
		public int SoldierCount { get{ return m_nSoldierCount;}}
		/// <summary>
		/// Returns the row's own list, so a caller's edits change it for everyone holding this row.
		/// </summary>
		public List<Int2> SkillLevel { get{ return m_arraySkillLevel;}}
		public int HeroLevel { get{ return m_nHeroLevel;}}
		public int HeroStarLevel { get{ return m_nHeroStarLevel;}}
		public int HeroClassLevel { get{ return m_nHeroClassLevel;}}
		public int HeroBattleValue { get{ return m_nHeroBattleValue;}}
		public int MaxMp { get{ return m_nMaxMp;}}
		public int HpRec { get{ return m_nHpRec;}}
		public int MpSpd { get{ return m_nMpSpd;}}
		public int MpIni { get{ return m_nMpIni;}}
		public int MpRec { get{ return m_nMpRec;}}
		public int MaxHp { get{ return m_nMaxHp;}}
		public int PhyAtk { get{ return m_nPhyAtk;}}
		public int MagAtk { get{ return m_nMagAtk;}}
		public int PhyDef { get{ return m_nPhyDef;}}
		public int MagDef { get{ return m_nMagDef;}}
		public int PhyCri { get{ return m_nPhyCri;}}
		public int MagCri { get{ return m_nMagCri;}}
		public int PhyPierce { get{ return m_nPhyPierce;}}
		public int MagPierce { get{ return m_nMagPierce;}}
		public int HpSteal { get{ return m_nHpSteal;}}
		public int Hit { get{ return m_nHit;}}
		public int Dodge { get{ return m_nDodge;}}
		/// <summary>
		/// Returns the stored text exactly as read.
		/// </summary>
		public string ExSkillDam { get{ return m_ExSkillDam;}}
		public string ExSkillDef { get{ return m_ExSkillDef;}}
		public string DmgDownFromPhy { get{ return m_DmgDownFromPhy;}}
		public string DmgDownFromMag { get{ return m_DmgDownFromMag;}}
		public string DmgUpToWei { get{ return m_DmgUpToWei;}}
		public string DmgUpToShu { get{ return m_DmgUpToShu;}}
		public string DmgUpToWu { get{ return m_DmgUpToWu;}}
		public string DmgUpToQun { get{ return m_DmgUpToQun;}}
		public string DmgDownFromWei { get{ return m_DmgDownFromWei;}}
		public string DmgDownFromShu { get{ return m_DmgDownFromShu;}}
		public string DmgDownFromWu { get{ return m_DmgDownFromWu;}}
		public string DmgDownFromQun { get{ return m_DmgDownFromQun;}}
		public string DmgUpToMan { get{ return m_DmgUpToMan;}}
		public string DmgUpToWoman { get{ return m_DmgUpToWoman;}}
		public string DmgUpToEunuch { get{ return m_DmgUpToEunuch;}}
		public int AtkSpd { get{ return m_nAtkSpd;}}
		public int MoveSpd { get{ return m_nMoveSpd;}}
	
};
