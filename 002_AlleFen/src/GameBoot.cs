using UnityEngine;
using System.IO;

/// <summary>
/// Boot script of scene "Main": loads the start-up settings and language texts from streaming
/// assets and the game assembly, then starts the version check and the game with the center server
/// named in the settings.
/// </summary>
public class GameBoot : MonoBehaviour
{
    void Start()
    {
        RuntimeConfig.Initialize(ReadConfig(MainConfig.configFile));
        RuntimeLanguageConfig.Initialize(ReadConfig(MainConfig.languageFile));
        RuntimeCommon.Initialize();
        CodeDynamicManager.Instance.LoadGameAssembly();
        GameMain.CheckAndDownload(RuntimeConfig.GetString(RuntimeConfig.CenterIP, string.Empty), RuntimeConfig.GetInt(RuntimeConfig.CenterPort, 0));
    }

    private static byte[] ReadConfig(string path)
    {
        return File.Exists(path) ? File.ReadAllBytes(path) : null;
    }
}
