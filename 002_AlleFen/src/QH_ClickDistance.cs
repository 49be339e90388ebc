/*
 * Stops repeat clicks by turning off this object's BoxCollider on click. It turns the collider
 * back on after distanceTime seconds of frame time have passed. Enabling, disabling or destroying
 * the component also turns the collider back on.
 */
using UnityEngine;

public class QH_ClickDistance : MonoBehaviour 
{
	public float distanceTime = 1f;
	private float TickTime;
	private bool isBegin;
	
	private BoxCollider mCollider;

	void Start () 
	{
		mCollider = gameObject.GetComponent<BoxCollider>();
	}

	void OnEnable(){
		if(mCollider != null)
		{
			mCollider.enabled = true;
		}
	}

	void Update () 
	{
		if(isBegin)
		{
			TickTime += Time.deltaTime;
			if(TickTime >= distanceTime)
			{
				OnTickEnd();
			}
		}
	}

	public void OnClick()
	{
		if( mCollider != null)
		{
			mCollider.enabled = false;
			// Restarts the timer on every accepted click; the disabled collider blocks further
			// clicks until OnTickEnd.
			TickTime = 0;
			isBegin = true;
		}
	}
	
	void OnTickEnd(){
		isBegin = false;
		if(mCollider != null)
		{
			mCollider.enabled = true;
		}
	}
	
	void OnDestroy(){
		if(mCollider != null)
		{
			mCollider.enabled = true;
		}
	}

	void OnDisable(){
		if(mCollider != null)
		{
			mCollider.enabled = true;
		}
	}
}
