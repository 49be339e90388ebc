using UnityEngine;
using System.IO;

/// <summary>
/// 管理服务器运行时日志
/// </summary>
public class LogManager : UpdateComponent
{
    public enum LOGLEVEL : int
    {
        NONE = -1,
        ERROR = 0,
        WARNING = 1,
        INFO = 2,
        DEVERR = 10,
        DEVWARN = 11,
        DEV = 12
    }
    protected static LogManager _instance;
    public LOGLEVEL loglevel = LOGLEVEL.INFO;

    FileStream infoStream;
    FileStream warningStream;
    FileStream errorStream;

    public static LogManager Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = new LogManager();
            }
            return _instance;
        }
    }
    ~LogManager()
    {
        if (infoStream != null) infoStream.Close();
        if (warningStream != null) warningStream.Close();
        if (errorStream != null) errorStream.Close();
    }
    public void update(float deltaTime, float fixedDeltaTime, float realDeltaTime)
    {
    }

    public void setLogLevel(LOGLEVEL loglevel)
    {
        this.loglevel = loglevel;
    }

    #region interface
    public void LogError(string msg, params object[] args)
    {
        if (loglevel < LOGLEVEL.ERROR) return;
        Debug.LogError(string.Format(msg, args));
    }
    public void LogWarning(string msg, params object[] args)
    {
        if (loglevel < LOGLEVEL.WARNING) return;
        Debug.LogWarning(string.Format(msg, args));
    }
    public void Log(string msg, params object[] args)
    {
        if (loglevel < LOGLEVEL.INFO) return;
        Debug.Log(string.Format(msg, args));
    }
    public void LogDevError(string msg, params object[] args)
    {
#if UNITY_EDITOR
        if (loglevel < LOGLEVEL.DEVERR) return;
        Debug.LogError(string.Format(msg, args));
#endif
    }
    public void LogDevWarning(string msg, params object[] args)
    {
#if UNITY_EDITOR
        if (loglevel < LOGLEVEL.DEVWARN) return;
        Debug.LogWarning(string.Format(msg, args));
#endif
    }
    public void LogDev(string msg, params object[] args)
    {
#if UNITY_EDITOR
        if (loglevel < LOGLEVEL.DEV) return;
        Debug.Log(string.Format(msg, args));
#endif
    }
    #endregion
}
