/*
 * Shows the league donation panel with three donation tiers, read from the contribute table rows
 * 1, 2 and 3, and sends a donation request when the player picks one. OnStart fills the static
 * tier text once and then asks the server for the current donation state. The SM_CONSORTIA replies
 * for sync and for donate both call Refresh, which redraws the personal chance, the league's
 * donation count against its level cap, the log and the cost labels. Message handlers are added in
 * OnEnable and removed in OnDisable, so updates only reach the panel while it is enabled. Each
 * tier button runs the same checks in the same order: donation limits, then a confirmation dialog
 * for VIPMONEY costs, then whether the player has enough of the resource.
 */
using System;
using UnityEngine;
using AlleFen;
using soldaNia.mProject.gameServer.protos;

/// <summary>
/// 另一个三选一
/// </summary>
public class QHUI_LeagueContribute : UIBase
{
	/// <summary>
	/// 本日捐献次数
	/// </summary>
	public UILabel labelContributeNum;
	/// <summary>
	/// 公会捐献日志
	/// </summary>
	public UILabel labelLog;
	/// <summary>
	/// 公会捐献里的icon
	/// </summary>
	public UISprite[] spriteIcon;
	/// <summary>
	/// 建设度
	/// </summary>
	public UILabel[] labelLeagueBuild;
	/// <summary>
	/// 个人贡献度
	/// </summary>
	public UILabel[] labelContribute;
	/// <summary>
	/// 需要的资源icon
	/// </summary>
	public UISprite[] spriteResourceIcon;
	/// <summary>
	/// 需要的资源数量
	/// </summary>
	public UILabel[] labelResourceCost;
	/// <summary>
	/// 帮助捐献标题
	/// </summary>
	public UILabel labelTitle;
	/// <summary>
	/// 个人捐献次数
	/// </summary>
	public UILabel labelPersonalLastTime;

	/// <summary>
	/// 本也中会会显示的3个档位的
	/// </summary>
	protected int[] tableIdList = new int[3] { 1, 2, 3 };

	/// <summary>
	/// 默认构造函数
	/// </summary>
	public QHUI_LeagueContribute()
	{
	}

	/// <summary>
	/// 实现基类OnStart方法
	/// </summary>
	public override void OnStart()
	{
		// Static text is built only while the base class reports the UI as not initialized, but
		// the sync request below is sent on every start so the counts are refreshed each time.
		if (isUIInitialized == false)
		{
			InitUI();
		}
		// The reply comes back as an SM_CONSORTIA message with action RESP_SYNC_CONTRIBUTE, and
		// OnReceiveLeagueInfo then runs the first Refresh; until it arrives, the dynamic labels
		// keep whatever text they had.
		GGameMsgProcess.Instance.RequestSyncContributeInfo();
	}

	/// <summary>
	/// 启用代理
	/// </summary>
	void OnEnable()
	{
		// Each registration has a matching DeleteMsgNotify in OnDisable with the same handler, so
		// a disabled panel receives no callbacks.
		GGameMsgProcess.Instance.AddMsgNotify((int)GMessageDefine.MsgTypeGameServer.SM_CONSORTIA, OnReceiveLeagueInfo);
		GGameMsgProcess.Instance.AddMsgNotify((int)GMessageDefine.MsgTypeGameServer.SM_RESOURCE_POINT, OnReceiveResourceInfo);
	}

	/// <summary>
	/// 禁止代理
	/// </summary>
	void OnDisable()
	{
		GGameMsgProcess.Instance.DeleteMsgNotify((int)GMessageDefine.MsgTypeGameServer.SM_CONSORTIA, OnReceiveLeagueInfo);
		GGameMsgProcess.Instance.DeleteMsgNotify((int)GMessageDefine.MsgTypeGameServer.SM_RESOURCE_POINT, OnReceiveResourceInfo);
	}

