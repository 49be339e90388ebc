/*
 * Thin wrapper over Unity PlayerPrefs for string and int values, plus key names for saved login
 * details, a pending order and the login type with its allowed values.
 */
using UnityEngine;

public class LocalPrefManager {
    public static string playerID = "playerID";
    public static string playerPass = "playerPass";
    public static string rememberID = "rememberID";
    public static string notDoneOrder = "notDoneOrder";

    public static readonly string loginType = "loginType";
    public static readonly string loginType_none = "none";
    public static readonly string loginType_visitor = "visitor";
    public static readonly string loginType_facebook = "facebook";
    public static readonly string loginType_yijie = "yijie";

    public static string GetStringValue(string key, string defaultValue)
    {
        return PlayerPrefs.GetString(key, defaultValue);
    }

    public static void SetStringValue(string key, string value)
    {
        // PlayerPrefs holds writes in memory until PlayerPrefs.Save or application quit, and this
        // class never calls Save.
        PlayerPrefs.SetString(key, value);
    }

    public static int GetIntValue(string key, int defaultValue)
    {
        return PlayerPrefs.GetInt(key, defaultValue);
    }

    public static void SetIntValue(string key, int value)
    {
        PlayerPrefs.SetInt(key, value);
    }
}
