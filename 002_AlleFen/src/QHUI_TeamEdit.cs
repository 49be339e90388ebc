using UnityEngine;
using AlleFen;
using soldaNia.mProject.gameServer.protos;

/// <summary>
/// The country battle's team edit window (the main window's edit button): a slot a team
/// (QHUI_TeamEditItem, its slot number set in the view) with the team's heroes and state, its
/// dismissal and revival; drawn again as the server's team list changes.
/// </summary>
public class QHUI_TeamEdit : UIBase
{
    public GameObject[] teamList;

    public override void OnStart()
    {
        Refresh();
        base.OnStart();
    }

    public override void OnEnable()
    {
        GGameMsgProcess.Instance.AddMsgNotify((int)GMessageDefine.MsgTypeGameServer.SM_COUNTRY_WAR, OnReceiveCountryWar);
    }

    public override void OnDisable()
    {
        GGameMsgProcess.Instance.DeleteMsgNotify((int)GMessageDefine.MsgTypeGameServer.SM_COUNTRY_WAR, OnReceiveCountryWar);
    }

    public override void Refresh()
    {
        QHDictionary<int, CountryBattle_TeamInfo> teams = DataManager.Instance.data_CountryBattle.myTeamList;
        for (int i = 0; i < teamList.Length; i++)
        {
            QHUI_TeamEditItem item = teamList[i].GetComponent<QHUI_TeamEditItem>();
            item.SetData(teams.ContainsKey(item.index) ? teams[item.index] : null);
        }
    }

    void OnReceiveCountryWar(GTCPMessage message)
    {
        if ((message as NSMCountryBattle).msg.action == Sm_CountryWar.Action.UPDATETEAMLIST)
        {
            Refresh();
        }
    }

    public void OnClickClose()
    {
        UIManager.Instance.CloseUIWindow(UITYPE.CountryBattleTeam_Edit);
    }
}
