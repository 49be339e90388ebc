/*
 * Base class for a battle character's per-action state machine. The constructor sets INITIALIZE,
 * Start sets START and Finish sets FINISH, and Update does nothing outside the START state.
 * AddMove either schedules a timed straight slide to a grid's world position, which Update
 * advances each frame, or snaps the character there at once. StaticMoveEnd ends a slide by placing
 * the character on the target. Subclasses override Update, Finish and StaticMoveEnd and share
 * these protected fields.
 */
using Spine;
using UnityEngine;

namespace AlleFen.BattleAutoClient
{
	public class BattleExCharacterActionBase
	{
		public delegate void CharacterEvent(int charid);

		public BATTLE_CHARACTER_ACTION mType;

		protected ACTION_STATE mState;

		public BattleExCharacter mCharacter;

		protected float moveCount;

		protected bool startMove;

		/// <summary>
		/// Only AddMove assigns a real target. Finish and StaticMoveEnd read it.
		/// </summary>
		protected Vector3 targetPosition = Float3.MinValue.ToVector3();

		protected Vector3 startPosition = Float3.MinValue.ToVector3();

		protected float lifeTime = 1f;

		protected float moveLife = 1f;

		protected enum ACTION_STATE
		{
			NONE,
			INITIALIZE,
			START,
			FINISH
		}

		public virtual bool IsFinished
		{
			get
			{
				// The state checks in every action rely on enum order NONE < INITIALIZE < START <
				// FINISH.
				return mState >= ACTION_STATE.FINISH;
			}
		}

		public BattleExCharacterActionBase(BattleExCharacter mCharacter)
		{
			this.mCharacter = mCharacter;
			startMove = false;
			mState = ACTION_STATE.INITIALIZE;
		}

		public virtual void Start()
		{
			this.mState = ACTION_STATE.START;
		}

		public virtual void Update(float deltaTime)
		{
			if (mState < ACTION_STATE.START)
			{
				return;
			}
			if (mState >= ACTION_STATE.FINISH)
			{
				return;
			}
			if (!(mCharacter == null) && !mCharacter.IsDead() && startMove)
			{
				// Example with moveLife 0.5 and frames of 0.2: t goes 0.4, 0.8, then 1.2, which
				// Lerp clamps to 1. On the next frame moveCount 0.6 exceeds moveLife, so
				// StaticMoveEnd runs.
				if (moveCount <= moveLife)
				{
					moveCount += deltaTime;
					// A non-positive moveLife gives t = 1 instead of dividing by zero.
					float t = (moveLife <= 0.0) ? 1f : (moveCount / moveLife);
					mCharacter.mCachedTransform.position = Vector3.Lerp(startPosition, targetPosition, t);
				}
				else
				{
					StaticMoveEnd();
				}
			}
		}

		public virtual void Finish()
		{
			mState = ACTION_STATE.FINISH;
			// An unfinished slide still ends on its destination.
			if (startMove)
			{
				startMove = false;
				mCharacter.mCachedTransform.position = targetPosition;
			}
		}

		public void AddMove(Int2 from, Int2 targetGrid, float timecost)
		{
			// A zero or negative timecost snaps at once instead of sliding. The slide starts from
			// the current transform position.
			if (timecost > 0.0)
			{
				targetPosition = BEXScript_TableHelper.GetWorldGridPosition(targetGrid);
				startPosition = mCharacter.mCachedTransform.position;
				moveLife = timecost;
				moveCount = 0f;
				startMove = true;
			}
			else
			{
				mCharacter.mCachedTransform.position = BEXScript_TableHelper.GetWorldGridPosition(targetGrid);
				targetPosition = mCharacter.mCachedTransform.position;
				startPosition = mCharacter.mCachedTransform.position;
				lifeTime = 1f;
				moveCount = 0f;
				startMove = false;
				StaticMoveEnd();
			}
		}

		protected virtual void StaticMoveEnd()
		{
			startMove = false;
			mCharacter.mCachedTransform.position = targetPosition;
		}
	}
}
