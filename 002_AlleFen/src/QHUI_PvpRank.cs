using soldaNia.mProject.gameServer.protos;

/// <summary>
/// The arena's ranking, opened from the city main's rank button and the arena: the ranking page of
/// the Sanguo ranking, filled from the arena's last ranking reply.
/// </summary>
public class QHUI_PvpRank : QHUI_Sanguo_PvpRank
{
    public override void OnStart()
    {
        SData_Pvp pvp = DataManager.Instance.data_Pvp;
        SData_SanguoRank rank = new SData_SanguoRank();
        rank.rankPvp = pvp.rankInfo;
        Sm_Pvp_RankInfo mine = pvp.rankInfo.Find(r => r.rank == pvp.pvpInfo.pvpRank);
        rank.myPvpInfo = mine != null ? mine.playerInfo : null;
        SetData(rank);
        base.OnStart();
    }

    public void OnClickClose()
    {
        UIManager.Instance.CloseUIWindow(UITYPE.PvpRank);
    }
}
