/*
 * Turns a table skill into live effects for one cast. The constructor claims its own time scale
 * from the maker and fixes the speed. OnStart then rolls each listed effect, builds it by its
 * table type and hands it both to this cast and to the maker's effect manager, which updates it
 * each frame. Callers poll IsFinish.
 */
using System.Collections.Generic;
using AlleFen.Formula;

namespace AlleFen.BattleScriptMaker
{
	/// <summary>
	/// One cast of a skill: OnStart creates the skill's effects (SkillBase EffectList with their
	/// delays and chances) in the effect manager. It lasts AnimationTime / speedRate and is
	/// finished once every effect has acted.
	/// </summary>
	public class BEXScript_Skill
	{
		public BEX_ScriptMaker mMaker;
		public BEXScript_Character mCaster;
		public BEXScript_Character mTarget;
		public QH_Data_SkillBase tableData;
		public SkillIndentify skillIndentify;
		public SkillTimeAndMark timeAndMask = new SkillTimeAndMark();
		public QHList<BEXScript_EffectBase> mEffectList = new QHList<BEXScript_EffectBase>();

		public BEXScript_Skill(BEX_ScriptMaker maker, QH_Data_SkillBase tableData, int level, SKILL_TYPE type, BEXScript_Character caster, BEXScript_Character target)
		{
			mMaker = maker;
			mCaster = caster;
			mTarget = target;
			this.tableData = tableData;
			skillIndentify = new SkillIndentify(tableData.Id, level, type);
			// Each cast gets its own time scale id, and the mark id reuses that same number.
			timeAndMask.timeScaleId = maker.mTimeScaleManager.AddTimeScale();
			timeAndMask.markId = timeAndMask.timeScaleId;
			if (type == SKILL_TYPE.NORMAL)
			{
				float atkSpd = caster.mData.GetAttr(HERO_ATTR.ATKSPD);
				// A zero or negative attack speed falls back to 1, which also keeps GetLength from
				// dividing by zero for a normal attack.
				timeAndMask.speedRate = atkSpd > 0 ? atkSpd : 1.0f;
			}
			RefreshTimeScale();
		}

		public float GetLength()
		{
			float time = tableData.AnimationTime;
			if (TABLE.IsInvalid(time) || time <= 0)
				time = 1.0f;
			// Example: AnimationTime 2 and speedRate 1.25 give a length of 1.6.
			return time / timeAndMask.speedRate;
		}

		public void RefreshTimeScale()
		{
			// The effective scale is the skill's own speed times the caster's speed, so this must
			// be called again when either of them changes.
			mMaker.mTimeScaleManager.SetTimeScale(timeAndMask.timeScaleId, timeAndMask.speedRate * mCaster.timeSpeed);
		}

		public void OnStart()
		{
			BEXScript_EffectBase first = null;
			for (int i = 0; i < tableData.EffectList.Count; i++)
			{
				int effectId = tableData.EffectList[i];
				if (!Happens(i))
					continue;
				// Index i is the position in EffectList, so delays stay matched to their effects
				// even when earlier ones were skipped; a missing delay counts as 0.
				float delay = i < tableData.EffectDelay.Count ? tableData.EffectDelay[i] : 0;
				BEXScript_EffectBase effect = MakeEffect(effectId);
				if (effect == null)
					continue;
				// first is the earliest effect kept so far, or null while the first one is being
				// built.
				effect.Initialize(mCaster, timeAndMask, skillIndentify, effectId, delay, first);
				if (effect.mState == BEXScript_EffectBase.STATE.DESTROYED)
					continue;
				// A target that has died by now is not added to the effect.
				if (mTarget != null && !mTarget.IsDead())
					effect.mTargetList.Add(mTarget);
				effect.OnStart();
				mEffectList.Add(effect);
				mMaker.mEffectManager.Add(effect);
				if (first == null)
					first = effect;
			}
		}

		/// <summary>
		/// EffectProb is a formula of hero_skill_lv; a value above 1 is a percent. No formula means
		/// the effect always happens.
		/// </summary>
		protected bool Happens(int index)
		{
			if (index >= tableData.EffectProb.Count || TABLE.IsInvalid(tableData.EffectProb[index]))
				return true;
			Dictionary<string, float> args = new Dictionary<string, float>();
			args.Add("hero_skill_lv", skillIndentify.level);
			float prob = new FormulaStringFx(tableData.EffectProb[index]).GetData(args);
			// Example: a formula result of 30 becomes 0.3. A result of exactly 1 stays 1 and
			// always passes, since Roll is below 1.
			if (prob > 1)
				prob *= 0.01f;
			// The draw depends on the frame, the caster, the skill and the effect index, so each
			// effect rolls on its own and a rerun gives the same result.
			return BattleHelper.Roll(mMaker.timeStamp, mCaster.mCharId, skillIndentify.Id, index) < prob;
		}

		protected BEXScript_EffectBase MakeEffect(int effectId)
		{
			QH_Data_SkillEffect effectData = mMaker.mTableManager.TableSkillEffect.GetElement(effectId);
			if (effectData == null)
				return null;
			int level = skillIndentify.level;
			switch ((SKILLEFFECT_TYPE)effectData.EffectType)
			{
				case SKILLEFFECT_TYPE.BONE_RESOURCE:
					return new BEXScript_EffectBone(mMaker, effectId, level);
				case SKILLEFFECT_TYPE.FLYITEM:
					return new BEXScript_EffectFlyItem(mMaker, effectId, level);
				case SKILLEFFECT_TYPE.MOVE:
					return new BEXScript_EffectMove(mMaker, effectId, level);
				case SKILLEFFECT_TYPE.WARP:
					return new BEXScript_EffectWarp(mMaker, effectId, level);
				case SKILLEFFECT_TYPE.BACKGROUND:
					return new BEXScript_EffectBackGround(mMaker, effectId, level);
				case SKILLEFFECT_TYPE.CAMERAZOOM:
					return new BEXScript_EffectCameraZoom(mMaker, effectId, level);
			}
			// Any other effect type becomes the plain effect.
			return new BEXScript_EffectNone(mMaker, effectId, level);
		}

		public bool IsFinish()
		{
			for (int i = 0; i < mEffectList.Count; i++)
			{
				// Relies on the STATE order: any state at or past FINISHED counts as done, and an
				// empty list counts as finished.
				if (mEffectList[i].mState < BEXScript_EffectBase.STATE.FINISHED)
					return false;
			}
			return true;
		}
	}
}
