using UnityEngine;
using AlleFen.BattleScriptMaker;

namespace AlleFen.BattleAutoClient
{
	/// <summary>
	/// 脚本内部的角色数据.
	/// </summary>
	[System.Serializable]
	public class BEXScript_CharacterData  
	{
		/// <summary>
		/// 职业等级
		/// </summary>
		public int level;
		/// <summary>
		/// 角色在战斗中的ID.
		/// </summary>
		public int charID = -1;
		public int tableID=-1;

		/// <summary>
		/// Get the star level.
		/// </summary>
		public int starLevel=1;
		
		public QHDictionary<HERO_ATTR, float> attrList=new QHDictionary<HERO_ATTR, float>();
		
		/// <summary>
		/// Sex: type == HERO_SEX.
		/// </summary>
		public HERO_SEX sex=HERO_SEX.MAN;
		
		/// <summary>
		/// Group: type == HERO_COUNTRY.
		/// </summary>
		public HERO_COUNTRY country= HERO_COUNTRY.QUN;
		
		/// <summary>
		/// 玩家拥有的被动技能.
		/// </summary>
		public QHDictionary<SKILL_TRIGGER_TYPE, QHList<BEXScript_SkillData>> mPassiveSkillList= new QHDictionary<SKILL_TRIGGER_TYPE, QHList<BEXScript_SkillData>>();

		/// <summary>
		/// 当前的攻击范围.
		/// </summary>
		public float currentAttackRange = 10;

		/// <summary>
		/// How far (in steps) the character searches a way to an enemy.
		/// </summary>
		public float aiRange = 0;

		/// <summary>
		/// The script maker this character belongs to; null on the playback side.
		/// </summary>
		public BEX_ScriptMaker mMaker;

		protected TableManager tables
		{
			get
			{
				if (mMaker != null && mMaker.mTableManager != null)
					return mMaker.mTableManager;
				return TableManager.Instance;
			}
		}
		
		/// <summary>
		/// Gets the name string.
		/// </summary>
		/// <value>The name string.</value>
		public virtual string nameString
		{
			get
			{
				return string.Empty;
			}
		}
		
		/// <summary>
		/// The role 3D model resource identifier.
		/// </summary>
		public virtual string modelRes
		{
			get
			{
				return string.Empty;
			}
		}
		
		public virtual Float3 modelScale
		{
			get
			{
				return new Float3(1, 1, 1);
			}
		}

		/// <summary>
		/// 角色attr的属性列表.
		/// </summary>
		/// <value>The buff attribute list.</value>
		public QHDictionary<HERO_ATTR, float> buffAttrList
		{
			get
			{
				if (mBuffController != null)
					return mBuffController.attrList;
				
				// Without a scene or controller an empty dictionary is returned, so buffs add
				// nothing.
				return new QHDictionary<HERO_ATTR, float>();
			}
		}

		/// <summary>
		/// Gets or sets the hp.
		/// </summary>
		/// <value>The hp.</value>
		public float hp
		{
			get
			{
				return _hp;
			}
			set
			{
				// Clamped to the range from 0 to the current max HP, so lowering max HP also
				// lowers hp on the next write.
				_hp = Mathf.Min(Mathf.Max(value, 0), GetAttr(HERO_ATTR.MAXHP));
			}
		}
		
		/// <summary>
		/// 角色的当前血量.
		/// </summary>
		protected float _hp=0;

		/// <summary>
		/// Gets the cp.
		/// </summary>
		/// <value>The cp.</value>
		public float cp
		{
			get
			{
				if (CPData != null)
					return CPData.value;
				return 0;
			}
		}
		
		/// <summary>
		/// Gets the CP data.
		/// </summary>
		/// <value>The CP data.</value>
		public BattleData_SuperSkill CPData
		{
			get
			{
				if (originSide == BATTLE_SIDE.A)
				{
					return mSceneAI.mSuperSkillDataA;
				}
				
				if (originSide == BATTLE_SIDE.B)
				{
					return mSceneAI.mSuperSkillDataB;
				}
				
				return null;
			}
		}

