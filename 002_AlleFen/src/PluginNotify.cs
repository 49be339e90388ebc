using System.Collections;
using UnityEngine;

/// <summary>
/// What a sign-in or pay SDK reports back to the game: login done, area chosen, payment result,
/// quit asked. On a player that is not a phone StandalonePlugin is the SDK.
/// </summary>
public class PluginNotify
{
    private static PluginNotify _instance = null;
    public static PluginNotify Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = new PluginNotify();
            }
            return _instance;
        }
    }

    public void Initialize()
    {
        if (Application.platform != RuntimePlatform.Android && Application.platform != RuntimePlatform.IPhonePlayer)
        {
            RuntimePlugin.RegisterPlugin(StandalonePlugin.Instance);
        }
    }

    public void QHLogin()
    {
        StandalonePlugin.Instance.Login();
    }

    /// <summary>
    /// The login window gives way to the area list, which gets the account once it has started.
    /// </summary>
    public void LoginSuccess()
    {
        UIManager.Instance.CloseUIWindow(UITYPE.QHSDK);
        if (!UIManager.Instance.IsOpen(UITYPE.SelectArea))
        {
            UIManager.Instance.OpenUIWindow(UITYPE.SelectArea, SHOW_EFFECT.NONE);
        }
        StandalonePlugin plugin = StandalonePlugin.Instance;
        Common.StartDontDestroyCoroutine(SetSelectAreaData(plugin.uid, plugin.sessionId, plugin.isGuest));
    }

    private IEnumerator SetSelectAreaData(string uid, string sessionId, bool isGuest)
    {
        yield return null;
        QHUI_SelectArea selectArea = UIManager.Instance.GetWindowScript<QHUI_SelectArea>(UITYPE.SelectArea);
        if (selectArea != null)
        {
            selectArea.SetData(uid, sessionId, isGuest);
        }
    }

    public void SelectAreaSuccuse(string uid, string sessionId, bool isGuest, int areaNumber)
    {
        GameMain.StartConnection(PlatformTool.instance.centerIP, PlatformTool.instance.centerPort, uid, sessionId, areaNumber, isGuest);
    }

    /// <summary>
    /// No payment is made on this player: every pay result counts as failed.
    /// </summary>
    public void PayReturn(string data)
    {
        DataManager.Instance.data_Order.OnSDKPayReturn(false, data);
    }

    public void QuitGameConfirm()
    {
        MainMonobehaviour.MessageBoxTwo("退出游戏", "确定要退出游戏吗？", LanguageManager.GetValue("Common.Button_OK"), LanguageManager.GetValue("Common.Button_Cancel"),
            delegate(object[] args) { Application.Quit(); }, null);
    }
}
