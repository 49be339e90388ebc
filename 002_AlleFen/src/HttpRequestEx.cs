/*
 * Tracks native HTTP requests by an integer id so that a reply string arriving later can be routed
 * back to the callback that started it. StartHttpRequest picks a free id, and the constructor
 * registers the instance in the static table and hands the id to RuntimePlugin. Response parses
 * the reply, looks the id up and calls OnRequestEnd, which runs the callback and then unregisters.
 * PlatformLogger builds an identifier string and funnels each Log overload into the three-argument
 * form.
 */
using System;
using UnityEngine;

public class HttpRequestEx
{
    public delegate void DownloadCallback(bool succeed, string jsonstring, int errorCode, string errormsg);

    /// <summary>
    /// Holds every live request by markId. An entry stays until Destroy runs, which keeps the
    /// instance reachable while its reply is pending.
    /// </summary>
    protected static AlleFen.QHDictionary<int, HttpRequestEx> mRequestList = new AlleFen.QHDictionary<int, HttpRequestEx>();
    /// <summary>
    /// Next candidate id. StartHttpRequest steps it past ids still in use, wrapping below mMarkMax.
    /// For example, at 5 with ids 5 and 6 taken, it moves to 7; the constructor then takes 7 and
    /// leaves 8.
    /// </summary>
    protected static int mMarkIndex = 0;
    protected const int mMarkMax = 1000000000;

    private DownloadCallback mCallBack;
    public int markId = -1;

    /// <summary>
    /// Calling this directly skips the free-id search in StartHttpRequest, and the post-increment
    /// here does not wrap.
    /// </summary>
    public HttpRequestEx(string url, string requestBody, DownloadCallback callBack)
    {
        this.markId = mMarkIndex++;
        HttpRequestEx.mRequestList.Add(this.markId, this);
        this.mCallBack = callBack;
        this.StartRequest(url, requestBody);
    }

    public static HttpRequestEx StartHttpRequest(string url, string requestBody, DownloadCallback callBack)
    {
        int i = 0;
        for (; HttpRequestEx.mRequestList.ContainsKey(HttpRequestEx.mMarkIndex) && i < mMarkMax; i++)
        {
            HttpRequestEx.mMarkIndex = (HttpRequestEx.mMarkIndex + 1) % mMarkMax;
        }
        // All mMarkMax ids were probed and each is in use, so no request is started.
        if (i >= mMarkMax)
        {
            return null;
        }
        HttpRequestEx request = new HttpRequestEx(url, requestBody, callBack);
        return request;
    }

    /// <summary>
    /// Expects at least five '$'-separated fields: id, "1" for success, JSON text, error code and
    /// error message. None of the text may contain '$', or the fields shift. A reply whose id is
    /// unknown or already finished is ignored.
    /// </summary>
    public static void Response(string msg)
    {
        string[] msgParams = msg.Split('$');
        int markId = -1;
        // A non-numeric id makes TryParse set markId to 0 rather than leave it at -1.
        int.TryParse(msgParams[0], out markId);
        bool succeed = false;
        if (msgParams[1] == "1")
        {
            succeed = true;
        }
        string jsonString = msgParams[2];
        int errorCode = 0;
        int.TryParse(msgParams[3], out errorCode);
        string errorMsg = msgParams[4];

        if (HttpRequestEx.mRequestList.ContainsKey(markId))
        {
            HttpRequestEx.mRequestList[markId].OnRequestEnd(succeed, jsonString, errorCode, errorMsg);
        }
    }

    ~HttpRequestEx()
    {
        Destroy();
    }

    public void Destroy()
    {
        if (HttpRequestEx.mRequestList.ContainsKey(this.markId))
        {
            HttpRequestEx.mRequestList.Remove(this.markId);
        }
    }

    private void StartRequest(string url, string requestBody)
    {
        RuntimePlugin.CallFunctionNoReturn("HttpRequestEx", markId, url + requestBody);
    }

    public void OnRequestEnd(bool succeed, string jsonstring, int errorCode, string errormsg)
    {
        if (this.mCallBack != null)
        {
            this.mCallBack(succeed, jsonstring, errorCode, errormsg);
        }
        // Unregistering after the callback means a second reply with this id is dropped.
        Destroy();
    }
}

public class PlatformLogger
{
    /// <summary>
    /// The integer values, not the declaration order, are what get logged; for example,
    /// GUIDE_ENTER_MAINCITY passes 111.
    /// </summary>
    public enum LogCode
    {
        NONE = 0,
        START_GAME = 10,
        DOWNLOAD_VERSION_SUCCED = 20,
        DOWNLOAD_FILELIST_SUCCED = 30,
        INITIALIZE_TABLE_SUCCED = 40,
        LOAD_NOTICE_SUCCED = 50,
        LOGIN_SDK_SUCCED = 60,
        TUTORIALBATTLE_START_LOADING = 70,
        TUTORIALBATTLE_LOADINGCOST = 71,
        TUTORIALBATTLE_TIMECOST = 80,
        CENTERSERVER_START_REGISTER = 90,
        CENTERSERVER_REGISTER_SUCCED = 100,
        GAMESERVER_LOGIN_SUCCED = 110,
        PVE_STARTLOADING = 120,
        PVE_LOADINGCOST = 121,
        PVE_TIMECOST = 130,
        GUIDE_ENTER_MAINCITY = 111,
        GUIDE_FIRST_TOUCH = 112,
        GUIDE_CLICK_PVE = 113,
    }

    public static string mUrl = "http://203.0.113.10:8989/tpasa/clientLog/clientLog.jsp";

    protected static string _ID = string.Empty;
    public static string ID
    {
        get
        {
            if (string.IsNullOrEmpty(_ID))
            {
                _ID = PlayerPrefs.GetString("PlatformLoggerID");
                if (string.IsNullOrEmpty(_ID))
                {
                    // The ID is generated only once and then stored in PlayerPrefs. D6 pads short
                    // values with zeros, so 42 becomes "000042".
                    _ID = string.Format("{0:D6}", UnityEngine.Random.Range(0, int.MaxValue));
                    PlayerPrefs.SetString("PlatformLoggerID", _ID);
                }
            }
            // Only the random part is cached; the timestamp is read again on every get.
            return string.Format("{0}-{1}-{2}", TimeUtils.CurDateTimeTimeStamp(), _ID, SystemInfo.deviceUniqueIdentifier);
        }
    }

    public static void Log(LogCode code)
    {
        PlatformLogger.Log((int)code);
    }

    public static void Log(LogCode code, string requestBody)
    {
        PlatformLogger.Log((int)code, requestBody);
    }

    public static void Log(int code)
    {
        PlatformLogger.Log(code, string.Empty);
    }

    public static void Log(int code, string requestBody)
    {
        PlatformLogger.Log(mUrl, code, requestBody);
    }

    public static void Log(string url, int code, string requestBody)
    {
    }
}
