/*
 * Loads one skill at a given level from the skill table and tracks its cooldown. The constructor
 * reads the cost and the trigger type, treating invalid cells as 0. It evaluates the cool-time
 * formula with `hero_skill_lv`, parses the action probability and evaluates the delay. It sets
 * `isInitialized` only if it gets through all of these. At run time `ActSkill` starts the
 * cooldown, `OnUpdate` counts it down and `CanUse` reports whether it has expired.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Globalization;
using AlleFen;
using AlleFen.Formula;

namespace AlleFen.BattleAutoClient
{
	public class BEXScript_SkillData
	{
		public int				tableID = -1;
		/// <summary>
		/// Stays 1 when the table has no valid cool-time formula.
		/// </summary>
		public float 			coolTimeMax = 1;
		public int				skillLevel;
		public SKILL_TYPE		mType = SKILL_TYPE.NONE;
		public float			coolTime;
		public SKILL_TRIGGER_TYPE	triggerType;
		public QH_Data_SkillBase			mTableData;
		public float 			actionProb;
		public bool				isInitialized;
		public float			delay;
		public float			pointCost;
		public float			hpCondition;
		public float			hpConditionPercent;

		public BEXScript_SkillData (int id,int level) : this(TableManager.Instance, id, level)
		{
		}

		public BEXScript_SkillData (TableManager tables, int id, int level)
		{
			tableID 	= id;
			skillLevel 	= level;
			isInitialized = false;
			
			mTableData = tables.TableSkillBase.GetElement(id);
			if(mTableData == null) {
				return;
			}
			
			float costStr = mTableData.CpCost;
			pointCost = TABLE.IsInvalid (costStr) ? 0 : costStr;
			float trigType = mTableData.ActionTriggerType;
			triggerType = (SKILL_TRIGGER_TYPE)((int)(TABLE.IsInvalid (trigType) ? 0 : trigType));
			
			int type = mTableData.Type;
			mType = (SKILL_TYPE)type;
			
			string coolString = mTableData.CoolTime;
			if(!TABLE.IsInvalid (coolString)) {
				FormulaStringFx formula = new FormulaStringFx(coolString);
				Dictionary<string,float> table = new Dictionary<string, float>();
				table.Add("hero_skill_lv",skillLevel);
				coolTimeMax = formula.GetData(table);
			}
		
			// A probability is required only for untyped skills and normal-attack or revenge
			// triggers; if it is empty or unparseable, the constructor returns with
			// `isInitialized` false and `delay` unset.
			if(mType == SKILL_TYPE.NONE || triggerType == SKILL_TRIGGER_TYPE.NORMAL_ATTACK
				|| triggerType == SKILL_TRIGGER_TYPE.REVENGE) {
				string valueStr = mTableData.ActionTriggerParam;
				if(string.IsNullOrEmpty(valueStr)) {
					return;
				}
				if(!float.TryParse(valueStr, NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out actionProb)) {
					return;
				}
			}
			
			string delString = mTableData.AddDelay;
			if(!string.IsNullOrEmpty(delString)) {
				FormulaStringFx formula = new FormulaStringFx(delString);
				Dictionary<string,float> table = new Dictionary<string, float>();
				// The delay formula is evaluated with no variables; a skill with no delay formula
				// gets a delay of 2.
				delay = formula.GetData(table);
			}
			else {
				delay = 2;
			}
			
			isInitialized = true;
		}
		
		public void ActSkill()
		{
			coolTime = coolTimeMax;
		}
		
		public void OnUpdate(float deltaTime)
		{
			if(!isInitialized) {
				return;
			}
			
			// Example: with coolTimeMax 3, after `ActSkill`, three `OnUpdate(1)` calls bring
			// coolTime to 0 and `CanUse` returns true.
			if(coolTime > 0) {
				coolTime -= deltaTime;
			}
		}
		
		public bool CanUse()
		{
			bool b = true;
			// A coolTimeMax of zero or below means no cooldown, so the skill is always usable.
			if(coolTimeMax > 0) {
				b &= coolTime <= 0;
			}
			return b;
		}
	}
}