		/// <summary>
		/// Gets the class.
		/// </summary>
		/// <value>The class.</value>
		public virtual CHARACTER_CLASS mClass
		{
			get
			{
				return CHARACTER_CLASS.NONE;
			}
		}

		/// <summary>
		/// 特效通用技能.
		/// </summary>
		public BEXScript_SkillData mSuperSkill;

		/// <summary>
		/// 当前攻击是几段攻击.
		/// </summary>
		public int skillIndex = 0;
		
		/// <summary>
		/// 当前角色战斗方的数值
		/// </summary>
		/// <value>The current side.</value>
		public BATTLE_SIDE currentSide
		{
			get
			{
				return originSide;
			}
		}
		
		/// <summary>
		/// The origin side.
		/// </summary>
		protected BATTLE_SIDE _originSide;
		
		/// <summary>
		/// Gets the origin side.
		/// </summary>
		/// <value>The origin side.</value>
		public BATTLE_SIDE originSide
		{
			get
			{
				return _originSide;
			}
		}
		
		protected SceneAI_BattleAuto mSceneAI;
		
		/// <summary>
		/// 设置当前数据的所属战斗方脚本引用
		/// </summary>
		/// <param name="sceneAI">Scene AI.</param>
		public virtual void Initialize(SceneAI_BattleAuto sceneAI)
		{
			mSceneAI = sceneAI;
			// Needs attrList filled first; the fighter starts at full HP including buffs and
			// ratios.
			hp = GetAttr(HERO_ATTR.MAXHP);
		}

		/// <summary>
		/// 角色的站位.
		/// </summary>
		public Int2 selfCenterGrid=Int2.MaxValue;

		/// <summary>
		/// 设置角色的初始站位.
		/// </summary>
		/// <returns>The grid.</returns>
		/// <param name="gridStart">Grid start.</param>
		public virtual bool SetGrid(Int2 gridStart)
		{
			selfCenterGrid = gridStart;
			return false;
		}

		/// <summary>
		/// 获取未计算Buff和比例系数的原始属性.
		/// </summary>
		/// <returns>The origin attribute.</returns>
		/// <param name="attrType">Attribute type.</param>
		public virtual float GetOriginAttr(HERO_ATTR attrType)
		{
			if (attrList.ContainsKey(attrType))
			{
				//除以计算系数值
				QH_Data_HeroAttrType typeData = GetAttrData(attrType);
				if (typeData != null)
				{
					// Stored values are integers scaled by NumberScale; e.g. 15000 with scale 100
					// gives 150.
					int scale = typeData.NumberScale;
					return attrList[attrType] / scale;
				}
			}
			
			// Attributes that are missing or lack a table entry count as 0.
			return 0;
		}

		/// <summary>
		/// 获取面板属性对应的名称字典.
		/// </summary>
		/// <returns>The attribute string dictionary.</returns>
		public virtual QHDictionary<string, float> GetAttrStringDict()
		{
			QHDictionary<string, float> buffs = new QHDictionary<string, float>();
			System.Array enumArr = System.Enum.GetValues(typeof(HERO_ATTR)); 
			for (int i = 0; i < enumArr.Length; i++)
			{
				HERO_ATTR enumItem = (HERO_ATTR)(int)enumArr.GetValue(i);
				float currentValue = GetAttr(enumItem);
				buffs.Add(enumItem.ToString(), currentValue);
			}
			return buffs;
		}

