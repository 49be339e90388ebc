/*
 * Runs the league management window with four tabs: description, applicants, dissolve and league
 * info. OnStart fills every tab from DataManager.Instance.data_League.myLeague, shows the info
 * tab, and asks for the applicant list when the new-join flag is set and the list is below a
 * configured maximum. Tab clicks only switch which container is visible; data changes arrive as
 * SM_CONSORTIA messages, which OnReceiveLeagueInfo turns into refreshes and prompts. Applicant
 * rows are pooled in applyList and reused on each refresh. Actions such as pass, refuse, saving
 * the notice, dissolving and upgrading are sent through GGameMsgProcess, and their results come
 * back as messages.
 */
using UnityEngine;
using AlleFen;
using soldaNia.mProject.gameServer.protos;

public class QHUI_LeagueManage : UIBase
{
	/// <summary>
	/// 公告信息Lablel
	/// </summary>
	public UILabel labelTabDesc;
	/// <summary>
	/// 申请人信息
	/// </summary>
	public UILabel labelTabApply;
	/// <summary>
	/// 解散联盟标签
	/// </summary>
	public UILabel labelTabDestroyLeague;

    /// <summary>
    /// 联盟信息
    /// </summary>
    public UILabel labelTabLeagueInfo;

	/// <summary>
	/// 外部信息文本Label
	/// </summary>
	public UILabel labelOutDesc;
	/// <summary>
	/// 内部信息文本Label
	/// </summary>
	public UILabel labelInternalDesc;
	/// <summary>
	/// 内部文本域
	/// </summary>
	public UILabel labelInternalDescContent;
	/// <summary>
	/// 外部文本域
	/// </summary>
	public UILabel labelOutDescContent;
	/// <summary>
	/// 完成按钮
	/// </summary>
	public UILabel labelComplete;
	/// <summary>
	/// 内部编辑区
	/// </summary>
	public UIInput internalInput;
	/// <summary>
	/// 外部编辑区
	/// </summary>
	public UIInput outInput;
	/// <summary>
	/// This indicator object is turned on or off by RefreshLeaguePoint.
	/// </summary>
	public GameObject applyListPoint;
	/// <summary>
	/// 按钮通过联盟申请
	/// </summary>
	public UILabel labelPass;
	/// <summary>
	/// 按钮拒绝申请
	/// </summary>
	public UILabel labelRefuse;
	/// <summary>
	/// 拷贝联盟申请表
	/// </summary>
	public GameObject copyApply;
	/// <summary>
	/// This grid is the parent of the applicant rows; SetPosition is called after each rebuild to
	/// lay out the rows that are active.
	/// </summary>
	public QH_Grid mGrid;
	/// <summary>
	/// 解散联盟Label
	/// </summary>
	public UILabel labelDestroyDesc;
	/// <summary>
	/// 解散联盟按钮Label
	/// </summary>
	public UILabel labelDestroy;

	/// <summary>
	/// Tab backgrounds are used by index: 0 description, 1 applicants, 2 dissolve, 3 league info,
	/// which is the order RefreshTab relies on.
	/// </summary>
	public UISprite[] tabList;
	/// <summary>
	/// RefreshTab keeps exactly one of these four containers active.
	/// </summary>
	public GameObject descContainer;
	public GameObject applyContainer;
	public GameObject destroyLeagueContainer;
	public GameObject leagueInfoContainer;

	/// <summary>
	/// This label is shown only when the applicant list is empty.
	/// </summary>
	public UILabel labelNoApply;

	/// <summary>
	/// The widgets from here down are on the league info tab and are filled by
	/// RefreshLeagueInfoTab.
	/// </summary>
	public UISprite spriteLeagueIcon;
	public UILabel labelLeagueLeader;
	public UILabel labelMemberIncrease;
	public UILabel labelLevelUp;
	public UILabel labelLeagueName;
	public UILabel labelLeagueId;
	public UILabel labelLeagueLevel;
	public UILabel labelLeagueResource;
	public UILabel labelLevelUpNeed;
	public UILabel labelMemberNum;
	public UILabel labelLevelMax;

	/// <summary>
	/// 当前显示的标签页
	/// </summary>
	protected LeagueManageTab currentTab;
	/// <summary>
	/// 生成用的行
	/// </summary>
	protected QHList<QHUI_ApplyPlayer> applyList = new QHList<QHUI_ApplyPlayer>();

