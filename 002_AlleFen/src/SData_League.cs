/*
 * Holds league state and updates it from Sm_Consortia replies through SetData. SetData first
 * handles the action-specific cases (leaving, kicks, applications, gift taken, boss), then merges
 * whichever optional parts the reply carries. The league list and the player's own applications
 * are read whether or not the player is in a league. Applicants, logs, worship, level, techs,
 * contributions and the shop are dropped while myLeague is null. Wire byte buffers become strings
 * through RuntimeCommon.GetStringByBuffer. A worship gift stays held from the reply that brings it
 * until a RESP_DO_GET_BE_WORSHIP_GIFT reply clears it, and CheckIsBeWorship shows it.
 */
using System;
using System.Collections.Generic;
using AlleFen;
using soldaNia.mProject.gameServer.protos;

/// <summary>
/// The player's league (null when in none), the league list, applications, worship, the league
/// shop and boss, and the window state kept while the player is away in a boss fight.
/// </summary>
public class SData_League
{
    /// <summary>
    /// Created by SetMyLeague on the first reply carrying base info. It is set back to null on
    /// dissolve, quit, a kick with an empty id, or a sync without league info.
    /// </summary>
    public LeagueInfo myLeague = null;
    public SData_League_Boss boss = new SData_League_Boss();
    public QHList<LeagueSimpleInfo> leagueList = new QHList<LeagueSimpleInfo>();
    public List<string> applyLeagueList = new List<string>();
    public List<string> worshipList = new List<string>();
    public float changeLeagueListTime = -1;
    public int leagueShopId;
    public int hasRefreshShopTime;
    public DateTime lastRefreshTime = DateTime.MinValue;
    public QHList<LeagueShopItem> shopItemList = new QHList<LeagueShopItem>();
    public int savedPage = 0;
    public object savedData = null;
    /// <summary>
    /// Set only from a reply that names at least one worshipper.
    /// </summary>
    private Sm_Consortia_Worship_NameAndResource beWorshipGift = null;

    public void RequestSync()
    {
        NCMLeague m = new NCMLeague();
        // Only the action is filled in; SetData handles whatever replies arrive.
        m.msg.action = Cm_Consortia.Action.SYNC;
        GameClient.Instance.SendMessage(m);
    }

