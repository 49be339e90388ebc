/*
 * Plays battle actions on a sprite-frame animation component, with each action type mapped to a
 * clip through the base class registration. RegAnimationType sets each clip's wrap mode and stop
 * action. For non-looping clips it also adds an end event that carries the action type as an int.
 * That event is named AnimationEnd, and it reaches this controller through the
 * BattleAnimationEx2DEventHandle that Initialize adds to the animation's game object. AnimationEnd
 * runs any pending death callback and then plays the single queued action. Time scale changes set
 * the current animation state's speed to mTimeScale times the rate.
 */
using UnityEngine;
using AlleFen;

public class BattleAnimationControllerEx2D : BattleAnimationControllerBase
{
	public exSpriteAnimation mExAnimation;
	public exSprite mExSprite;
	public BattleAnimationEx2DEventHandle eventHandle;

	/// <summary>
	/// Holds the callback passed to Die1 until the DIE1 clip's end event arrives, then runs it once
	/// with null and 0 and clears it.
	/// </summary>
	protected Spine.AnimationState.StartEndDelegate die1event;
	protected Spine.AnimationState.StartEndDelegate die2event;
	/// <summary>
	/// Never holds more than one entry, because PlayQueue clears the list before adding.
	/// </summary>
	protected QHList<ANIMATION_ACTION_TYPE> queueAnimationList = new QHList<ANIMATION_ACTION_TYPE>();


	#region Only Both Need
	public override float mTimeScale
	{
		get{ return base.mTimeScale; }
		set
		{
			base.mTimeScale = value;
			if(mExAnimation != null)
			{
				exSpriteAnimState state = mExAnimation.GetCurrentAnimation();
				if(state!=null)
				{
					// Only the current state is re-speeded; for example, mTimeScale 2 and a rate
					// of 0.5 give speed 1.
					state.speed = mTimeScale * _mTimeScaleRate;
				}
			}
		}
	}

	public override void SetTimeScaleRate(float scale)
	{
		// An unchanged rate returns early, skipping both the base call and the speed update.
		if (_mTimeScaleRate == scale)
			return;
		base.SetTimeScaleRate(scale);

		if(mExAnimation != null)
		{
			exSpriteAnimState state = mExAnimation.GetCurrentAnimation();
			if(state!=null)
			{
				state.speed = mTimeScale * _mTimeScaleRate;
			}
		}
	}

	public override void Initialize()
	{
		base.Initialize();

		if(mExAnimation != null)
		{
			if(mExSprite == null)
			{
				// If no sprite is assigned, the one on the animation's own game object is used.
				mExSprite = mExAnimation.GetComponent<exSprite>();
			}
			if(eventHandle == null)
			{
				// The receiver is registered only when the handle is created here, so the
				// AnimationEnd method named in clip events forwards to this controller.
				eventHandle = mExAnimation.gameObject.AddComponent<BattleAnimationEx2DEventHandle>();
				eventHandle.RegEventReciever(AnimationEnd);
			}
		}
	}

	protected override void RegAnimationType(ANIMATION_ACTION_TYPE animationtype, string animationName, bool isLoop, int layer, float speed)
	{
		if(mExAnimation == null)
		{
			LogManager.Instance.LogError("模型出问题了！请检查！ Path = ({0})", animationName);
			return;
		}

		exSpriteAnimState state = FindAnimation(animationName);
		// A clip name that is not found returns before base registration.
		if(state == null)return;

		state.clip.wrapMode = isLoop?WrapMode.Loop:WrapMode.Once;
		if(animationtype == ANIMATION_ACTION_TYPE.DIE1 || animationtype == ANIMATION_ACTION_TYPE.DIE2)
		{
			// Death clips stay on their last frame; this overrides the Loop/Once choice above.
			state.clip.wrapMode = WrapMode.ClampForever;
		}
		if(animationtype == ANIMATION_ACTION_TYPE.ATTACK1 ||
		   animationtype == ANIMATION_ACTION_TYPE.ATTACK2 ||
		   animationtype == ANIMATION_ACTION_TYPE.HIT1 ||
		   animationtype == ANIMATION_ACTION_TYPE.HIT2 ||
		   animationtype == ANIMATION_ACTION_TYPE.SKILL1 ||
		   animationtype == ANIMATION_ACTION_TYPE.SKILL2)
		{
			// Attack, hit and skill clips return to the default sprite when they stop; all other
			// clips keep their last frame.
			state.clip.stopAction = exSpriteAnimClip.StopAction.DefaultSprite;
		}else{
			state.clip.stopAction = exSpriteAnimClip.StopAction.DoNothing;
		}
	
		// Clearing first keeps repeated registration of the same clip from stacking duplicate end
		// events.
		state.clip.eventInfos.Clear();
		if(isLoop == false)
		{
			exSpriteAnimClip.EventInfo endEvent = new exSpriteAnimClip.EventInfo();
			// The event fires at the clip's length. For a 0.8-second clip it fires at 0.8 with
			// intParam set to the action type, which AnimationEnd casts back.
			endEvent.time = state.length;
			endEvent.methodName = "AnimationEnd";
			endEvent.msgOptions = UnityEngine.SendMessageOptions.DontRequireReceiver;
			endEvent.paramType = exSpriteAnimClip.EventInfo.ParamType.INT;
			endEvent.intParam = (int)animationtype;
			state.clip.AddEvent(endEvent);
		}

		base.RegAnimationType(animationtype, animationName, isLoop, layer, speed);
	}