	/// <summary>
	/// 实现基类OnStart方法
	/// </summary>
	public override void OnStart()
	{
		if (isUIInitialized == false)
		{
			InitLabel();
		}
		// The window always opens on the league info tab, whatever tab was selected last time.
		currentTab = LeagueManageTab.LeagueInfo;
		RefreshDescTab();
		RefreshApplyTab();
		RefreshLeagueInfoTab();
		RefreshTab();
		// Config row 12 is parsed as the applicant limit; a full local list skips the request even
		// when the new-join flag is set.
		int max = int.Parse(TableManager.Instance.TableConsortiaConfig.GetElement(12).Config);
		if (DataManager.Instance.data_League.myLeague.hasNewJoin == true &&
			DataManager.Instance.data_League.myLeague.applyList.Count < max)
		{
			GGameMsgProcess.Instance.RequestApplyPlayerList();
		}
		// The indicator reflects local data as it is now; it is updated again when the list reply
		// arrives through OnReceiveLeagueInfo.
		RefreshLeaguePoint();
		base.OnStart();
	}

	/// <summary>
	/// The SM_CONSORTIA handler is added here and removed in OnDisable, and both overrides call the
	/// base method afterwards.
	/// </summary>
	public override void OnEnable()
	{
		GGameMsgProcess.Instance.AddMsgNotify((int)GMessageDefine.MsgTypeGameServer.SM_CONSORTIA, OnReceiveLeagueInfo);
		base.OnEnable();
	}
	public override void OnDisable()
	{
		GGameMsgProcess.Instance.DeleteMsgNotify((int)GMessageDefine.MsgTypeGameServer.SM_CONSORTIA, OnReceiveLeagueInfo);
		base.OnDisable();
	}

	/// <summary>
	/// 初始化静态字符
	/// </summary>
	private void InitLabel()
	{
		labelTabDesc.text = LanguageManager.GetValue("Consortia.Announcement_Txt");
		labelTabApply.text = LanguageManager.GetValue("Consortia.ApplyList");
		labelTabDestroyLeague.text = LanguageManager.GetValue("Consortia.Dissolve_Txt");
		labelOutDesc.text = LanguageManager.GetValue("Consortia.Announce_Outside");
		labelInternalDesc.text = LanguageManager.GetValue("Consortia.Announce_Inner");
		labelComplete.text = LanguageManager.GetValue("Common.Button_OK");
		labelPass.text = LanguageManager.GetValue("Consortia.Button_Pass");
		labelRefuse.text = LanguageManager.GetValue("Consortia.Button_Refuse");
		labelDestroyDesc.text = LanguageManager.GetValue("Consortia.Txt_Dissolve");
		labelDestroy.text = LanguageManager.GetValue("Consortia.Button_IWantDissolve");
		labelNoApply.text = LanguageManager.GetValue("Consortia.NoApply_Txt");
		labelTabLeagueInfo.text = LanguageManager.GetValue("Consortia.Txt_LvUp");
		labelLevelUp.text = LanguageManager.GetValue("Consortia.Txt_LvUp");
		labelLevelMax.text = LanguageManager.GetValue("");
	}

	/// <summary>
	/// 刷新标签页1
	/// </summary>
	private void RefreshDescTab()
	{
		// Each description is copied into both its display label and its input field. defaultText
		// is cleared so an empty description shows no placeholder. OnClickComplete later reads the
		// labels, not the inputs.
		string content = DataManager.Instance.data_League.myLeague.leagueDesc;
		labelOutDescContent.text = content;
		outInput.value = content;
		outInput.defaultText = string.Empty;
		content = DataManager.Instance.data_League.myLeague.leagueInternalDesc;
		labelInternalDescContent.text = content;
		internalInput.value = content;
		internalInput.defaultText = string.Empty;
	}