	/// <summary>
	/// 根据配置表更新静态UI如Label的文字
	/// <summary>
	private void InitUI()
	{
		labelTitle.text = LanguageManager.GetValue("Consortia.Title_Donate");		

		// UI array slot i shows table row tableIdList[i], so every label and sprite array needs at
		// least three entries.
		for (int i = 0; i < tableIdList.Length; i++)
		{
			QH_Data_ConsortiaContribute contribute = TableManager.Instance.TableConsortiaContribute.GetElement(tableIdList[i]);
			if(null == contribute)
			{
				LogManager.Instance.LogError(tableIdList[i].ToString() + "is not exsit");
				// A missing table row stops the whole loop, so any later tiers keep their editor
				// text.
				return;
			}
			//添加文字
			labelLeagueBuild[i].text = "+" + contribute.AddBuild + LanguageManager.GetValue("Consortia.Txt_BuildPoint");
			// Need.field1 is used as a resource type throughout this class, and Need.field2 as its
			// amount; for example, AddBuild 10 is shown as "+10" followed by the localized build
			// point word.
			labelContribute[i].text = "+" + contribute.PersondContribution + LanguageManager.GetValue("Consortia.Txt_PersonalContribution");
			//加载图片
			spriteResourceIcon[i].spriteName = GameCommon.GetNoFormIconName(contribute.Need.field1);
		}
		
	}

	/// <summary>
	/// 刷新界面
	/// </summary>
	private void Refresh()
	{
		//以下是捐献是相关；
		int lastNum = 0;//剩余次数为0
		// A contributeId of -1 means no donation is recorded, which leaves one personal chance;
		// any other value leaves none. CanContribute uses the same test.
		if (DataManager.Instance.data_League.myLeague.contributeId != -1)
		{
			lastNum = 0;
		}
		else
		{
			lastNum = 1;
		}
	
		// Always shows the result out of 1, for example "1/1" before donating and "0/1" after.
		labelPersonalLastTime.text = LanguageManager.GetValue("Consortia.Txt_DonateChance") + lastNum.ToString() + "/1";

		labelContributeNum.text = LanguageManager.GetValue("Consortia.Txt_DonateTime") + DataManager.Instance.data_League.myLeague.contributeNum.ToString() + "/";
		// Config row 2 holds a comma-separated list of caps, one per league level, and level N
		// uses entry N-1. For example, with "5,8,10", level 2 and a count of 3, the label ends in
		// "3/8". The level must be between 1 and the number of entries.
		string[] con = TableManager.Instance.TableConsortiaConfig.GetElement(2).Config.Split(',');
		labelContributeNum.text += con[DataManager.Instance.data_League.myLeague.leagueLevel - 1];

		// Both helpers read DataManager directly, so each can also run alone, as RefreshCost does
		// for resource messages.
		RefreshLog();
		RefreshCost();
	}

	private void RefreshLog()
	{
		// The label is cleared first because the loop appends; entries are written in list order,
		// each followed by a newline.
		labelLog.text = string.Empty;
		QHList<ContributeLog> logList = DataManager.Instance.data_League.myLeague.contributeLogList;
		for (int i = 0; i < logList.Count; i++)
		{
			labelLog.text += logList[i].logStr + "\n";
		}
	}


	private void RefreshCost()
	{
		for (int i = 0; i < tableIdList.Length; i++)
		{
			QH_Data_ConsortiaContribute contribute = TableManager.Instance.TableConsortiaContribute.GetElement(tableIdList[i]);
			if (null == contribute)
			{
				LogManager.Instance.LogError(tableIdList[i].ToString() + "is not exsit");
				return;
			}
			int need = contribute.Need.field2;
			// The amount turns red only when the player holds strictly fewer than needed. Holding
			// exactly the amount counts as enough, which matches the < test in the click handlers.
			if (need > DataManager.Instance.data_playerResource.GetResourceNum(contribute.Need.field1))
			{
				labelResourceCost[i].text = Common.ColorToUITextString(Color.red) + need.ToString();
			}
			else
			{
				labelResourceCost[i].text = need.ToString();
			}
		}
	}

