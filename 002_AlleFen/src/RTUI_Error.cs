using UnityEngine;

/// <summary>
/// Error panel of the runtime download: a title, a text and one button that hides the panel and
/// calls the given callback.
/// </summary>
public class RTUI_Error : MonoBehaviour
{
    public delegate void CallBack();

    public UILabel labelTitle;
    public UILabel labelText;
    public UILabel labelButton;

    protected CallBack mCallBack;

    public bool isShowing
    {
        get { return gameObject.activeSelf; }
    }

    public void SetData(string title, string text, string buttonName, CallBack callBack)
    {
        labelTitle.text = title;
        labelText.text = text;
        labelButton.text = buttonName;
        mCallBack = callBack;
        gameObject.SetActive(true);
    }

    public void OnClickButton()
    {
        gameObject.SetActive(false);
        CallBack callBack = mCallBack;
        mCallBack = null;
        if (callBack != null)
        {
            callBack();
        }
    }
}