	/// <summary>
	/// 刷新标签页4
	/// </summary>
	private void RefreshLeagueInfoTab()
	{
		LeagueInfo info = DataManager.Instance.data_League.myLeague;
		if (info == null)
		{
			return;
		}

		// Config row 101 is a comma-separated list of sprite names, indexed directly by headId
		// starting from 0.
		string[] icons = TableManager.Instance.TableConsortiaConfig.GetElement(101).Config.Split(',');
		spriteLeagueIcon.spriteName = icons[info.headId];
		labelLeagueLeader.text = LanguageManager.GetValue("Consortia.Chairman_Text") + info.leagueLeaderName;
		labelMemberNum.text = LanguageManager.GetValue("Consortia.Txt_MemberNumber") + info.leagueMemberNum.ToString() + "/";
		// Config row 2 lists member caps per level, and level N uses entry N-1. A level equal to
		// the list length counts as max level, which hides the member increase and the level-up
		// button.
		string[] memberNum = TableManager.Instance.TableConsortiaConfig.GetElement(2).Config.Split(',');
		labelMemberNum.text += memberNum[info.leagueLevel - 1];
		//检验是否满级
		if (info.leagueLevel == memberNum.Length)
		{
			labelMemberIncrease.gameObject.SetActive(false);
			labelLevelUpNeed.text = LanguageManager.GetValue("Consortia.Txt_LvUpNeed") + "0";
			labelLevelUp.transform.parent.gameObject.SetActive(false);
		}
		else
		{
			// The increase is the next level's cap minus the current one; for example, caps
			// "20,25,30" at level 1 show "+5" in green.
			int currentMemberNum = int.Parse(memberNum[info.leagueLevel - 1]);
			int targetMemberNum = int.Parse(memberNum[info.leagueLevel]);
			labelMemberIncrease.text = LanguageManager.GetValue("Consortia.Txt_MemberLimit") +
				Common.ColorToUITextString(Color.green) + "+" + (targetMemberNum - currentMemberNum).ToString();
			// Config row 120 lists the build points needed per level, and level N uses entry N-1.
			string[] needText = TableManager.Instance.TableConsortiaConfig.GetElement(120).Config.Split(',');
			labelLevelUpNeed.text = LanguageManager.GetValue("Consortia.Txt_LvUpNeed") + needText[info.leagueLevel - 1];
			labelLevelUp.transform.parent.gameObject.SetActive(true);
			labelMemberIncrease.gameObject.SetActive(true);
		}


		labelLeagueName.text = info.name + LanguageManager.GetValue("Building.Name_AllianceHall");
		// The id is padded to six digits, so 42 is shown as "ID:000042".
		labelLeagueId.text = "ID:" + info.leagueId.ToString().PadLeft(6, '0');
		labelLeagueLevel.text = LanguageManager.GetValue("Consortia.Txt_Level") + info.leagueLevel.ToString();
		labelLeagueResource.text = LanguageManager.GetValue("Consortia.Txt_BuildPoint_1") + info.buildPoint.ToString();
	}




	/// <summary>
	/// 刷新标签页二
	/// </summary>
	private void RefreshApplyTab()
	{
		// Applicants are placed in reverse order, so the last entry in the list fills row 0.
		QHList<LeagueMemberInfo> applyData = DataManager.Instance.data_League.myLeague.applyList;
		if (applyData.Count == 0)
		{
			labelNoApply.gameObject.SetActive(true);
		}
		else
		{
			labelNoApply.gameObject.SetActive(false);
		}
		int index = 0;
		for (int i = applyData.Count - 1; i >= 0; i--)
		{
			QHUI_ApplyPlayer data = GetApplyScript(index);
			data.SetData(applyData[i]);
			index++;
		}
		// Pooled rows beyond the current count are hidden, not destroyed, so a later, longer list
		// can reuse them.
		for (int i = applyData.Count; i < applyList.Count; i++)
		{
			applyList[i].gameObject.SetActive(false);
		}
		// The grid is repositioned after the set of active rows changes.
		mGrid.SetPosition();
	}

	/// <summary>
	/// 获得预制中相应的脚本；
	/// </summary>
	/// <returns>The apply script.</returns>
	/// <param name="index">Index.</param>
	private QHUI_ApplyPlayer GetApplyScript(int index)
	{
		QHUI_ApplyPlayer row = null;
		// A pooled row is reused and reactivated when it exists. Otherwise a copy of the template
		// is created, named by its index, wired to this object's OnClickPass and OnClickRefuse by
		// method name, added to the pool and placed under the grid. RefreshApplyTab asks for
		// indexes in rising order starting at 0, so a new row always lands at position index.
		if (index < applyList.Count)
		{
			row = applyList[index];
			row.gameObject.SetActive(true);
		}
		else
		{
			GameObject go = Instantiate(copyApply) as GameObject;
			go.name = index.ToString();
			row = go.GetComponent<QHUI_ApplyPlayer>();
			row.SetPassEvent(this.gameObject, "OnClickPass");
			row.SetRefuseEvent(this.gameObject, "OnClickRefuse");
			applyList.Add(row);
			Common.AddChildToGameObject(mGrid.gameObject, go);
		}
		return row;
	}

