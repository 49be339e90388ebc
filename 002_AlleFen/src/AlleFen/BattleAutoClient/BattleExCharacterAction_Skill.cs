using UnityEngine;

namespace AlleFen.BattleAutoClient
{
	public class BattleExCharacterAction_Skill : BattleExCharacterActionBase
	{
		public BattleExSkillActionController mSkillController;

		protected int skillId = -1;

		public BattleExCharacterAction_Skill(BattleExCharacter mCharacter, int skillId, int skillLevel, float skillTime, float animSpd)
			: base(mCharacter)
		{
			lifeTime = skillTime;
			mType = BATTLE_CHARACTER_ACTION.NORMALSKILL;
			this.skillId = skillId;
			mSkillController = BattleExSkillMaker.MakeSkill(mCharacter.sceneAI, mCharacter, skillId, skillLevel, skillTime, animSpd);
			// With no controller the action still runs on its timer, and Start, Finish and
			// AddTargetRangeEffect skip their controller calls.
			if (!(mSkillController != null))
			{
				return;
			}
			if (mSkillController.skillIndentify.type == SKILL_TYPE.ATTACK)
			{
				// The previous controller is ended before the character's reference to it is
				// overwritten.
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

		public override void Start()
		{
			base.Start();
			if (!(mSkillController == null))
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
			// Example with skillTime 1.5 and frames of 0.5: lifeTime goes 1.0, 0.5, then 0.0, and
			// the fourth Update calls Idle. Idle is then called on every started Update until the
			// action finishes.
			if (lifeTime > 0.0)
			{
				lifeTime -= deltaTime;
			}
			else
			{
				mCharacter.Idle();
			}
		}

		public override void Finish()
		{
			if (mSkillController != null)
			{
				mSkillController.OnFinish();
			}
			// The controller is ended before base.Finish marks the action finished and snaps any
			// pending slide.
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
