/*
 * Holds version data as a string map loaded from a byte buffer and keyed by the constants below.
 * Entries are returned as strings or as parsed numbers and booleans, with defaults supplied by the
 * caller. A null buffer keeps the current map and any other buffer replaces it. Until a buffer is
 * loaded, every lookup returns its default.
 */
using System.Collections.Generic;
using UnityEngine;

public class VersionConfig
{
    public const string VersionData = "VersionData";
    public const string VersionCode = "VersionCode";
    public const string VersionName = "VersionName";
    public const string ApplicationAddress = "ApplicationAddress";
    public const string ProgramNeed = "ProgramNeed";
    public const string ProgramFile = "ProgramFile";
    public const string ProgramSuffix = "ProgramSuffix";
    public const string ProgramMD5 = "ProgramMD5";

    private static Dictionary<string, string> mDict = new Dictionary<string, string>();

    public static void Initialize(byte[] buffer)
    {
        if (buffer == null)
        {
            return;
        }

        ByteReader reader = new ByteReader(buffer);
        mDict = reader.ReadDictionary();
    }

    public static string GetString(string key, string def)
    {
        if (mDict != null && mDict.ContainsKey(key))
        {
            return mDict[key];
        }
        return def;
    }

    /// <summary>
    /// A missing or unparsable value returns def through the RuntimeCommon parsers.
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
