/*
 * Fills the UILabel on the same object with the localized text for languageKey, but only while the
 * application is playing. An empty key shows the literal "Null", and without a UILabel nothing
 * changes.
 */
using UnityEngine;

/// <summary>
/// QH UILabel本地化脚本
/// </summary>
public class LanguageLabel : MonoBehaviour
{
    public string languageKey;

    private void Awake()
    {
        if (Application.isPlaying)
        {
            ResetLabel();
        }
    }

    public void OnStart()
    {

    }

    /// <summary>
    /// 重新设置语言文字
    /// </summary>
    private void ResetLabel()
    {
        UILabel label = GetComponent<UILabel>();
        if (!label)
        {
            return;
        }

        if (string.IsNullOrEmpty(languageKey))
        {
            label.text = "Null";
            return;
        }
        
        label.text = LanguageManager.GetValue(languageKey);
    }
}
