using System.Collections.Generic;

/// <summary>
/// Values one window leaves for another, by name.
/// </summary>
public class UIParamManager
{
    private static UIParamManager _instance = null;
    public static UIParamManager instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = new UIParamManager();
            }
            return _instance;
        }
    }

    private Dictionary<string, object> mParams = new Dictionary<string, object>();

    public void SetParam(string key, object value)
    {
        mParams[key] = value;
    }

    /// <summary>
    /// null for a name never set.
    /// </summary>
    public object GetParam(string key)
    {
        object value;
        mParams.TryGetValue(key, out value);
        return value;
    }

    public void RemoveParam(string key)
    {
        mParams.Remove(key);
    }
}
