/*
 * Shakes an object about the world position it had in Awake. The offset is sin(120·time) times the
 * remaining shake time times shakePower on each axis, so the motion fades linearly to zero.
 * Afterward it snaps back.
 */
using UnityEngine;

public class ObjectShake : MonoBehaviour
{
	protected float mShakeTimeCount;
	protected bool isShaking;
	protected Transform cachedTransform;
	protected Vector3 originPosition;
	protected Vector3 shakePower = Vector3.one;

	private void Awake()
	{
		this.cachedTransform = this.transform;
		this.originPosition = this.cachedTransform.position;
	}

	protected void Update()
	{
		if (this.mShakeTimeCount > 0f)
		{
			Vector3 vector = Vector3.zero;
			vector.x += Mathf.Sin(Time.time * 120f) * this.mShakeTimeCount * this.shakePower.x;
			vector.y += Mathf.Sin(Time.time * 120f) * this.mShakeTimeCount * this.shakePower.y;
			vector.z += Mathf.Sin(Time.time * 120f) * this.mShakeTimeCount * this.shakePower.z;
			this.cachedTransform.position = this.originPosition + vector;
			this.mShakeTimeCount -= Time.deltaTime;
			this.isShaking = true;
		}
		else if (this.isShaking)
		{
			this.isShaking = false;
			this.cachedTransform.position = this.originPosition;
		}
	}

	/// <summary>
	/// Restarts the shake with a new length and strength, replacing any shake in progress.
	/// </summary>
	public void Shake(float timeLength, Vector3 shakePower)
	{
        this.mShakeTimeCount = timeLength;
        this.shakePower = shakePower;
	}
}
