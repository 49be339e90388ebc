using soldaNia.mProject.gameServer.protos;

/// <summary>
/// Rename window, opened from the player's info: the typed name is checked (not empty, no word of
/// the shield table) before it goes to the game server; the server's reply closes the window or,
/// refused, leaves it open with its prompt.
/// </summary>
public class QHUI_ChangeName : UIBase
{
    public UILabel labelTitle;
    public UIInput inputName;

    public override void OnStart()
    {
        labelTitle.text = LanguageManager.GetValue("ChangeName.Title");
        base.OnStart();
    }

    public override void OnEnable()
    {
        GGameMsgProcess.Instance.AddMsgNotify((int)GMessageDefine.MsgTypeGameServer.SM_PLAYER, OnReceivePlayerInfo);
        base.OnEnable();
    }

    public override void OnDisable()
    {
        GGameMsgProcess.Instance.DeleteMsgNotify((int)GMessageDefine.MsgTypeGameServer.SM_PLAYER, OnReceivePlayerInfo);
        base.OnDisable();
    }

    public void OnClickConfirm()
    {
        string name = inputName.value.Trim();
        if (name == string.Empty)
        {
            UIManager.Instance.PushPrompt(LanguageManager.GetValue("ChangeName.Name_Empty"));
            return;
        }
        if (GameCommon.ChangeShieldLanguage(name, '*') != name)
        {
            UIManager.Instance.PushPrompt(LanguageManager.GetValue("ChangeName.Name_Shield"));
            return;
        }
        NCM_Player m = new NCM_Player();
        m.msg.action = Cm_Player.Action.RENAME;
        m.msg.newName = RuntimeCommon.GetBytesFromString(name);
        GameClient.Instance.SendMessage(m);
    }

    void OnReceivePlayerInfo(GTCPMessage message)
    {
        NSMPlayer player = message as NSMPlayer;
        if (player.msg.action != Sm_Player.Action.RSEP_RENAME)
        {
            return;
        }
        if (player.msg.resultCode == 0)
        {
            OnClickClose();
        }
        else
        {
            UIManager.Instance.PushPrompt(LanguageManager.GetValue("ChangeName.Name_Used"));
        }
    }

    public void OnClickClose()
    {
        UIManager.Instance.CloseUIWindow(UITYPE.CHANGENAME);
    }
}
