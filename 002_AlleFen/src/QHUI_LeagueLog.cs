/*
 * Shows the player's league log as one text block, writing the log list from its last entry to its
 * first, and closes itself through UIManager.
 */
using UnityEngine;
using AlleFen;
using soldaNia.mProject.gameServer.protos;

/// <summary>
/// 这么简单不知道有没有必要调用UIBase.
/// </summary>
public class QHUI_LeagueLog : UIBase
{
    /// <summary>
    /// 缺Title理解他是哪个界面与左侧界面的类型
    /// 可以借此查询界面
    /// </summary>
    public UILabel labelTitle;
    public UILabel labelLogDesc;

	public override void OnStart()
	{
	    // The title is set only before initialization, but the log is rebuilt on every start,
	    // before base.OnStart runs.
	    if (isUIInitialized == false)
		{
		    labelTitle.text = LanguageManager.GetValue("Consortia.Button_Data");
		}
		InitLog();
		base.OnStart();
	}

	/// <summary>
	/// 初始化Log
	/// </summary>
	private void InitLog()
	{
		// The label is cleared before the null check, so a player with no league sees empty text
		// instead of an old log.
		labelLogDesc.text = string.Empty;

        LeagueInfo info = DataManager.Instance.data_League.myLeague;

		if (info == null)
		{
			return;
		}

        QHList<LogInfo> logList = info.logList;

		// Reverse order puts the entry at index Count-1 on the top line.
		for (int i = logList.Count - 1; i >= 0; i--)
		{
            labelLogDesc.text += logList[i].logStr + "\n";
		}
	}
    /// <summary>
    /// 点击关闭界面
    /// </summary>
    public void OnClickClose()
    {
        UIManager.Instance.CloseUIWindow(UITYPE.LEAGUELOG);
    }
}
