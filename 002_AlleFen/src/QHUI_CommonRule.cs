/// <summary>
/// Rule window: one text, closed by its button.
/// </summary>
public class QHUI_CommonRule : UIBase
{
    public UILabel labelContent;

    public void SetUIData(string content)
    {
        labelContent.text = content;
    }

    public void OnClickClose()
    {
        UIManager.Instance.CloseUIWindow(UITYPE.CommonRule);
    }
}
