/*
 * Passes every getter through to one shared LocalConfigFile for game.config, so that file is
 * parsed once, when any getter is first called. Keys are forwarded unchanged, and absent keys give
 * the shared defaults of an empty string, 0, or an empty list.
 */
using AlleFen;

/// <summary>
/// Client settings from StreamingAssets/Configs/game.config.
/// </summary>
public static class LocalGameConfig
{
    /// <summary>
    /// Creating it stores only the file name; the first getter call reads the file.
    /// </summary>
    private static LocalConfigFile file = new LocalConfigFile("game.config");

    public static string GetStringValue(string key) { return file.GetStringValue(key); }
    public static int GetIntValue(string key) { return file.GetIntValue(key); }
    public static float GetFloatValue(string key) { return file.GetFloatValue(key); }
    public static QHList<string> GetStringListValue(string key) { return file.GetStringListValue(key); }
    public static QHList<int> GetIntListValue(string key) { return file.GetIntListValue(key); }
    public static Int2 GetInt2Value(string key) { return file.GetInt2Value(key); }
    public static Float2 GetFloat2Value(string key) { return file.GetFloat2Value(key); }
    public static Float3 GetFloat3Value(string key) { return file.GetFloat3Value(key); }
    public static QHList<Float2> GetFloat2ListValue(string key) { return file.GetFloat2ListValue(key); }
}
