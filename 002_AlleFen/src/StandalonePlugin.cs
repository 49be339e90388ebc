/*
 * Serves as the runtime plug-in for non-phone builds, keeping the signed-in uid, session id and
 * guest flag in a singleton made on first use. Login only opens the QHSDK window. SetLoginData
 * stores what it is given and copies it to PlatformTool. LoginSuccess and LoginFailed both clear
 * the connecting prompt; success then notifies PluginNotify, while failure wipes the stored login
 * and shows a message. The CallFunction* methods map string commands onto these; GetLoginData is
 * the only non-default result they return.
 */
using UnityEngine;

/// <summary>
/// The plug-in of a player that is not a phone. No sign-in SDK stands behind it: the login window
/// gives the account, the center server checks it, and a payment is never made.
/// </summary>
public class StandalonePlugin : IRuntimePlugin
{
    private static StandalonePlugin _instance = null;
    public static StandalonePlugin Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = new StandalonePlugin();
            }
            return _instance;
        }
    }

    /// <summary>
    /// Empty until SetLoginData stores a login, and empty again after Logout.
    /// </summary>
    public string uid = string.Empty;
    public string sessionId = string.Empty;
    public bool isGuest;

    /// <summary>
    /// Opens the login window; the rest follows from the player's input there.
    /// </summary>
    public void Login()
    {
        // Skips the open call when the window is already open, so repeated Login or ReLogin
        // commands leave one window.
        if (!UIManager.Instance.IsOpen(UITYPE.QHSDK))
        {
            UIManager.Instance.OpenUIWindow(UITYPE.QHSDK, SHOW_EFFECT.NONE);
        }
    }

    public void Logout()
    {
        // Logout is just SetLoginData with empty values, so PlatformTool is told of the cleared
        // state too.
        SetLoginData(string.Empty, string.Empty, false);
    }

    public void SetLoginData(string uid, string sessionId, bool isGuest = false)
    {
        this.uid = uid;
        this.sessionId = sessionId;
        this.isGuest = isGuest;
        // The guest flag goes to PlatformTool as text: "1" for a guest, "0" otherwise.
        PlatformTool.instance.setLoginInfo(uid, sessionId, isGuest ? "1" : "0", string.Empty);
    }

    public string GetLoginData()
    {
        // Example: uid 42 and session abc give "?uid=42&sessionid=abc". Values are inserted
        // without URL escaping, and after Logout the result is "?uid=&sessionid=".
        return string.Format("?uid={0}&sessionid={1}", uid, sessionId);
    }

    public void LoginSuccess()
    {
        NetPromptManager.Instance.RemoveConnectingPrompt("QHSDK.Login");
        PluginNotify.Instance.LoginSuccess();
    }

    public void LoginFailed()
    {
        NetPromptManager.Instance.RemoveConnectingPrompt("QHSDK.Login");
        // Failure also clears the stored login, so GetLoginData then returns empty values.
        Logout();
        UIManager.Instance.PushPrompt(LanguageManager.GetValue("SDK.Message_LoginFailed"));
    }

    /// <summary>
    /// One-button message; the button sends function to the object named receiver, when both are
    /// given.
    /// </summary>
    public void MessageBoxOne(string title, string message, string button, string receiver, string function)
    {
        SecondConfirmData.ButtonData ok = new SecondConfirmData.ButtonData(RESOURCE_TYPE.NONE, button, 0,
            delegate(object[] args)
            {
                // Checked when the button is pressed, not when the box is built; the delegate
                // captures receiver and function.
                if (string.IsNullOrEmpty(receiver) || string.IsNullOrEmpty(function))
                {
                    return;
                }
                GameObject go = GameObject.Find(receiver);
                if (go != null)
                {
                    // With DontRequireReceiver, an object that has no such method is passed over
                    // silently.
                    go.SendMessage(function, SendMessageOptions.DontRequireReceiver);
                }
            });
        UIManager.Instance.OpenSecondConfirmWindow(new SecondConfirmData(title, message, new SecondConfirmData.ButtonData[] { ok }), SHOW_EFFECT.NONE);
    }

    public void CallFunctionNoReturn(string function, params object[] args)
    {
        switch (function)
        {
            case "Login":
            case "ReLogin":
                Login();
                break;
            case "Logout":
                Logout();
                break;
            case "BuyItemWithInfo":
                // Arguments are joined with colons, with null as empty: (101, null, "x") gives
                // "101::x", which goes straight to PayReturn.
                PluginNotify.Instance.PayReturn(string.Join(":", System.Array.ConvertAll(args, a => a == null ? string.Empty : a.ToString())));
                break;
        }
    }

    public string CallFunctionReturnString(string function, params object[] args)
    {
        // Any other function name gives an empty string; args are ignored.
        return function == "GetLoginData" ? GetLoginData() : string.Empty;
    }

    public bool CallFunctionReturnBool(string function, params object[] args)
    {
        return false;
    }

    public int CallFunctionReturnInt(string function, params object[] args)
    {
        return 0;
    }

    public float CallFunctionReturnFloat(string function, params object[] args)
    {
        return 0f;
    }

    public long CallFunctionReturnLong(string function, params object[] args)
    {
        return 0L;
    }
}
