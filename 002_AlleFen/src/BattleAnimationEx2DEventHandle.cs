/*
 * Forwards AnimationEnd(int) calls to one registered callback; registering again replaces it.
 */
using UnityEngine;

public class BattleAnimationEx2DEventHandle : MonoBehaviour {

	public delegate void AnimEvent(int param);

	protected AnimEvent mEvent;

	public  void RegEventReciever(AnimEvent e)
	{
		mEvent = e;
	}

	public void AnimationEnd(int param)
	{
		if(mEvent != null)
		{
			mEvent(param);
		}
	}
}
