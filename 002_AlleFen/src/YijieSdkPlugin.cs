/*
 * Wraps calls from C# into the current Android activity through `AndroidJavaObject`: it calls Java
 * methods by name, with or without a return value, and reads or sets Java fields by name. A single
 * lazily created instance holds the activity, and every entry point retries fetching it if
 * missing. Off Android each entry point only logs an error, returning the supplied default where
 * there is a return value. The public methods map game actions such as login, payment, role data
 * and statistics onto named Java methods.
 */
using UnityEngine;
using System.Text;

public class YijieSdkPlugin
{
    /// <summary>
    /// This is the name of the Java field that `SetMessageReceiver` writes the receiver name into.
    /// </summary>
    public static readonly string UNITY_MESSAGE_RECEIVER = "UNITY_MESSAGE_RECEIVER";

    // Meta-data key names
    public static readonly string FIELDNAME_PACKAGEVERSIONCODE = "packageVersionCode";
    public static readonly string FIELDNAME_TDAPPID = "tdAppId";
    public static readonly string FIELDNAME_TDCHANNELID = "tdchannelId";
    public static readonly string FIELDNAME_TDADAPPID = "tdadAppId";
    public static readonly string FIELDNAME_TDADCHANNELID = "tdadChannelId";

    // Events
    public static readonly int EVENT_START_APP = 1;
    public static readonly int EVENT_CLICK_CLOSE_NOTICE = 2;
    public static readonly int EVENT_CLICK_LOGIN = 3;
    public static readonly int EVENT_CLICK_ENTER_GAME = 4;
    public static readonly int EVENT_LEVEL_TO_7 = 5;
    public static readonly int EVENT_LEVEL_TO_20 = 6;
    public static readonly int EVENT_LEVEL_TO_35 = 7;
    public static readonly int EVENT_CLICK_JOIN = 8;
    /// <summary>
    /// `YijieSdk.OnLoginFail` sends this through `tdat_onCustEvent`.
    /// </summary>
    public static readonly int EVENT_LOGIN_FAIL = 9;
    public static readonly int EVENT_LOGINCHECK_FAIL = 10;

    private static YijieSdkPlugin _instance;

    /// <summary>
    /// The activity is fetched once here; if that fails, each later call tries again before giving
    /// up.
    /// </summary>
    public static YijieSdkPlugin GetInstance()
    {
        if (_instance == null)
        {
            _instance = new YijieSdkPlugin();
            _instance.InitActivityObject();
        }
        return _instance;
    }

    private AndroidJavaObject _currentActivity;

    /// <summary>
    /// Reads the static `currentActivity` of Unity's `UnityPlayer` class. The `AndroidJavaClass`
    /// wrapper is disposed by the using block, while the activity reference is kept.
    /// </summary>
    private void InitActivityObject()
    {
        if (Application.platform == RuntimePlatform.Android)
        {
            using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
            {
                _currentActivity = jc.GetStatic<AndroidJavaObject>("currentActivity");
            }
        }
        else
        {
            Debug.LogError("Need Android platform.");
        }
    }

    /// <summary>
    /// Runs a void Java method on the activity. Nothing is reported back, so a missing platform or
    /// activity only shows in the log.
    /// </summary>
    private void Call(string methodName, params object[] args)
    {
        if (Application.platform == RuntimePlatform.Android)
        {
            if (_currentActivity == null)
            {
                InitActivityObject();
            }

            if (_currentActivity == null)
            {
                Debug.LogError("MainActivity is null!");
                return;
            }

            // Logs the call as text before making it: strings are quoted, nulls are shown as null
            // and other values use ToString, so `Call("login", "Login")` logs login("Login").
            if (args != null)
            {
                StringBuilder sb = new StringBuilder();
                for (int i = 0; i < args.Length; ++i)
                {
                    if (i > 0)
                    {
                        sb.Append(", ");
                    }
                    if (args[i] == null)
                    {
                        sb.Append("null");
                    }
                    else if (args[i] is string)
                    {
                        sb.Append("\"").Append(args[i].ToString()).Append("\"");
                    }
                    else
                    {
                        sb.Append(args[i].ToString());
                    }
                }
                Debug.Log("Call method " + methodName + "(" + sb.ToString() + ")");
            }
            else
            {
                Debug.Log("Call method " + methodName + "()");
            }
            // `AndroidJavaObject.Call` looks up the Java method by this name and by the argument
            // types, so the Java signature must match the order and types passed.
            _currentActivity.Call(methodName, args);
        }
        else
        {
            Debug.LogError("Need Android platform.");
        }
    }

    /// <summary>
    /// Like `Call`, but it returns the Java result as T. `defaultReturn` is the fallback when not
    /// on Android or when no activity can be had.
    /// </summary>
    private T CallWithReturn<T>(string methodName, T defaultReturn, params object[] args)
    {
        if (Application.platform == RuntimePlatform.Android)
        {
            if (_currentActivity == null)
            {
                InitActivityObject();
            }

            if (_currentActivity == null)
            {
                Debug.LogError("MainActivity is null!");
                return defaultReturn;
            }
            RuntimeCommon.Log("Call method " + methodName + " " + args);
            return _currentActivity.Call<T>(methodName, args);
        }
        else
        {
            Debug.LogError("Need Android platform.");
        }
        return defaultReturn;
    }

