/*
 * Keeps mission state from server replies in SData_mission and sends mission requests, each tagged
 * with the current missionType. Replies with a nonzero result code are dropped before any flag or
 * data changes. A full SYNC marks the data initialized and clears HasNewData; a change notice sets
 * it again. The random offer replies each go to their own SData_Mission setter. Any accepted reply
 * that carries completed entries also updates the complete state once its action is handled.
 */
using System.Collections.Generic;
using AlleFen;
using soldaNia.mProject.gameServer.protos;

/// <summary>
/// Missions: the data of the last Mission replies and the requests the mission windows send.
/// HasNewData stays set from a change notice until the next partial sync is asked for.
/// </summary>
public class QHUICtrl_Mission
{
	private static QHUICtrl_Mission _instance = null;
	public static QHUICtrl_Mission Instance
	{
		get
		{
			if (_instance == null)
			{
				_instance = new QHUICtrl_Mission();
			}
			return _instance;
		}
	}

	public SData_Mission SData_mission = new SData_Mission();
	public MissionType missionType = MissionType.COMMON;
	public bool isInitialize;
	public bool HasNewData = true;
	public bool canGain = true;

	private void Send(Cm_Mission.Action action, int missionId)
	{
		NCM_Mission msg = new NCM_Mission();
		msg.msg.action = action;
		// missionType is read at send time, so a caller switching tabs must set it before
		// requesting. Every action carries it, rewards included.
		msg.msg.missionType = (int)missionType;
		msg.msg.missionId = missionId;
		GameClient.Instance.SendMessage(msg);
	}

	public void RequestSysnAll()
	{
		Send(Cm_Mission.Action.SYNC, 0);
	}

	public void RequestSysnPartData()
	{
		// Cleared before sending, so a change notice that arrives after this request sets it
		// again.
		HasNewData = false;
		Send(Cm_Mission.Action.SYNC_PART, 0);
	}

	public void GetRewards(int missionId)
	{
		Send(Cm_Mission.Action.GET_MISSION_REWARDS, missionId);
	}

	public void RequestFreshRandom(int missionId)
	{
		Send(Cm_Mission.Action.RANDOM_FRESH, missionId);
	}

	public void RequestRewardRandom(int missionId)
	{
		Send(Cm_Mission.Action.RANDOM_REWARDS, missionId);
	}

	public void RequestGetFinalRewardRandom()
	{
		Send(Cm_Mission.Action.RANDOM_FINAL_REWARDS, 0);
	}

	/// <summary>
	/// True while an offer mission is complete and its reward not yet taken.
	/// </summary>
	public bool CheckRandomState()
	{
		if (!SData_mission.MissionRandomPojoDic.ContainsKey(MissionType.OFFER))
		{
			return false;
		}
		List<SData_MissionPojo> list = SData_mission.MissionRandomPojoDic[MissionType.OFFER];
		for (int i = 0; i < list.Count; i++)
		{
			if (list[i].IsComplete)
			{
				return true;
			}
		}
		return false;
	}

	public void OnSMMsg(GTCPMessage message)
	{
		NSMMission msg = message as NSMMission;
		if (msg == null || msg.msg.resultCode != 0)
		{
			return;
		}
		switch (msg.msg.action)
		{
			case Sm_Mission.Action.SYNC:
				SData_mission.SetMissions(msg.msg);
				isInitialize = true;
				HasNewData = false;
				break;
			case Sm_Mission.Action.TELL_HAS_CHANGE:
				HasNewData = true;
				break;
			// Partial syncs and reward replies refresh the missions but leave isInitialize and
			// HasNewData as they were.
			case Sm_Mission.Action.SYNC_PART:
			case Sm_Mission.Action.GET_MISSION_REWARDS:
				SData_mission.SetMissions(msg.msg);
				break;
			case Sm_Mission.Action.RESP_RANDOM_SYNC:
				SData_mission.SetSynsData(msg.msg);
				break;
			case Sm_Mission.Action.RESP_RANDOM_REWADS:
				SData_mission.SetRewardData(msg.msg);
				break;
			case Sm_Mission.Action.RESP_RANDOM_FRESH:
				SData_mission.SetRefreshData(msg.msg);
				break;
			case Sm_Mission.Action.RESP_FINAL_REWADS:
				SData_mission.SetFianlRewardData(msg.msg);
				break;
		}
		// Runs for every accepted reply after the switch, including actions with no case above.
		if (msg.msg.complete.Count > 0)
		{
			SData_mission.SetCompleteState(msg.msg);
		}
	}
}
