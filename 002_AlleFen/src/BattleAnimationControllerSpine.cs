/*
 * Maps battle actions onto a Spine SkeletonAnimation, with all playback on track 0. Registration
 * first checks that the animation exists in the skeleton data, then delegates to the base class.
 * The Play overloads replace the current track entry with SetAnimation, while PlayQueue appends
 * with AddAnimation. The IsPlaying overloads compare the current entry's time with its duration or
 * end time. Global time scale lives on the component's timeScale, and each play sets
 * AnimationState.TimeScale to the registered clip speed.
 */
using UnityEngine;

public class BattleAnimationControllerSpine : BattleAnimationControllerBase
{
	public SkeletonAnimation mAnimation;

	#region Only Both Need
	public override float mTimeScale
	{
		get
		{
			// With no component, the getter reports 1 and ignores the base value.
			if(mAnimation == null)return 1f;
			return base.mTimeScale;
		}
		set
		{
			base.mTimeScale = value;
			if(mAnimation != null)
			{
				// For example, a scale of 1.5 and a rate of 2 give a component timeScale of 3.
				mAnimation.timeScale = _mTimeScale * _mTimeScaleRate;
			}
		}
	}

	public override void SetTimeScaleRate(float scale)
	{
		if (_mTimeScaleRate == scale)
			return;
		
		base.SetTimeScaleRate(scale);
		if(mAnimation != null)
		{
			mAnimation.timeScale = mTimeScale * _mTimeScaleRate;
		}
	}

	protected override void RegAnimationType(ANIMATION_ACTION_TYPE animationtype, string animationName, bool isLoop, int layer, float speed)
	{
		if(mAnimation == null || mAnimation.state == null)
		{
			LogManager.Instance.LogError("模型出问题了！请检查！ Path = ({0})", mAnimation != null ? mAnimation.gameObject.name : string.Empty);
			return;
		}
		// An animation missing from the skeleton data skips base registration.
		if(FindAnimation(animationName)==null)return;

		base.RegAnimationType(animationtype, animationName, isLoop, layer, speed);
	}

	public void SetSkin(int index)
	{
		if(mAnimation == null || mAnimation.skeleton == null || mAnimation.skeleton.Data == null || mAnimation.skeleton.Data.Skins == null)return;

		// The skin is switched only when more than one skin exists; index selects from the Skins
		// list.
		if(mAnimation.skeleton.Data.Skins.Count > 1)
		{
			mAnimation.skeleton.SetSkin(mAnimation.skeleton.Data.Skins[index].Name);
		}
	}

	protected Spine.Animation FindAnimation(string animationName)
	{
		if(mAnimation == null || mAnimation.state == null || mAnimation.state.Data == null || mAnimation.state.Data.SkeletonData == null)return null;
		return mAnimation.state.Data.SkeletonData.FindAnimation(animationName);
	}

	public override void Play(ANIMATION_ACTION_TYPE animationtype)
	{
		if(mAnimation == null)return;
		if(!animationDataList.ContainsKey(animationtype))return;
		// An action that is already playing is not restarted.
		if(IsPlaying(animationtype))return;
		Common.ClearChild(mAnimation.gameObject);

		BattleAnimationData animationData = animationDataList[animationtype];
		if(mAnimation != null)
		{
			if(mAnimation.state != null)
			{
				// SetAnimation on track 0 replaces the current entry. The registered speed goes to
				// the state's TimeScale, separate from the component timeScale set through
				// mTimeScale.
				mAnimation.state.SetAnimation(0, animationData.animationName, animationData.isLoop);				
				mAnimation.state.TimeScale = animationData.speed;
			}
		}
	}

	public override void Play(string animationName, bool isLoop)
	{
		if(mAnimation == null || mAnimation.state == null)return;
		if(FindAnimation(animationName)==null)
		{
			LogManager.Instance.LogError("AnimationClip is Not exist Name = {0}", animationName);
			return;
		}
		
		BattleAnimationData data = GetAnimationData(animationName);
		
		mAnimation.state.SetAnimation(0, animationName, isLoop);	
		mAnimation.state.TimeScale = data == null?1f:data.speed;
	}

