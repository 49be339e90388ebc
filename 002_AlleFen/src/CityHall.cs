/*
 * Specializes the city hall building. Every 2 seconds of real time it checks whether an affair can
 * be answered and shows or hides the mark point to match. Its RefreshBuilding treats the hall as
 * NORMAL only once its level reaches a configured affairs-open level.
 */
using UnityEngine;
using soldaNia.mProject.gameServer.protos;

public class CityHall : CityBuilding
{
	float timer;

	void Update()
	{
		// realtimeSinceStartup ignores time scale. Because timer starts at 0, the first check runs
		// as soon as 2 s have passed since startup.
		if (Time.realtimeSinceStartup-timer >= 2f)
		{
			timer = Time.realtimeSinceStartup;
			if (DataManager.Instance.data_CityHallAffairs.affairsInfo != null)
			{
				if ( DataManager.Instance.data_CityHallAffairs.affairsInfo.CanAnswer() )
				{
					ShowAlert();
				}	
				else
				{
					HideAlert();
				}
			}
		}
	}
	
	protected void ShowAlert()
	{
		isShowOtherBubble = true;
		StartCoroutine(RefreshMarkPoint());
	}

	protected void HideAlert()
	{
		isShowOtherBubble = false;
		StartCoroutine(RefreshMarkPoint());
	}

	public override void RefreshBuildingLevelUpBubble()
	{
		base.RefreshBuildingLevelUpBubble();
	}

	/// <summary>
	/// Unlike the base version, this sets no unlock text, returns early while BUILDING, and
	/// compares the level to a config threshold instead of 0. With a threshold of 5, level 4 gives
	/// NOTBUILD.
	/// </summary>
	public override void RefreshBuilding()
	{
        if (mData == null)
        {   return;
        }
		
		if (mSMData == null)
		{
			mState = BUILDSTATE.NOTBUILD;
			labelUnLockLevel.gameObject.SetActive(true);
		}
		else
		{
			labelUnLockLevel.gameObject.SetActive(false);
			int level = mSMData.level;

			if (mSMData.status == Sm_Building.Status.BUILDING)
			{
				mState = BUILDSTATE.BUILDING;
				return;
			}

			//评议功能开启的等级
			int tipOpenLevel=ConfigLoaderUtils.Parse<int, int>(TableManager.Instance.TableBuildingAllConfig, BuildingAllConfigConstants.CITYHALL_AFFAIRS_OPENLEVEL);

			if (mSMData.level >= tipOpenLevel)
			{
				mState = BUILDSTATE.NORMAL;
			}
			else
			{
				mState = BUILDSTATE.NOTBUILD;
			}
		}
	}

}
