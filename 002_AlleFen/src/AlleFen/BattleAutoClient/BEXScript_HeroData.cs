/*
 * Builds the battle-side record for one hero from the server's battle message, a
 * `Sm_Common_Battle_Hero`, and the hero base table. The constructor does the work in a fixed
 * order. It records level, star level and starting HP, and looks up the table row. It then sorts
 * the hero's skills into passive lists, grouped by trigger type, and a single super skill. It
 * builds the attack order and the opening-skill schedule, then copies the attributes. Either
 * `Initialize` overload then sets `hp` before the hero is used.
 */
using UnityEngine;
using AlleFen;
using AlleFen.BattleScriptMaker;
using soldaNia.mProject.gameServer.protos;

namespace AlleFen.BattleAutoClient
{
	[System.Serializable]
	public class BEXScript_HeroData : BEXScript_CharacterData
	{
		public Sm_Common_Battle_Hero 	mData;
		public QH_Data_HeroBase							mTableData;
		public int 										soldierCount;
		public QHList<BEXScript_SoldierData>			mSoldierList = new QHList<BEXScript_SoldierData> ();
		/// <summary>
		/// Starting HP sent by the server; -1 until the constructor reads `hpInit`, and only values
		/// above zero are ever applied.
		/// </summary>
		protected int									initHp = -1;

		/// <summary>
		/// Counts the soldier objects currently in `mSoldierList`, which may differ from the sent
		/// `soldierCount`.
		/// </summary>
		public int soldierLeft {
			get{ return mSoldierList.Count;}
		}

		public BEXScript_HeroData(Sm_Common_Battle_Hero heroData,BATTLE_SIDE side) : this(null, heroData, side)
		{
		}

		public BEXScript_HeroData(BEX_ScriptMaker maker, Sm_Common_Battle_Hero heroData, BATTLE_SIDE side)
		{
			mMaker = maker;
			// `Clear` runs before the null check, so a null message still leaves the base state
			// reset.
			Clear();
			if(heroData == null) {
				LogManager.Instance.LogError("Initialize Error Sm_Common_Battle_Hero is null!!");
				return;
			}
			_originSide 	= side;
			tableID			= heroData.heroId;
			mData			= heroData;
			level			= heroData.level;
			starLevel		= heroData.starLevel;
			initHp			= heroData.hpInit;
			mTableData 		= tables.TableHeroBase.GetElement(tableID);
			
			if(mTableData == null) {
				LogManager.Instance.LogError("BEXScript_HeroData Initialize Error, Table HeroBase does not contain ID = {0}",tableID);
				// On a missing table row the hero keeps its level and HP but gets no soldiers,
				// skills, orders or attributes.
				return;
			}
			
			soldierCount = heroData.solider.soliderNum;

			// 技能
			for(int i = 0;i < mData.skills.Count;i ++) {
				Sm_Common_Battle_Skill skill = mData.skills[i];
				// With duplicate skill ids the first level seen is kept.
				if(!skillLevelList.ContainsKey(skill.id)) {
					skillLevelList.Add(skill.id,skill.level);
				}
				
				BEXScript_SkillData skilldata = new BEXScript_SkillData(tables, skill.id,skill.level);
				if(skilldata.isInitialized) {
					// Trigger skills go into lists keyed by trigger type, and an active skill
					// becomes `mSuperSkill`; if several are active, the last one wins. Skills that
					// fail to initialize are dropped.
					if(skilldata.mType == SKILL_TYPE.TRIGGER) {
						if(!mPassiveSkillList.ContainsKey(skilldata.triggerType)) {
							mPassiveSkillList.Add(skilldata.triggerType,new QHList<BEXScript_SkillData>());
						}
						mPassiveSkillList[skilldata.triggerType].Add(skilldata);
						
					}
					else if(skilldata.mType == SKILL_TYPE.ACTIVE) {
						mSuperSkill = skilldata;
					}
				}
			}
			
			// 加入攻擊順序
			var attackorder = mTableData.AttackOrder;
			if(attackorder != null) {
				for(int i = 0;i < attackorder.Count;i ++) {
					int skillLv = GetSkillLevel(attackorder[i]);
					BEXScript_SkillData skilldata = null;
					// An id the hero doesn't own (level -1) is built at level 1 and kept only if
					// it is a normal skill; owned ids use the hero's own level.
					if(skillLv == -1) {
						skilldata = new BEXScript_SkillData(tables, attackorder[i],1);
						if(skilldata.mType != SKILL_TYPE.NORMAL) {
							continue;
						}
					}
					else {
						skilldata = new BEXScript_SkillData(tables, attackorder[i],skillLv);
					}
					mAttackOrderList.Add(skilldata);
				}
			}
			
			//開場技能
			var startskillList = mTableData.FirstAttackOrder;
			if(startskillList != null) {
				
				for(int i = 0;i < startskillList.Count;i ++) {
					// `field1` is the skill id and `field2` its time point. Both are added
					// together, so `mFirstSkillOrderList[i]` and `mFirstSkillTimePoint[i]` stay
					// paired; skills the hero doesn't own are skipped in both.
					int skill 					= (int)startskillList[i].field1;
					float date					= startskillList[i].field2;
					int  skillLevel 			= GetSkillLevel(skill);
					if(skillLevel == -1) {
						continue;			
					}
					BEXScript_SkillData skilldata 	= new BEXScript_SkillData(tables, skill,skillLevel);
					mFirstSkillOrderList.Add(skilldata);
					mFirstSkillTimePoint.Add(date);
				}
			}

			attrList.Clear ();
			for(int i = 0;i < mData.attrs.Count;i ++) {
				attrList.Add((HERO_ATTR)mData.attrs[i].id,mData.attrs[i].value);
			}
		}

		/// <summary>
		/// Each of these overrides reads the table row and falls back to the base value when the
		/// row is missing.
		/// </summary>
		public override CHARACTER_CLASS mClass {
			get {
				if(mTableData != null) {
					return (CHARACTER_CLASS)mTableData.Type;
				}
				return base.mClass;
			}
		}
		public override string nameString 
		{
			get {
				if(mTableData != null) {
					return LanguageManager.GetValue(mTableData.NameKey);
				}
				return base.nameString;
			}
		}
		public override string modelRes 
		{
			get { 
				if(mTableData != null) {
					return mTableData.ModelResource;
				}
				return base.modelRes;
			}
		}
		public override Float3 modelScale 
		{
			get { 
				if(mTableData != null) {
					return mTableData.ModelScale;
				}
				return base.modelScale;
			}
		}

		/// <summary>
		/// The script maker's start: full HP, or hpInit when one was sent.
		/// </summary>
		public void Initialize(int inithp)
		{
			// Example: MAXHP 500 and inithp 0 give hp 500; inithp 320 gives hp 320.
			hp = GetAttr(HERO_ATTR.MAXHP);
			if(inithp > 0) {
				hp = inithp;
			}
		}

		public override void Initialize (SceneAI_BattleAuto sceneAI)
		{
			base.Initialize (sceneAI);
			// Runs after the base initialization so the sent starting HP overrides whatever HP the
			// base set.
			if(initHp > 0) {
				hp = initHp;
			}
		}
	}
}
