/*
 * Shows a static rules panel: on first start it fills the title and body labels from localized
 * text, and its close handler closes the window.
 */
using UnityEngine;

public class QHUI_RestrainRule : UIBase
{

    public UILabel titleLabel;
    public UILabel showText;

    public override void OnStart()
    {
        if (!isUIInitialized)
        {
            titleLabel.text = LanguageManager.GetValue("Pve.Rules_ArmyRestrain");
            showText.text = LanguageManager.GetValue("Pve.Barrack_RuleTxt");
        }
        base.OnStart();
    }

    public void OnClickClose()
    {
        UIManager.Instance.CloseUIWindow(UITYPE.RestrainRule);
    }
}
