/*
 * Shows a contact window whose title, body and close-button text come from LanguageManager;
 * clicking a link in the body copies it. Refresh runs from OnStart and converts the body's escaped
 * tabs and newlines. The close handler closes the FandQ window, and the other button handler opens
 * the url field in the browser.
 */
using UnityEngine;
using System;

public class QHUI_FandQ : UIBase
{

    public UILabel labelTitle;

    public UILabel labelContent;

    public UILabel labelCloseButton;
    
    public UIButton buttonOpenFaceBook;

    public GameObject newbuttonClose;
	
	public string url = "https://social.example/gamepage/";

    public override void OnStart()
    {
        base.OnStart();
        Refresh();
    }

    public override void Refresh()
    {
        base.Refresh();
        if (labelTitle != null)
        {
            labelTitle.text = LanguageManager.GetValue("PlayerInfo_ContactGM_Title");
        }

        if (labelContent != null)
        {
            labelContent.text = LanguageManager.GetValue("PlayerInfo_ContactGM_Txt");
            labelContent.text = labelContent.text.Replace("\\n", "\n");
            labelContent.text = labelContent.text.Replace("\\t", "\t");
            // Tabs, including ones just produced from "\\t", are widened to four spaces for the
            // label.
            labelContent.text = labelContent.text.Replace("\t", "    ");
        }

        if (labelCloseButton != null)
        {
            labelCloseButton.text = LanguageManager.GetValue("PlayerInfo.Button_ContactGM");
        }
        UIEventListener.Get(labelContent.gameObject).onClick = CopyButton;
    }


    public override void OnEnable()
    {
        base.OnEnable();     
    }

    void CopyButton(GameObject _obj)
    {
        if (labelContent != null)
        {
            // Finds the link under the last touch point in the label's text. A click on plain text
            // returns an empty result, so nothing is copied and no prompt is shown.
            string _url = labelContent.GetUrlAtPosition(UICamera.lastHit.point);
            if (!string.IsNullOrEmpty(_url))
            {
                UIManager.Instance.PushPrompt(LanguageManager.GetValue("PlayerInfo_ContactGM_Copy"));
                YijieSdkPlugin.GetInstance().CopyText(_url);
            }
        }
    }

    public void OnClickClose()
    {
        UIManager.Instance.CloseUIWindow(UITYPE.FandQ);
    }
	    
	public void onClickFaceBook()
	{ 
		if (url != null)
		{ 
			Application.OpenURL(url); 
		} 
		else
		{
			return; 
		} 
	} 

}
