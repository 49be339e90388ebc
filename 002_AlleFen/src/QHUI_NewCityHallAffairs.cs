/*
 * Draws the city hall affairs data held in DataManager and redraws on each affairs message from
 * the server, whose handler is registered only while the window is enabled. SetData stores the
 * building's table and server data, asks for a full sync, then draws the data already held, so
 * that first draw may be stale until the reply arrives. Question cells are pooled: each refresh
 * fills cells for unanswered questions in key order and hides the rest.
 */
using UnityEngine;
using AlleFen;
using soldaNia.mProject.gameServer.protos;

/// <summary>
/// The city hall's affairs window: achievement points, answers and refreshes left, and the open
/// questions; a click on a question answers it. It asks the server for everything when opened.
/// </summary>
public class QHUI_NewCityHallAffairs : UIBase
{
	public UILabel labelName;
	public UILabel labelLevel;
	public UILabel labelAchievements;
	public UILabel labelAnswerTimes;
	public UILabel labelFreeTimes;
	public QH_Grid questionGrid;
	public GameObject questionCopy;

	protected QH_Data_Building tableData;
	protected SData_Building sData;
	protected QHList<GameObject> questionList = new QHList<GameObject>();

	public override void OnEnable()
	{
		GGameMsgProcess.Instance.AddMsgNotify((int)GMessageDefine.MsgTypeGameServer.SM_NEW_CITY_HALL_AFFAIRS, OnReceiveAffairs);
	}

	public override void OnDisable()
	{
		GGameMsgProcess.Instance.DeleteMsgNotify((int)GMessageDefine.MsgTypeGameServer.SM_NEW_CITY_HALL_AFFAIRS, OnReceiveAffairs);
	}

	public void SetData(QH_Data_Building data, SData_Building smdata)
	{
		tableData = data;
		sData = smdata;
		// A sync request names no question, so it sends question id 0.
		Send(Cm_NewCityHallAffairs.Action.SYNC_ALL, 0);
		Refresh();
	}

	public override void Refresh()
	{
		if (tableData != null)
			labelName.text = LanguageManager.GetValue(tableData.Name);
		// A missing building shows Lv.0.
		labelLevel.text = "Lv." + (sData == null ? 0 : sData.level).ToString();

		SData_CityHallAffairsInfo info = DataManager.Instance.data_CityHallAffairs.affairsInfo;
		labelAchievements.text = info.curAchievements.ToString();
		labelAnswerTimes.text = info.remainAnswerTimes.ToString();
		labelFreeTimes.text = info.freeTimes.ToString();

		int index = 0;
		// Walks keyList in order and skips answered questions; index counts only the cells in use.
		// For example, questions A (answered), B and C fill cells 0 and 1 with B and C.
		for (int i = 0; i < info.questionList.keyList.Count; i++)
		{
			Sm_NewCityHallAffairsQuestion question = info.questionList[info.questionList.keyList[i]];
			if (question.hasAnswer)
				continue;
			GameObject obj;
			if (index < questionList.Count)
			{
				obj = questionList[index];
				obj.SetActive(true);
			}
			else
			{
				obj = Instantiate(questionCopy) as GameObject;
				Common.AddChildToGameObject(questionGrid.gameObject, obj);
				questionList.Add(obj);
			}
			// The cell's name holds the question id, which OnClickQuestion parses back.
			obj.name = question.questionId.ToString();
			obj.GetComponentInChildren<UILabel>().text = question.questionGrade.ToString();
			// The handler is assigned rather than added, so a reused cell keeps one handler.
			UIEventListener.Get(obj).onClick = OnClickQuestion;
			index++;
		}
		for (int i = index; i < questionList.Count; i++)
		{
			questionList[i].SetActive(false);
		}
		questionGrid.SetPosition();
	}

	void OnClickQuestion(GameObject obj)
	{
		// When CanAnswer is false, the click sends nothing.
		if (!DataManager.Instance.data_CityHallAffairs.affairsInfo.CanAnswer())
			return;
		Send(Cm_NewCityHallAffairs.Action.ANSWER, int.Parse(obj.name));
	}

	public void OnClickRefresh()
	{
		Send(Cm_NewCityHallAffairs.Action.REFRESH, 0);
	}

	public void OnClickAward()
	{
		UIManager.Instance.OpenUIWindow(UITYPE.NewCityHallAward);
	}

	public void OnClickClose()
	{
		UIManager.Instance.CloseUIWindow(UITYPE.NewCityHall);
	}

	public void OnReceiveAffairs(GTCPMessage message)
	{
		Refresh();
	}

	/// <summary>
	/// Also the rewards window's request, which names a reward instead of a question.
	/// </summary>
	public static void Send(Cm_NewCityHallAffairs.Action action, int questionId, int rewardsId = 0)
	{
		// rewardsId defaults to 0, so question requests carry no reward id.
		NCMNewCityHallAffairs m = new NCMNewCityHallAffairs();
		m.msg.action = action;
		m.msg.questionId = questionId;
		m.msg.rewardsId = rewardsId;
		GameClient.Instance.SendMessage(m);
	}
}
