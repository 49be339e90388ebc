/*
 * Makes this transform follow a named bone of a Spine SkeletonAnimation, taken from the parent
 * when none is assigned. Each frame it copies the bone's world x and y into the local position. It
 * also sets its z angle to the parent's z angle plus the bone's world rotation. Both updates do
 * nothing until the bone is found.
 */
using UnityEngine;

public class QH_SKBoneSlot : MonoBehaviour {

	public string boneName;
	public SkeletonAnimation mAnimation;
	[HideInInspector]
	public Spine.Bone mBone;
	public bool canUpdatePosition = true;
	public bool canUpdateAngle = true;
	public bool isWorldPosition;
	[HideInInspector]
	public bool isInitialized = false;

	void Start()
	{
		if(mAnimation == null)
		{
			mAnimation = transform.parent.GetComponent<SkeletonAnimation>();
		}
		
		if(mAnimation != null)
		{
			mBone = mAnimation.skeleton.FindBone(boneName);
		}
	}
	
	void Update () {
		if(canUpdatePosition)
		{
			UpdatePosition();
		}
		
		if(canUpdateAngle)
		{
			UpdateAngle();
		}
	}
	
	public void UpdatePosition()
	{
		if(mBone == null)
		{
			return;
		}
		
		transform.localPosition = new Vector3(mBone.WorldX, mBone.WorldY, 0);
	}
	
	public void UpdateAngle()
	{
		if(mBone == null)
		{
			return;
		}
		
		Vector3 euler = transform.parent.eulerAngles;
		euler.z += mBone.WorldRotation;
		transform.eulerAngles = euler;
	}	
}