		/// <summary>
		/// 获取计算了Buff和比例系数的属性值.
		/// </summary>
		/// <returns>The attribute.</returns>
		/// <param name="attrType">Attribute type.</param>
		public virtual float GetAttr(HERO_ATTR attrType)
		{
			//计算了buff系数
			float originAttr = GetOriginAttr(attrType) + GetBuffAttr(attrType);
			
			//系数的加成
			float ratio = 1;
			if (attrType == HERO_ATTR.MAXHP)
			{
				// Ratio attributes add to a base of 1; e.g. base 1000 with a combined ratio of 0.2
				// gives 1200.
				ratio += GetOriginAttr(HERO_ATTR.MaxHp_Ratio) + GetBuffAttr(HERO_ATTR.MaxHp_Ratio);
			}
			else if (attrType == HERO_ATTR.PHYATK)
			{
				ratio += GetOriginAttr(HERO_ATTR.PhyAtk_Ratio) + GetBuffAttr(HERO_ATTR.PhyAtk_Ratio);
			}
			else if (attrType == HERO_ATTR.PHYDEF)
			{
				ratio += GetOriginAttr(HERO_ATTR.PhyDef_Ratio) + GetBuffAttr(HERO_ATTR.PhyDef_Ratio);
			}
			else if (attrType == HERO_ATTR.MAGATK)
			{
				ratio += GetOriginAttr(HERO_ATTR.MagAtk_Ratio) + GetBuffAttr(HERO_ATTR.MagAtk_Ratio);
			}
			else if (attrType == HERO_ATTR.MAGDEF)
			{
				ratio += GetOriginAttr(HERO_ATTR.MagDef_Ratio) + GetBuffAttr(HERO_ATTR.MagDef_Ratio);
			}
			return originAttr * ratio;
		}
		
		/// <summary>
		/// 获取角色的Buff的属性值.
		/// </summary>
		/// <returns>The buff attribute.</returns>
		/// <param name="attrType">Attribute type.</param>
		public virtual float GetBuffAttr(HERO_ATTR attrType)
		{
			if (buffAttrList.ContainsKey(attrType))
			{
				//除以计算系数值
				QH_Data_HeroAttrType typeData = GetAttrData(attrType);

				if (typeData != null)
				{
					int scale = typeData.NumberScale;
					return buffAttrList[attrType] / scale;
				}
			}
			return 0;
		}
		
		/// <summary>
		/// Gets the type of the attribute data.
		/// </summary>
		/// <returns>The attribute data.</returns>
		/// <param name="attrType">Attribute type.</param>
		public QH_Data_HeroAttrType GetAttrData(HERO_ATTR attrType)
		{
			return tables.TableHeroAttrType.GetElement((int)attrType);
		}
		
		/// <summary>
		/// 对指定阵营的伤害加成系数
		/// </summary>
		/// <param name="country">Country.</param>
		public virtual float dmgUpToCountry(HERO_COUNTRY country)
		{
			// Countries other than the four listed fall back to the NONE attribute.
			HERO_ATTR attrType=HERO_ATTR.NONE;
			if (country == HERO_COUNTRY.WEI)
			{
				attrType = HERO_ATTR.DmgUpToWei;
			}
			else if (country == HERO_COUNTRY.SHU)
			{
				attrType = HERO_ATTR.DmgUpToShu;
			}
			else if (country == HERO_COUNTRY.WU)
			{
				attrType = HERO_ATTR.DmgUpToWu;
			}
			else if (country == HERO_COUNTRY.QUN)
			{
				attrType = HERO_ATTR.DmgUpToQun;
			}
			
			return GetAttr(attrType);
		}
		
		/// <summary>
		/// return 受到dmgDownFromCountry阵营伤害减少系数
		/// </summary>
		/// <param name="country">Country.</param>
		public virtual float dmgDownFromCountry(HERO_COUNTRY country)
		{
			HERO_ATTR attrType=HERO_ATTR.NONE;
			if (country == HERO_COUNTRY.WEI)
			{
				attrType = HERO_ATTR.DmgDownFromWei;
			}
			else if (country == HERO_COUNTRY.SHU)
			{
				attrType = HERO_ATTR.DmgDownFromShu;
			}
			else if (country == HERO_COUNTRY.WU)
			{
				attrType = HERO_ATTR.DmgDownFromWu;
			}
			else if (country == HERO_COUNTRY.QUN)
			{
				attrType = HERO_ATTR.DmgDownFromQun;
			}
			
			return GetAttr(attrType);
		}
		
