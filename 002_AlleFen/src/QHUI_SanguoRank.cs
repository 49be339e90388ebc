/*
 * Shows one of two rankings, each fetched with a Cm_RANK request and drawn from its SM_RANK reply.
 * The tab buttons only send requests; each successful reply's action chooses the page, so what
 * shows follows the last reply, not the last tap. Replies are heard only while the window is
 * enabled. The arena reply goes to the QHUI_Sanguo_PvpRank on pvpRank; the officer reply is drawn
 * here into officerGrid.
 */
using System.Collections.Generic;
using UnityEngine;
using soldaNia.mProject.gameServer.protos;

/// <summary>
/// The Sanguo ranking, from the city main's function list: the arena's ranking page and the officer
/// ranking, each asked of the game server when its tab is tapped (the arena's when it opens).
/// </summary>
public class QHUI_SanguoRank : UIBase
{
    public UILabel labelTitle;
    public GameObject pvpRank;
    public GameObject officerRank;
    public QH_Grid officerGrid;
    public GameObject officerItem;

    public override void OnEnable()
    {
        GGameMsgProcess.Instance.AddMsgNotify((int)GMessageDefine.MsgTypeGameServer.SM_RANK, OnReceiveRank);
        base.OnEnable();
    }

    public override void OnDisable()
    {
        GGameMsgProcess.Instance.DeleteMsgNotify((int)GMessageDefine.MsgTypeGameServer.SM_RANK, OnReceiveRank);
        base.OnDisable();
    }

    public override void OnStart()
    {
        labelTitle.text = LanguageManager.GetValue("Ranking.Sanguo_Title");
        // Nothing on screen changes until the reply arrives; both pages keep what they showed.
        OnClickPvp();
        base.OnStart();
    }

    public void OnClickPvp()
    {
        Request(Cm_RANK.Action.PVP);
    }

    public void OnClickOfficer()
    {
        Request(Cm_RANK.Action.MILITARYRANK);
    }

    void Request(Cm_RANK.Action action)
    {
        NCMSanguoRank m = new NCMSanguoRank();
        // Only the action is set; one message type serves both tabs.
        m.msg.action = action;
        GameClient.Instance.SendMessage(m);
    }

    void OnReceiveRank(GTCPMessage message)
    {
        Sm_RANK rank = (message as NSMSanguoRank).msg;
        // A nonzero resultCode leaves both pages as they were.
        if (rank.resultCode != 0)
        {
            return;
        }
        pvpRank.SetActive(rank.action == Sm_RANK.Action.RESP_PVP);
        officerRank.SetActive(rank.action == Sm_RANK.Action.RESP_MILITARYRANK);
        if (rank.action == Sm_RANK.Action.RESP_PVP)
        {
            SData_SanguoRank data = new SData_SanguoRank();
            data.rankPvp = rank.rankPvp;
            data.myPvpInfo = rank.myPvpInfo;
            // The arena page gets a new SData_SanguoRank holding only the reply's list and the
            // player's own entry.
            pvpRank.GetComponent<QHUI_Sanguo_PvpRank>().SetData(data);
            return;
        }
        // Existing rows are gathered for reuse, the leftovers go to UnActiveUnuseItem after the
        // loop, and each row is named by its zero-padded index, e.g. Item0003 for the fourth.
        List<GameObject> rows = Common.GetCanUseItemList(officerGrid.gameObject);
        for (int i = 0; i < rank.rankMilitaryRank.Count; i++)
        {
            Sm_MilitaryRankList officer = rank.rankMilitaryRank[i];
            QHUI_Sanguo_OfficerRankItem row = Common.GetNewItemObj<QHUI_Sanguo_OfficerRankItem>(rows, officerGrid.gameObject, officerItem);
            row.gameObject.name = string.Format("Item{0:D4}", i);
            // the VIP badge as the arena's page shows it
            UISprite vip = new UISprite();
            // Lifelong picks the first sprite, otherwise a vipLv of 1 or more the second, else the
            // grey one; e.g. vipLv 0 and not lifelong gives grey.
            vip.spriteName = officer.isLifeLong ? "image_Paihang08" : officer.vipLv >= 1 ? "image_Paihang09" : "com_GeZi_101_Gray";
            // The player's own row is found by an equal rank with myMilitaryInfo; without that
            // entry no row is marked.
            bool mine = rank.myMilitaryInfo != null && officer.rank == rank.myMilitaryInfo.rank;
            // The marked row gets its own colour and every other row white; the name is turned
            // into text by GetStringByBuffer.
            row.SetData(officer.rank, officer.iconId, officer.socre, officer.militaryRank, officer.maxWinTimes, vip, CommonVariable.GetStringByBuffer(officer.name), mine ? new Color(1, 0.8862745f, 0.2627451f, 1) : Color.white, officer.id);
        }
        Common.UnActiveUnuseItem(rows);
        officerGrid.SetPosition();
    }

    public void OnClickClose()
    {
        UIManager.Instance.CloseUIWindow(UITYPE.SanguoRank);
    }
}
