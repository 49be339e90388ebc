/*
 * Keeps the GM-permission flag and forwards GM commands to the server. Open and Close change the
 * flag and notify the city main window when it is open. Opening only takes effect inside the Unity
 * editor.
 */
using UnityEngine;

public class SData_GMAndChat
{
    /// <summary> 是否开启了GM权限 </summary>
    private bool isGMOn;

    /// <summary> 记录当前执行的Gm命令</summary>
    public string currentGMCommand = string.Empty;

    /// <summary> 是否开启GM权限 </summary>
    public bool IsGmOn
    {
        get
        {
            return isGMOn;
        }
    }
    

    public SData_GMAndChat()
    {
    }


    /// <summary>开启Gm权限</summary>
    public void OpenGMPermission()
    {
        int show = RuntimeConfig.GetInt(RuntimeConfig.Platform, 1);
        if (Application.isEditor)
        {
            // Outside the editor isGMOn stays as it was. The city main window is notified only if
            // it is currently open.
            isGMOn = true;
            if (UIManager.Instance.IsOpen(UITYPE.CITYMAIN))
            {
                QHUI_CityMain city = UIManager.Instance.GetWindowScript<QHUI_CityMain>(UITYPE.CITYMAIN);
                city.OnOpenGMPermission();
            }
        }
    }


    /// <summary>关闭Gm权限</summary>
    public void CloseGMPermission()
    {
        // Closing clears the flag on every platform, but the window is notified only in the
        // editor.
        isGMOn = false;
        int show = RuntimeConfig.GetInt(RuntimeConfig.Platform, 1);
        if (Application.isEditor)
        {
            if (UIManager.Instance.IsOpen(UITYPE.CITYMAIN))
            {
                QHUI_CityMain city = UIManager.Instance.GetWindowScript<QHUI_CityMain>(UITYPE.CITYMAIN);
                city.OnCloseGMPermission();
            }
        }
    }

    /// <summary>动态请求Gm命令功能</summary>
    public void RequestGMCommand(string str)
    {
        // The command is sent only when the Platform config value is 1 or less. When the setting
        // is absent, the default of 1 lets the command through.
        int show = RuntimeConfig.GetInt(RuntimeConfig.Platform, 1);
        if (show <= 1)
        {
            GGameMsgProcess.Instance.RequestGMCommand(str);
        }
    }
}
