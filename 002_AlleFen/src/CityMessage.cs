/*
 * Relays touch events from a separate object to the CityBuilding on building. The component is
 * looked up in Start, and every handler does nothing until it is found.
 */
using UnityEngine;

public class CityMessage : MonoBehaviour
{
	public GameObject building;
	public CityBuilding mCityBuilding;

	public void OnStart()
	{
	}


	public void Start()
	{
		// GetComponent returns null if building has no CityBuilding, which is why each handler
		// checks for null.
		mCityBuilding = building.GetComponent<CityBuilding>();
	}


	public void OnPress(bool isPressed)
	{
		if (mCityBuilding != null)
		{
			mCityBuilding.OnPress(isPressed);
		}
	}

	public void OnHover(bool isPressed)
	{
		if (mCityBuilding != null)
		{
			mCityBuilding.OnHover(isPressed);
		}
	}

	public virtual void OnClick()
	{
		if (mCityBuilding != null)
		{
			mCityBuilding.OnClick();
		}
	}

	public void OnDrag(Vector2 delta)
	{
		if (mCityBuilding != null)
		{
			mCityBuilding.OnDrag(delta);
		}
	}

	public void OnDragStart()
	{
		if (mCityBuilding != null)
		{
			mCityBuilding.OnDragStart();
		}
	}

	public void OnDragEnd()
	{
		if( mCityBuilding != null )
		{
			mCityBuilding.OnDragEnd();
		}
	}
}
