/*
 * Logs a player in against an HTTP account server and hands the session to StandalonePlugin.
 * Register and Login share one request slot, mRequest, and one pending account: a call while a
 * request is open is dropped, and each result callback frees the slot before reading the reply. A
 * successful register leads to a Login of the same account, and a successful login rewrites the
 * stored account string and reloads the list from it. OnStart parses that string and SetPopMenu
 * fills the popup and the inputs from the list.
 */
using AlleFen;
using UnityEngine;

/// <summary>
/// Login window. The accounts used on this device are kept under localAccountInfoKey as
/// "account,password,visitor|..." (visitor 1 for a guest). The account server (LoginAddress,
/// RegisterAddress) gives the session that the center server login then checks.
/// </summary>
public class QHUI_QHSDK : UIBase
{
    /// <summary>
    /// The strings start empty and isVisitor false, so an entry built for a typed account is a
    /// non-guest.
    /// </summary>
    public class AccountInfo
    {
        public bool isVisitor = false;
        public string account = string.Empty;
        public string password = string.Empty;
    }

    /// <summary>
    /// JsonFx fills these from the login reply; a field missing from the reply keeps its default,
    /// so a reply without _success reads as a failure.
    /// </summary>
    public class LoginResultData
    {
        public bool _success = false;
        public long timestamp = -1;
        public string sessionId = string.Empty;
        public int _errorCode = -1;
        public string accountId = string.Empty;
    }

    /// <summary>
    /// Only _success is read from the register reply; its default of false makes a reply lacking it
    /// a failure.
    /// </summary>
    public class RegisterResultData
    {
        public bool _success = false;
        public int _errorCode = -1;
        public string accountId = string.Empty;
    }

    /// <summary>
    /// Every read and write of the stored account string goes through this key.
    /// </summary>
    public static string localAccountInfoKey = "LocalAccountInfo";

    public UIInput inputAccount;
    public UIInput inputPassword;
    public UIPopupList popupAccount;

    /// <summary>
    /// Filled only by InitAccountList; the popup, the guest lookup and the login write-back all
    /// read it.
    /// </summary>
    public QHDictionary<string, AccountInfo> accountInfoList = new QHDictionary<string, AccountInfo>();

    public override void OnStart()
    {
        // A missing key reads as "null", which InitAccountList treats like an empty value and
        // leaves the list empty.
        InitAccountList(LocalPrefManager.GetStringValue(localAccountInfoKey, "null"));
        SetPopMenu();
        base.OnStart();
    }

    public void InitAccountList(string value)
    {
        // Cleared first, so the reload after a login replaces the entries rather than adding to
        // them.
        accountInfoList.Clear();
        if (string.IsNullOrEmpty(value) || value == "null")
        {
            return;
        }
        string[] accounts = value.Split('|');
        for (int i = 0; i < accounts.Length; i++)
        {
            // An entry needs at least three fields and a non-empty account; e.g. "a,b" or ",b,0"
            // is skipped, while "a,b,1" gives guest account "a" with password "b". Fields past the
            // third are ignored.
            string[] fields = accounts[i].Split(',');
            if (fields.Length < 3 || string.IsNullOrEmpty(fields[0]))
            {
                continue;
            }
            AccountInfo info = new AccountInfo();
            info.account = fields[0];
            info.password = fields[1];
            info.isVisitor = fields[2] == "1";
            accountInfoList[info.account] = info;
        }
    }

    /// <summary>
    /// The account list offers the stored accounts, the first one filled in.
    /// </summary>
    public void SetPopMenu()
    {
        if (popupAccount != null)
        {
            popupAccount.items.Clear();
            for (int i = 0; i < accountInfoList.keyList.Count; i++)
            {
                popupAccount.items.Add(accountInfoList.keyList[i]);
            }
        }
        // Only the first key fills the inputs; with no stored accounts the inputs keep their text.
        if (accountInfoList.keyList.Count > 0 && inputAccount != null)
        {
            AccountInfo info = accountInfoList[accountInfoList.keyList[0]];
            inputAccount.value = info.account;
            if (inputPassword != null)
            {
                inputPassword.value = info.password;
            }
        }
    }

    public void OnSelectAccount()
    {
        // A popup value that is not a stored key leaves the inputs as they are.
        if (popupAccount != null && accountInfoList.ContainsKey(popupAccount.value))
        {
            inputAccount.value = accountInfoList[popupAccount.value].account;
            inputPassword.value = accountInfoList[popupAccount.value].password;
        }
    }

    public void OnClickLogin()
    {
        // The account is trimmed, the password is not; an empty account gets the login-failed
        // prompt and no request.
        string account = inputAccount.value == null ? string.Empty : inputAccount.value.Trim();
        string password = inputPassword == null || inputPassword.value == null ? string.Empty : inputPassword.value;
        if (account.Length == 0)
        {
            UIManager.Instance.PushPrompt(LanguageManager.GetValue("SDK.Message_LoginFailed"));
            return;
        }
        // A stored account is the list's own object, so it keeps its isVisitor flag and its
        // password is overwritten in memory by the typed one before Login; a new name gets a
        // non-guest entry.
        AccountInfo info = accountInfoList.ContainsKey(account) ? accountInfoList[account] : new AccountInfo();
        info.account = account;
        info.password = password;
        Login(info);
    }

    /// <summary>
    /// A new account is registered with the account server, then logged in.
    /// </summary>
    public void OnClickRegister()
    {
        string account = inputAccount.value == null ? string.Empty : inputAccount.value.Trim();
        string password = inputPassword == null || inputPassword.value == null ? string.Empty : inputPassword.value;
        // A fresh entry, so an account registered here is stored as a non-guest.
        AccountInfo info = new AccountInfo();
        info.account = account;
        info.password = password;
        Register(info);
    }

