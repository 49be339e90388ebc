/*
 * Stores localized UI strings in a map loaded from a byte buffer and returns the text for a key,
 * or a fallback supplied by the caller. The static fields name the keys for the loading,
 * version-check, resource-check and upgrade dialogs, and each field holds its own name as the
 * lookup key. Every getter returns its default until Initialize has loaded the map.
 */
using System.Collections.Generic;

public class RuntimeLanguageConfig
{
    /// <summary>
    /// The values of these fields are what reach the map. Reassigning one of these non-readonly
    /// fields changes which entry it looks up.
    /// </summary>
    public static string LOADING = "LOADING";
    public static string TITLE_CONNECTERROR = "TITLE_CONNECTERROR";
    public static string TEXT_CONNECTERROR = "TEXT_CONNECTERROR";
    public static string BUTTON_CONNECTERROR = "BUTTON_CONNECTERROR";
    public static string TITLE_CHECKVERSION = "TITLE_CHECKVERSION";
    public static string TITLE_CHECKVERSION_ERROR = "TITLE_CHECKVERSION_ERROR";
    public static string TEXT_CHECKVERSION_ERROR = "TEXT_CHECKVERSION_ERROR";
    public static string BUTTON_CHECKVERSION_ERROR = "BUTTON_CHECKVERSION_ERROR";
    public static string TITLE_CHECKDLLVERSION = "TITLE_CHECKDLLVERSION";
    public static string TITLE_CHECKDLLVERSION_ERROR = "TITLE_CHECKDLLVERSION_ERROR";
    public static string TEXT_CHECKDLLVERSION_ERROR = "TEXT_CHECKDLLVERSION_ERROR";
    public static string BUTTON_CHECKDLLVERSION_ERROR = "BUTTON_CHECKDLLVERSION_ERROR";
    public static string TITLE_CHECKRESOURCE_VERSION = "TITLE_CHECKRESOURCE_VERSION";
    public static string TITLE_BUILD_WORLD = "TITLE_BUILD_WORLD";
    public static string TITLE_CHECKRESOURCE_VERSION_ERROR = "TITLE_CHECKRESOURCE_VERSION_ERROR";
    public static string TEXT_CHECKRESOURCE_VERSION_ERROR = "TEXT_CHECKRESOURCE_VERSION_ERROR";
    public static string BUTTON_CHECKRESOURCE_VERSION_ERROR = "BUTTON_CHECKRESOURCE_VERSION_ERROR";
    public static string TITLE_CHECKRESOURCE = "TITLE_CHECKRESOURCE";
    public static string TITLE_CHECKRESOURCE_ERROR = "TITLE_CHECKRESOURCE_ERROR";
    public static string TEXT_CHECKRESOURCE_ERROR = "TEXT_CHECKRESOURCE_ERROR";
    public static string BUTTON_CHECKRESOURCE_ERROR = "BUTTON_CHECKRESOURCE_ERROR";
    public static string TITLE_INITIALIZERESOURCE = "TITLE_INITIALIZERESOURCE";
    public static string TITLE_INITIALIZERESOURCE_ERROR = "TITLE_INITIALIZERESOURCE_ERROR";
    public static string TEXT_INITIALIZERESOURCE_ERROR = "TEXT_INITIALIZERESOURCE_ERROR";
    public static string BUTTON_INITIALIZERESOURCE_ERROR = "BUTTON_INITIALIZERESOURCE_ERROR";

    public static readonly string TITLE_UPGRADE = "TITLE_UPGRADE";

    public static readonly string TEXT_UPGRADE = "TEXT_UPGRADE";
    public static readonly string BUTTON_UPGRADE = "BUTTON_UPGRADE";

    private static Dictionary<string, string> mDict = new Dictionary<string, string>();

    /// <summary>
    /// A null buffer keeps the current map. Any other buffer replaces it entirely.
    /// </summary>
    public static void Initialize(byte[] buffer)
    {
        if (buffer == null)
        {
            return;
        }

        ByteReader reader = new ByteReader(buffer);
        mDict = reader.ReadDictionary();
    }

    /// <summary>
    /// Unlike RuntimeConfig.GetString, the fallback must be passed explicitly. It is returned for a
    /// missing key or a null map.
    /// </summary>
    public static string GetString(string key, string def)
    {
        if (mDict != null && mDict.ContainsKey(key))
        {
            return mDict[key];
        }
        return def;
    }

    /// <summary>
    /// Numeric and boolean lookups go through the RuntimeCommon parsers, so a missing key and an
    /// unparsable value both give def.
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
}