		/// <summary>
		/// 输出分类性别伤害系数
		/// </summary>
		/// <param name="sex">Sex.</param>
		public virtual float dmgUpToSex(HERO_SEX sex)
		{
			HERO_ATTR attrType=HERO_ATTR.NONE;
			if (sex == HERO_SEX.EUNUCH)
			{
				attrType = HERO_ATTR.DmgUpToEunuch;
			}
			else if (sex == HERO_SEX.MAN)
			{
				attrType = HERO_ATTR.DmgUpToMan;
			}
			else if (sex == HERO_SEX.WOMAN)
			{
				attrType = HERO_ATTR.DmgUpToWoman;
			}
			
			return GetAttr(attrType);
		}

		/// <summary>
		///获取当前攻击 
		/// </summary>
		/// <value>The current attack.</value>
		public BEXScript_SkillData currentAttack
		{
			get
			{
				if (mAttackOrderList.Count > 0)
				{
					// Wraps the index in case the list shrank since it was last set.
					skillIndex %= mAttackOrderList.Count;
					return mAttackOrderList[skillIndex];
				}
				
				return null;
			}
		}
		
		/// <summary>
		/// 下一个技能.
		/// </summary>
		public void NextAttack()
		{
			if (mAttackOrderList.Count > 0)
			{
				// Cycles through the attack order; with an empty list the index resets to 0.
				skillIndex = (skillIndex + 1) % mAttackOrderList.Count;
			}
			else
			{
				skillIndex = 0;
			}
		}
		
		/// <summary>
		/// Gets the skill level.
		/// </summary>
		/// <returns>The skill level.</returns>
		/// <param name="id">Identifier.</param>
		public virtual int GetSkillLevel(int id)
		{
			if (skillLevelList.ContainsKey(id))
			{
				return skillLevelList[id];
			}
			
			// Returns -1 for skills this character does not have.
			return -1;
		}

		/// <summary>
		/// The attack order list.
		/// </summary>
		public QHList<BEXScript_SkillData> mAttackOrderList = new QHList<BEXScript_SkillData>();
		
		/// <summary>
		/// The first skill order list.
		/// </summary>
		public QHList<BEXScript_SkillData> mFirstSkillOrderList = new QHList<BEXScript_SkillData>();
		
		/// <summary>
		/// The first skill time point.
		/// </summary>
		public QHList<float> mFirstSkillTimePoint = new QHList<float>();

		/// <summary>
		/// 技能表内对应技能等级
		/// </summary>
		public QHDictionary<int, int> skillLevelList = new QHDictionary<int, int>();

		/// <summary>
		/// 角色Buff控制器.
		/// </summary>
		/// <value>The m buff controller.</value>
		public BEXScript_BuffController mBuffController{
			get{
				if (mMaker != null)
				{
					return mMaker.mBuffManager.GetController(charID);
				}
				if (mSceneAI != null)
				{
					return mSceneAI.mBuffManager.GetController(charID);
				}
				return null;
			}
		}
		
		/// <summary>
		/// Ons the update.
		/// </summary>
		/// <param name="deltaTime">Delta time.</param>
		public virtual void OnUpdate(float deltaTime)
		{
			if (mSuperSkill != null)
			{
				mSuperSkill.OnUpdate(deltaTime);
			}
		}

		/// <summary>
		/// Clear this instance.
		/// </summary>
		public virtual void Clear()
		{
			tableID=-1;
			level=0;
			starLevel=1;
			attrList.Clear();
			// Clears the buff controller's own dictionary when one exists; otherwise it only
			// clears a fresh empty one.
			buffAttrList.Clear();
			
			sex=HERO_SEX.MAN;
			country= HERO_COUNTRY.QUN;
			
			mPassiveSkillList.Clear();
			mSuperSkill=null;
			mAttackOrderList.Clear();
			skillLevelList.Clear();
		}
	}
}
