/*
 * Per-action clip settings; the effective speed is the set speed times `speedRate`.
 */
using UnityEngine;
using AlleFen;

[System.Serializable]
public class BattleAnimationData
{
	public ANIMATION_ACTION_TYPE 	type;
	public string					animationName;
	public int						layer;
	public bool						isLoop;

	protected	float				defaultSpeed = 1.0f;

	public float 					speedRate = 1.0f;
	public float					speed {
		// Example: speed set to 1.0 with speedRate 1.5 reads back as 1.5; the setter changes only
		// the base value.
		get { return defaultSpeed * speedRate;}
		set {defaultSpeed = value;}
	}
}
