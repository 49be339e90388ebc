/*
 * Data builds a key-to-string dictionary from the file on first access and caches it, even when
 * the file is absent. Every getter goes through GetStringValue, which returns an empty string for
 * a missing key. The typed getters parse that string with RuntimeCommon, passing 0 as the
 * fallback. The pair and triple getters share Floats, which always returns an array of the
 * requested size. The cache is set only in the Data getter and never cleared, so later edits to
 * the file are not seen.
 */
using System.Collections.Generic;
using System.IO;
using System.Text;
using UnityEngine;
using AlleFen;

/// <summary>
/// One "Key = Value" file under StreamingAssets/Configs, read on first use. A missing file or key
/// gives the getter's default.
/// </summary>
public class LocalConfigFile
{
    private string fileName;
    private Dictionary<string, string> mData;

    public LocalConfigFile(string fileName)
    {
        this.fileName = fileName;
    }

    private Dictionary<string, string> Data
    {
        get
        {
            if (mData == null)
            {
                mData = new Dictionary<string, string>();
                string path = Application.streamingAssetsPath + "/Configs/" + fileName;
                if (File.Exists(path))
                {
                    foreach (string line in File.ReadAllLines(path, Encoding.UTF8))
                    {
                        int eq = line.IndexOf('=');
                        // Skips comment lines and lines whose '=' is missing (eq is -1) or comes
                        // first (eq is 0, an empty key). For example, "Speed = 1.5" gives key
                        // "Speed" and value "1.5".
                        if (line.TrimStart().StartsWith("//") || eq <= 0)
                        {
                            continue;
                        }
                        // A repeated key overwrites the earlier one. Only the first '=' splits the
                        // line, so "A = b=c" gives "b=c".
                        mData[line.Substring(0, eq).Trim()] = line.Substring(eq + 1).Trim();
                    }
                }
            }
            return mData;
        }
    }

    public string GetStringValue(string key)
    {
        string value;
        return Data.TryGetValue(key, out value) ? value : string.Empty;
    }

    public int GetIntValue(string key)
    {
        return RuntimeCommon.GetInt(GetStringValue(key), 0);
    }

    public float GetFloatValue(string key)
    {
        return RuntimeCommon.GetFloat(GetStringValue(key), 0f);
    }

    public QHList<string> GetStringListValue(string key)
    {
        QHList<string> list = new QHList<string>();
        string value = GetStringValue(key);
        if (!string.IsNullOrEmpty(value))
        {
            string[] parts = value.Split(',');
            for (int i = 0; i < parts.Length; i++)
            {
                // Empty parts are kept as empty strings: "1,,2" gives three items, and a trailing
                // comma adds an empty last item.
                list.Add(parts[i].Trim());
            }
        }
        return list;
    }

    public QHList<int> GetIntListValue(string key)
    {
        QHList<int> list = new QHList<int>();
        QHList<string> values = GetStringListValue(key);
        for (int i = 0; i < values.Count; i++)
        {
            list.Add(RuntimeCommon.GetInt(values[i], 0));
        }
        return list;
    }

    /// <summary>
    /// Parts beyond count are ignored, and missing parts stay 0: "3,4,5" with count 2 gives [3,4],
    /// and "7" gives [7,0].
    /// </summary>
    private static float[] Floats(string value, int count)
    {
        float[] result = new float[count];
        string[] parts = value.Split(',');
        for (int i = 0; i < count && i < parts.Length; i++)
        {
            result[i] = RuntimeCommon.GetFloat(parts[i].Trim(), 0f);
        }
        return result;
    }

    public Int2 GetInt2Value(string key)
    {
        float[] v = Floats(GetStringValue(key), 2);
        // The cast truncates toward zero: "2.9,-1.5" gives (2,-1).
        return new Int2((int)v[0], (int)v[1]);
    }

    public Float2 GetFloat2Value(string key)
    {
        float[] v = Floats(GetStringValue(key), 2);
        return new Float2(v[0], v[1]);
    }

    public Float3 GetFloat3Value(string key)
    {
        float[] v = Floats(GetStringValue(key), 3);
        return new Float3(v[0], v[1], v[2]);
    }

    /// <summary>
    /// Items are separated by ';', the two numbers of an item by ','.
    /// </summary>
    public QHList<Float2> GetFloat2ListValue(string key)
    {
        QHList<Float2> list = new QHList<Float2>();
        string value = GetStringValue(key);
        if (!string.IsNullOrEmpty(value))
        {
            // "1,2;3,4" gives (1,2) and (3,4). An empty item, such as one after a trailing ';',
            // still adds a pair built from an empty string.
            string[] items = value.Split(';');
            for (int i = 0; i < items.Length; i++)
            {
                float[] v = Floats(items[i], 2);
                list.Add(new Float2(v[0], v[1]));
            }
        }
        return list;
    }
}