	#region VoidClickCallback
	/// <summary>
	/// 捐献第一个档位
	/// </summary>
	public void OnClickContributeFirst()
	{
		// The checks run in a fixed order: donation limits first, then the table row, then the
		// confirmation for VIPMONEY, and only then the resource balance.
		if (CanContribute() == false)
		{
			return;
		}
		QH_Data_ConsortiaContribute contribute = TableManager.Instance.TableConsortiaContribute.GetElement(tableIdList[0]);
		if (contribute == null)
			return;
		// For a VIPMONEY cost this opens a dialog and returns true, which hands the request to
		// ConfirmContribute; the balance check below then runs only for other resource types.
		if (isNeedSecondConfirm(contribute) == true)
			return;
		if (DataManager.Instance.data_playerResource.GetResourceNum(contribute.Need.field1) < contribute.Need.field2)
		{
			GameCommon.PushPromptResourceNotEnough(contribute.Need.field1);
			return;
		}
		GGameMsgProcess.Instance.RequestContribute(tableIdList[0]);
	}

    /// <summary>
    /// Same flow as OnClickContributeFirst, for slot 1 of tableIdList.
    /// </summary>
    public void OnClickContributeSecond()
    {
        if (CanContribute() == false)
        {
            return;
        }
        QH_Data_ConsortiaContribute contribute = TableManager.Instance.TableConsortiaContribute.GetElement(tableIdList[1]);
        if (contribute == null)
            return;
        if (isNeedSecondConfirm(contribute) == true)
            return;
        if (DataManager.Instance.data_playerResource.GetResourceNum(contribute.Need.field1) < contribute.Need.field2)
        {
            GameCommon.PushPromptResourceNotEnough(contribute.Need.field1);
            return;
        }
        GGameMsgProcess.Instance.RequestContribute(tableIdList[1]);
    }

    /// <summary>
    /// Same flow as OnClickContributeFirst, for slot 2 of tableIdList.
    /// </summary>
    public void OnClickContributeThird()
    {
        if (CanContribute() == false)
        {
            return;
        }
        QH_Data_ConsortiaContribute contribute = TableManager.Instance.TableConsortiaContribute.GetElement(tableIdList[2]);
        if (contribute == null)
            return;
        if (isNeedSecondConfirm(contribute) == true)
            return;
        if (DataManager.Instance.data_playerResource.GetResourceNum(contribute.Need.field1) < contribute.Need.field2)
        {
            GameCommon.PushPromptResourceNotEnough(contribute.Need.field1);
            return;
        }
        GGameMsgProcess.Instance.RequestContribute(tableIdList[2]);
    }

    private bool isNeedSecondConfirm(QH_Data_ConsortiaContribute data)
    {
        // Only VIPMONEY costs ask for confirmation; any other resource returns false and lets the
        // caller go on.
        if (data.Need.field1 != (int)RESOURCE_TYPE.VIPMONEY)
            return false;
        // The callback arguments are packed as {cost, table id}, and ConfirmContribute unpacks
        // them by position, so this order must match.
        var buttonData = new SecondConfirmData.ButtonData(RESOURCE_TYPE.VIPMONEY, string.Empty, data.Need.field2,
                                                          ConfirmContribute, new object[] { data.Need.field2, data.Id });
        // The localized confirmation text gets the cost put into its {0} placeholder.
        var confirmData = new SecondConfirmData(LanguageManager.GetValue("Common.BagFull_Title"), //标题
                                                 string.Format(LanguageManager.GetValue("ConsortiaDonate_Confirm"), data.Need.field2), //text
                                                 new SecondConfirmData.ButtonData[] { buttonData });
        UIManager.Instance.OpenSecondConfirmWindow(confirmData, SHOW_EFFECT.NONE);
        return true;
    }

    private void ConfirmContribute(object[] arg)
    {
        // Both values are unboxed as int, which works because isNeedSecondConfirm packs them as
        // boxed ints.
        int cost = (int)arg[0];
        int id = (int)arg[1];
        // The balance is checked again when the player confirms, since it is read at this moment
        // and not when the dialog opened; CanContribute is not run again here.
        if (cost > DataManager.Instance.data_playerResource.GetResourceNum((int)RESOURCE_TYPE.VIPMONEY))
        {
            GameCommon.PushPromptResourceNotEnough((int)RESOURCE_TYPE.VIPMONEY);
            return;
        }
        GGameMsgProcess.Instance.RequestContribute(id);

        // The marquee is requested only on this confirmed path, so only VIPMONEY tiers announce
        // themselves, and it is sent right after the donation request without waiting for the
        // server's answer.
        Marquee(id);
    }
	#endregion

