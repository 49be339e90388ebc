/*
 * Skill effects for the battle script maker, each run as a small state machine. Initialize loads
 * an effect's table row, builds its targeting scope and its side and type masks, and parses the
 * activation conditions. OnStart then arms the delay, and OnUpdate, scaled by the time-scale
 * factor, moves the effect from delay to act to finish to destroyed. On finish, secondary targets
 * are filtered by those conditions, damage and life steal from table formulas are applied, and the
 * table buff is added to hit targets. Subclasses override OnAct to record fly-item, move, warp,
 * background or camera actions through mMaker.AddAction.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Globalization;
using ICSharpCode.SharpZipLib.GZip;
using AlleFen.Algorithm;
using AlleFen.Formula;

namespace AlleFen.BattleScriptMaker
{
	/// <summary>
	/// Base effect holding one effect instance's table data, timers, targets and parsed conditions;
	/// subclasses change only the act step or one initialization field.
	/// </summary>
	public class BEXScript_EffectBase
	{
		/// <summary>
		/// Lifecycle in order. OnUpdate does nothing in NONE or INITIALIZE, so an effect stays idle
		/// until OnStart, and DESTROYED has no update handler.
		/// </summary>
		public enum STATE : int
		{
			NONE = 0,
			INITIALIZE,
			ON_DELAY,
			ON_ACT,
			FINISHED,
			DESTROYED,
		}

		public int skillLevel;
		/// <summary>
		/// Replaced by the instance passed to Initialize; its timeScaleId drives timeSpeed and its
		/// markId tags recorded effect actions.
		/// </summary>
		public SkillTimeAndMark timeAndMask = new SkillTimeAndMark();
		public SkillIndentify skillIndentify = new SkillIndentify();
		/// <summary>
		/// Loaded in the constructor and reloaded in Initialize from the id given there; a null row
		/// makes Initialize destroy the effect.
		/// </summary>
		public QH_Data_SkillEffect tableData = null;

		public int tableID = -1;
		public BEXScript_Character mAttacker = null;
		/// <summary>
		/// Stays null when the table scope type has no case below or the built scope reports it is
		/// not initialized; PARENT reuses the parent effect's scope object.
		/// </summary>
		public SkillScopeBase scope = null;
		/// <summary>
		/// Cleared at the end of Initialize and filled lazily by OnAct; when filled there, its
		/// first entry sets targetPos and the facing direction.
		/// </summary>
		public QHList<BEXScript_Character> mTargetList = new QHList<BEXScript_Character>();
		public BEXScript_EffectBase parentEffect = null;
		/// <summary>
		/// One bit per BATTLE_SIDE value, set in Initialize from the target type relative to the
		/// attacker's side.
		/// </summary>
		public int targetSidesMask;
		/// <summary>
		/// One bit per TargetType value (soldier, hero), set in Initialize from the table target
		/// type.
		/// </summary>
		public int typeMask;
		/// <summary>
		/// True by default; the fly-item effect clears it after base initialization.
		/// </summary>
		public bool connectWithCharacter = true;
		/// <summary>
		/// Seconds left in ON_ACT, counted down by OnUpdateAct; fly items overwrite it from travel
		/// distance.
		/// </summary>
		public float lifeTime = 0.0f;			
		/// <summary>
		/// Seconds left in FINISHED before OnUpdateFinish destroys the effect.
		/// </summary>
		public float destroyTime = 0.0f;		
		/// <summary>
		/// Seconds left in ON_DELAY before OnAct runs.
		/// </summary>
		public float delayTime = 0.0f;			
		public BEXScript_EffectBase.STATE mState = BEXScript_EffectBase.STATE.NONE;

		public bool changeFaceTo;
		/// <summary>
		/// Defaults to zero, and RecordMultiAttackTargetAction skips when it is still zero; OnAct
		/// and the move, warp and fly subclasses set it.
		/// </summary>
		protected Int2 targetPos;

		// Condition DataString
		protected string hpConditionString = string.Empty;
		// Condition Data
		protected QHList<HpConditionData> hpConditions = new QHList<HpConditionData>();

		/// <summary>
		/// A non-empty string marks that a sex condition exists even when the mask ends up 0.
		/// </summary>
		protected string sexConditionString = string.Empty;
		/// <summary>
		/// The parsed integers are ORed in as given, so table values are bit values; hasSex tests
		/// bit (1 &lt;&lt; sex).
		/// </summary>
		protected int sexConditionMask = 0;

		/// <summary>
		/// Same pattern as sex: the string says a condition exists, the mask holds ORed integers.
		/// </summary>
		protected string countryConditionString = string.Empty;
		/// <summary>
		/// Example: block "COUNTRY[2&amp;4]" gives mask 6; a target whose country is 1 tests flag 2
		/// and passes, while country 0 tests flag 1 and fails.
		/// </summary>
		protected int countryConditionMask = 0;

		protected string levelConditionString = string.Empty;
		// Condition Data
		protected QHList<KeyValuePair<string,int>> levelConditions = new QHList<KeyValuePair<string, int>>();

		/// <summary>
		/// Owner that supplies tables, time scales, the grid and the action list every recorded
		/// action is added to.
		/// </summary>
		public BEX_ScriptMaker mMaker = null;
		
		/// <summary>
		/// Looks up the table row once so tableData is ready before Initialize; Initialize may
		/// replace it with another id.
		/// </summary>
		public BEXScript_EffectBase(BEX_ScriptMaker maker, int id, int level)
		{
			mMaker = maker;
			tableID = id;
			skillLevel = level;

			tableData = mMaker.mTableManager.TableSkillEffect.GetElement(id);
		}

		/// <summary>
		/// Factor applied to every timer; with timeScaleId -1 it is 1, otherwise the manager's
		/// entry, so 0.5 makes all countdowns run at half speed.
		/// </summary>
		public float timeSpeed
		{
			get
			{
				float rate = 1.0f;

				if(timeAndMask.timeScaleId > -1)
					rate *= mMaker.mTimeScaleManager[timeAndMask.timeScaleId];

				return rate;
			}
		}

		/// <summary>
		/// With no country condition any country passes; otherwise the target's bit must be set in
		/// the mask, so a failed parse that left the mask 0 rejects all.
		/// </summary>
		public bool hasCountry(HERO_COUNTRY country)
		{
			if(string.IsNullOrEmpty(countryConditionString))
				return true;

			int flag = (1 << (int)country);
			return (countryConditionMask & flag) == flag;
		}

		/// <summary>
		/// Same rule as hasCountry, using the sex mask.
		/// </summary>
		public bool hasSex(HERO_SEX sex)
		{
			if(string.IsNullOrEmpty(sexConditionString))
				return true;

			int flag = (1 << (int)sex);
			return (sexConditionMask & flag) == flag;
		}

		public bool hpIsOK(float hp, float maxhp)
		{
			if(hpConditions.Count <= 0)
				return true;

			bool flag = true;

			for(int i = 0; i < hpConditions.Count; ++i)
			{
				// field1 is a flat amount and field2 a percentage of max HP, both from formulas
				// evaluated in Initialize.
				float realValue = hpConditions[i].value.field1 + maxhp * hpConditions[i].value.field2 * 0.01f;

				if(hpConditions[i].flag == "<")
					flag &= (hp < realValue);
				else if(hpConditions[i].flag == ">")
					flag &= (hp > realValue);
				else if(hpConditions[i].flag == "<=")
					flag &= (hp <= realValue);
				else if(hpConditions[i].flag == ">=")
					flag &= (hp >= realValue);
				else if(hpConditions[i].flag == "=")
					flag &= (hp == realValue);
			}

			return flag;
		}

		/// <summary>
		/// Same ANDed checks as hpIsOK but against integer thresholds; for example ("&gt;=", 10)
		/// and ("&lt;", 30) accept levels 10 through 29.
		/// </summary>
		public bool levelIsOK(int level)
		{
			if(levelConditions.Count <= 0)
				return true;

			bool flag = true;
			for(int i=0; i<levelConditions.Count; ++i)
			{
				float realValue = (float)levelConditions[i].Value;
				
				if(levelConditions[i].Key == "<")
					flag &= (level < realValue);
				else if(levelConditions[i].Key == ">")
					flag &= (level > realValue);
				else if(levelConditions[i].Key == "<=")
					flag &= (level <= realValue);
				else if(levelConditions[i].Key == ">=")
					flag &= (level >= realValue);
				else if(levelConditions[i].Key == "=")
					flag &= (level == realValue);
			}
			
			return flag;
		}


		/// <summary>
		/// Fills the effect from its table row and sets INITIALIZE. A null attacker or missing row
		/// marks it DESTROYED and returns before scope, masks or conditions are built.
		/// </summary>
		public virtual void Initialize(BEXScript_Character attacker, SkillTimeAndMark timeAndMask,SkillIndentify skillindentify, int effectid, float delay, BEXScript_EffectBase parentEffect)
		{
			mAttacker = attacker;
			this.timeAndMask = timeAndMask;
			this.skillIndentify = skillindentify;
			tableID = effectid;
			delayTime = delay;
			this.parentEffect = parentEffect;

			// The attacker's side is read below for the side mask, so the effect stops here
			// without one.
			if(attacker == null)
			{
				OnBeDestroy();
				return;
			}

			tableData = mMaker.mTableManager.TableSkillEffect.GetElement(tableID);
			if(tableData == null)
			{
				OnBeDestroy();
				return;
			}
			
			// Only valid table values overwrite the timers; otherwise they keep their current
			// values (0 for a fresh effect).
			if(!TABLE.IsInvalid(tableData.LifeTime))
				lifeTime = tableData.LifeTime;
			
			if(!TABLE.IsInvalid(tableData.DestroyTime))
				destroyTime = tableData.DestroyTime;


			changeFaceTo = tableData.ChangeCharacterFaceTo;

			SKILLSCOPE_TYPE scopeType = (SKILLSCOPE_TYPE)tableData.ScopeType;
			SKILL_TARGET_TYPE targetType = (SKILL_TARGET_TYPE)tableData.TargetType;
			SKILL_TARGET_SORT_TYPE sortType = (SKILL_TARGET_SORT_TYPE)tableData.SortRule;
			string scopeParam = tableData.ScopeParam;
			int scopeCount = tableData.ScopeCount;
			SKILLAREA_TYPE areaType = (SKILLAREA_TYPE)tableData.AreaType;
			string areaParam = tableData.AreaParam;
			int areaCount = tableData.AreaCount;
			// Scope types without a case leave scope as it was. LINE, LINE_NEAR and LINE_FAR share
			// one class and differ only by the type passed in.
			switch(scopeType)
			{
				case SKILLSCOPE_TYPE.PARENT:
				{
					if(parentEffect != null)
						scope = parentEffect.scope;
					break;
				}
				case SKILLSCOPE_TYPE.CIRCLE:
				{					                         
					scope = new SkillScopeCircle(scopeType, targetType, sortType, scopeParam, scopeCount, areaType, areaParam, areaCount);
					break;
				}
				case SKILLSCOPE_TYPE.LINE:
				{
					scope = new SkillScopeLine(scopeType, targetType, sortType, scopeParam, scopeCount, areaType, areaParam, areaCount);
					break;
				}
				case SKILLSCOPE_TYPE.LINE_NEAR:
				{
					scope = new SkillScopeLine(scopeType, targetType, sortType, scopeParam, scopeCount, areaType, areaParam, areaCount);
					break;
				}
				case SKILLSCOPE_TYPE.LINE_FAR:
					scope = new SkillScopeLine(scopeType, targetType, sortType, scopeParam, scopeCount, areaType, areaParam, areaCount);
					break;
				case  SKILLSCOPE_TYPE.LINE_STATIC:
					scope = new SkillScopeLineStaticPosition(scopeType, targetType, sortType, scopeParam, scopeCount, areaType, areaParam, areaCount);
					break;
			}
			
			// A scope whose construction did not complete is dropped, so later code only needs a
			// null check.
			if(scope != null && !scope.initialized)
				scope = null;
			
			// Enemy target types set the opposite side's bit (an attacker on A sets bit (int)B),
			// self types set the attacker's own side, and all-types set both. Other types, such as
			// SELF, leave the mask 0.
			targetSidesMask = 0;
			if(targetType == SKILL_TARGET_TYPE.ENEMY_ALL || targetType == SKILL_TARGET_TYPE.ENEMY_HERO || targetType == SKILL_TARGET_TYPE.ENEMY_SOLDIER || targetType == SKILL_TARGET_TYPE.ENEMY)
			{
				targetSidesMask |= (1 << ((attacker.mData.currentSide == BATTLE_SIDE.A ? (int)BATTLE_SIDE.B : (int)BATTLE_SIDE.A) & 31));
			}
			else if(targetType == SKILL_TARGET_TYPE.SELF_ALL || targetType == SKILL_TARGET_TYPE.SELF_HERO || targetType == SKILL_TARGET_TYPE.SELF_SOLDIER || targetType == SKILL_TARGET_TYPE.SELF_SOLDIER)
			{
				targetSidesMask |= (1 << (((int)attacker.mData.currentSide) & 31));
			}
			else if(targetType == SKILL_TARGET_TYPE.ALL_ALL || targetType == SKILL_TARGET_TYPE.ALL_HERO || targetType == SKILL_TARGET_TYPE.ALL_SOLDIER)
			{
				targetSidesMask |= (1 << ((int)BATTLE_SIDE.A & 31));
				targetSidesMask |= (1 << ((int)BATTLE_SIDE.B & 31));
			}
			
			// SELF gets both soldier and hero bits, like the _ALL types; types without a case
			// leave the mask 0.
			typeMask = 0;
			switch(targetType)
			{
				case SKILL_TARGET_TYPE.ENEMY_ALL:
				case SKILL_TARGET_TYPE.SELF_ALL:
				case SKILL_TARGET_TYPE.ALL_ALL:
				case SKILL_TARGET_TYPE.SELF:
				{
					typeMask |= (1 << ((int)TargetType.SOLIDER));
					typeMask |= (1 << ((int)TargetType.HERO));
					break;
				}
				case SKILL_TARGET_TYPE.ENEMY_SOLDIER:
				case SKILL_TARGET_TYPE.SELF_SOLDIER:
				case SKILL_TARGET_TYPE.ALL_SOLDIER:
				{
					typeMask |= (1 << ((int)TargetType.SOLIDER));
					break;
				}
				case SKILL_TARGET_TYPE.ENEMY_HERO:
				case SKILL_TARGET_TYPE.SELF_HERO:
				case SKILL_TARGET_TYPE.ALL_HERO:
				{
					typeMask |= (1 << ((int)TargetType.HERO));
					break;
				}
			}
			
			// Condition thresholds are evaluated against a dictionary holding only the skill level
			// under the key hero_skill_lv.
			Dictionary<string,float> formulaArgs = new Dictionary<string, float>();
			formulaArgs.Add("hero_skill_lv", (float)skillindentify.level);

			// Comma-separated blocks, each matched against HP, COUNTRY, SEX, then LEVEL; the first
			// keyword found wins, and brackets, the keyword and spaces are removed.
			// "[HP<@0:30],[SEX 1]" gives hp "<@0:30" and sex "1". A later block with the same
			// keyword overwrites an earlier one.
			string conditions = tableData.ActConditions;
			if(TABLE.IsInvalid(conditions) == false)
			{
				string[] condition_blocks = conditions.Split(new char[]{','});
				for(int i = 0; i<condition_blocks.Length; ++i)
				{
					if(condition_blocks[i].Contains("HP"))
						hpConditionString = condition_blocks[i].Replace("[", string.Empty).Replace("]", string.Empty).Replace("HP", string.Empty).Replace(" ", string.Empty);
					else if(condition_blocks[i].Contains("COUNTRY"))
						countryConditionString = condition_blocks[i].Replace("[", string.Empty).Replace("]", string.Empty).Replace("COUNTRY", string.Empty).Replace(" ",string.Empty);
					else if(condition_blocks[i].Contains("SEX"))
						sexConditionString = condition_blocks[i].Replace("[", string.Empty).Replace("]", string.Empty).Replace("SEX", string.Empty).Replace(" ", string.Empty);
					else if(condition_blocks[i].Contains("LEVEL"))
						levelConditionString = condition_blocks[i].Replace("[", string.Empty).Replace("]", string.Empty).Replace("LEVEL", string.Empty).Replace(" ", string.Empty);
				}
			}

			// '&'-separated "operator@formula" parts; ">=@10" becomes (">=", 10), with the formula
			// result truncated to int. Any malformed part clears every level condition and stops
			// parsing, so the effect then has no level check.
			if(string.IsNullOrEmpty(levelConditionString) == false)
			{
				string[] return_strings = levelConditionString.Split(new char[]{'&'});
				string errorMessage = "TableBuff ID=({0}), ActConditions Error At LEVEL ({1})";
				for(int i = 0; i<return_strings.Length; ++i)
				{
					string[] ss = return_strings[i].Split(new char[]{'@'});
					if(ss.Length == 2 && string.IsNullOrEmpty(ss[0]) == false && string.IsNullOrEmpty(ss[1]) == false)
					{
						AlleFen.Formula.FormulaStringFx fx1 = new AlleFen.Formula.FormulaStringFx(ss[1]);
						float value = fx1.GetData(formulaArgs);
						levelConditions.Add(new KeyValuePair<string, int>(ss[0], (int)value));
					}
					else
					{
						levelConditions.Clear();
						break;
					}
				}
			}

			// Parts look like "operator@flat:percent". "<@0:30" gives field1 0 and field2 30, so
			// hp must be below 30% of max HP. Any malformed part clears all HP conditions.
			if(string.IsNullOrEmpty(hpConditionString) == false)
			{
				string[] return_strings = hpConditionString.Split(new char[]{'&'});
				string errorMessage = "TableBuff ID=({0}), ActConditions Error At HP ({1})";
				for(int i = 0; i<return_strings.Length; ++i)
				{
					string[] ss = return_strings[i].Split(new char[]{'@'});
					if(ss.Length == 2 && string.IsNullOrEmpty(ss[0]) == false && string.IsNullOrEmpty(ss[1]) == false)
					{
						string[] ss2 = ss[1].Split(new char[]{':'});
						if(ss2.Length == 2 && string.IsNullOrEmpty(ss2[0]) == false && string.IsNullOrEmpty(ss2[1]) == false)
						{
							Float2 value = Float2.Zero;
							AlleFen.Formula.FormulaStringFx fx1 = new AlleFen.Formula.FormulaStringFx(ss2[0]);
							value.field1 = fx1.GetData(formulaArgs);
							AlleFen.Formula.FormulaStringFx fx2 = new AlleFen.Formula.FormulaStringFx(ss2[1]);
							value.field2 = fx2.GetData(formulaArgs);
							hpConditions.Add(new HpConditionData(ss[0], value));
						}
						else
						{
							hpConditions.Clear();
							break;
						}
					}
					else
					{
						hpConditions.Clear();
						break;
					}
				}
			}
			
			// '&'-separated integers ORed into the mask; a part that fails to parse resets the
			// mask to 0 and stops, while the string stays non-empty.
			if(string.IsNullOrEmpty(countryConditionString) == false)
			{
				string[] return_strings = countryConditionString.Split(new char[]{'&'});
				for(int i = 0; i<return_strings.Length; ++i)
				{
					int value = 0;
					if(int.TryParse(return_strings[i], out value))
					{
						countryConditionMask |= value;
					}
					else
					{
						countryConditionMask = 0;
						break;
					}
				}
			}

			if(string.IsNullOrEmpty(sexConditionString) == false)
			{
				string[] return_strings = sexConditionString.Split(new char[]{'&'});
				for(int i = 0; i<return_strings.Length; ++i)
				{
					int value = 0;
					if(int.TryParse(return_strings[i], out value))
					{
						sexConditionMask |= value;
					}
					else
					{
						sexConditionMask = 0;
						break;
					}
				}
			}
			
			// Targets are chosen later in OnAct. The effect stays idle until OnStart moves it to
			// ON_DELAY.
			mTargetList.Clear();
			mState = BEXScript_EffectBase.STATE.INITIALIZE;
		}
		
		/// <summary>
		/// Scales deltaTime by timeSpeed before dispatching, so every countdown below runs in
		/// scaled time.
		/// </summary>
		public virtual void OnUpdate(float deltaTime)
		{
			if(mState == STATE.NONE || mState == STATE.INITIALIZE)
				return;
			
			deltaTime *= timeSpeed;
			if(mState == STATE.ON_DELAY)
				OnUpdateStart(deltaTime);
			else if(mState == STATE.ON_ACT)
				OnUpdateAct(deltaTime);
			else if(mState == STATE.FINISHED)
				OnUpdateFinish(deltaTime);
		}

		public virtual void OnStart()
		{
			mState = BEXScript_EffectBase.STATE.ON_DELAY;
		}

		/// <summary>
		/// When the remaining delay is at most this frame's delta, the effect acts; for example
		/// delay 0.3 with delta 0.5 acts now, and the leftover 0.2 is not carried into ON_ACT. The
		/// around record comes before OnAct and the target record after it because OnAct sets
		/// targetPos.
		/// </summary>
		public virtual void OnUpdateStart(float deltaTime)
		{
			if(delayTime > deltaTime)
				delayTime -= deltaTime;
			else
			{
				RecordMultiAttackAroundAction();
				OnAct();
				RecordMultiAttackTargetAction();
			}
		}

		/// <summary>
		/// Keeps a target list set earlier and queries a new one only when it is empty; targetPos
		/// becomes the first target's center cell.
		/// </summary>
		public virtual void OnAct()
		{
			mState = BEXScript_EffectBase.STATE.ON_ACT;

			//Get Recently Target List
			if(mAttacker != null && (mTargetList == null || mTargetList.Count == 0))
			{
				mTargetList = BEXScript_SkillHelper.GetTargetList1(mMaker, this, mAttacker);
				if(mTargetList.Count > 0)
				{
					targetPos = mTargetList[0].mData.selfCenterGrid;
				}
			}

			if(tableData != null)
			{
				List<string> voices = tableData.SoundResource;
				if(voices.Count > 0)
				{
					// A new generator per call picks which start sound variant to record (type 1).
					System.Random rand = new System.Random();
					int voiceIndex = rand.Next() % voices.Count;

					if(mAttacker != null)
						RecordAddSoundAction(mAttacker.mData.selfCenterGrid, 1, tableID, voiceIndex);
				}
			}

			//Change Direction
			if(mTargetList.Count > 0 && changeFaceTo && mAttacker != null && mTargetList[0] != null)
			{
				Int2 faceDir = mTargetList[0].mData.selfCenterGrid - mAttacker.mData.selfCenterGrid;
				if (faceDir.field1 != 0)
				{
					mAttacker.faceDirection = faceDir.field1 > 0 ? FACE_DIR.RIGHT : FACE_DIR.LEFT;
					RecordDirectionAction(mAttacker.mCharId, (int)mAttacker.faceDirection);
				}
			}
		}

		/// <summary>
		/// Records one multi-attack marker at the attacker's cell only for table TargetType 1 or 2,
		/// EffectType 0 and ScopeCount above 1. For ScopeType 1, ScopeParam must parse as an
		/// invariant-culture float below 40; ScopeType 2 has no size check.
		/// </summary>
		protected void RecordMultiAttackAroundAction()
		{
			if(tableData.TargetType != 1 && tableData.TargetType != 2)
				return;
			
			if(tableData.EffectType != 0)
				return;
			
			if(tableData.ScopeCount <= 1)
				return;
			
			if(tableData.ScopeType == 1)
			{
				float r = 0.0f;
				if(float.TryParse(tableData.ScopeParam, NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out r) == false)
					return;
				
				if(r >= 40f)
					return;
				
				RecordMultiAttackAction(mAttacker.mCharId, mAttacker.mData.selfCenterGrid, tableData.Id);
			}
			else if(tableData.ScopeType == 2)
			{
				RecordMultiAttackAction(mAttacker.mCharId, mAttacker.mData.selfCenterGrid, tableData.Id);
			}
		}

		/// <summary>
		/// Records a marker at targetPos for EffectType 0, 2, 3 or 4 when AreaCount is above 1 and
		/// targetPos is set. AreaType 2 needs an AreaParam radius below 40; AreaType 3 has no size
		/// check; other area types record nothing.
		/// </summary>
		protected void RecordMultiAttackTargetAction()
		{
			if(tableData.TargetType != 1 && tableData.TargetType != 2)
				return;
			
			if(tableData.EffectType == 0 || tableData.EffectType == 2 || tableData.EffectType == 4 || tableData.EffectType == 3)
			{			
				if(tableData.AreaCount <= 1)
					return;

				if(targetPos.IsZero())
					return;
				
				if(tableData.AreaType == 2)
				{
					float radius = 0.0f;
					if(float.TryParse(tableData.AreaParam, NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out radius) == false)
						return;
					
					if(radius >= 40f)
						return;
					
					RecordMultiAttackAction(mAttacker.mCharId, targetPos, tableData.Id);
				}
				else if(tableData.AreaType == 3)
				{	
					RecordMultiAttackAction(mAttacker.mCharId, targetPos, tableData.Id);
				}
			}
		}

		/// <summary>
		/// Once lifeTime is at most this frame's delta, the effect finishes in the same frame
		/// without decrementing the timer.
		/// </summary>
		public virtual void OnUpdateAct(float deltaTime)
		{
			if(lifeTime > deltaTime)
				lifeTime -= deltaTime;
			else
				OnFinish();
		}

		/// <summary>
		/// Records the end sound (type 2) and a screen shake, then runs the second target query and
		/// applies damage and buffs in the same call.
		/// </summary>
		public virtual void OnFinish()
		{
			mState = STATE.FINISHED;

			if(tableData != null)
			{
				List<string> voices = tableData.SoundResource2;
				if(voices.Count > 0)
				{
					System.Random rand = new System.Random();
					int voiceIndex = rand.Next() % voices.Count;
					if(mAttacker != null)
						RecordAddSoundAction(mAttacker.mData.selfCenterGrid, 2, tableID, voiceIndex);
				}
				
				if(!TABLE.IsInvalid(tableData.ScreenShake))
				{
					Float3 param = tableData.ScreenShake;
					// A shake is recorded only for a positive first parameter and at least one
					// nonzero other parameter.
					if (param.field1 > 0)
					{
						if (param.field2 != 0 || param.field3 != 0)
						{
							BEXScript_ActionShake act = new BEXScript_ActionShake();
							act.Initialize(param.field1, param.field2, param.field3);
							mMaker.AddAction(act);
						}
					}
				}
			}
			
			// The second target list comes from the helper using the list chosen in OnAct; it is
			// cleared after damage is applied.
			QHList<BEXScript_Character> skillTargetList = BEXScript_SkillHelper.GetTargetList2(mMaker, this, mTargetList);	
			ActDamage(skillTargetList);
			
			skillTargetList.Clear();
			skillTargetList = null;
		}

		/// <summary>
		/// With neither damage formula, every entry of targetList2 gets the buff with no condition
		/// or hit checks. Otherwise both formulas are evaluated once from the attacker's attributes
		/// plus the skill level, and each target is filtered before damage is applied.
		/// </summary>
		protected virtual void ActDamage(QHList<BEXScript_Character> targetList2)
		{
			if(mAttacker == null || tableData == null)
				return;

			if(targetList2 == null)
				return;

			string str_damage = tableData.Damage;
			string str_damage_mag = tableData.DamageMag;

			//Buff Target
			QHList<BEXScript_Character> buffTarget = new QHList<BEXScript_Character>();;
			
			if(string.IsNullOrEmpty(str_damage) && string.IsNullOrEmpty(str_damage_mag))
			{
				buffTarget = targetList2;
			}
			else
			{
				float normalDmg = 0.0f;
				float magDmg = 0.0f;
				
				QHDictionary<string, float> shareddata = mAttacker.mData.GetAttrStringDict();
				shareddata.Add ("hero_skill_lv", skillIndentify.level);
				
				if(!TABLE.IsInvalid (str_damage))
				{
					AlleFen.Formula.FormulaStringFx fx = new AlleFen.Formula.FormulaStringFx (str_damage);
					normalDmg = fx.GetData (shareddata);
				}
				
				if(!TABLE.IsInvalid (str_damage_mag))
				{
					AlleFen.Formula.FormulaStringFx fx = new AlleFen.Formula.FormulaStringFx (str_damage_mag);
					magDmg = fx.GetData (shareddata);
				}
				
				for(int i=0; i < targetList2.Count; ++i)
				{
					BEXScript_Character bTarget = targetList2[i];
					// Targets are skipped in this order: null or dead, MUDEKI limit, then sex,
					// country, HP and level conditions; skipped targets get neither damage nor
					// buff.
					if(bTarget == null || bTarget.IsDead())
						continue;
					
					if(bTarget.mData.mBuffController.HasLimit(BATTLE_LIMITACTION.MUDEKI))
						continue;
					
					if(!hasSex(bTarget.mData.sex))
						continue;
					
					if(!hasCountry(bTarget.mData.country))
						continue;
					
					if(!hpIsOK(bTarget.mData.hp, bTarget.mData.GetAttr(HERO_ATTR.MAXHP)))
						continue;
					
					if (!levelIsOK(bTarget.mData.level))
						continue;
					
					float totalDamage = 0.0f;
					float totalStealHPDamage = 0.0f;
					bool isCritical = false;
					bool isHit =false;
					
					
					// Physical (true) and magic (false) rates are fetched separately. A target is
					// hit if either kind hits, and a critical if either reports restraint. Each
					// hit kind adds its damage times the rate and HPSTEAL times the same rate.
					if (normalDmg != 0)
					{
						bool tmp_isRestraint = false;
						bool tmp_isHit = false;
						float dmgRate = BattleHelper.GetDmgRate (true, mAttacker, bTarget, out tmp_isRestraint, out tmp_isHit);
						
						isHit |= tmp_isHit;
						isCritical |= tmp_isRestraint;

						if(tmp_isHit)
						{
							totalDamage += normalDmg * dmgRate;
							totalStealHPDamage += mAttacker.mData.GetAttr(HERO_ATTR.HPSTEAL) * dmgRate;
						}
					}
					
					if (magDmg != 0)
					{
						bool tmp_isRestraint  = false;
						bool tmp_isHit =false;
						float dmgRate = BattleHelper.GetDmgRate (false, mAttacker, bTarget, out tmp_isRestraint, out tmp_isHit);
						
						isHit |= tmp_isHit;
						isCritical |= tmp_isRestraint;

						if(tmp_isHit)
						{
							totalDamage += magDmg * dmgRate;
							totalStealHPDamage += mAttacker.mData.GetAttr(HERO_ATTR.HPSTEAL) * dmgRate;
						}
					}

					Int2 hitDir = mAttacker.mData.selfCenterGrid - bTarget.mData.selfCenterGrid;
					bool playAnim = (skillIndentify.type == SKILL_TYPE.ACTIVE);

					// Rounded up, so 12.2 deals 13. Damage is applied even when zero, with the
					// miss flag set when neither kind hit.
					totalDamage = (float)System.Math.Ceiling(totalDamage);
					bTarget.GetDamage(totalDamage, isCritical, !isHit, hitDir, mAttacker, playAnim,mAttacker.isHero);
					
					// Life steal heals the attacker through negative damage with the direction
					// reversed, at least 0.001 when positive.
					if(totalStealHPDamage > 0)
					{
						totalStealHPDamage = AlleFen.Algorithm.Mathf.Max(totalStealHPDamage,0.001f);
						mAttacker.GetDamage(-totalStealHPDamage, false, false, -hitDir, mAttacker, playAnim,mAttacker.isHero);
					}
					
					// Only hit targets are buffed, and Contains keeps a target from being listed
					// twice.
					if(isHit && !buffTarget.Contains(bTarget))
						buffTarget.Add(bTarget);
					
					// Facing follows the list's first entry only when that entry passed every
					// filter, since skipped entries never reach here.
					if(i == 0 && changeFaceTo)
					{
						Int2 faceDir = bTarget.mData.selfCenterGrid - mAttacker.mData.selfCenterGrid;
						if(faceDir.field1 != 0)
						{
							mAttacker.faceDirection = faceDir.field1 > 0 ? FACE_DIR.RIGHT : FACE_DIR.LEFT;
							RecordDirectionAction(mAttacker.mCharId, (int)mAttacker.faceDirection);
						}
					}
				}
				
				shareddata.Clear();
				shareddata = null;
			}

			//Do Buff
			int buffId = tableData.BuffID;
			// Buff ids that are invalid or not positive end the method here, after damage is
			// applied.
			if(TABLE.IsInvalid(buffId) || buffId <= 0)
				return;
			for(int i=0; i < buffTarget.Count; ++i)
			{
				buffTarget[i].AddBuff(buffId, skillIndentify.level);
			}
		}

		/// <summary>
		/// The effect is destroyed on the first update after destroyTime drops to 0 or below; with
		/// destroyTime 0 it is destroyed on its first FINISHED update.
		/// </summary>
		public virtual void OnUpdateFinish(float deltaTime)
		{
			if(destroyTime > 0)
				destroyTime -= deltaTime;
			else
				OnBeDestroy();
		}

		public virtual void OnBeDestroy()
		{
			mState = STATE.DESTROYED;
		}

		/// <summary>
		/// Drops the target list and condition data, so hpIsOK and levelIsOK must not be called
		/// after this.
		/// </summary>
		public virtual void OnDestroy()
		{
			mTargetList = null;

			//Clean Conditions
			hpConditions = null;
			levelConditions = null;
			countryConditionString = null;
			sexConditionString = null;
		}

		/// <summary>
		/// Records the table effect tagged with the mark id as a string, the skill level and the
		/// attacker's id; mAttacker must be set.
		/// </summary>
		protected virtual void RecordAddEffectAction()
		{
			BEXScript_ActionEffect act = new BEXScript_ActionEffect();
			act.Initialize(timeAndMask.markId.ToString(), tableID, skillIndentify.level, mAttacker.mCharId);
			mMaker.AddAction(act);
		}

		protected virtual void RecordAddSoundAction(Int2 position, int type, int id, int index)
		{
			BEXScript_ActionSound act = new BEXScript_ActionSound();
			act.Initialize(position, type, id, index);
			mMaker.AddAction(act);
		}

		protected virtual void RecordDirectionAction(int charId, int dir)
		{
			BEXScript_ActionDirection act = new BEXScript_ActionDirection();
			act.Initialize(charId, dir);
			mMaker.AddAction(act);
		}

		/// <summary>
		/// Marker action carrying the effect id and a grid cell split into its two fields.
		/// </summary>
		protected void RecordMultiAttackAction(int charId, Int2 pos, int effectId)
		{
			BEXScript_ActionEffectTarget act = new BEXScript_ActionEffectTarget();
			act.Initialize(charId, effectId, pos.field1, pos.field2);
			mMaker.AddAction(act);
		}
	}

	/// <summary>
	/// Uses only base behavior: delay, target query, damage and buff.
	/// </summary>
	public class BEXScript_EffectNone : BEXScript_EffectBase
	{
		public BEXScript_EffectNone(BEX_ScriptMaker maker, int id, int level) : base(maker, id, level)
		{
		}
	}

	/// <summary>
	/// Like the base, but also records the table effect when acting. A missing row or a missing or
	/// dead attacker destroys it instead of acting.
	/// </summary>
	public class BEXScript_EffectBone : BEXScript_EffectBase
	{	
		public BEXScript_EffectBone(BEX_ScriptMaker maker, int id, int level) : base(maker, id, level)
		{
		}

		public override void OnAct()
		{
			if(tableData == null || mAttacker == null || mAttacker.IsDead())
			{
				OnBeDestroy();
			}
			else
			{
				base.OnAct();
				RecordAddEffectAction();
			}
		}
	}

	/// <summary>
	/// Projectile effect: its active lifeTime is set from travel distance, and it runs detached
	/// from the attacker.
	/// </summary>
	public class BEXScript_EffectFlyItem : BEXScript_EffectBase
	{	
		public BEXScript_EffectFlyItem(BEX_ScriptMaker maker, int id, int level) : base(maker, id, level)
		{
		}
		
		public override void Initialize (BEXScript_Character attacker, SkillTimeAndMark timeAndMask, SkillIndentify skillindentify, int effectid, float delay, BEXScript_EffectBase parentEffect)
		{
			base.Initialize (attacker, timeAndMask, skillindentify,effectid, delay, parentEffect);

			connectWithCharacter = false;
		}

		/// <summary>
		/// With a LINE_STATIC scope, one item flies a fixed distance ahead; faceDirection value 0
		/// means left, so position 5 gives an end cell (-5, 0) from the attacker. Otherwise one
		/// item flies to each live target, and targetPos and lifeTime end up set from the last one.
		/// </summary>
		public override void OnAct()
		{
			if(tableData == null || mAttacker == null || mAttacker.IsDead())
			{
				OnBeDestroy();
				return;
			}

			base.OnAct();
			Int2 startP = mAttacker.mData.selfCenterGrid;
			if(scope != null && scope.target == SKILLSCOPE_TYPE.LINE_STATIC)
			{
				int dir = (int)mAttacker.faceDirection == 0 ? -1 : 1;
				SkillScopeLineStaticPosition scopeLS = scope as SkillScopeLineStaticPosition;
				if(scopeLS != null)
				{
					int position = scopeLS.position * dir;
					Int2 endP = mAttacker.mData.selfCenterGrid + new Int2(position, 0);
					targetPos = endP;
					MakeFlyItem(startP, endP);
				}
			}
			else
			{
				if(mTargetList != null)
				{
					for(int i = 0; i < mTargetList.Count; ++i)
					{
						BEXScript_Character target = mTargetList[i];
						if(target == null || target.IsDead())
							continue;
						
						Int2 endP = target.mData.selfCenterGrid;
						targetPos = endP;
						MakeFlyItem(startP, endP);
					}
				}
			}
		}

		/// <summary>
		/// Records the fly action on grid cells, but measures travel in world positions from the
		/// table config to size lifeTime.
		/// </summary>
		protected void MakeFlyItem(Int2 startP, Int2 endP)
		{
			BEXScript_ActionFlyItem act = new BEXScript_ActionFlyItem();
			act.Initialize(mAttacker.mCharId, tableID, startP, endP);
			Float2 startPos = mMaker.mTableConfig.GetWorldGridPosition(startP);
			Float2 endPos = mMaker.mTableConfig.GetWorldGridPosition(endP);
			// Uses the world distance, so lifeTime grows linearly with it;
			// e.g. 3 units apart at Speed.field1 = 1.5 gives 3 / 1.5 = 2. A Speed.field1 of
			// zero divides by zero.
			float distance = ((endPos - startPos).magnitude);
			lifeTime = (distance / tableData.Speed.field1);
			mMaker.AddAction(act);
		}
	}

	/// <summary>
	/// Moves the attacker before the base act so the move is recorded before facing, sound and
	/// target handling.
	/// </summary>
	public class BEXScript_EffectMove : BEXScript_EffectBase
	{
		public BEXScript_EffectMove(BEX_ScriptMaker maker, int id, int level) : base(maker, id, level)
		{
		}

		/// <summary>
		/// Destroys the effect for a missing row or a missing or dead attacker; otherwise it always
		/// continues to base.OnAct after choosing a destination.
		/// </summary>
		public override void OnAct()
		{
			if(tableData == null || mAttacker == null || mAttacker.IsDead())
			{
				OnBeDestroy();
				return;
			}

			//Execute Move
			if(scope != null && scope.target == SKILLSCOPE_TYPE.LINE_STATIC)
			{
				int dir = (int)mAttacker.faceDirection == 0 ? -1 : 1;
				SkillScopeLineStaticPosition scopeLS = scope as SkillScopeLineStaticPosition;
				if(scopeLS != null)
				{
					int position = 0;
					position = scopeLS.position;
					// Steps down by two from the scope distance: position 5 tries cells 5, 3 and 1
					// ahead, and the first free cell (grid value -1) is used. If none is free,
					// position ends at 0 or below and the attacker moves in place.
					for(;position > 0; --position, --position)
					{
						int moveDis = position * dir;
						Int2 endP = mAttacker.mData.selfCenterGrid + new Int2(moveDis, 0);
						targetPos = endP;
						int val = mMaker.currentTable.GetValue(endP);
						if(val == -1)
						{
							mAttacker.SkillMove(tableID, endP, lifeTime);
							break;
						}
					}
					if(position <= 0)
					{
						mAttacker.SkillMove(tableID, mAttacker.mData.selfCenterGrid, lifeTime);
					}
				}
			}
			else
			{
				// An empty target list means no SkillMove is issued at all, though base.OnAct
				// still runs.
				if(mTargetList == null || mTargetList.Count <= 0)
				{
					mTargetList = BEXScript_SkillHelper.GetTargetList1(mMaker, this, mAttacker);
				}
				
				if(mTargetList.Count > 0)
				{
					// Of the four orthogonal neighbours of the first target, the free one nearest
					// the attacker wins; ties keep the earlier entry in the order right, left, up,
					// down. MinValue marks that none was free.
					QHList<Int2> dirList = new QHList<Int2>();
					dirList.Add(new Int2(1, 0));
					dirList.Add(new Int2(-1, 0));
					dirList.Add(new Int2(0, 1));
					dirList.Add(new Int2(0, -1));
					
					Int2 moveTarget = Int2.MinValue;
					float mindis = float.MaxValue;
					for(int i = 0; i < dirList.Count; ++ i)
					{
						Int2 tar = dirList[i] + mTargetList[0].mData.selfCenterGrid;
						float dis = Int2.GetDistance(mAttacker.mData.selfCenterGrid, tar);
						
						//check valid
						int val = mMaker.currentTable.GetValue(tar);
						if(val == -1 && dis < mindis)
						{
							mindis = dis;
							moveTarget = tar;
							targetPos = tar;
						}
					}
					
					if(moveTarget == Int2.MinValue)
					{
						mAttacker.SkillMove(tableID, mAttacker.mData.selfCenterGrid, lifeTime);
					}
					else
					{
						mAttacker.SkillMove(tableID, moveTarget, lifeTime);
					}
				}
			}
			base.OnAct();
		}
	}

	/// <summary>
	/// Instant repositioning with the same destination rules as the move effect, except for how the
	/// neighbour cell is chosen.
	/// </summary>
	public class BEXScript_EffectWarp : BEXScript_EffectBase
	{
		public BEXScript_EffectWarp(BEX_ScriptMaker maker, int id, int level) : base(maker, id, level)
		{
		}

		public override void OnAct()
		{
			if(tableData == null || mAttacker == null || mAttacker.IsDead())
			{
				OnBeDestroy();
				return;
			}

			//Execute Move
			if(scope != null && scope.target == SKILLSCOPE_TYPE.LINE_STATIC)
			{
				int dir = (int)mAttacker.faceDirection == 0 ? -1 : 1;
				SkillScopeLineStaticPosition scopeLS = scope as SkillScopeLineStaticPosition;
				if(scopeLS != null)
				{
					int position = 0;
					position = scopeLS.position;
					// Same two-cell stepping as the move effect; with no free cell, the attacker
					// warps onto its own cell and targetPos is set there.
					for(;position > 0; --position, --position)
					{
						int moveDir = position * dir;
						Int2 target = mAttacker.mData.selfCenterGrid + new Int2(moveDir, 0);
						int val = mMaker.currentTable.GetValue(target);
						if(val == -1)
						{
							targetPos = target;
							mAttacker.Warp(tableID, target);
							break;
						}
					}
					if(position <= 0)
					{
						targetPos = mAttacker.mData.selfCenterGrid;
						mAttacker.Warp(tableID, mAttacker.mData.selfCenterGrid);
					}
				}
			}
			else
			{
				if(mTargetList == null || mTargetList.Count <= 0)
				{
					mTargetList = BEXScript_SkillHelper.GetTargetList1(mMaker, this, mAttacker);
				}
				
				if(mTargetList.Count > 0)
				{
					// Takes the first free neighbour in the order right, left, up, down, not the
					// nearest; if none is free, the attacker warps in place.
					QHList<Int2> dirList = new QHList<Int2>();
					dirList.Add(new Int2(1, 0));
					dirList.Add(new Int2(-1, 0));
					dirList.Add(new Int2(0, 1));
					dirList.Add(new Int2(0, -1));

					bool success = false;
					for(int i = 0; i < dirList.Count; ++ i)
					{
						Int2 target = dirList[i] + mTargetList[0].mData.selfCenterGrid;
						
						//check valid
						int val = mMaker.currentTable.GetValue(target);
						if(val == -1)
						{
							targetPos = target;
							mAttacker.Warp(tableID, target);
							success = true;
							break;
						}
					}

					if(!success)
					{
						targetPos = mAttacker.mData.selfCenterGrid;
						mAttacker.Warp(tableID, mAttacker.mData.selfCenterGrid);
					}
				}
			}
			base.OnAct();
		}
	}

	/// <summary>
	/// Records the table effect only when EffectResource is non-empty. Unlike its siblings, the
	/// guard does not check tableData.
	/// </summary>
	public class BEXScript_EffectBackGround : BEXScript_EffectBase
	{
		public BEXScript_EffectBackGround(BEX_ScriptMaker maker, int id, int level) : base(maker, id, level)
		{
		}

		public override void OnAct()
		{
			if(mAttacker == null || mAttacker.IsDead())
			{
				OnBeDestroy();
				return;
			}

			base.OnAct();

			// The check comes after base.OnAct, so an empty resource destroys the effect after the
			// act step has already been recorded.
			string param = tableData.EffectResource;
			if(string.IsNullOrEmpty(param))
			{
				OnBeDestroy();
				return;
			}

			RecordAddEffectAction();
		}
	}

	/// <summary>
	/// Requires EffectResource to parse as an invariant-culture float, destroying the effect
	/// otherwise; on success it records the table effect.
	/// </summary>
	public class BEXScript_EffectCameraZoom : BEXScript_EffectBase
	{
		public BEXScript_EffectCameraZoom(BEX_ScriptMaker maker, int id, int level) : base(maker, id, level)
		{
		}

		public override void OnAct()
		{
			if(mAttacker == null || mAttacker.IsDead())
			{
				OnBeDestroy();
				return;
			}

			base.OnAct();

			// Checks the attacker again after base.OnAct and leaves the state ON_ACT when it
			// fails.
			if(mAttacker == null || mAttacker.IsDead())
				return;

			float i = 1.0f;
			//Execute Zoom
			string p = tableData.EffectResource;
			if(!float.TryParse(p, NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out i))
			{
				OnBeDestroy();
				return;
			}

			RecordAddEffectAction();
		}
	}
}
