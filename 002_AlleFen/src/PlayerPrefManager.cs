/*
 * Keeps per-player settings in a zip file under the persistent data folder, one zip entry per key,
 * with a static dictionary as the in-memory copy. Reads load the file once and then serve from the
 * dictionary. Every write reloads the file, changes one key, rewrites the whole zip and marks the
 * cache stale so the next read loads again. Typed helpers store ints, Int2 values, lists and
 * dictionaries as comma- or newline-joined text on top of the string get/set pair. The file name
 * comes from GameClient's current player ID, so each player's entries are kept apart.
 */
using UnityEngine;
using System.Collections.Generic;
using AlleFen;
using ICSharpCode.SharpZipLib.Zip;
using System.IO;
using System;

public class PlayerPrefManager {
    /// <summary>
    /// Key names; each one becomes an entry name inside the player's config zip.
    /// </summary>
    public static string pveHeroList = "pveHeroList";
    public static string pvpHeroList = "pvpHeroList";
    public static string findTreasureHeroList = "findTreasureHeroList";
    public static string countryWarHeroList = "CountryWarHeroList";
    public static Dictionary<int, string> heroOfRoadHeroLists = new Dictionary<int, string>();
    public static string leagueBossHeroList = "leagueBossHeroList";
    public static string HeroOfRoadHeroList1_1 = "HeroOfRoadHeroList1_1";
    public static string HeroOfRoadHeroList1_2 = "HeroOfRoadHeroList1_2";
    public static string HeroOfRoadHeroList2_1 = "HeroOfRoadHeroList2_1";
    public static string HeroOfRoadHeroList2_2 = "HeroOfRoadHeroList2_2";
    public static string HeroOfRoadHeroList2_3 = "HeroOfRoadHeroList2_3";
    public static string pvpDefendHeroList = "pvpDefendHeroList";

    public static string LAST_CHANGE_DAY = "lastChangeDay";


    //冒险爬塔
    public static string trialTower = "trialTower";

    //保存是否自动战斗
    public static string isAutoBattle = "isAutoBattle";
    public static string isAutoGameSpeed = "isAutoGameSpeed";

    //神秘兽园自动战斗
    public static string isAutoBattle_MysteriousCave = "isAutoBattle_MysteriousCave";
    //试炼塔
    public static string isAutoBattle_TrialTower = "isAutoBattle_TrialTower";
    //冒险爬塔
    public static string isAutoBattle_HeroOfRoad = "isAutoBattle_HeroOfRoad";
    //藏宝
    public static string isAutoBattle_Findtreasure = "isAutoBattle_Findtreasure";

    #region 需要保存到配置文件的属性
    /// <summary>
    /// In-memory copy of the config file's entries, mapping key to text value; LoadFile replaces it
    /// wholesale.
    /// </summary>
    private static QHDictionaryEx<string, string> mData = new QHDictionaryEx<string, string>();
    #endregion

    /// <summary>
    /// False means mData may be out of date, so the next GetStringValue reloads the file.
    /// </summary>
    private static bool isInitialized = false;

    #region 基本字段操作
    protected static string defaultPlayerID = "Editor";

    /// <summary>
    /// Returns the stored text, or defaultValue when the key is absent or the file could not be
    /// read.
    /// </summary>
    public static string GetStringValue(string key, string defaultValue)
    {
        if (!isInitialized)
            LoadFile();
        if (mData.ContainsKey(key))
            return mData[key];
        return defaultValue;
    }

    public static void SetStringValue(string key, string value)
    {
        // Reloads first so the write starts from the file's current contents rather than from a
        // possibly stale cache.
        LoadFile();
        if (mData.ContainsKey(key))
        {
            mData[key] = value;
        }
        else
        {
            mData.Add(key, value);
        }
        SaveFile();
        // Clears the flag after saving, so the following read reloads from disk instead of
        // trusting mData.
        isInitialized = false;
    }

    public static int GetIntValue(string key, int defaultValue)
    {
        int result = defaultValue;
        // Passing the default as text makes a missing key parse back to defaultValue; stored text
        // that is not an integer, such as "abc", also yields defaultValue.
        if (int.TryParse(GetStringValue(key, defaultValue.ToString()), out result))
        {
            return result;
        }

        return defaultValue;
    }

    public static void SetIntValue(string key, int value)
    {
        SetStringValue(key, value.ToString());
    }
    #endregion

    #region 列表字段操作
    #region List 列表操作
    /// <summary>
    /// Parses text like "4,7,9" into [4,7,9]. A missing key gives an empty list, and one bad
    /// element, such as "4,,9" or "4,x", logs an error and discards the whole list.
    /// </summary>
    public static QHList<int> GetIntListValue(string key)
    {
        QHList<int> result = new QHList<int>();
        string value = GetStringValue(key, string.Empty);
        if (!string.IsNullOrEmpty(value))
        {
            string[] lis = value.Split(',');
            for (int i = 0; i < lis.Length; i++)
            {
                int temp = 0;
                if (!int.TryParse(lis[i], out temp))
                {
                    LogManager.Instance.LogError("PlayerPrefManager.GetIntListValue.Value is error key = ({0})", key);
                    return new QHList<int>();
                }
                result.Add(temp);
            }
        }

        return result;
    }

