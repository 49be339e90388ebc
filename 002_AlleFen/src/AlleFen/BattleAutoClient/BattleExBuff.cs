/*
 * Represents one timed buff on a battle character, or on character data from the script maker,
 * built from a buff table row found by id. The constructor reads the row into fields and calls
 * Refresh, which evaluates the row's formula strings with the skill level and character attributes
 * and scales most results by the stack count. OnUpdate then counts lifeTime down while the state
 * moves from INITIALIZE to DOING and finally FINISH. A missing row or an invalid lifetime leaves
 * the buff in FINISH from the start. BEXBuff_Cmp orders buffs by priority, highest first.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using AlleFen;
using AlleFen.Formula;
using System;

namespace AlleFen.BattleAutoClient
{
	//! Buffer类。
	public class BattleExBuff
	{
		public enum STATE
		{
			NONE = 0,
			INITIALIZE,
			DOING,
			FINISH
		}
		public int				tableId = -1;
		public int				level = 0;
		public int              priority = 0;
		public int				groupId = -1;
		public BattleExCharacter	mCharacter;
		public BEXScript_CharacterData	mCharData;
		public STATE			mState = STATE.NONE;
		public int				actionLimit = 0;
		public int				immuneLimit = 0;
		public float			lifeTime = 0;
		public float			hpPerSecond = 0;
		public float			cpPerSecond = 0;
		public float			cpRecSpeedAdd = 0;
		public float			moveSpeedChange;
		public float			attackSpeedChange;
		public QHDictionaryEx<HERO_ATTR, float> paramChange = new QHDictionaryEx<HERO_ATTR, float>();
		public float			shield = 0;
		public int				addCross = 0;
		public int				nextBuffId;
		public float            upPower = 0;
		public QH_Data_Buff		tableData;
		public SceneAI_BattleAuto	mSceneAI;
		protected int			_addCount = 1;
		public int				countMax = 1;
		public Color			modelColor = Color.white;
		public Vector3			modelScale = Vector3.zero;
		public string			effectResource = string.Empty;
		public string			effectSlot = string.Empty;
		
		//! 构造函数。
		public BattleExBuff(SceneAI_BattleAuto sceneAI, BattleExCharacter character, int tableid, int level)
			: this(sceneAI, character, character != null ? character.mCharData : null, tableid, level)
		{
		}

		//! 脚本生成器(BEX_ScriptMaker)的角色的Buff。
		public BattleExBuff(BEXScript_CharacterData data, int tableid, int level) : this(null, null, data, tableid, level)
		{
		}

		/// <summary>
		/// Both public constructors end here. A null character yields null data, and with no
		/// script-maker data the global TableManager is used for the lookup.
		/// </summary>
		protected BattleExBuff(SceneAI_BattleAuto sceneAI, BattleExCharacter character, BEXScript_CharacterData data, int tableid, int level)
		{
			this.mCharData = data;
			this.tableId = tableid;
			this.level = level;
			this.mCharacter = character;
			mSceneAI = sceneAI;
			tableData = (data != null && data.mMaker != null ? data.mMaker.mTableManager : TableManager.Instance).TableBuff.GetElement(tableid);
			// Every return taken before Refresh leaves the buff in FINISH, so OnUpdate ignores it
			// and IsFinished reports true.
			if (tableData == null)
			{
				this.mState = STATE.FINISH;
				Debug.LogError("BattlePVE_State Initialize Error tableId = (" + tableId + ") is not Exist!!");
				return;
			}
			groupId = tableData.GroupID;
			string lifeTimeStr = tableData.lifeTime;
			if (TABLE.IsInvalid(lifeTimeStr))
			{
				this.mState = STATE.FINISH;
				Debug.LogError("BattlePVE_State Initialize Error tableId = (" + tableId + ")'s liteTime is Invalid!!");
				return;
			}
			// The lifetime formula is evaluated once here, with only hero_skill_lv supplied.
			// OnUpdate then counts this value down directly.
			this.lifeTime = GetFormulaData(lifeTimeStr, new KeyValuePair<string, float>("hero_skill_lv", level));
			this.countMax = tableData.CountMax;
			this.actionLimit = 0;
			var actLimit = tableData.LimitActions;
			for (int i = 0; i < actLimit.Count; ++i)
			{
				// Each listed action id sets one bit of a 32-bit mask, and the & 31 keeps the
				// shift in range. For example, ids 2 and 34 both set bit 2 (value 4).
				this.actionLimit |= 1 << (actLimit[i] & 31);
			}
			this.immuneLimit = 0;
			var immuneLimit = tableData.ImmuneLimit;
			for (int i = 0; i < immuneLimit.Count; ++i)
			{
				this.immuneLimit |= 1 << (immuneLimit[i] & 31);
			}
			if (!TABLE.IsInvalid(tableData.ModelColor))
			{
				float r = tableData.ModelColor.field1 / 255.0f;
				float g = tableData.ModelColor.field2 / 255.0f;
				float b = tableData.ModelColor.field3 / 255.0f;
				float a = tableData.ModelColor.field4 / 255.0f;
				this.modelColor = new Color(r, g, b, a);
			}
			if (!TABLE.IsInvalid(tableData.ModelScale))
			{
				// addCount is still 1 at this point, so the scale is the table value unchanged.
				// Later stack changes do not rescale modelScale.
				var modelScale = tableData.ModelScale * (float)addCount;
				this.modelScale = modelScale.ToVector3();
			}
			if (!TABLE.IsInvalid(tableData.FlyParam))
			{
				upPower = tableData.FlyParam;
			}
			if (!TABLE.IsInvalid(tableData.Priority))
			{
				priority = tableData.Priority;
			}
			if (!TABLE.IsInvalid(tableData.EffectResource))
			{
				effectResource = tableData.EffectResource;	
			}
			if (!TABLE.IsInvalid(tableData.EffectSlot))
			{
				effectSlot = tableData.EffectSlot;	
			}
			// Refresh must run while the state is still NONE, because it needs tableData already
			// set.
			Refresh();
			mState = STATE.INITIALIZE;
		}

		public int addCount
		{
			get 
			{
				return _addCount;
			}
			set 
			{
				// Clamps the stack count to 0..countMax. With countMax 3, setting 5 gives 3 and
				// setting -1 gives 0. The setter does not call Refresh, so the derived values keep
				// the old count until Refresh runs.
				_addCount = System.Math.Min(System.Math.Max(0, value), countMax);
			}
		}

		public bool hasLimit(BATTLE_LIMITACTION limitType)
		{
			int val = 1 << (int)limitType;
			// Checks the same bit layout that the constructor builds from LimitActions.
			return (actionLimit & val) == val;
		}
		//! 刷新。
		public virtual void Refresh()
		{
			string hpPerSec = tableData.HpPerSecond;
			if (!TABLE.IsInvalid(hpPerSec))
			{
				this.hpPerSecond = GetFormulaData(hpPerSec, new KeyValuePair<string, float>("hero_skill_lv", level), 
					new KeyValuePair<string, float>(HERO_ATTR.PHYATK.ToString(), mCharData.GetAttr(HERO_ATTR.PHYATK)),
					new KeyValuePair<string, float>(HERO_ATTR.MAGATK.ToString(), mCharData.GetAttr(HERO_ATTR.MAGATK)),
					new KeyValuePair<string, float>(HERO_ATTR.MAXHP.ToString(), mCharData.GetAttr(HERO_ATTR.MAXHP)));
				this.hpPerSecond *= addCount;
			}
			
			string cpPerSec = tableData.CpPerSecond;
			if (!TABLE.IsInvalid(cpPerSec))
			{
				this.cpPerSecond = GetFormulaData(cpPerSec, new KeyValuePair<string, float>("hero_skill_lv", level));
				this.cpPerSecond *= addCount;
			}
			
			string cpRecSecAdd = tableData.CpRecSpeed;
			if (!TABLE.IsInvalid(cpRecSecAdd))
			{
				this.cpRecSpeedAdd = GetFormulaData(cpRecSecAdd, new KeyValuePair<string, float>("hero_skill_lv", level));
				// The formula result is scaled by 1/1000 before stacking. For example, 500 becomes
				// 0.5, and with addCount 2 it becomes 1.0.
				this.cpRecSpeedAdd *= 0.001f;
				this.cpRecSpeedAdd *= addCount;
			}
			
			string shieldStr = tableData.Shield;
			if (!TABLE.IsInvalid(shieldStr))
			{
				this.shield = GetFormulaData(shieldStr, new KeyValuePair<string, float>("hero_skill_lv", level));
				this.shield *= addCount;
			}
			
			string addCrossStr = tableData.AddCross;
			if (!TABLE.IsInvalid(addCrossStr))
			{
				// The cast truncates before stacking. A formula result of 2.7 with 3 stacks gives
				// 2 × 3 = 6, not 8.
				this.addCross = (int)GetFormulaData(addCrossStr, new KeyValuePair<string, float>("hero_skill_lv", level));
				this.addCross *= addCount;
			}
			
			// Clearing first stops the entries from a previous Refresh from piling up.
			this.paramChange.Clear();
			var paramChangeStrs = tableData.ParamChange;
			for (int i = 0; i < paramChangeStrs.Count; ++i)
			{
				if (TABLE.IsInvalid(paramChangeStrs[i])) continue;
				// Each entry has the form "attrIndex:formula". Entries with no colon, a
				// non-integer index or an invalid formula are skipped.
				string[] paramStrs = paramChangeStrs[i].Split(':');
				if (paramStrs.Length < 2) continue;
				int paramType = -1;
				if (!int.TryParse(paramStrs[0], out paramType)) continue;
				if (TABLE.IsInvalid(paramStrs[1])) continue;
				List<KeyValuePair<string, float>> array = new List<KeyValuePair<string, float>>();
				array.Add(new KeyValuePair<string, float>("hero_skill_lv", level));
				array.Add(new KeyValuePair<string, float>("hero_lv", mCharData.level));
				paramChange.Add((HERO_ATTR)paramType, GetFormulaData(paramStrs[1], array.ToArray()));
				// Multiplies the value just stored by the stack count, so the map holds the total
				// for all stacks.
				paramChange[(HERO_ATTR)paramType] = paramChange[(HERO_ATTR)paramType] * addCount;
			}
		}
		//! 使用。
		public virtual void OnUpdate(float deltaTime)
		{
			// Only INITIALIZE and DOING buffs advance. NONE and FINISH return at once.
			if (mState < STATE.INITIALIZE || mState >= STATE.FINISH)
				return;
			
			// The check comes before the subtraction, so the buff finishes on the tick after
			// lifeTime goes negative. With 0.5 and steps of 0.3, the values go 0.2, then -0.1, and
			// the third tick calls OnFinish.
			if (lifeTime >= 0)
			{
				lifeTime -= deltaTime;
				OnDoing(deltaTime);
			}
			else
			{
				OnFinish();
			}
		}
		//! 正在使用。
		public virtual void OnDoing(float deltaTime)
		{
			mState = STATE.DOING;
			if (mCharacter == null) return;
		}
		//! 终结。
		public virtual void OnFinish()
		{
			mState = STATE.FINISH;
		}
		//! 是否已经终止。
		public virtual bool IsFinished()
		{
			return mState >= STATE.FINISH;
		}
		
		protected float GetFormulaData(string str, params KeyValuePair<string, float>[] objs)
		{
			// A null or empty formula evaluates to 0 without parsing.
			if (string.IsNullOrEmpty(str)) return 0.0f;
			FormulaStringFx formulaStr = new FormulaStringFx(str);
			Dictionary<string, float> paramDic = new Dictionary<string, float>();
			for (int i = 0; i < objs.Length; ++i)
			{
				// Dictionary.Add throws if two parameters share a name, so each call must pass
				// distinct keys.
				paramDic.Add(objs[i].Key, objs[i].Value);
			}
			return formulaStr.GetData(paramDic);
		}
	}

	public class BEXBuff_Cmp:IComparer<BattleExBuff>
	{
		public int Compare(BattleExBuff a, BattleExBuff b)
		{
			// Reversing the difference sorts in descending order. With priorities a=5 and b=2 the
			// result is -3, so a comes first.
			return -(a.priority - b.priority);
		}
		
	}

}