	/// <summary>
	/// 根据当前标签页 刷新界面
	/// </summary>
	private void RefreshTab()
	{
		// In every branch the selected tab gets white text and the Down sprite, and the other tabs
		// get the brown Color32(156,133,108) and the Up sprite. The final else covers LeagueInfo
		// and any other value.
		if (currentTab == LeagueManageTab.LeagueDesc)
		{
			labelTabDesc.color = Color.white;
			labelTabApply.color = new Color32(156, 133, 108, 255);
			labelTabDestroyLeague.color = new Color32(156, 133, 108, 255);
			labelTabLeagueInfo.color = new Color32(156, 133, 108, 255);
			tabList[0].spriteName = "com_BT_12_Down";
			tabList[1].spriteName = "com_BT_12_Up";
			tabList[2].spriteName = "com_BT_12_Up";
			tabList[3].spriteName = "com_BT_12_Up";
			descContainer.SetActive(true);
			applyContainer.SetActive(false);
			destroyLeagueContainer.SetActive(false);
			leagueInfoContainer.SetActive(false);
		}
		else if (currentTab == LeagueManageTab.ApplyList)
		{
			labelTabDesc.color = new Color32(156, 133, 108, 255);
			labelTabApply.color = Color.white;
			labelTabDestroyLeague.color = new Color32(156, 133, 108, 255);
			labelTabLeagueInfo.color = new Color32(156, 133, 108, 255);
			tabList[1].spriteName = "com_BT_12_Down";
			tabList[0].spriteName = "com_BT_12_Up";
			tabList[2].spriteName = "com_BT_12_Up";
			tabList[3].spriteName = "com_BT_12_Up";
			descContainer.SetActive(false);
			applyContainer.SetActive(true);
			destroyLeagueContainer.SetActive(false);
			leagueInfoContainer.SetActive(false);
		}
		else if (currentTab == LeagueManageTab.DestroyLeague)
		{
			labelTabDesc.color = new Color32(156, 133, 108, 255);
			labelTabApply.color = new Color32(156, 133, 108, 255);
			labelTabDestroyLeague.color = Color.white;
			labelTabLeagueInfo.color = new Color32(156, 133, 108, 255);
			tabList[2].spriteName = "com_BT_12_Down";
			tabList[1].spriteName = "com_BT_12_Up";
			tabList[0].spriteName = "com_BT_12_Up";
			tabList[3].spriteName = "com_BT_12_Up";
			descContainer.SetActive(false);
			applyContainer.SetActive(false);
			destroyLeagueContainer.SetActive(true);
			leagueInfoContainer.SetActive(false);
		}
		else
		{
			labelTabDesc.color = new Color32(156, 133, 108, 255);
			labelTabApply.color = new Color32(156, 133, 108, 255);
			labelTabDestroyLeague.color = new Color32(156, 133, 108, 255);
			labelTabLeagueInfo.color = Color.white;
			tabList[2].spriteName = "com_BT_12_Up";
			tabList[1].spriteName = "com_BT_12_Up";
			tabList[0].spriteName = "com_BT_12_Up";
			tabList[3].spriteName = "com_BT_12_Down";
			descContainer.SetActive(false);
			applyContainer.SetActive(false);
			destroyLeagueContainer.SetActive(false);
			leagueInfoContainer.SetActive(true);
		}
	}

	/// <summary>
	/// Nothing changes when the player has no league. Otherwise the indicator is on when there are
	/// applicants or the new-join flag is set.
	/// </summary>
	public void RefreshLeaguePoint()
	{
		if (DataManager.Instance.data_League.myLeague != null)
		{
			if (DataManager.Instance.data_League.myLeague.applyList.Count > 0
				|| DataManager.Instance.data_League.myLeague.hasNewJoin == true)
			{
				applyListPoint.SetActive(true);
			}
			else
			{
				applyListPoint.SetActive(false);
			}
		}
	}

