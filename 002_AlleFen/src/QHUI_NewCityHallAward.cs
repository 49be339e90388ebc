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

	protected QHList<GameObject> rewardList = new QHList<GameObject>();

	public override void OnStart()
	{
		Refresh();
		base.OnStart();
	}

	public override void OnEnable()
	{
		GGameMsgProcess.Instance.AddMsgNotify((int)GMessageDefine.MsgTypeGameServer.SM_NEW_CITY_HALL_AFFAIRS, OnReceiveAffairs);
		if (isUIInitialized)
			Refresh();
	}

	public override void OnDisable()
	{
		GGameMsgProcess.Instance.DeleteMsgNotify((int)GMessageDefine.MsgTypeGameServer.SM_NEW_CITY_HALL_AFFAIRS, OnReceiveAffairs);
	}

	public override void Refresh()
	{
		SData_CityHallAffairs data = DataManager.Instance.data_CityHallAffairs;
		labelAchievements.text = data.affairsInfo.curAchievements.ToString();
		for (int i = 0; i < data.rewardsInfo.rewardList.Count; i++)
		{
			Sm_NewCityHallAffairsRewards reward = data.rewardsInfo.rewardList[i];
			if (i == rewardList.Count)
			{
				GameObject copy = Instantiate(rewardCopy) as GameObject;
				Common.AddChildToGameObject(rewardGrid.gameObject, copy);
				UIEventListener.Get(copy).onClick = OnClickReward;
				rewardList.Add(copy);
			}
			GameObject obj = rewardList[i];
			obj.name = i.ToString();
			obj.transform.FindChild("LabelNeed").GetComponent<UILabel>().text = reward.needAchievements.ToString();
			obj.transform.FindChild("LabelCount").GetComponent<UILabel>().text = "x" + reward.count;
			obj.transform.FindChild("SpriteGot").gameObject.SetActive(reward.hasGet);
		}
		rewardGrid.SetPosition();
	}

	void OnClickReward(GameObject obj)
	{
		Sm_NewCityHallAffairsRewards reward = DataManager.Instance.data_CityHallAffairs.rewardsInfo.rewardList[int.Parse(obj.name)];
		if (reward.hasGet || reward.needAchievements > DataManager.Instance.data_CityHallAffairs.affairsInfo.curAchievements)
			return;
		QHUI_NewCityHallAffairs.Send(Cm_NewCityHallAffairs.Action.GET_ONE_REWARDS, 0, int.Parse(obj.name));
	}

	public void OnClickGetAll()
	{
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
		Refresh();
	}
}