	/// <summary>
	/// 能不能捐献；
	/// </summary>
	/// <returns>The contribute.</returns>
	bool CanContribute()
	{
		// Any contributeId other than -1 means the player has already donated, and a prompt is
		// pushed.
		if (DataManager.Instance.data_League.myLeague.contributeId != -1)
		{
			UIManager.Instance.PushPrompt(LanguageManager.GetValue("Consortia_AlreadyDonate"));
			return false;
		}

		string[] con = TableManager.Instance.TableConsortiaConfig.GetElement(2).Config.Split(',');
		// The cap for the league's level is parsed from config row 2. For example, with "5,8,10"
		// at level 3 the cap is 10, so a contributeNum of 10 or more blocks the donation. A
		// non-numeric entry makes int.Parse throw.
		int maxCon = int.Parse(con[DataManager.Instance.data_League.myLeague.leagueLevel - 1]);
		if (DataManager.Instance.data_League.myLeague.contributeNum >= maxCon)
		{
			UIManager.Instance.PushPrompt(LanguageManager.GetValue("Consortia_FullDonate"));
			return false;
		}
		return true;
	}

	/// <summary>
	/// 关闭帮助捐献
	/// </summary>
	public void OnClickClose()
	{
		UIManager.Instance.CloseUIWindow(UITYPE.LeagueContribute);
	}

	/// <summary>
	/// SERVERID_SM_CONSORTIA的回调协议
	/// </summary>
	/// <param name="message">Message.</param>
	public void OnReceiveLeagueInfo(GTCPMessage message)
	{
        // Only the two contribute actions redraw the panel; all other actions on this channel are
        // ignored.
        NSMLeague sm = message as NSMLeague;
        if (sm.msg.action == Sm_Consortia.Action.RESP_SYNC_CONTRIBUTE)
        {
            //刷新捐献
            Refresh();//自动刷新界面
        }
        else if (sm.msg.action == Sm_Consortia.Action.RESP_CONTRIBUTE)
        {
            Refresh();
        }
		
	}

	/// <summary>
	/// sid=171协议处理刷新物资表显示;
	/// </summary>
	/// <param name="msg">Message.</param>
	public void OnReceiveResourceInfo(GTCPMessage msg)
	{
		// Any resource message redraws only the cost labels and their colours, not the counts or
		// the log.
		RefreshCost();
	}

	/// <summary>
	/// 跑马灯 请求跑马灯
	/// </summary>
	/// <param name="id">Identifier.</param>
	private void Marquee(int id)
	{
		// The id comes from ConfirmContribute, and the switch below tests the row's own Id field.
		QH_Data_ConsortiaContribute tableInfo = TableManager.Instance.TableConsortiaContribute.GetElement(id);
		LeagueInfo info = DataManager.Instance.data_League.myLeague;

		int build = tableInfo.AddBuild;
		int cost = tableInfo.Need.field2;
		string name = DataManager.Instance.data_player.name;
		string str = string.Empty;

		// Id 1 uses a fixed format with the player name, cost and build value. Ids 2 and 3 use the
		// localized format, which also puts the league name at {2} and the build value at {3}. Any
		// other id leaves str empty.
		switch (tableInfo.Id)
		{
			case 1:
            str = string.Format("玩家{0}捐献了{1}银币，贡献了{2}建设值", name, cost, build);
				break;
			case 2:
				str = string.Format(LanguageManager.GetValue("Marquee.ConsortiaDonate_Text"),
				                              name,
				                              cost,
				                              info.name,
				                              build
				                             );
				break;
			case 3:
				str = string.Format(LanguageManager.GetValue("Marquee.ConsortiaDonate_Text"),
				                              name,
				                              cost,
				                              info.name,
				                              build
				                             );
				break;
			default:
				break;

		}
		// An empty string means no case matched, so no marquee request is sent.
		if (string.IsNullOrEmpty(str))
		{
			return;
		}
		GGameMsgProcess.Instance.RequestMarquee(str);
	}
}
