/*
 * Static settings holding the local config file name and the current language, and building their
 * full paths under StreamingAssets/Configs.
 */
using UnityEngine;
/// <summary>
/// 啥都可以放这的大杂烩文件（）
/// </summary>
public static class MainConfig
{
    public static bool newPlayerGuideDisabled = false; //新手引导开关
    /// <summary>
    /// 本地启动配置文件
    /// </summary>
    public static string configFileName = "runtime.config";
    /// <summary>
    /// Index 0 matches the initial _languageFileName, the first entry of the list, so both agree
    /// before the setter ever runs.
    /// </summary>
    private static int _language = 0; //默认语言为简体
    private static string _languageFileName = "languageCHS.config";

    private static readonly string[] _languageFileNames = { "languageCHS.config", "language.config", "language_ja.config", "language_ko.config", "language_en.config" };

    public static string configFile
    {
        get { return Application.streamingAssetsPath + "/Configs/" + configFileName; }
    }
    public static string languageFile
    {
        get { return Application.streamingAssetsPath + "/Configs/" + _languageFileName; }
    }
    public static int language
    {
        get { return _language; }
        // The index picks a file from the fixed list: 2 selects language_ja.config, and 5 or more
        // falls back to language.config. Only languageFile's result changes; the file is not read
        // here.
        set
        {
            _language = value;
            if (_language >= _languageFileNames.Length)
            {
                _languageFileName = "language.config";
            }
            else
            {
                _languageFileName = _languageFileNames[_language];
            }
        }
    }
}
