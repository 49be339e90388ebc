/*
 * Draws the city hall rewards from DataManager's city hall data and sends claims through
 * QHUI_NewCityHallAffairs.Send without changing that data itself. Refresh runs on start and again
 * on each SM_NEW_CITY_HALL_AFFAIRS reply, which is heard only between OnEnable and OnDisable. Each
 * row is named with its reward's list index, so a click finds its reward through that name.
 */
using System.Collections.Generic;
using UnityEngine;
using AlleFen;
using soldaNia.mProject.gameServer.protos;

/// <summary>
/// The city hall's rewards window: the achievement points, and each reward with the points it needs, what it gives and
/// whether it was taken; a click on a reward takes it, the get-all button every reward the points reach.
/// </summary>
public class QHUI_NewCityHallAward : UIBase
{
	public UILabel labelAchievements;
	public QH_Grid rewardGrid;
	public GameObject rewardCopy;

	public override void OnStart()
	{
		Refresh();
		base.OnStart();
	}

	public override void OnEnable()
	{
		GGameMsgProcess.Instance.AddMsgNotify((int)GMessageDefine.MsgTypeGameServer.SM_NEW_CITY_HALL_AFFAIRS, OnReceiveAffairs);
	}

	public override void OnDisable()
	{
		GGameMsgProcess.Instance.DeleteMsgNotify((int)GMessageDefine.MsgTypeGameServer.SM_NEW_CITY_HALL_AFFAIRS, OnReceiveAffairs);
	}

	public override void Refresh()
	{
		SData_CityHallAffairs data = DataManager.Instance.data_CityHallAffairs;
		labelAchievements.text = data.affairsInfo.curAchievements.ToString();
		// Rows already under the grid are gathered so GetNewItemObj can reuse them before copying
		// rewardCopy; what is left goes to UnActiveUnuseItem after the loop.
		List<GameObject> rows = Common.GetCanUseItemList(rewardGrid.gameObject);
		for (int i = 0; i < data.rewardsInfo.rewardList.Count; i++)
		{
			Sm_NewCityHallAffairsRewards reward = data.rewardsInfo.rewardList[i];
			GameObject obj = Common.GetNewItemObj<Transform>(rows, rewardGrid.gameObject, rewardCopy).gameObject;
			UIEventListener.Get(obj).onClick = OnClickReward;
			// The name is the index OnClickReward parses back; e.g. the third reward's row is
			// named "2".
			obj.name = i.ToString();
			obj.transform.FindChild("LabelNeed").GetComponent<UILabel>().text = reward.needAchievements.ToString();
			obj.transform.FindChild("LabelCount").GetComponent<UILabel>().text = "x" + reward.count;
			obj.transform.FindChild("SpriteGot").gameObject.SetActive(reward.hasGet);
		}
		Common.UnActiveUnuseItem(rows);
		rewardGrid.SetPosition();
	}

	void OnClickReward(GameObject obj)
	{
		int index = int.Parse(obj.name);
		Sm_NewCityHallAffairsRewards reward = DataManager.Instance.data_CityHallAffairs.rewardsInfo.rewardList[index];
		// A taken reward, or one needing more points than held, sends nothing; e.g. needing 300
		// with 250 held returns here, needing exactly 250 goes through.
		if (reward.hasGet || reward.needAchievements > DataManager.Instance.data_CityHallAffairs.affairsInfo.curAchievements)
			return;
		QHUI_NewCityHallAffairs.Send(Cm_NewCityHallAffairs.Action.GET_ONE_REWARDS, 0, index);
	}

	public void OnClickGetAll()
	{
		// A CanGetCount of zero means nothing to claim, so no request goes out.
		if (DataManager.Instance.data_CityHallAffairs.CanGetCount() == 0)
			return;
		QHUI_NewCityHallAffairs.Send(Cm_NewCityHallAffairs.Action.GET_ALL_CAN_GET_REWARDS, 0);
	}

	public void OnClickClose()
	{
		UIManager.Instance.CloseUIWindow(UITYPE.NewCityHallAward);
	}

	public void OnReceiveAffairs(GTCPMessage message)
	{
		// Every affairs reply redraws from DataManager whatever its content; the message itself is
		// not read.
		Refresh();
	}
}
