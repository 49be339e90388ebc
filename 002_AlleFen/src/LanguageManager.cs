/*
 * Translates text keys and numeric ids into strings of the configured language from the language
 * table. On first use it builds a key-to-id map and reads the language from runtime config. Both
 * GetValue overloads apply the same display formatting.
 */
using UnityEngine;
using AlleFen;
using soldaNia.mProject.centerServer.protos;
/// <summary>
/// 语言管理器
/// </summary>
public class LanguageManager
{
    /// <summary>
    /// Maps each row's text key to its row id. It is filled once by Initialize and used by
    /// GetValue(string).
    /// </summary>
    protected static QHDictionary<string, int> keyDict = new QHDictionary<string, int>(); //Key,ID
    /// <summary>
    /// 当前语言类型
    /// </summary>
    public static LANGUAGETYPE CommonLanguage = LANGUAGETYPE.ChineseSimplified;

    protected static bool isInitialized = false;
    /// <summary>
    /// 初始化
    /// </summary>
    protected static void Initialize()
    {
        if (isInitialized) return;
        CommonLanguage = (LANGUAGETYPE)RuntimeConfig.GetInt(RuntimeConfig.Language, (int)LANGUAGETYPE.ChineseSimplified);
        keyDict.Clear();
        QHDictionary<int, QH_Data_Language> data = TableManager.Instance.TableLanguage.Datas();
        for (int i = 0; i < data.keyList.Count; i++)
        {
            int id = data.keyList[i];
            QH_Data_Language ll = data[id];
            if (string.IsNullOrEmpty(ll.Key)) continue;
            // Duplicate keys are logged, and the later row in keyList order replaces the earlier
            // id.
            if (keyDict.ContainsKey(ll.Key))
            {
                LogManager.Instance.LogError("Language is already has Key = {0}", ll.Key);
                keyDict[ll.Key] = ll.Id;
            }
            else
            {
                keyDict.Add(ll.Key, ll.Id);
            }
        }
        isInitialized = true;
    }
    /// <summary>
    /// 获取字段直接返回
    /// </summary>
    public static string GetValue(string key)
    {
        // Every lookup checks initialization first, so the table is read only on the first call.
        Initialize();
        if (string.IsNullOrEmpty(key))
        {
            return string.Empty;
        }
        if (keyDict.ContainsKey(key))
        {
            return GetValue(keyDict[key]);
        }
        else
        {
            LogManager.Instance.LogError("key值  ({0}) 不存在", key);
            return key.Replace("\\n", "\n").Replace(" ", "\u3000");
        }

    }
    /// <summary>
    /// 获取字段直接返回
    /// </summary>
    public static string GetValue(int id)
    {
        Initialize();
        string result = string.Empty;
        if (TableManager.Instance.TableLanguage.Contains(id))
        {
            QH_Data_Language ll = TableManager.Instance.TableLanguage.GetElement(id);
            // Only these four languages have columns. Any other setting gives an empty string.
            switch (CommonLanguage)
            {
                case LANGUAGETYPE.ChineseSimplified:
                    {
                        result = ll.ChineseSimplified;
                    }
                    break;
                case LANGUAGETYPE.ChineseTraditional:
                    {
                        result = ll.ChineseTraditional;
                    }
                    break;
                case LANGUAGETYPE.Japanese:
                    {
                        result = ll.Japanese;
                    }
                    break;
                case LANGUAGETYPE.Korean:
                    {
                        result = ll.Korean;
                    }
                    break;
                default: result = string.Empty; break;
            }
        }
        else
        {
            LogManager.Instance.LogError("LanguageKey is nor exist ID = {0}", id);
        }
        // The literal two-character sequence \n becomes a real line break, and each ordinary space
        // becomes the full-width ideographic space U+3000.
        return result.Replace("\\n", "\n").Replace(" ", "\u3000");
    }
    /// <summary>
    /// 是否有对应的语言
    /// </summary>
    public static bool HasValue(string key)
    {
        return keyDict.Contains(key);
    }
}