    public void SetData(Sm_Consortia data)
    {
        switch (data.action)
        {
            case Sm_Consortia.Action.RESP_DISSOLVE:
            case Sm_Consortia.Action.RESP_QUIT_CONSORTIA:
                myLeague = null;
                return;
            case Sm_Consortia.Action.RESP_KICK:
                string kicked = RuntimeCommon.GetStringByBuffer(data.beKickPlayerId);
                // An empty id clears myLeague entirely. Any other id is removed from the member
                // list, and the member count is reset from what remains.
                if (kicked == string.Empty)
                {
                    myLeague = null;
                }
                else if (myLeague != null)
                {
                    RemovePlayer(myLeague.memberList, kicked);
                    // For example, 20 members with one removed gives 19, whatever the earlier
                    // count said.
                    myLeague.leagueMemberNum = myLeague.memberList.Count;
                }
                break;
            case Sm_Consortia.Action.RESP_SYNC:
                // A sync without league info drops the league. The base-info check further down
                // then skips SetMyLeague, so the league stays null.
                if (data.consortiaInfo == null)
                {
                    myLeague = null;
                }
                break;
            case Sm_Consortia.Action.RESP_AGREE:
            case Sm_Consortia.Action.RESP_REFUSE:
                if (myLeague != null)
                {
                    // An agree or a refuse both take the applicant off the list; an agreed member
                    // shows up through a later member list.
                    RemovePlayer(myLeague.applyList, RuntimeCommon.GetStringByBuffer(data.beAgreePlayerId));
                }
                break;
            case Sm_Consortia.Action.RESP_DO_GET_BE_WORSHIP_GIFT:
                beWorshipGift = null;
                break;
            case Sm_Consortia.Action.RESP_BOSS:
                if (data.bossInfo != null)
                {
                    // The boss info goes to the boss controller, and the reply then continues
                    // through the general merge below.
                    GGameMsgProcess.Instance.consortiaBossCtrl.OnReceiveMessage(data.bossInfo);
                }
                break;
        }
        // Both levels must be present. Member list, notice and position are then rebuilt from this
        // reply.
        if (data.consortiaInfo != null && data.consortiaInfo.baseInfo != null)
        {
            SetMyLeague(data.consortiaInfo);
        }
        if (data.consortiaList != null)
        {
            // The list is replaced, not merged.
            leagueList.Clear();
            for (int i = 0; i < data.consortiaList.consortias.Count; i++)
            {
                LeagueSimpleInfo info = new LeagueSimpleInfo();
                SetSimpleInfo(info, data.consortiaList.consortias[i]);
                leagueList.Add(info);
            }
        }
        if (data.joinConsortiaList != null)
        {
            applyLeagueList.Clear();
            for (int i = 0; i < data.joinConsortiaList.consortiaIds.Count; i++)
            {
                applyLeagueList.Add(RuntimeCommon.GetStringByBuffer(data.joinConsortiaList.consortiaIds[i]));
            }
        }
        // Everything below needs a league to write into, so a reply that arrives while in none
        // stops here.
        if (myLeague == null)
        {
            return;
        }
        // hasNewJoin is taken only from these three actions; for any other action the held value
        // is kept.
        if (data.action == Sm_Consortia.Action.SM_APPILY_LIST || data.action == Sm_Consortia.Action.RESP_SYNC_APPLY_LIST || data.action == Sm_Consortia.Action.RESP_SYNC)
        {
            myLeague.hasNewJoin = data.hasNewJoin;
        }
        if (data.joinPlayerList != null)
        {
            myLeague.applyList.Clear();
            for (int i = 0; i < data.joinPlayerList.players.Count; i++)
            {
                myLeague.applyList.Add(ToMember(data.joinPlayerList.players[i]));
            }
        }
        if (data.logList != null)
        {
            myLeague.logList.Clear();
            for (int i = 0; i < data.logList.logs.Count; i++)
            {
                LogInfo log = new LogInfo();
                log.type = ToLogType(data.logList.logs[i].action);
                log.logStr = RuntimeCommon.GetStringByBuffer(data.logList.logs[i].text);
                myLeague.logList.Add(log);
            }
        }
        if (data.worshipPlayerIdList != null)
        {
            worshipList.Clear();
            for (int i = 0; i < data.worshipPlayerIdList.playerIds.Count; i++)
            {
                worshipList.Add(RuntimeCommon.GetStringByBuffer(data.worshipPlayerIdList.playerIds[i]));
            }
        }
        if (data.action == Sm_Consortia.Action.RESP_WORSHIP)
        {
            string worshipped = RuntimeCommon.GetStringByBuffer(data.beWorshipPlayerId);
            // An empty id is not added, and a player already listed is not added twice.
            if (worshipped != string.Empty && !worshipList.Contains(worshipped))
            {
                worshipList.Add(worshipped);
            }
        }
        // An empty name list neither sets the gift nor clears it.
        if (data.nameAndResource != null && data.nameAndResource.names.Count > 0)
        {
            beWorshipGift = data.nameAndResource;
        }
        if (data.base1_Info != null)
        {
            // A level of 0 or less keeps the level already held; the build point is copied in
            // every case.
            if (data.base1_Info.level > 0)
            {
                myLeague.leagueLevel = data.base1_Info.level;
            }
            myLeague.buildPoint = data.base1_Info.buildPoint;
            SetTechs(data.base1_Info.techs);
        }
        if (data.contribute_Info != null)
        {
            myLeague.contributeId = data.contribute_Info.contributeId;
            myLeague.contributeNum = data.contribute_Info.contributeNum;
            // The log list is rebuilt, not appended.
            myLeague.contributeLogList.Clear();
            for (int i = 0; i < data.contribute_Info.logs.Count; i++)
            {
                ContributeLog log = new ContributeLog();
                log.logStr = RuntimeCommon.GetStringByBuffer(data.contribute_Info.logs[i]);
                myLeague.contributeLogList.Add(log);
            }
        }
        if (data.marketInfo != null)
        {
            leagueShopId = data.marketInfo.goodsBzId;
            hasRefreshShopTime = data.marketInfo.hasRefreshTimes;
            // The raw number is passed as text to TimeUtils.GetDateTime.
            lastRefreshTime = TimeUtils.GetDateTime(data.marketInfo.lastRefreshTime.ToString());
            shopItemList.Clear();
            for (int i = 0; i < data.marketInfo.goods.Count; i++)
            {
                LeagueShopItem item = new LeagueShopItem();
                item.idx = data.marketInfo.goods[i].idx;
                item.num = data.marketInfo.goods[i].count;
                item.state = data.marketInfo.goods[i].status;
                shopItemList.Add(item);
            }
        }
    }

