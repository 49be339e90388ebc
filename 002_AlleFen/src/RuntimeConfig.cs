/*
 * Holds runtime settings as a string-to-string map keyed by the constants below. Initialize
 * replaces the whole map with one read from a byte buffer. InitializeVersionConfig then overwrites
 * selected keys with values from an online version config. The typed getters read a key and parse
 * it with the RuntimeCommon helpers. Call Initialize first, because running it after
 * InitializeVersionConfig discards those overrides.
 */
using UnityEngine;
using System.Collections.Generic;

public class RuntimeConfig
{
    /// <summary>
    /// Lookup keys for mData. Dictionary lookups are case-sensitive, so each key's text, including
    /// its case, must match the keys in the loaded data exactly.
    /// </summary>
    public static readonly string ConfigUrl = "ConfigUrl";
    public static readonly string VersionCode = "VersionCode";
    public static readonly string ConfigJson = "ConfigJson";
    public static readonly string DownloadUrl = "DownloadUrl";

    public static readonly string NoticeVisible = "noticeVisible";
    public static readonly string NoticeUrl = "NoticeUrl";
    
    public static readonly string Platform = "Platform";
    public static readonly string Branch = "Branch"; 
    public static readonly string CenterIP = "CenterIP";
    public static readonly string CenterPort = "CenterPort";
    public static readonly string Language = "Language";
    public static readonly string Font = "Font";
    public static readonly string HttpPath = "HttpPath";
    public static readonly string LoginAddress = "LoginAddress";
    public static readonly string RegisterAddress = "RegisterAddress";
    public static readonly string GuestRegisterAddress = "GuestRegisterAddress";
    public static readonly string GetAreaUrl = "GetAreaUrl";
    public static readonly string GetLastAreaUrl = "GetLastAreaUrl";
    public static readonly string PayCallbackUrl = "payCallbackUrl";
    public static readonly string LoginLogUrl = "LoginLogUrl";
    
    public static readonly string TestFlag = "testFlag";
    public static readonly string TestPay1Yuan = "testPay1Yuan";
    public static readonly string PayType = "payType";
    public static readonly string GetAppCanDownload = "GetAppCanDownload";
    public static readonly string Publisher = "Publisher";
    public static readonly string Channel = "Channel";
    public static readonly string AdPlatform = "AdPlatform";
    public static readonly string AdPlan = "AdPlan";

    /// <summary>
    /// Starts empty, so lookups before Initialize return defaults and SetData can add keys.
    /// </summary>
    private static Dictionary<string, string> mData = new Dictionary<string, string>();

    /// <summary>
    /// A null buffer keeps the current map. Any other buffer replaces the map rather than merging
    /// into it.
    /// </summary>
    public static void Initialize(byte[] buffer)
    {
        if (buffer == null)
        {
            return;
        }

        ByteReader reader = new ByteReader(buffer);
        mData = reader.ReadDictionary();
    }

    /// <summary>
    /// Non-string fields such as centerPort are stored as their ToString text, so GetInt and
    /// GetBool can parse them back later. String fields are stored as given.
    /// </summary>
    public static void InitializeVersionConfig(OnlineVersionConfigData config)
    {
        SetData(NoticeUrl, config.noticeUrl);
        SetData(NoticeVisible, config.noticeVisible.ToString());
        SetData(CenterIP, config.centerIp);
        SetData(CenterPort, config.centerPort.ToString());

        SetData(HttpPath, config.httpPath);
        SetData(LoginAddress, config.loginAddress);
        SetData(RegisterAddress, config.registerAddress);
        SetData(GuestRegisterAddress, config.guestRegisterAddress);
        SetData(GetAreaUrl, config.getAreaUrl);
        SetData(GetLastAreaUrl, config.getLastAreaUrl);
        SetData(PayCallbackUrl, config.payCallbackUrl);
        SetData(LoginLogUrl, config.loginLogUrl);
        SetData(PayType, config.payType);
        SetData(TestFlag, config.testFlag);
        SetData(TestPay1Yuan, config.testPay1Yuan);
    }

    /// <summary>
    /// Overwrites an existing key or adds a new one, so a key never appears twice.
    /// </summary>
    public static void SetData(string key, string data)
    {
        if (mData.ContainsKey(key))
        {
            mData[key] = data;
        }
        else
        {
            mData.Add(key, data);
        }
    }

    /// <summary>
    /// A missing key, or a map left null by loading, gives def.
    /// </summary>
    public static string GetString(string key, string def = "")
    {
        if (mData != null && mData.ContainsKey(key))
        {
            return mData[key];
        }
        return def;
    }

    /// <summary>
    /// A missing key reaches the parser as an empty string, so def is returned, as it is for an
    /// unparsable value.
    /// </summary>
    public static int GetInt(string key, int def)
    {
        return RuntimeCommon.GetInt(GetString(key, string.Empty), def);
    }

    public static float GetFloat(string key, float def)
    {
        return RuntimeCommon.GetFloat(GetString(key, string.Empty), def);
    }

    public static bool GetBool(string key, bool def)
    {
        return RuntimeCommon.GetBool(GetString(key, string.Empty), def);
    }

    public static Color GetColor(string key, Color def)
    {
        return RuntimeCommon.GetColor(GetString(key, string.Empty), def);
    }

    public static List<string> GetArray(string key)
    {
        return RuntimeCommon.GetArray(GetString(key, string.Empty));
    }
}
