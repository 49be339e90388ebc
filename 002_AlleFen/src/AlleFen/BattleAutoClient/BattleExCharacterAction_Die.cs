using Spine;
using UnityEngine;

namespace AlleFen.BattleAutoClient
{
	public class BattleExCharacterAction_Die : BattleExCharacterActionBase
	{
		protected bool isStartCount;

		/// <summary>
		/// Seconds still to wait after DieEvent before the character is destroyed.
		/// </summary>
		protected float dieCount = 1f;

		protected Vector3 attackDirection = Vector3.zero;

		public BattleExCharacterAction_Die(BattleExCharacter mCharacter, Vector3 attackDirection, bool isSkill)
			: base(mCharacter)
		{
			mType = BATTLE_CHARACTER_ACTION.DEAD;
			this.attackDirection = attackDirection;
			// Flattened to horizontal and normalized, so the launch depends only on the configured
			// values and not on the attack's length or height.
			this.attackDirection.y = 0f;
			this.attackDirection = this.attackDirection.normalized;
			if (mCharacter != null)
			{
				if (mCharacter.mAnimationController != null)
				{
					mCharacter.mAnimationController.Die1(DieEvent);
				}
				if (mCharacter.mSkillActionController != null)
				{
					mCharacter.mSkillActionController.OnFinish();
				}
				if (mCharacter.mModelController != null && !mCharacter.IsHero() && isSkill)
				{
					Float2 floatValue = LocalBattleConfig.GetFloat2Value("Battle.FlyPower");
					float floatValue2 = LocalBattleConfig.GetFloatValue("Battle.FlyGravitySpd");
					// The push is opposite the attack with strength field1, plus field2 upward.
					// Zeroing z afterwards keeps only the x part of the horizontal push.
					Vector3 vector = -attackDirection * floatValue.field1 + Vector3.up * floatValue.field2;
					vector.z = 0f;
					mCharacter.mModelController.Fly(vector, floatValue2, true, DieEvent);
				}
			}
			if (mCharacter.IsHero())
			{
				BEXScript_HeroData bEXScript_HeroData = mCharacter.mCharData as BEXScript_HeroData;
				if (bEXScript_HeroData != null)
				{
					QH_Data_HeroBase mTableData = bEXScript_HeroData.mTableData;
					if (mTableData != null && !string.IsNullOrEmpty(mTableData.SoundDeath))
					{
						SoundManager.instance.PlaySE(mTableData.SoundDeath);
					}
				}
			}
		}

		public override void Update(float deltaTime)
		{
			if (mCharacter == null)
			{
				return;
			}
			base.Update(deltaTime);
			// No countdown while the model is still flying. Counting resumes once power returns to
			// zero.
			if (mCharacter.mModelController != null && mCharacter.mModelController.power != Vector3.zero)
			{
				return;
			}
			if (isStartCount)
			{
				if (dieCount > 0f)
				{
					dieCount -= deltaTime;
				}
				else if (mCharacter.mModelController == null || mCharacter.mModelController.power == Vector3.zero)
				{
					Finish();
				}
			}
		}

		public override void Finish()
		{
			base.Finish();
			// Destroying the GameObject removes the character from the scene after the base
			// finish.
			Object.Destroy(mCharacter.gameObject);
		}

		public void DieEvent(Spine.AnimationState state, int trackIndex)
		{
			isStartCount = true;
		}
	}
}
