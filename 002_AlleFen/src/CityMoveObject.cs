/*
 * Runs one walking city character. It loads a pooled Spine model, mirrors it on x to face the
 * direction of travel, and tweens it in world space at a speed scaled by the model and parent
 * scale. Each frame it chooses run, idle or a random looping animation depending on whether it has
 * reached its target.
 */
using UnityEngine;

public class CityMoveObject : PlayObjectBase
{
	public MoveCharacterData mCharacterData;
	public BattleAnimationControllerSpine mAnimationController;
	protected BattlePrefabObj mModel;
	protected float idleTimeCount;
	protected bool isRandomAnimationPlaying;
	protected float moveSpeed = 1f;
	protected Vector3 defaultScale = Vector3.one;
	public Vector3 targetPosition = Vector3.zero;
	protected float direction = 1f;

	public void SetData(MoveCharacterData newData)
	{
		mCharacterData = newData;
		defaultScale = mCharacterData.mTableData.ModelScale.ToVector3();

		// For example, speed 40 times model scale 1.5 times parent 0.25 gives 15 units per second
		// along x.
		moveSpeed = newData.moveSpeed * defaultScale.x * transform.parent.localScale.x;
	}

	public void Start()
	{
	}

	public void Update()
	{
		if (mAnimationController != null)
		{
			// While away from the target it runs and resets the idle timer to 2 s. After arriving
			// it idles for 2 s, then starts the random loop once.
			if (transform.position != targetPosition)
			{
                mAnimationController.Run1();
				idleTimeCount = 2f;
            }
			else
			{
				if (idleTimeCount > 0)
				{
					idleTimeCount -= Time.deltaTime;
                    mAnimationController.Idle1();
					isRandomAnimationPlaying = false;
				}
				else if (!isRandomAnimationPlaying)
				{
					isRandomAnimationPlaying = true;
                    mAnimationController.RandomAnimationLoop();
				}
			}
		}
	}

    
	public void Refresh()
	{  
		if (mCharacterData == null || TABLE.IsInvalid(mCharacterData.modelResource))
		{
			// Any previous model is despawned before a reload.
			Clear();
			return;
		}

		Clear();
		var prefab = BattlePoolManagerEX.current.GetModel(mCharacterData.modelResource);
		mModel = prefab.GetComponent<BattlePrefabObj>();
		if (mModel != null)
		{
			Common.AddChildToGameObject(gameObject, mModel.gameObject);
			mModel.transform.localScale = defaultScale;
			if (mAnimationController == null)
				mAnimationController = gameObject.AddComponent<BattleAnimationControllerSpine>();
			var anim = mModel.GetComponent<SkeletonAnimation>();
             if (anim != null)
             {
                 // When the model has no SkeletonAnimation, the controller keeps its previous
                 // animation reference.
                 mAnimationController.mAnimation = anim;
             }

             mAnimationController.mAnimation.state.ClearTracks();
			mAnimationController.Idle1();
			ChangeDirection(new Vector3(direction, 0f, 0f));
		}
	}

	public void Clear()
	{
        if (mModel != null)
        {
            mModel.Despawn();
        }
        
	}

	public void ChangeDirection(Vector3 dir)
	{
		// Only the sign of x matters, and a zero x keeps the current facing.
		direction = dir.x;

		if (mModel == null)
			return;

		if (direction > 0f)
		{
			mModel.transform.localScale = defaultScale;
		}
		else if (direction < 0f)
		{
			mModel.transform.localScale = new Vector3(-1f * defaultScale.x, defaultScale.y, defaultScale.z);
		}
	}

	public void MoveTo(Vector3 position)
	{
		if (targetPosition == position)
		{
			return;
		}

		targetPosition = position;
		Vector3 delta = targetPosition - transform.position;
		ChangeDirection(delta);

		// Duration uses only the x distance. For example, dx 30 at speed 15 takes 2 s.
		var duration = Mathf.Abs(delta.x) / moveSpeed;

		if (mAnimationController != null)
		{
			// Tracks are cleared unless Run1 is already playing; Update then plays Run1 while the
			// figure is away from the target.
			if (!mAnimationController.IsPlaying(ANIMATION_ACTION_TYPE.RUN1))
			{
                mAnimationController.mAnimation.state.ClearTracks();
            }
        }

        TweenPosition.Begin(gameObject, duration, targetPosition, true);
	}
}
