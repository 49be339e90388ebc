using UnityEngine;

namespace AlleFen.BattleAutoClient
{
	public class BattleExCharacterAction_Idle : BattleExCharacterActionBase
	{
		protected float timeCost;

		protected float timeCount;

		protected int lastDir;

		/// <summary>
		/// Seconds into the current chaos leg, from 0 to 1. It also serves as that leg's lerp
		/// factor.
		/// </summary>
		protected float chaosCount;

		/// <summary>
		/// Time accumulated on the slide to po_to. The slide reaches po_to after 0.2 seconds.
		/// </summary>
		protected float moveTimeCOunt;

		protected Int2 targetWorldGrid = Int2.MinValue;

		protected Vector3 po_from = Vector3.zero;

		protected Vector3 po_to = Vector3.zero;

		protected Vector3 chaosPosition = Vector3.zero;

		protected Vector3 chaosStart = Vector3.zero;

		public BattleExCharacterAction_Idle(BattleExCharacter mCharacter, Int2 targetGrid, float timeCost)
			: base(mCharacter)
		{
			mType = BATTLE_CHARACTER_ACTION.STAND;
			targetWorldGrid = targetGrid;
			po_from = mCharacter.mCachedTransform.position;
			po_to = BEXScript_TableHelper.GetWorldGridPosition(targetGrid);
			timeCount = 0f;
			mCharacter.mCharData.SetGrid(targetGrid);
			this.timeCost = timeCost;
			chaosStart = po_from;
			// The first chaos target is a random x and z offset of up to 16 units either way from
			// the start, with y unchanged.
			chaosPosition = chaosStart + new Vector3(Random.Range(-16f, 16f), 0f, Random.Range(-16f, 16f));
			chaosCount = 0f;
			moveTimeCOunt = 0f;
		}

		public override void Update(float deltaTime)
		{
			// base.Update runs first so a slide started by AddMove advances. While startMove is
			// true, the check below leaves movement to the base.
			base.Update(deltaTime);
			if (mState < ACTION_STATE.START)
			{
				return;
			}
			if (mState >= ACTION_STATE.FINISH)
			{
				return;
			}
			timeCount += deltaTime;
			if (mCharacter == null || mCharacter.IsDead())
			{
				return;
			}
			if (startMove || mCharacter.mAnimationController == null)
			{
				return;
			}
			if (mCharacter.sceneAI.phase >= SceneAI_BattleAuto.BATTLE_PHASE.FINISH)
			{
				if (!mCharacter.mAnimationController.IsPlaying(ANIMATION_ACTION_TYPE.IDLE1))
				{
					mCharacter.mAnimationController.Idle1();
				}
				return;
			}
			if (mCharacter.mBuffController.HasLimit(BATTLE_LIMITACTION.CHAOS))
			{
				mCharacter.mAnimationController.SetTimeScaleRate(1f);
				chaosCount += deltaTime;
				// Every second the leg restarts from the previous target toward a new random
				// point, so wandering chains without jumps. For example, chaosCount 0.5 places the
				// character halfway along the leg.
				if (chaosCount >= 1.0)
				{
					chaosCount = 0f;
					chaosStart = chaosPosition;
					chaosPosition = chaosStart + new Vector3(Random.Range(-1f, 1f) * 16f, 0f, Random.Range(-1f, 1f) * 16f);
				}
				mCharacter.mCachedTransform.position = Vector3.Lerp(chaosStart, chaosPosition, chaosCount);
				if (!mCharacter.mAnimationController.IsPlaying(ANIMATION_ACTION_TYPE.RUN1) && !mCharacter.mAnimationController.IsPlaying(ANIMATION_ACTION_TYPE.HIT1))
				{
					mCharacter.mAnimationController.Run1();
				}
			}
			else if (mCharacter.mBuffController.HasLimit(BATTLE_LIMITACTION.FROZE))
			{
				// Lerp over 0.2 seconds: moveTimeCOunt 0.1 puts the character halfway. Lerp
				// clamps, so the character lands exactly on po_to and this check then stops it.
				if (mCharacter.mCachedTransform.position != po_to)
				{
					moveTimeCOunt += deltaTime;
					mCharacter.mCachedTransform.position = Vector3.Lerp(po_from, po_to, moveTimeCOunt / 0.2f);
				}
				// A time scale of 0 holds the animation still while frozen.
				mCharacter.mAnimationController.SetTimeScaleRate(0f);
				PlayIdle01();
			}
			else if (mCharacter.mBuffController.HasLimit(BATTLE_LIMITACTION.STOP_MOVE))
			{
				mCharacter.mAnimationController.SetTimeScaleRate(1f);
				if (mCharacter.mCachedTransform.position != po_to)
				{
					moveTimeCOunt += deltaTime;
					mCharacter.mCachedTransform.position = Vector3.Lerp(po_from, po_to, moveTimeCOunt / 0.2f);
				}
				PlayIdle01();
			}
			else
			{
				mCharacter.mAnimationController.SetTimeScaleRate(1f);
				// The character runs only while its squared distance exceeds a third of
				// worldGrid3DSize.field1. For example, field1 30 gives a threshold of 10, so
				// within about 3.16 units it switches to idle.
				if ((mCharacter.mCachedTransform.position - po_to).sqrMagnitude > (float)BEXScript_TableHelper.worldGrid3DSize.field1 / 3f)
				{
					moveTimeCOunt += deltaTime;
					mCharacter.mCachedTransform.position = Vector3.Lerp(po_from, po_to, moveTimeCOunt / 0.2f);
					if (!mCharacter.mAnimationController.IsPlaying(ANIMATION_ACTION_TYPE.RUN1) && !mCharacter.mAnimationController.IsPlaying(ANIMATION_ACTION_TYPE.HIT1))
					{
						mCharacter.mAnimationController.Run1();
					}
				}
				else if (!mCharacter.mAnimationController.IsPlaying(ANIMATION_ACTION_TYPE.IDLE1) && !mCharacter.mAnimationController.IsPlaying(ANIMATION_ACTION_TYPE.HIT1))
				{
					mCharacter.mAnimationController.Idle1();
				}
			}
		}

		/// <summary>
		/// HIT1 is not interrupted, so a hit reaction finishes before idle resumes.
		/// </summary>
		protected void PlayIdle01()
		{
			if (!mCharacter.mAnimationController.IsPlaying(ANIMATION_ACTION_TYPE.IDLE1) && !mCharacter.mAnimationController.IsPlaying(ANIMATION_ACTION_TYPE.HIT1))
			{
				mCharacter.mAnimationController.Idle1();
			}
		}

		/// <summary>
		/// After a base slide or snap ends, the slide and chaos anchors move to the new position
		/// and their timers reset. The next Update's lerps then start from where the character
		/// stands.
		/// </summary>
		protected override void StaticMoveEnd()
		{
			base.StaticMoveEnd();
			po_from = mCharacter.mCachedTransform.position;
			chaosStart = po_from;
			chaosPosition = chaosStart + new Vector3(Random.Range(-16f, 16f), 0f, Random.Range(-16f, 16f));
			chaosCount = 0f;
			moveTimeCOunt = 0f;
		}

		/// <summary>
		/// Leaves mState unchanged and only re-issues Command when the character's current action
		/// is a MOVE.
		/// </summary>
		public override void Finish()
		{
			if (mCharacter.currentAction != null && mCharacter.currentAction.mType == BATTLE_CHARACTER_ACTION.MOVE)
			{
				mCharacter.Command();
			}
		}
	}
}
