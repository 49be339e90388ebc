/*
 * Checks a remote version file for changes and, when it finds one, asks the player to restart; the
 * restart button quits the app. A check runs when focus returns after at least 600 seconds away,
 * or when the static CheckVersion is called and 1800 seconds have passed since the last check.
 * Both paths update lastCheckTime, so a check on resume also holds back the next CheckVersion
 * call. Only the newest instance is kept across scene loads.
 */
using System;
using System.Collections;
using System.IO;
using System.Text;
using UnityEngine;

public class CheckVersionOnResume : UIBase
{
    /// <summary>
    /// Newest instance. OnStart destroys the GameObject of any earlier instance before replacing
    /// it.
    /// </summary>
    private static CheckVersionOnResume _instance;

    private bool inactived;
    private float inactiveTime;
    /// <summary>
    /// Starts at 0, so CheckVersion calls in the first 1800 seconds after startup do nothing.
    /// </summary>
    private float lastCheckTime;


    public override void OnStart()
    {
        if (_instance)
        {
            LogManager.Instance.Log("Destroy old " + _instance.name);
            Destroy(_instance.gameObject);
        }
        base.OnStart();
        DontDestroyOnLoad(gameObject);
        _instance = this;

        inactiveTime = Time.realtimeSinceStartup;
    }

    private void OnApplicationFocus(bool focused)
    {
        if (focused)
        {
            // Example: focus lost at 100 s and regained at 750 s gives 650, which is at least 600,
            // so a check starts.
            if (inactived == true && Time.realtimeSinceStartup - inactiveTime >= 600)
            {
                lastCheckTime = Time.realtimeSinceStartup;
                StartCoroutine(CheckVersionRoutine());
            }
        }
        else
        {
            inactived = true;
            inactiveTime = Time.realtimeSinceStartup;
        }
    }

    public static void CheckVersion()
    {
        if (!_instance)
            return;

        _instance.Check();
    }

    private void Check()
    {
        if (Time.realtimeSinceStartup - lastCheckTime < 1800f)
        {
            return;
        }
        lastCheckTime = Time.realtimeSinceStartup;
        StartCoroutine(CheckVersionRoutine());
    }
    private IEnumerator CheckVersionRoutine()
    {
        string versionFilePath = Path.Combine(RuntimeCommon.HttpPath, RuntimeCommon.VersionFileName);
        RuntimeCommon.Log("Check version start. url: " + versionFilePath);
        WWW www = new WWW(versionFilePath);
        yield return www;
        if (!string.IsNullOrEmpty(www.error))
        {
            RuntimeCommon.Log("Version file download failed: " + www.error);
            yield break;
        }
        RuntimeCommon.Log("Version file download success.");
        // The old values must be read before Initialize replaces the config with the downloaded
        // bytes.
        string programMd5 = VersionConfig.GetString("ProgramMD5", string.Empty);
        string versionData = VersionConfig.GetString("VersionData", string.Empty);

        VersionConfig.Initialize(www.bytes);
        string newProgramMd5 = VersionConfig.GetString("ProgramMD5", string.Empty);
        string newVersionData = VersionConfig.GetString("VersionData", string.Empty);
        RuntimeCommon.Log(string.Format("oldMd5: {0}, oldVersion: {1},\nnewMd5: {2}, newVersion: {3}", programMd5, versionData, newProgramMd5, newVersionData));
        // A difference in either value counts as an update. The dialog's only button quits the
        // application.
        bool needUpdate = !newProgramMd5.Equals(programMd5) || !newVersionData.Equals(versionData);
        if (needUpdate)
        {
            SecondConfirmData.ButtonData buttonData1 = new SecondConfirmData.ButtonData(RESOURCE_TYPE.NONE, "重新啟動", 0, new SecondConfirmData.ButtonDele(OnRestartButtonClick), null);
            SecondConfirmData data = new SecondConfirmData("提示", "版本已更新，需要重新啟動遊戲", buttonData1);
            UIManager.Instance.OpenSecondConfirmWindow(data, SHOW_EFFECT.NONE);
        }
    }

    private void OnRestartButtonClick(params object[] arg)
    {
        LogManager.Instance.Log("Restart");
        Application.Quit();
    }
}
