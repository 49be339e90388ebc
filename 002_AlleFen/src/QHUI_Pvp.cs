using System.Collections.Generic;
using UnityEngine;
using soldaNia.mProject.gameServer.protos;

/// <summary>
/// The arena: the player's rank, tries left and defending heroes, and the players ranked above to
/// challenge; the records, the defence line-up, the shop and the ranking from its buttons. It asks the game
/// server for the arena when it opens; QHUICtr_Pvp refreshes it with each arena reply.
/// </summary>
public class QHUI_Pvp : UIBase
{
    public UILabel labelTitle;
    public UILabel labelRank;
    public UILabel labelTimes;
    public QH_Grid grid;
    public GameObject item;
    public QH_Grid defendGrid;
    public GameObject heroHead;

    public override void OnStart()
    {
        labelTitle.text = LanguageManager.GetValue("Pvp.Main_Title");
        QHUICtr_Pvp.Request(Cm_Pvp.Action.SYNC, null);
        Refresh();
        base.OnStart();
    }

    public override void Refresh()
    {
        SData_Pvp.PvpInfo info = DataManager.Instance.data_Pvp.pvpInfo;
        labelRank.text = string.Format(LanguageManager.GetValue("Pvp.Main_Rank_Txt"), info.pvpRank);
        labelTimes.text = string.Format(LanguageManager.GetValue("Pvp.Main_Times_Txt"), info.hasPlunderNum);
        List<GameObject> rows = Common.GetCanUseItemList(grid.gameObject);
        for (int i = 0; i < info.enemys.keyList.Count; i++)
        {
            Sm_Pvp_PlayerInfo enemy = info.enemys[info.enemys.keyList[i]];
            QHUI_Pvp_PlayerInfoItem row = Common.GetNewItemObj<QHUI_Pvp_PlayerInfoItem>(rows, grid.gameObject, item);
            row.gameObject.name = string.Format("Item{0:D4}", i);
            row.SetData(enemy);
            row.SetEvent(gameObject, "OnClickChallenge", enemy);
        }
        Common.UnActiveUnuseItem(rows);
        grid.SetPosition();
        List<GameObject> heads = Common.GetCanUseItemList(defendGrid.gameObject);
        for (int i = 0; i < info.defendHeros.Count; i++)
        {
            QHUI_HeroHead head = Common.GetNewItemObj<QHUI_HeroHead>(heads, defendGrid.gameObject, heroHead);
            head.gameObject.name = string.Format("Hero{0:D4}", i);
            head.SetData(DataManager.Instance.data_HeroTeam.mHasHeroList[info.defendHeros[i].id]);
        }
        Common.UnActiveUnuseItem(heads);
        defendGrid.SetPosition();
        base.Refresh();
    }

    /// <summary>
    /// A challenge asks for the opponent's defenders, once the player has a try left.
    /// </summary>
    public void OnClickChallenge(Sm_Pvp_PlayerInfo enemy)
    {
        if (DataManager.Instance.data_Pvp.pvpInfo.hasPlunderNum <= 0)
        {
            UIManager.Instance.PushPrompt(LanguageManager.GetValue("Pvp.Main_NoTimes_Prompt"));
            return;
        }
        QHUICtr_Pvp.Request(Cm_Pvp.Action.PLUNDER, enemy.id);
    }

    public void OnClickRecord()
    {
        UIManager.Instance.OpenUIWindow(UITYPE.PVPRECORD, SHOW_EFFECT.NONE);
    }

    public void OnClickFormation()
    {
        if (UIManager.Instance.OpenUIWindow(UITYPE.PVE_SELECTHERO, SHOW_EFFECT.NONE))
        {
            UIManager.Instance.GetWindowScript<QHUI_Pve_SelectHero>(UITYPE.PVE_SELECTHERO).SetStorePvpHeroData();
        }
    }

    public void OnClickShop()
    {
        UIManager.Instance.OpenUIWindow(UITYPE.PVPSHOP, SHOW_EFFECT.NONE);
    }

    public void OnClickRank()
    {
        GGameMsgProcess.Instance.RequestPvpRank();
    }

    public void OnClickClose()
    {
        UIManager.Instance.CloseUIWindow(UITYPE.PVP);
    }
}