    /// <summary>
    /// Reads a Java field of the activity by name and type, with the same fallback rule as
    /// `CallWithReturn`.
    /// </summary>
    public T GetFieldValue<T>(string fieldName, T defaultValue)
    {
        if (Application.platform == RuntimePlatform.Android)
        {
            if (_currentActivity == null)
            {
                InitActivityObject();
            }

            if (_currentActivity == null)
            {
                Debug.LogError("MainActivity is null!");
                return defaultValue;
            }

            RuntimeCommon.Log("Get field " + fieldName + ", default: " + defaultValue);
            return _currentActivity.Get<T>(fieldName);
        }
        else
        {
            Debug.LogError("Need Android platform.");
        }
        return defaultValue;
    }

    /// <summary>
    /// Off Android, or without an activity, this returns an empty string, which is also logged.
    /// </summary>
    public string ReadMetaData(string name)
    {
        string returnValue = CallWithReturn<string>("readMetaData", string.Empty, name);
        RuntimeCommon.Log("ReadMetaData " + name + " is " + returnValue);
        return returnValue;
    }

    /// <summary>
    /// Stores `receiverName` in the activity's Java field of that name. It uses the same platform
    /// and activity checks as `Call`, with nothing to return.
    /// </summary>
    public void SetMessageReceiver(string receiverName)
    {
        if (Application.platform == RuntimePlatform.Android)
        {
            if (_currentActivity == null)
            {
                InitActivityObject();
            }

            if (_currentActivity == null)
            {
                Debug.LogError("MainActivity is null!");
                return;
            }

            RuntimeCommon.Log("Set field " + UNITY_MESSAGE_RECEIVER + " to " + receiverName);
            _currentActivity.Set<string>(UNITY_MESSAGE_RECEIVER, receiverName);
        }
        else
        {
            Debug.LogError("Need Android platform.");
        }
    }


    public void SDKExit()
    {
        Call("SDKExit");
    }

    /// <summary>
    /// The Java login and logout methods each receive one string argument, fixed here as Login and
    /// Logout.
    /// </summary>
    public void Login()
    {
        Call("login", "Login");
    }
    public void Logout()
    {
        Call("logout", "Logout");
    }

    /// <summary>
    /// Adds to clip board.将文本拷贝到剪贴板
    /// </summary>
    /// <param name="_text">Text.</param>
    public void CopyText(string _text)
    {
        Call("AddToClipBoard", _text);
    }




    /// <summary>
    /// 设置角色信息
    /// </summary>
    /// <param name="roleId">Role identifier.</param>
    /// <param name="roleName">Role name.</param>
    /// <param name="roleLevel">Role level.</param>
    /// <param name="zoneId">Zone identifier.</param>
    /// <param name="zoneName">Zone name.</param>
    public void SetRoleData(string roleId, string roleName, string roleLevel, string zoneId, string zoneName)
    {
        // All five role fields are strings and go across in this order.
        Call("setRoleData", roleId, roleName, roleLevel, zoneId, zoneName);
    }

    /// <summary>
    /// 支付请求.调支付后刷新
    /// </summary>
    /// <param name="callBackUrl">Call back URL.回调地址</param>
    /// <param name="callBackInfo">Call back info.回调地址附带的参数</param>
    /// <param name="count">Count.购买数量</param>
    /// <param name="unitPrice">Unit price.该物品价格</param>
    /// <param name="unitName">Unit name.该物品的名称</param>
    public void Pay(int unitPrice, string unitName, int count, string callBackInfo, string callBackUrl)
    {
        // Arguments go across as declared here: int price, string name, int count, then the info
        // and URL strings.
        Call("pay", unitPrice, unitName, count, callBackInfo, callBackUrl);
    }

    /// <summary>
    /// 充值请求
    /// </summary>
    /// <param name="callBackUrl">Call back URL.充值回调地址</param>
    /// <param name="callBackInfo">Call back info.充值回调地址附带的参数</param>
    /// <param name="count">Count.充值数量</param>
    /// <param name="unitPrice">Unit price.充值单位</param>
    /// <param name="itemName">Item name.充值物品名称比如 元宝那么这个充值的就是元宝.</param>
    public void Charge(string itemName, int unitPrice, int count, string callBackInfo, string callBackUrl)
    {
        // `Charge` puts the item name first, then the int price and count, then the info and URL
        // strings.
        Call("charge", itemName, unitPrice, count, callBackInfo, callBackUrl);
    }

    /// <summary>
    /// 获取音乐功能是否启用
    /// </summary>
    /// <returns>The music enabled.</returns>
    public bool IsMusicEnabled()
    {
        // This is false when not on Android or when the activity is missing, regardless of the
        // Java side.
        return CallWithReturn<bool>("isMusicEnabled", false);
    }

    /// <summary>
    /// 数据统计接口.
    /// </summary>
    /// <param name="key">Key.</param>
    /// <param name="value">Value.</param>
    public void SetData(string key, object value)
    {
        // `value` is passed as an object; `YijieSdkHelper` passes JSON strings here.
        Call("setData", key, value);
    }

    public string Extend(string data, string callback)
    {
        // Returns the Java result, or an empty string off Android or without an activity.
        return CallWithReturn<string>("extend", string.Empty, data, callback);
    }

    #region talkingdata tongji
    public void tdat_onRegister(string userId)
    {
    }

    public void tdat_onLogin(string userId)
    {
    }

    public void tdat_onCreateRole(string data)
    {
    }

    public void tdat_onPay(string userId, string orderId, int amount, string currency, string payType)
    {
    }

    //设置自定义参数;
    public void tdat_onCustEvent(int eventId)
    {
    }
    #endregion
}
