/*
 * Sends a typed gift code to the game server and reacts to the reply. The reply handler is
 * registered for SM_PRESENT only while the window is enabled. A code that is empty after trimming
 * is never sent.
 */
using soldaNia.mProject.gameServer.protos;

/// <summary>
/// Gift code window, opened from the player's info: the typed code goes to the game server; its
/// answer (NSMExchangePackage) shows as a prompt, and a code taken closes the window.
/// </summary>
public class QHUI_ExchangePackage : UIBase
{
    public UILabel labelTitle;
    public UIInput inputCode;

    public override void OnStart()
    {
        labelTitle.text = LanguageManager.GetValue("ExchangePackage.Title");
        base.OnStart();
    }

    public override void OnEnable()
    {
        GGameMsgProcess.Instance.AddMsgNotify((int)GMessageDefine.MsgTypeGameServer.SM_PRESENT, OnReceivePresent);
        base.OnEnable();
    }

    public override void OnDisable()
    {
        GGameMsgProcess.Instance.DeleteMsgNotify((int)GMessageDefine.MsgTypeGameServer.SM_PRESENT, OnReceivePresent);
        base.OnDisable();
    }

    public void OnClickExchange()
    {
        // Trimming comes first, so a code of only spaces counts as empty.
        string code = inputCode.value.Trim();
        if (code == string.Empty)
        {
            UIManager.Instance.PushPrompt(LanguageManager.GetValue("ExchangePackage.Code_Empty"));
            return;
        }
        NCMPresent m = new NCMPresent();
        m.msg.action = Cm_Present.Action.USER_PRESENT;
        m.msg.presentId = RuntimeCommon.GetBytesFromString(code);
        GameClient.Instance.SendMessage(m);
    }

    void OnReceivePresent(GTCPMessage message)
    {
        // Any non-zero result code gets the same wrong-code prompt and leaves the window open for
        // another try. Zero shows the taken prompt and closes the window.
        if ((message as NSMExchangePackage).msg.resultCode != 0)
        {
            UIManager.Instance.PushPrompt(LanguageManager.GetValue("ExchangePackage.Code_Wrong"));
            return;
        }
        UIManager.Instance.PushPrompt(LanguageManager.GetValue("ExchangePackage.Code_Taken"));
        OnClickClose();
    }

    public void OnClickClose()
    {
        UIManager.Instance.CloseUIWindow(UITYPE.EXCHANGE_PACKEGE);
    }
}
