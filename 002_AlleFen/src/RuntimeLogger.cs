/*
 * Sends event codes to a remote log endpoint as a GET query built from a per-install identifier,
 * the event code and an optional body. Every Log overload funnels into Log(url, code, body), which
 * writes the request to the local log and starts an HTTP request.
 */
using System;
using UnityEngine;

public class RuntimeLogger
{
    public enum LogCode
    {
        NONE = 0,
        START_GAME = 10,
    }

    public static string mUrl = "http://203.0.113.10:8080/clientLog/clientLog.jsp";

    protected static string _ID = string.Empty;
    public static string ID
    {
        get
        {
            // The random number is generated once and kept in PlayerPrefs. The returned ID also
            // embeds the current millisecond timestamp, so each read gives a different string,
            // such as "<ms>-000042-<device id>".
            if (string.IsNullOrEmpty(_ID))
            {
                _ID = PlayerPrefs.GetString("PlatformLoggerID");
                if (string.IsNullOrEmpty(_ID))
                {
                    _ID = string.Format("{0:D6}", UnityEngine.Random.Range(0, int.MaxValue));
                    PlayerPrefs.SetString("PlatformLoggerID", _ID);
                }
            }
            return string.Format("{0}-{1}-{2}", CurDateTimeTimeStamp(), _ID, SystemInfo.deviceUniqueIdentifier);
        }
    }

    public static string CurDateTimeTimeStamp()
    {
        return Convert.ToInt64((DateTime.UtcNow - new DateTime(1970, 1, 1, 0, 0, 0, 0)).TotalMilliseconds).ToString();
    }

    public static void Log(LogCode code)
    {
        Log((int)code);
    }

    public static void Log(LogCode code, string requestBody)
    {
        Log((int)code, requestBody);
    }

    public static void Log(int code)
    {
        Log(code, string.Empty);
    }

    public static void Log(int code, string requestBody)
    {
        Log(mUrl, code, requestBody);
    }

    public static void Log(string url, int code, string requestBody)
    {
        // The query has the form ?log=ID:code, with :body appended when a body is given.
        string query = string.Format("?log={0}:{1}", ID, code);
        if(!string.IsNullOrEmpty(requestBody))
        {
            query = string.Format("{0}:{1}", query, requestBody);
        }
        RuntimeCommon.Log(string.Format("CheckLog ID = {2} {0}{1}", url, query, (LogCode)code));
        HttpRequestWithBody request = HttpRequestWithBody.StartRequest(HttpRequestWithBody.HTTPREQUEST_TYPE.GET, url, null, query);
        request.Update();
    }
}