	protected exSpriteAnimState FindAnimation(string animationName)
	{
		if(mExAnimation == null)return null;
		return mExAnimation.GetAnimation(animationName);
	}

	public override void Play(ANIMATION_ACTION_TYPE animationtype)
	{
		if(mExAnimation == null)return;
		if(!animationDataList.ContainsKey(animationtype))return;
		// An action that is already playing is not restarted.
		if(IsPlaying(animationtype))return;

		BattleAnimationData animationData = animationDataList[animationtype];
		exSpriteAnimState state = FindAnimation(animationData.animationName);
		state.wrapMode = animationData.isLoop?WrapMode.Loop:WrapMode.Once;
		state.speed = animationData.speed;
		// The previous clip is stopped before the new one starts.
		mExAnimation.Stop();
		mExAnimation.Play(animationData.animationName);
	}

	public override void Play(string animationName, bool isLoop)
	{
		if(mExAnimation == null)return;
		if(FindAnimation(animationName)==null)
		{
			LogManager.Instance.LogError("AnimationClip is Not exist Name = {0}", animationName);
			return;
		}

		exSpriteAnimState state = FindAnimation(animationName);
		BattleAnimationData data = GetAnimationData(animationName);

		state.wrapMode = isLoop?WrapMode.Loop:WrapMode.Once;
		// A name with no registered data plays at speed 1.
		state.speed = data == null?1f:data.speed;
		mExAnimation.Stop();
		mExAnimation.Play(animationName);
	}

	public override void Play(string animationName, bool isLoop, float lifeTime)
	{
		if(mExAnimation == null)return;
		if(FindAnimation(animationName)==null)return;
		
		exSpriteAnimState state = FindAnimation(animationName);
		BattleAnimationData data = GetAnimationData(animationName);
		
		state.wrapMode = isLoop?WrapMode.Loop:WrapMode.Once;
		state.speed = data == null?1f:data.speed;
		mExAnimation.Stop();
		mExAnimation.Play(animationName);
	}

	public override void PlayQueue(ANIMATION_ACTION_TYPE animationtype)
	{
		// Keeps only the latest queued action, played when the current clip ends.
		queueAnimationList.Clear();
		queueAnimationList.Add(animationtype);
	}

	public override bool IsPlaying(ANIMATION_ACTION_TYPE animationtype)
	{
		if(mExAnimation == null)return false;
		if(!animationDataList.ContainsKey(animationtype))return false;
		
		BattleAnimationData animationData = animationDataList[animationtype];
		
		// A paused clip counts as not playing.
		return mExAnimation.IsPlaying(animationData.animationName) && !mExAnimation.IsPaused(animationData.animationName);
	}

	public override bool IsPlaying()
	{
		if(mExAnimation == null)return false;
		exSpriteAnimState state = mExAnimation.GetCurrentAnimation();
		if(state == null)return false;
		return mExAnimation.IsPlaying(state.name);
	}

	public override bool IsPlaying(string animationName)
	{
		if(mExAnimation == null)return false;
		return mExAnimation.IsPlaying(animationName);
	}

	public override void Die1(Spine.AnimationState.StartEndDelegate endevent)
	{
		if(mExAnimation == null)return;

		// The callback is stored before the base call, so the DIE1 end event can find it.
		die1event = endevent;
		base.Die1();
	}

	public void Die1End()
	{
		if(die1event != null)
		{
			// Called with null and 0 because no Spine track exists here; cleared so it fires only
			// once.
			die1event(null, 0);
			die1event = null;
		}
	}

	public override void Die2(Spine.AnimationState.StartEndDelegate endevent)
	{
		if(mExAnimation == null)return;

		die2event = endevent;
		base.Die2();
	}

	public void Die2End()
	{
		if(die2event != null)
		{
			die2event(null, 0);
			die2event = null;
		}
	}

	public void AnimationEnd(int param)
	{
		// The int is the intParam that RegAnimationType wrote into the end event.
		ANIMATION_ACTION_TYPE actiontype = (ANIMATION_ACTION_TYPE)param;
		if(actiontype == ANIMATION_ACTION_TYPE.DIE1)
		{
			Die1End();
		}else if(actiontype == ANIMATION_ACTION_TYPE.DIE2)
		{
			Die2End();
		}
		// The queued action is removed before it plays, and it plays after any death callback.
		if(queueAnimationList.Count > 0)
		{
			ANIMATION_ACTION_TYPE type = queueAnimationList[0];
			queueAnimationList.RemoveAt(0);
			Play(type);
		}
	}

	public override void ClearTracks()
	{
		// Drops the queued action so the next end event does not start it.
		queueAnimationList.Clear();
		base.ClearTracks();
	}
	#endregion 
}