    /// <summary>
    /// A guest keeps one generated account on this device; the first time it is registered.
    /// </summary>
    public void OnClickGuest()
    {
        // The first stored guest in keyList order is logged in again instead of a new one being
        // made.
        for (int i = 0; i < accountInfoList.keyList.Count; i++)
        {
            if (accountInfoList[accountInfoList.keyList[i]].isVisitor)
            {
                Login(accountInfoList[accountInfoList.keyList[i]]);
                return;
            }
        }
        AccountInfo guest = new AccountInfo();
        guest.isVisitor = true;
        // A Guid's "N" form is 32 hex digits; the first 12 follow the "guest" prefix for a
        // 17-character name, and a second Guid gives a 12-character password.
        guest.account = "guest" + System.Guid.NewGuid().ToString("N").Substring(0, 12);
        guest.password = System.Guid.NewGuid().ToString("N").Substring(0, 12);
        Register(guest);
    }

    /// <summary>
    /// pending is the account of the request in flight; both result callbacks read it.
    /// </summary>
    private AccountInfo pending;
    private HttpRequestWithBody mRequest;

    public void Register(AccountInfo info)
    {
        // A second call while a request is open is dropped without a prompt, so a double tap sends
        // one request.
        if (mRequest != null)
        {
            return;
        }
        pending = info;
        // Both values are URL-escaped; e.g. the password "a&b" is sent as "a%26b", so it cannot
        // split the query.
        string query = string.Format("?newAccount={0}&password={1}", System.Uri.EscapeDataString(info.account), System.Uri.EscapeDataString(info.password));
        mRequest = HttpRequestWithBody.StartRequest(HttpRequestWithBody.HTTPREQUEST_TYPE.GET, RuntimeConfig.GetString(RuntimeConfig.RegisterAddress, string.Empty), RegisterResult, query);
        NetPromptManager.Instance.AddConnectingPrompt("QHSDK.Register");
    }

    public void RegisterResult(bool succeed, string jsonstring, string error)
    {
        NetPromptManager.Instance.RemoveConnectingPrompt("QHSDK.Register");
        EndRequest();
        // A transport failure, an error text or an empty body all yield null and the
        // register-failed prompt.
        RegisterResultData data = succeed && string.IsNullOrEmpty(error) ? Read<RegisterResultData>(jsonstring) : null;
        if (data == null || !data._success)
        {
            UIManager.Instance.PushPrompt(LanguageManager.GetValue("SDK.Message_RegisterFailed"));
            return;
        }
        // The slot was freed by EndRequest above, so this Login is not dropped.
        Login(pending);
    }

    /// <summary>
    /// Asks the account server for a session; on success the account goes first in the stored
    /// list and the session is handed to the center server login.
    /// </summary>
    public void Login(AccountInfo info)
    {
        if (mRequest != null)
        {
            return;
        }
        pending = info;
        string query = string.Format("?account={0}&password={1}", System.Uri.EscapeDataString(info.account), System.Uri.EscapeDataString(info.password));
        mRequest = HttpRequestWithBody.StartRequest(HttpRequestWithBody.HTTPREQUEST_TYPE.GET, RuntimeConfig.GetString(RuntimeConfig.LoginAddress, string.Empty), LoginResult, query);
        NetPromptManager.Instance.AddConnectingPrompt("QHSDK.Login");
    }

    public void LoginResult(bool succeed, string jsonstring, string error)
    {
        EndRequest();
        // Any failure goes to StandalonePlugin.LoginFailed; the stored list is left untouched.
        LoginResultData data = succeed && string.IsNullOrEmpty(error) ? Read<LoginResultData>(jsonstring) : null;
        if (data == null || !data._success)
        {
            StandalonePlugin.Instance.LoginFailed();
            return;
        }
        AccountInfo info = pending;
        // This account goes first, then every other stored entry in keyList order, with its old
        // copy dropped; e.g. logging in "b" with stored "a" and "b" gives "b,pb,0|a,pa,0".
        string value = info.account + "," + info.password + "," + (info.isVisitor ? "1" : "0");
        for (int i = 0; i < accountInfoList.keyList.Count; i++)
        {
            AccountInfo other = accountInfoList[accountInfoList.keyList[i]];
            if (other.account != info.account)
            {
                value += "|" + other.account + "," + other.password + "," + (other.isVisitor ? "1" : "0");
            }
        }
        // Saved, then parsed back so the in-memory list matches what was stored.
        LocalPrefManager.SetStringValue(localAccountInfoKey, value);
        InitAccountList(value);

        LocalPrefManager.SetStringValue(LocalPrefManager.playerID, info.account);
        LocalPrefManager.SetStringValue(LocalPrefManager.loginType, info.isVisitor ? LocalPrefManager.loginType_visitor : LocalPrefManager.loginType_none);
        // The account id and session come from the server's reply, the guest flag from the pending
        // account.
        StandalonePlugin.Instance.SetLoginData(data.accountId, data.sessionId, info.isVisitor);
        StandalonePlugin.Instance.LoginSuccess();
    }

    private void EndRequest()
    {
        if (mRequest != null)
        {
            mRequest.Destroy();
            mRequest = null;
        }
    }

    private static T Read<T>(string jsonstring)
    {
        // An empty body gives null for these reference types, which both callers treat as failure.
        if (string.IsNullOrEmpty(jsonstring))
        {
            return default(T);
        }
        JsonFx.Json.JsonReaderSettings settings = new JsonFx.Json.JsonReaderSettings();
        settings.AllowNullValueTypes = true;
        return (T)new JsonFx.Json.JsonReader(jsonstring, settings).Deserialize(typeof(T));
    }
}
