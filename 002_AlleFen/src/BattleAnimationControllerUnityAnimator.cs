/*
 * Keeps the base class time-scale bookkeeping for an Animator; nothing here drives the Animator
 * itself.
 */
using UnityEngine;

public class BattleAnimationControllerUnityAnimator : BattleAnimationControllerBase
{
	public UnityEngine.Animator mUnityAnimator;

	#region Only Both Need
	public override float mTimeScale
	{
		get{ return base.mTimeScale; }
		set
		{
			base.mTimeScale = value;
		}
	}

	public override void SetTimeScaleRate(float scale)
	{
		if (_mTimeScaleRate == scale)
			return;
		base.SetTimeScaleRate(scale);
	}

	protected override void RegAnimationType(ANIMATION_ACTION_TYPE animationtype, string animationName, bool isLoop, int layer, float speed)
	{
		if(mUnityAnimator == null)
		{
			// With no Animator, the object's name is logged and base registration is skipped.
			LogManager.Instance.LogError("模型出问题了！请检查！ Path = ({0})", gameObject.name);
			return;
		}

		base.RegAnimationType(animationtype, animationName, isLoop, layer, speed);
	}
    #endregion 
}
