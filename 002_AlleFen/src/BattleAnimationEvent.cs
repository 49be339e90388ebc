/*
 * Callback tied to a clip name and a time; by default the time is `float.MaxValue`.
 */
using UnityEngine;

[System.Serializable]
public class BattleAnimationEvent
{
	public delegate void EventHandle(params object[] objs);
	
	public EventHandle	animEvent;

	public string animationName = string.Empty;
	public float  time = float.MaxValue;
}