	/// <summary>
	/// 完成
	/// </summary>
	public void OnClickComplete()
	{
		// Sends the text of the display labels, outer description first and then internal.
		GGameMsgProcess.Instance.RequestUpdateLeagueDesc(labelOutDescContent.text, labelInternalDescContent.text);
	}

	/// <summary>
	/// 关闭联盟管理界面
	/// </summary>
	public void OnClickClose()
	{
		UIManager.Instance.CloseUIWindow(UITYPE.LEAGUEMANAGE);
	}

	/// <summary>
	/// 解散联盟
	/// </summary>
	public void OnClickDestroyLeague()
	{
		// The OK button calls ConfirmDestory with no arguments, and the cancel button has no
		// callback.
		SecondConfirmData.ButtonData okBtnData = new SecondConfirmData.ButtonData(
			RESOURCE_TYPE.NONE,
			LanguageManager.GetValue("Common.Button_OK"),
			0,
			ConfirmDestory,
			null);
		SecondConfirmData.ButtonData canelBtnData = new SecondConfirmData.ButtonData(
			RESOURCE_TYPE.NONE,
			LanguageManager.GetValue("Common.Button_Cancel"),
			0, null, null);
		canelBtnData.SetButtonSprite("com_BT_05_Up", "com_BT_05_Up", "com_BT_05_Up", "com_BT_05_Up");
		var confirmData = new SecondConfirmData(LanguageManager.GetValue("Common.BagFull_Title"),//标题
		                                        LanguageManager.GetValue("Consortia.Confirm_Dissolve"),//text
		                                        new SecondConfirmData.ButtonData[] { okBtnData, canelBtnData });
		UIManager.Instance.OpenSecondConfirmWindow(confirmData, SHOW_EFFECT.NONE);
	}

	private void ConfirmDestory(object[] param)
	{
		// The result comes back as RESP_DISSOLVE, and OnReceiveLeagueInfo shows the dissolved
		// prompt when it succeeds.
		GGameMsgProcess.Instance.RequestDestroyLeague(DataManager.Instance.data_League.myLeague.sId);
	}

	/// <summary>
	/// 申请拒绝按钮回调
	/// </summary>
	public void OnClickRefuse(object arg)
	{
		// arg is the LeagueMemberInfo the row passes with its event; any other type makes this
		// cast throw.
		LeagueMemberInfo info = (LeagueMemberInfo)arg;
		GGameMsgProcess.Instance.RequestRefusePlayer(info.playerId, info.chatServerRole);
	}

	/// <summary>
	/// 申请通过的回调
	/// <param name="arg">申请者info</param>
	/// </summary>
	public void OnClickPass(object arg)
	{
		// Full membership is checked locally before a pass request is sent; the server's answer
		// comes back as RESP_AGREE.
		if (DataManager.Instance.data_League.myLeague.isMemberFull() == true)
		{
			UIManager.Instance.PushPrompt(LanguageManager.GetValue("Consortia.FullMember_Prompt"));
			return;
		}

		LeagueMemberInfo info = (LeagueMemberInfo)arg;
		GGameMsgProcess.Instance.RequestPassPlayer(info.playerId, info.chatServerRole);
	}

	/// <summary>
	/// 点击第一个标签
	/// </summary>
	public void OnClickDescTab()
	{
		currentTab = LeagueManageTab.LeagueDesc;
		RefreshTab();
	}

	/// <summary>
	/// 点击第二个标签
	/// </summary>
	public void OnClickApplyTab()
	{
		currentTab = LeagueManageTab.ApplyList;
		RefreshTab();
	}

	/// <summary>
	/// 点击第三个标签
	/// </summary>
	public void OnClickDestroyTab()
	{
		currentTab = LeagueManageTab.DestroyLeague;
		RefreshTab();
	}

	/// <summary>
	/// 点击第四个标签
	/// </summary>
	public void OnClickLeagueInfoTab()
	{
		currentTab = LeagueManageTab.LeagueInfo;
		RefreshTab();
	}