	public override void Play(string animationName, bool isLoop, float lifeTime)
	{
		if(mAnimation == null || mAnimation.state == null)return;
		if(FindAnimation(animationName)==null)return;
		
		BattleAnimationData data = GetAnimationData(animationName);
		
		mAnimation.state.SetAnimation(0, animationName, isLoop);
		Spine.TrackEntry track = mAnimation.state.GetCurrent(0);
		// lifeTime can only shorten the entry. With an EndTime of 2.0, a lifeTime of 1.2 gives
		// 1.2, while a lifeTime of 3 leaves 2.0.
		track.EndTime = Mathf.Min(track.EndTime, lifeTime);
		mAnimation.state.TimeScale = data == null?1f:data.speed;
	}

	public override void PlayQueue(ANIMATION_ACTION_TYPE animationtype)
	{
		if(mAnimation == null || mAnimation.state == null)return;
		if(!animationDataList.ContainsKey(animationtype))return;
		if(IsPlaying(animationtype))return;

		BattleAnimationData animationData = animationDataList[animationtype];

		Spine.TrackEntry track = mAnimation.state.GetCurrent(0);

		// The delay is the current entry's EndTime, or 0 when track 0 is empty.
		mAnimation.state.AddAnimation(0, animationData.animationName, animationData.isLoop, track == null?0f:track.EndTime);		
	}

	public override bool IsPlaying(ANIMATION_ACTION_TYPE animationtype)
	{
		if(mAnimation == null || mAnimation.state == null)return false;
		if(!animationDataList.ContainsKey(animationtype))return false;
		
		BattleAnimationData animationData = animationDataList[animationtype];
		
		Spine.TrackEntry track = mAnimation.state.GetCurrent(0);
		if(track != null && track.Animation != null && track.Animation.Name == animationData.animationName)
		{
			// A looping entry always counts as playing. A one-shot entry counts until Time reaches
			// Duration: with Duration 1.0, Time 0.6 is true and Time 1.0 is false.
			if(track.Loop || track.Time < track.Animation.Duration)
			{
				return true;
			}
		}
		return false;
	}

	public override bool IsPlaying()
	{
		if(mAnimation == null || mAnimation.state == null)return false;
		Spine.TrackEntry track = mAnimation.state.GetCurrent(0);
		if(track != null && track.Animation != null)
		{
			if(track.Loop || track.Time < track.Animation.Duration)
			{
				return true;
			}
		}
		return false;
	}

	public override bool IsPlaying(string animationName)
	{
		if(mAnimation == null || mAnimation.state == null)return false;
		if(FindAnimation(animationName)==null)return false;
		Spine.TrackEntry track = mAnimation.state.GetCurrent(0);
		if(track != null && track.Animation != null && track.Animation.Name == animationName)
		{
			// This overload compares against EndTime rather than Duration, so it honours an end
			// time shortened by lifeTime.
			if(track.Loop || track.Time < track.EndTime)
			{
				return true;
			}
		}
		return false;
	}

	public override void Stop()
	{
		ClearTracks();
		if(mAnimation != null && mAnimation.skeleton != null)
		{
			// After the tracks are cleared, bones and slots reset to the setup pose so no frame of
			// the last animation remains.
			mAnimation.skeleton.SetBonesToSetupPose();
			mAnimation.skeleton.SetSlotsToSetupPose();
		}
	}

	public override void ClearTracks()
	{
		if(mAnimation != null && mAnimation.state != null)
		{
			mAnimation.state.ClearTracks();
		}
	}

	public override void Attack1()
	{
		if(mAnimation == null)return;
		base.Attack1();
	}

	public override void Attack2()
	{
		if(mAnimation == null)return;
		base.Attack2();
	}

	public override void Die1(Spine.AnimationState.StartEndDelegate endevent)
	{
		if(mAnimation == null)return;
		base.Die1();

		if(mAnimation != null && mAnimation.state != null)
		{
			// The delegate is subscribed to the state's End event after base.Die1 runs.
			mAnimation.state.End += endevent;
		}
	}

	public override void Die2(Spine.AnimationState.StartEndDelegate endevent)
	{
		if(mAnimation == null)return;
		base.Die2();
		
		if(mAnimation != null && mAnimation.state != null)
		{
			// Same subscription as Die1, made after base.Die2.
			mAnimation.state.End += endevent;
		}
	}
	#endregion 
}