    public static void SetIntListValue(string key, QHList<int> list)
    {
        if (list == null)
        {
            return;
        }

        string value = string.Empty;

        // Joins elements with commas, so [4,7,9] becomes "4,7,9". An empty list stores an empty
        // string, which GetIntListValue reads back as an empty list.
        for (int i = 0; i < list.Count; i++)
        {
            if (!string.IsNullOrEmpty(value))
            {
                value += ",";
            }
            value += string.Format("{0}", list[i]);
        }

        SetStringValue(key, value);
    }

    /// <summary>
    /// Each comma-separated piece goes to Int2.TryParse; the first failure logs an error and
    /// returns an empty list rather than a partial one.
    /// </summary>
    public static QHList<Int2> GetInt2ListValue(string key)
    {
        QHList<Int2> result = new QHList<Int2>();
        string value = GetStringValue(key, string.Empty);
        if (!string.IsNullOrEmpty(value))
        {
            string[] lis = value.Split(',');
            for (int i = 0; i < lis.Length; i++)
            {
                Int2 temp = Int2.Zero;
                if (!Int2.TryParse(lis[i], out temp))
                {
                    LogManager.Instance.LogError("PlayerPrefManager.GetIntListValue.Value is error key = ({0})", key);
                    result.Clear();
                    return result;
                }
                result.Add(temp);
            }
        }

        return result;
    }

    public static void SetInt2ListValue(string key, QHList<Int2> list)
    {
        if(list == null)
        {
            return;
        }

        string value = string.Empty;

        for (int i = 0; i < list.Count; i ++)
        {
            if (!string.IsNullOrEmpty(value))
            {
                value += ",";
            }
            // Each element is written with Int2.ToString, so that text must be something
            // Int2.TryParse accepts for the value to read back.
            value += string.Format("{0}", list[i].ToString());
        }

        SetStringValue(key, value);
    }
    #endregion
    #region Dic 列表操作
    /// <summary>
    /// Builds the dictionary from the stored Int2 list, using field1 as the key and field2 as the
    /// value; unreadable stored text gives an empty dictionary.
    /// </summary>
    public static QHDictionary<int, int> GetDicListValue_KIntVInt(string key)
    {
        QHDictionary<int, int> result = new QHDictionary<int, int>();
        QHList<Int2> tempList = GetInt2ListValue(key);
        for (int i = 0; i < tempList.Count; i++)
        {
            result.Add(tempList[i].field1, tempList[i].field2);
        }

        return result;
    }

    public static void SetDicListValue_KIntVInt(string key, QHDictionary<int, int> dic)
    {
        if(dic == null)
        {
            return;
        }

        string value = string.Empty;

        // Walks keyList in order and stores each entry as an Int2 of key and value, the same
        // format GetDicListValue_KIntVInt reads.
        for (int i = 0; i < dic.keyCount; i++)
        {
            if (!string.IsNullOrEmpty(value))
            {
                value += ",";
            }
            value += string.Format("{0}", new Int2(dic.keyList[i], dic[dic.keyList[i]]).ToString());
        }

        SetStringValue(key, value);
    }

    /// <summary>
    /// Writes one line per key as "key=v1,v2", with lines joined by newlines; {3:[1,2], 5:[]}
    /// becomes "3=1,2\n5=".
    /// </summary>
    public static void SetDicListValue_KIntVArrayInt(string key, QHDictionary<int, QHList<int>> dic)
    {
        if (dic == null)
        {
            return;
        }

        string value = string.Empty;

        for (int i = 0; i < dic.keyCount; i++)
        {
            if (!string.IsNullOrEmpty(value))
            {
                value += "\n";
            }
            int keyStr = dic.keyList[i];
            string valueStr = string.Empty;
            for (int j = 0; j < dic[keyStr].Count; j++)
            {
                if (!string.IsNullOrEmpty(valueStr))
                {
                    valueStr += ",";
                }
                valueStr += string.Format("{0}", dic[keyStr][j]);
            }
            value += string.Format("{0}={1}", keyStr, valueStr);
        }

        SetStringValue(key, value);

    }

