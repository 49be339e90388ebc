/*
 * Shows one prompt message at a time: each new text destroys the current prompt, clones the
 * CopyPrompt template under this object and hands the text to its QHUI_PromptInfo with a
 * one-second lifetime.
 */
using UnityEngine;
using AlleFen;

public class QHUI_Prompt : UIBase
{
    public GameObject CopyPrompt;
    protected QHUI_PromptInfo currentPrompt;
    protected QHList<string> promptTextList = new QHList<string>();

    public override void OnStart()
    {
        base.OnStart();
    }

    public void AddPromptInfo(string text)
    {
        // Null or empty text shows nothing and leaves any current prompt on screen.
        if(string.IsNullOrEmpty(text))
        {
            return;
        }
        ShowPrompt(text);
    }

    public void ShowPrompt(string text)
    {
        // 先销毁旧的窗口
        if(currentPrompt != null)
        {
            DestroyImmediate(currentPrompt.gameObject);
        }
        GameObject tempPrompt = Instantiate(CopyPrompt) as GameObject;
        tempPrompt.SetActive(true);
        Common.AddChildToGameObject(gameObject, tempPrompt);

        currentPrompt = tempPrompt.GetComponent<QHUI_PromptInfo>();
        currentPrompt.SetData(text, 1f, null);
    }
}