    /// <summary>
    /// Shows the gift of those who worshipped the player since it was last taken.
    /// </summary>
    public void CheckIsBeWorship()
    {
        // If the window does not open, the gift stays held for a later call. It is cleared only by
        // the gift reply in SetData, not here.
        if (beWorshipGift == null || !UIManager.Instance.OpenUIWindow(UITYPE.Worship))
        {
            return;
        }
        QHList<string> names = new QHList<string>();
        for (int i = 0; i < beWorshipGift.names.Count; i++)
        {
            names.Add(RuntimeCommon.GetStringByBuffer(beWorshipGift.names[i]));
        }
        // A gift without a resource shows a default resource message.
        Sm_Consortia_Worship_Resource resource = beWorshipGift.resource ?? new Sm_Consortia_Worship_Resource();
        UIManager.Instance.GetWindowScript<QHUI_LeagueWorship>(UITYPE.Worship).SetData(resource.type, resource.num, names, beWorshipGift.playerNum);
    }

    private void SetMyLeague(Sm_Consortia_ConsortiaInfo info)
    {
        if (myLeague == null)
        {
            myLeague = new LeagueInfo();
        }
        SetSimpleInfo(myLeague, info.baseInfo);
        myLeague.leagueInternalDesc = RuntimeCommon.GetStringByBuffer(info.baseInfo.innerNotice);
        myLeague.buildPoint = info.baseInfo.buildPoint;
        myLeague.memberList.Clear();
        // Reset before the loop, so the player keeps NormalMember unless their own entry carries a
        // job other than NULL.
        myLeague.positon = LeaguePosition.NormalMember;
        for (int i = 0; i < info.playerInfo.Count; i++)
        {
            LeagueMemberInfo member = ToMember(info.playerInfo[i]);
            myLeague.memberList.Add(member);
            if (member.playerId == DataManager.Instance.data_player.id && member.positon != (int)Sm_Consortia.Job.NULL)
            {
                myLeague.positon = (LeaguePosition)member.positon;
            }
        }
    }

    private void SetTechs(List<Sm_Consortia_Tech_Pojo> techs)
    {
        for (int i = 0; i < techs.Count; i++)
        {
            // Techs are merged by id; a tech not sent keeps its level.
            myLeague.techList[techs[i].techId] = techs[i].level;
        }
    }

    private static void SetSimpleInfo(LeagueSimpleInfo info, Sm_Consortia_Base data)
    {
        info.sId = RuntimeCommon.GetStringByBuffer(data.id);
        info.leagueId = data.consortiaId;
        info.name = RuntimeCommon.GetStringByBuffer(data.name);
        info.headId = data.headId;
        // A level of 0 or less is shown as 1.
        info.leagueLevel = data.level > 0 ? data.level : 1;
        info.leagueLeaderName = RuntimeCommon.GetStringByBuffer(data.presidentName);
        info.leagueMemberNum = data.memberNum;
        info.leagueDesc = RuntimeCommon.GetStringByBuffer(data.notice);
    }

    private static LeagueMemberInfo ToMember(Sm_Consortia_PlayerInfo data)
    {
        LeagueMemberInfo member = new LeagueMemberInfo();
        member.playerId = RuntimeCommon.GetStringByBuffer(data.playerId);
        // A missing role becomes an empty array, so readers never see null.
        member.chatServerRole = data.chatServerRole ?? new byte[0];
        member.name = RuntimeCommon.GetStringByBuffer(data.name);
        member.headId = data.headId;
        member.level = data.level;
        member.positon = data.job;
        return member;
    }

    private static void RemovePlayer(QHList<LeagueMemberInfo> list, string playerId)
    {
        // Walks backwards so RemoveAt does not skip the next entry; every entry with that id is
        // removed.
        for (int i = list.Count - 1; i >= 0; i--)
        {
            if (list[i].playerId == playerId)
            {
                list.RemoveAt(i);
            }
        }
    }

    private static LeagueLogType ToLogType(Sm_Consortia.LogAction action)
    {
        switch (action)
        {
            case Sm_Consortia.LogAction.JOIN:
                return LeagueLogType.AddMember;
            case Sm_Consortia.LogAction.KICK:
                return LeagueLogType.Kick;
            case Sm_Consortia.LogAction.QUIT:
                return LeagueLogType.Quit;
            case Sm_Consortia.LogAction.UPGRADE:
                return LeagueLogType.LevelUp;
            case Sm_Consortia.LogAction.UPGRADE_TECH:
                return LeagueLogType.TechLevelUp;
        }
        // Any log action not listed maps to None.
        return LeagueLogType.None;
    }
}