    /// <summary>
    /// Hands the "key=v1,v2" text to ByteReader.ReadDictionary to get string pairs. Keys that are
    /// not integers are skipped. A value list keeps the integers before its first bad element, so
    /// "5=" splits into one empty piece, fails to parse, and yields an empty list for 5.
    /// </summary>
    public static QHDictionary<int, QHList<int>> GetDicListValue_KIntVArrayInt(string key)
    {
        QHDictionary<int, QHList<int>> result = new QHDictionary<int, QHList<int>>();
        string valueStr = GetStringValue(key, string.Empty);
        if (string.IsNullOrEmpty(valueStr))
        {
            return result;
        }
        QHDictionary<string, string> dicStr = new QHDictionary<string, string>();
        ByteReader reader = new ByteReader(RuntimeCommon.GetBytesFromString(valueStr));
        dicStr = new QHDictionary<string, string>(reader.ReadDictionary());
        for (int i = 0; i < dicStr.keyList.Count; i ++)
        {
            int keyTemp = -1;
            if (!int.TryParse(dicStr.keyList[i], out keyTemp))
            {
                continue;
            }
            QHList<int> valueTmpArr = new QHList<int>();
            string[] vTmpArrTmp = dicStr[dicStr.keyList[i]].Split(',');
            for (int j = 0; j < vTmpArrTmp.Length; j ++)
            {
                int valueTemp = -1;
                if (!int.TryParse(vTmpArrTmp[j], out valueTemp))
                {
                    break;
                }
                valueTmpArr.Add(valueTemp);
            }
            result.Add(keyTemp, valueTmpArr);
        }
        return result;

    }

    #endregion
    #endregion

    #region 配置文件操作
    public static string prefRootPath
    {
        get
        {
            return Path.Combine(Application.persistentDataPath, "Config");
        }
    }

    /// <summary>
    /// Resolves to persistentDataPath/Config/playerId.Default.config, using the player ID at the
    /// moment of each call, so changing GameClient's player changes which file later loads and
    /// saves use.
    /// </summary>
    public static string prefPath
    {
        get
        {
            string currentPlayerID = GameClient.Instance.playerId;
            return Path.Combine(prefRootPath, currentPlayerID + ".Default.config");
        }
    }

    public static void LoadFile()
    {
        isInitialized = true;
        // Replaces mData with the file's contents; a missing file leaves it empty, and a read
        // error leaves only the entries read before the error.
        mData = GetDictFromZip(prefPath);
    }

    public static void SaveFile()
    {
        CreateZipFile(prefPath, mData);
    }

    /// <summary>
    /// 通过原始数据生成指定路径下的ZIP压缩包
    /// </summary>
    /// <param name="fileFullPath">生成的ZIP压缩包路径。</param>
    public static void CreateZipFile(string fileFullPath, Dictionary<string, string> datas)
    {
        // Rebuilds the file from scratch: it creates the folder if needed, deletes any old file,
        // then writes each mData key as a zip entry named by the key and holding that value's
        // bytes.
        if (string.IsNullOrEmpty(fileFullPath))
        {
            return;
        }
        string dir = Path.GetDirectoryName(fileFullPath);

        if (!string.IsNullOrEmpty(dir) && !Directory.Exists(dir))
        {
            Directory.CreateDirectory(dir);
        }

        if (File.Exists(fileFullPath))
        {
            File.Delete(fileFullPath);
        }
        ZipOutputStream zip = new ZipOutputStream(File.Create(fileFullPath));
        // Level 0 stores the entries without compression.
        zip.SetLevel(0);
        for (int i = 0; i < mData.keyList.Count; i++)
        {
            string pName = mData.keyList[i];
            string pValue = mData[mData.keyList[i]];
            byte[] valueBytes = RuntimeCommon.GetBytesFromString(pValue);
            ZipEntry entry = new ZipEntry(pName);
            entry.DateTime = DateTime.Now;
            zip.PutNextEntry(entry);
            zip.Write(valueBytes, 0, valueBytes.Length);
        }
        // Close finishes the zip directory and closes the file; without it the archive would be
        // incomplete.
        zip.Flush();
        zip.Close();
    }

    
    /// <summary>
    /// 返回ZIP压缩包内的原始数据
    /// </summary>
    public static QHDictionaryEx<string, string> GetDictFromZip(string zipFileFullPath)  
    {
        // Reads every entry into a dictionary keyed by entry name; a missing file returns the
        // dictionary empty.
        QHDictionaryEx<string, string> result = new QHDictionaryEx<string, string>();  
        try  
        {  
            if (!File.Exists(zipFileFullPath))  
            {  
                return result;  
            }  
            ZipInputStream s = new ZipInputStream(File.OpenRead(zipFileFullPath));  
            ZipEntry entry;  
            while ((entry = s.GetNextEntry()) != null)  
            {  
                 string name = entry.Name;  
                 // The buffer is sized from the entry header. The loop keeps reading because one
                 // Read call may return fewer bytes than asked, and a short stream leaves the rest
                 // of the buffer zero-filled.
                 byte[] buffer = new byte[entry.Size];
                 int offset = 0;
                 while (offset < buffer.Length)
                 {
                     int read = s.Read(buffer, offset, buffer.Length - offset);
                     if (read <= 0)
                         break;
                     offset += read;
                 }
                 string content = RuntimeCommon.GetStringByBuffer(buffer);
                 result.Add(name, content); 
            }  
            s.Close();  
            return result;  
        }  
        catch (Exception ex)  
        {  
            // Any failure is logged, and the entries read so far are returned instead of an
            // exception being thrown.
            LogManager.Instance.LogError(string.Format("GetNormalBufferFromZip is error : {0}", ex.ToString()));  
        }  
        return result;  
  }
    #endregion
}
