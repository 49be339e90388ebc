/// <summary>
/// The arena building's window: the way to the arena and to the officer ranks.
/// </summary>
public class QHUI_PvpNew : UIBase
{
    public UILabel labelTitle;

    public override void OnStart()
    {
        labelTitle.text = LanguageManager.GetValue("Pvp.New_Title");
        base.OnStart();
    }

    public void OnClickArena()
    {
        UIManager.Instance.OpenUIWindow(UITYPE.PVP, SHOW_EFFECT.NONE);
    }

    public void OnClickOfficer()
    {
        QHUICtr_Pvp.RequestOfficer(soldaNia.mProject.gameServer.protos.Cm_MilitaryRank.Action.SYNC);
    }

    public void OnClickClose()
    {
        UIManager.Instance.CloseUIWindow(UITYPE.PvpNew);
    }
}