	/// <summary>
	/// 点击联盟升级
	///     是有限制条件的
	/// </summary>
	public void OnClickLevelUpLeague()
	{
		// Checks run in order: the level guard, then build points against config row 120, then the
		// authority row for the player's position. For example, with "100,200" at level 2 the
		// league needs 200 build points, and the request is sent only if that row's
		// UpgradeConsortia is greater than 0.
		string[] needTexts = TableManager.Instance.TableConsortiaConfig.GetElement(120).Config.Split(',');
		if (DataManager.Instance.data_League.myLeague.leagueLevel - 1 == needTexts.Length)
		{
			return;
		}
		int needValue = int.Parse(needTexts[DataManager.Instance.data_League.myLeague.leagueLevel - 1]);
		if (needValue > DataManager.Instance.data_League.myLeague.buildPoint)
		{
			UIManager.Instance.PushPrompt(LanguageManager.GetValue("ConsortiaTechnology_RaiseLvError_1"));
			return;
		}
		QH_Data_ConsortiaAuthority leagueAuthority = TableManager.Instance.TableConsortiaAuthority.GetElement((int)DataManager.Instance.data_League.myLeague.positon);
		if (leagueAuthority.UpgradeConsortia > 0)
		{
			GGameMsgProcess.Instance.RequestLevelUpLeague();
		}
		else
		{
			UIManager.Instance.PushPrompt(LanguageManager.GetValue("ConsortiaTechnology_RaiseLvError_3"));
		}
	}

	public void PlayLeagueLevelUpEffect()
	{
	}

	/// <summary>
	/// SERVERID_SM_CONSORTIA的回调协议
	/// </summary>
	/// <param name="message">Message.</param>
	public void OnReceiveLeagueInfo(GTCPMessage message)
	{
		// Every message refreshes the indicator and the info tab, whatever its action; the checks
		// after this are independent ifs, not an else chain.
		NSMLeague sm = message as NSMLeague;
		RefreshLeaguePoint();
		RefreshLeagueInfoTab();
		if (sm.msg.action == Sm_Consortia.Action.SM_APPILY_LIST)
		{
			RefreshApplyTab();
		}
		if (sm.msg.action == Sm_Consortia.Action.RESP_AGREE)
		{
			// A resultCode of 0 means success, and the applicant tab is refreshed in either case.
			if(sm.msg.resultCode == 0)
			{
				UIManager.Instance.PushPrompt(LanguageManager.GetValue("Consortia.ApplyPass_Prompt"));
			}
			else
			{
				UIManager.Instance.PushPrompt(LanguageManager.GetValue("Consortia.PassFail_Prompt"));
			}
			RefreshApplyTab();
		}
		if (sm.msg.action == Sm_Consortia.Action.RESP_REFUSE)
		{
			RefreshApplyTab();
		}
		if (sm.msg.action == Sm_Consortia.Action.RESP_SYNC_APPLY_LIST)
		{
			RefreshApplyTab();
		}
		// The notice and dissolve prompts appear only on success; a failure here shows nothing.
		if(sm.msg.action == Sm_Consortia.Action.RESP_UPDATE_NOTIC && sm.msg.resultCode == 0)
		{
			UIManager.Instance.PushPrompt(LanguageManager.GetValue("Consortia.Annoncement_Saved"));
		}
		if(sm.msg.action == Sm_Consortia.Action.RESP_DISSOLVE && sm.msg.resultCode == 0)
		{
			UIManager.Instance.PushPrompt(LanguageManager.GetValue("Consortia.AlreadyDissolve_Txt"));
		}
		if(sm.msg.action == Sm_Consortia.Action.RESP_UPGRADE_CONSORTIA && sm.msg.resultCode == 0)
		{
			// The toaster shows how much the member cap grew between the previous level and the
			// new one. For example, caps "20,25,30" and a new level of 3 give 30-25 = 5. This
			// needs the new level to be at least 2.
			QHList<string> strList = new QHList<string>();
			string[] levels = TableManager.Instance.TableConsortiaConfig.GetElement(2).Config.Split(',');
			int index = DataManager.Instance.data_League.myLeague.leagueLevel;
			int num = int.Parse(levels[index - 1]) - int.Parse(levels[index - 2]);
			strList.Add(LanguageManager.GetValue("ConsortiaUpgrade_Toaster1"));
			strList.Add(string.Format(LanguageManager.GetValue("ConsortiaUpgrade_Toaster2"), num));
			UIManager.Instance.mSystemOperation.mToaster.AddStringToaster(strList);
			PlayLeagueLevelUpEffect();
		}
	}

}
