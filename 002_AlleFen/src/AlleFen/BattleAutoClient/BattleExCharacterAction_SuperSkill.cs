using UnityEngine;

namespace AlleFen.BattleAutoClient
{
	public class BattleExCharacterAction_SuperSkill : BattleExCharacterActionBase
	{
		/// <summary>
		/// Also installed as the character's mSkillActionController for ATTACK, ACTIVE and
		/// normal-attack TRIGGER skills.
		/// </summary>
		public BattleExSkillActionController mSkillController;

		public BattleExCharacterAction_SuperSkill(BattleExCharacter mCharacter, int skillId, int skillLevel, float skillTime, float animSpd)
			: base(mCharacter)
		{
			lifeTime = skillTime;
			mType = BATTLE_CHARACTER_ACTION.SKILL;
			mSkillController = BattleExSkillMaker.MakeSkill(mCharacter.sceneAI, mCharacter, skillId, skillLevel, skillTime, animSpd);
			if (!(mSkillController != null))
			{
				return;
			}
			// An unfinished previous controller is ended before the new one replaces it on the
			// character.
			if (mSkillController.skillIndentify.type == SKILL_TYPE.ATTACK)
			{
				if (mCharacter.mSkillActionController != null && !mCharacter.mSkillActionController.IsFinish())
				{
					mCharacter.mSkillActionController.OnFinish();
				}
				mCharacter.mSkillActionController = mSkillController;
			}
			else if (mSkillController.skillIndentify.type == SKILL_TYPE.TRIGGER)
			{
				// Trigger skills of other trigger types are built but not installed on the
				// character.
				if (mSkillController.triggerType == SKILL_TRIGGER_TYPE.NORMAL_ATTACK)
				{
					if (mCharacter.mSkillActionController != null && !mCharacter.mSkillActionController.IsFinish())
					{
						mCharacter.mSkillActionController.OnFinish();
					}
					mCharacter.mSkillActionController = mSkillController;
				}
			}
			else if (mSkillController.skillIndentify.type == SKILL_TYPE.ACTIVE)
			{
				if (mCharacter.mSkillActionController != null && !mCharacter.mSkillActionController.IsFinish())
				{
					mCharacter.mSkillActionController.OnFinish();
				}
				mCharacter.mSkillActionController = mSkillController;
			}
		}

		/// <summary>
		/// mSkillController is checked for null here, as in the normal skill's Start.
		/// </summary>
		public override void Start()
		{
			base.Start();
			// UI feedback needs both a controller, for the skill Id, and a battle UI on the scene
			// AI. The controller still starts without a UI.
			if (mSkillController != null && mCharacter.sceneAI.battleMianUI != null)
			{
				mCharacter.sceneAI.battleMianUI.AddBattleSkillEffect(mCharacter, mSkillController.skillIndentify.Id);
				mCharacter.sceneAI.battleMianUI.ShowHit(mCharacter);
			}
			if (mSkillController != null)
			{
				mSkillController.OnStart();
			}
		}

		public override void Update(float deltaTime)
		{
			base.Update(deltaTime);
			if (mState < ACTION_STATE.START)
			{
				return;
			}
			if (mState >= ACTION_STATE.FINISH)
			{
				return;
			}
			if (mCharacter == null || mCharacter.IsDead())
			{
				return;
			}
			// Without a controller the action calls Idle on its first started Update. With one, it
			// calls Idle on every started Update after the controller finishes.
			if (mSkillController == null || mSkillController.IsFinish())
			{
				mCharacter.Idle();
			}
		}

		public override void Finish()
		{
			if (mSkillController != null)
			{
				// The controller is ended before base.Finish sets FINISH and snaps any pending
				// slide.
				mSkillController.OnFinish();
			}
			base.Finish();
		}

		/// <summary>
		/// Forwards a target-area effect to this action's controller, and does nothing without one.
		/// </summary>
		public void AddTargetRangeEffect(int effectId, Int2 pos)
		{
			if (mSkillController != null)
			{
				mSkillController.AddTargetRangeEffect(effectId, pos);
			}
		}
	}
}
