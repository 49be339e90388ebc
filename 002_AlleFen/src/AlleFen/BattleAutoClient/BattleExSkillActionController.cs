/*
 * Drives one skill cast by a character, set up through BattleExSkillMaker. OnStart plays the
 * skill's animation and creates each effect listed in the SkillBase row. Each effect is kept in
 * this controller's list and is also handed to the scene's effect manager, which updates it from
 * then on. Update only counts time; IsFinish reports the end once skillTime has passed or OnFinish
 * was called.
 */
using UnityEngine;

namespace AlleFen.BattleAutoClient
{
	/// <summary>
	/// The show of one skill cast on a character: its animation and its bone, background and zoom
	/// effects, for the time the script gives. Damage is not dealt here; the script's damage steps
	/// do that.
	/// </summary>
	public class BattleExSkillActionController
	{
		public SceneAI_BattleAuto mSceneAI;
		public BattleExCharacter mCharacter;
		public QH_Data_SkillBase tableData;
		public SkillIndentify skillIndentify;
		public SKILL_TRIGGER_TYPE triggerType;
		public float skillTime;
		public float animSpd;
		protected float timeCount;
		protected bool isFinished;
		protected QHList<BattleSkillEffectEx_Base> mEffectList = new QHList<BattleSkillEffectEx_Base>();

		public BattleExSkillActionController(SceneAI_BattleAuto sceneAI, BattleExCharacter character, QH_Data_SkillBase tableData, int level, float skillTime, float animSpd)
		{
			mSceneAI = sceneAI;
			mCharacter = character;
			this.tableData = tableData;
			this.skillTime = skillTime;
			this.animSpd = animSpd;
			// The skill's identity is built from the table row's id and type together with the
			// level of the cast.
			skillIndentify = new SkillIndentify(tableData.Id, level, (SKILL_TYPE)tableData.Type);
			triggerType = (SKILL_TRIGGER_TYPE)tableData.ActionTriggerType;
		}

		public void OnStart()
		{
			timeCount = 0;
			isFinished = false;
			if (!string.IsNullOrEmpty(tableData.ActionAnimation))
				mCharacter.PlayAnimation(tableData.ActionAnimation, false, skillTime, animSpd);
			for (int i = 0; i < tableData.EffectList.Count; i++)
			{
				// Delays are matched to effects by index. An effect with no delay entry starts at
				// once.
				float delay = i < tableData.EffectDelay.Count ? tableData.EffectDelay[i] : 0;
				AddEffect(tableData.EffectList[i], delay);
			}
		}

		protected BattleSkillEffectEx_Base AddEffect(int effectId, float delay)
		{
			QH_Data_SkillEffect effectTable = TableManager.Instance.TableSkillEffect.GetElement(effectId);
			if (effectTable == null)
				return null;
			BattleSkillEffectEx_Base effect = null;
			// Only bone-resource, background and camera-zoom effects are built. Other effect
			// types, and ids missing from the table, return null and add nothing.
			switch ((SKILLEFFECT_TYPE)effectTable.EffectType)
			{
				case SKILLEFFECT_TYPE.BONE_RESOURCE:
				case SKILLEFFECT_TYPE.BACKGROUND:
					effect = new BattleSkillEffectEx_Resource(mCharacter, skillIndentify, effectId, delay);
					break;
				case SKILLEFFECT_TYPE.CAMERAZOOM:
					effect = new BattleSkillEffectEx_CameraZoom(mCharacter, skillIndentify, effectId, delay);
					break;
			}
			if (effect == null)
				return null;
			effect.OnStart();
			mEffectList.Add(effect);
			// Registering the effect with the scene's manager is what makes it update and get
			// cleaned up each frame; this controller never updates its own list.
			if (mSceneAI != null && mSceneAI.mEffectManager != null)
				mSceneAI.mEffectManager.Add(effect);
			return effect;
		}

		/// <summary>
		/// Shows the effect's resource at a cell, for a hit on many targets.
		/// </summary>
		public void AddTargetRangeEffect(int effectId, Int2 pos)
		{
			QH_Data_SkillEffect effectTable = TableManager.Instance.TableSkillEffect.GetElement(effectId);
			if (effectTable == null || string.IsNullOrEmpty(effectTable.EffectResource) || BattlePoolManagerEX.current == null)
				return;
			GameObject obj = BattlePoolManagerEX.current.GetModel(effectTable.EffectResource);
			if (obj != null)
				obj.transform.position = BEXScript_TableHelper.GetWorldGridPosition(pos);
		}

		public void Update(float deltaTime)
		{
			if (isFinished)
				return;
			timeCount += deltaTime;
		}

		public bool IsFinish()
		{
			// For example, with skillTime 1.2, IsFinish turns true after 1.2 seconds of updates,
			// even if OnFinish was never called.
			return isFinished || timeCount >= skillTime;
		}

		public void OnFinish()
		{
			isFinished = true;
		}
	}
}
