/*
 * Drives the legacy Unity Animation component for battle actions. Registration writes the wrap
 * mode, speed and layer onto each clip's AnimationState. All Play overloads go through RealPlay,
 * which skips clips that are already playing and reports unknown clips. PlayQueue queues with
 * PlayQueued. The lifeTime overload also hands the base class a time event that carries the clip
 * name and lifeTime. Time scale changes re-speed the default clip's state and every playing state.
 */
using UnityEngine;

public class BattleAnimationControllerUnity : BattleAnimationControllerBase
{
	public UnityEngine.Animation mUnityAnimation;

	#region Only Both Need
	public override float mTimeScale
	{
		get{ return base.mTimeScale; }
		set
		{
			base.mTimeScale = value;
			if(mUnityAnimation != null)
			{
				// The default clip's state and every clip playing now are re-speeded.
				foreach(AnimationState state in mUnityAnimation)
				{
					if((mUnityAnimation.clip != null && state.name == mUnityAnimation.clip.name) || mUnityAnimation.IsPlaying(state.name))
						state.speed = base.mTimeScale * _mTimeScaleRate;
				}
			}
		}
	}

	public override void SetTimeScaleRate(float scale)
	{
		// An unchanged rate returns early and leaves every state's speed as it is.
		if (_mTimeScaleRate == scale)
			return;
		base.SetTimeScaleRate(scale);
		if(mUnityAnimation != null)
		{
			foreach(AnimationState state in mUnityAnimation)
			{
				if((mUnityAnimation.clip != null && state.name == mUnityAnimation.clip.name) || mUnityAnimation.IsPlaying(state.name))
					state.speed = mTimeScale * _mTimeScaleRate;
			}
		}
	}

	protected override void RegAnimationType(ANIMATION_ACTION_TYPE animationtype, string animationName, bool isLoop, int layer, float speed)
	{
		if(mUnityAnimation == null)
		{
			LogManager.Instance.LogError("模型出问题了！请检查！ Path = ({0})", gameObject.name);
			return;
		}

		AnimationState state = FindAnimationState(animationName);
		if(state == null)return;

		state.wrapMode = isLoop?WrapMode.Loop:WrapMode.Once;
		state.speed = speed;
		// The layer decides which clips Animation.Play stops when this clip starts.
		state.layer = layer;

		base.RegAnimationType(animationtype, animationName, isLoop, layer, speed);
	}

	protected AnimationClip FindAnimationClip(string animName)
	{
		if(mUnityAnimation == null)return null;
		return mUnityAnimation.GetClip(animName);
	}

	protected AnimationState FindAnimationState(string animName)
	{
		if(FindAnimationClip(animName)==null)return null;
		// The indexer is used only after GetClip has confirmed that the clip exists.
		return mUnityAnimation[animName];
	}

	public override void Play(ANIMATION_ACTION_TYPE animationtype)
	{
		if(mUnityAnimation == null)return;
		if(!animationDataList.ContainsKey(animationtype))return;

		BattleAnimationData data = animationDataList[animationtype];
		if (IsPlaying(animationtype))
			return;
			
		// An action that is already playing returns above, before RealPlay.
		RealPlay(data.animationName, data.isLoop, data.speed);
	}

	public override void Play(string animationName, bool isLoop)
	{
		BattleAnimationData data = GetAnimationData(animationName);
			
		// A name with no registered data plays at speed 1.
		RealPlay(animationName, isLoop, data == null?1f:data.speed);
	}
    
	public override void Play(string animationName, bool isLoop, float lifeTime)
	{
		BattleAnimationData data = GetAnimationData(animationName);
		
		RealPlay(animationName, isLoop, data == null?1f:data.speed);
		
		//加入生命周期的Event
		BattleAnimationEvent anim_event = new BattleAnimationEvent();
		anim_event.animationName = animationName;
		anim_event.time = lifeTime;
		// The event is added even when RealPlay returned early because the clip was playing or
		// missing.
		AddTimeEvent(anim_event);
	}

	protected void RealPlay(string animationName, bool isLoop, float speed)
	{
		if(mUnityAnimation == null)return;
		// A clip that is already playing keeps its current wrap mode and speed.
		if (IsPlaying(animationName))
			return;
		
		AnimationState state = FindAnimationState(animationName);
		if(state ==null)
		{
			LogManager.Instance.LogError("AnimationClip is Not exist Name = {0}", animationName);
			return;
		}

		state.wrapMode = isLoop?WrapMode.Loop:WrapMode.Once;
		state.speed = speed;
		// Animation.Play by name uses its default mode, which stops other clips on the same layer.
		mUnityAnimation.Play(animationName);
	}

	public override void PlayQueue(ANIMATION_ACTION_TYPE animationtype)
	{
		if(mUnityAnimation == null)return;
		if(!animationDataList.ContainsKey(animationtype))return;

		BattleAnimationData data = animationDataList[animationtype];
		if (IsPlaying(animationtype))
			return;

		AnimationState state = FindAnimationState(data.animationName);
		if(state ==null)
		{
			LogManager.Instance.LogError("AnimationClip is Not exist Name = {0}", data.animationName);
			return;
		}
		
		state.wrapMode = data.isLoop?WrapMode.Loop:WrapMode.Once;
		state.speed = data.speed;
		// CompleteOthers starts this clip only after the other playing animations finish.
		mUnityAnimation.PlayQueued(data.animationName, QueueMode.CompleteOthers);
	}

	public override bool IsPlaying()
	{
		if(mUnityAnimation == null)return false;
		// True while any clip on the component is playing.
		return mUnityAnimation.isPlaying;
	}

	public override bool IsPlaying(ANIMATION_ACTION_TYPE animationtype)
	{
		if(mUnityAnimation == null)return false;
		if(!animationDataList.ContainsKey(animationtype))return false;
		
		BattleAnimationData data = animationDataList[animationtype];
		
		return mUnityAnimation.IsPlaying(data.animationName);		
	}

	public override bool IsPlaying(string animationName)
	{
		if(mUnityAnimation == null)return false;
		return mUnityAnimation.IsPlaying(animationName);
	}

	public override void Stop()
	{
		if(mUnityAnimation == null)return;
		mUnityAnimation.Stop();
	}

	public override void Die1(Spine.AnimationState.StartEndDelegate endevent)
	{
		//暂时不支持其它的模型反射方法
		base.Die1();
	}

	public override void Die2(Spine.AnimationState.StartEndDelegate endevent)
	{
		//暂时不支持其它的模型反射方法
		base.Die2();
	}
	#endregion 
}
