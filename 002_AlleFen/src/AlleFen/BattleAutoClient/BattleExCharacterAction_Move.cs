using UnityEngine;

namespace AlleFen.BattleAutoClient
{
	public class BattleExCharacterAction_Move : BattleExCharacterActionBase
	{
		protected Int2 targetWorldGrid;

		protected float timeCost;

		protected Vector3 po_from;

		protected Vector3 po_to;

		protected float timeCount;

		/// <summary>
		/// Velocity per second, left at zero when timeCost is zero to avoid dividing by zero.
		/// </summary>
		protected Vector3 speed = Vector3.zero;

		public BattleExCharacterAction_Move(BattleExCharacter mCharacter, Int2 targetGrid, float timeCost)
			: base(mCharacter)
		{
			mType = BATTLE_CHARACTER_ACTION.MOVE;
			targetWorldGrid = targetGrid;
			po_from = mCharacter.mCachedTransform.position;
			po_to = BEXScript_TableHelper.GetWorldGridPosition(targetGrid);
			if (mCharacter.mCharData.selfCenterGrid.field1 != targetGrid.field1)
			{
				mCharacter.ChangeFaceTo(po_to - po_from);
			}
			mCharacter.mCharData.SetGrid(targetGrid);
			timeCount = 0f;
			this.timeCost = timeCost;
			if (this.timeCost != 0f)
			{
				speed = (po_to - po_from) / this.timeCost;
			}
			else
			{
				speed = Vector3.zero;
			}
		}

		public override void Update(float deltaTime)
		{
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
			timeCount += deltaTime;
			if (mCharacter.mAnimationController != null && !mCharacter.mAnimationController.IsPlaying(ANIMATION_ACTION_TYPE.RUN1) && !mCharacter.mAnimationController.IsPlaying(ANIMATION_ACTION_TYPE.RUN1))
			{
				mCharacter.mAnimationController.Run1();
			}
			// A zero or negative timeCost places the character on the target at once.
			if (timeCost <= 0.0)
			{
				mCharacter.mCachedTransform.position = po_to;
			}
			else
			{
				// Once timeCount passes timeCost the factor exceeds 1 and Lerp clamps it, so the
				// character stays on po_to until another action takes over.
				mCharacter.mCachedTransform.position = Vector3.Lerp(po_from, po_to, timeCount / timeCost);
			}
			// The base moves the character only if AddMove started a slide, and in that case it
			// overrides the position set above for this frame.
			base.Update(deltaTime);
		}

		public override void Finish()
		{
			if (mCharacter.currentAction != null && mCharacter.currentAction.mType == BATTLE_CHARACTER_ACTION.MOVE)
			{
				mCharacter.Command();
			}
		}
	}
}
