/*
 * Switches the window background to match the current scene: Show hides the background shown
 * before and turns on the main-city or country-battle one, and Hide turns off the current one.
 */
using UnityEngine;

public class UI_FuzzyBack : UIBase
{
    /// <summary>
    /// 主城背景
    /// </summary>
    public GameObject cityMainBack;

    /// <summary>
    /// 国战背景
    /// </summary>
    public GameObject countryBattleBack;

    /// <summary>
    /// 当前被激活的背景
    /// </summary>
    private GameObject currentBack;

    public override void OnStart()
    {
    }

    /// <summary>
    /// 显示
    /// </summary>
    public void Show()
    {
        //切换之前的背景如果激活,则关闭它
        if (currentBack != null)
        {
            currentBack.SetActive(false);
        }
        // In any other scene nothing is shown, and currentBack still refers to the previous, now
        // hidden, background.
        if (SceneManager.Instance.currentScene == SCENETYPE.MAINCITY)
        {//主城背景
            cityMainBack.SetActive(true);
            currentBack = cityMainBack;
        }
        else if (SceneManager.Instance.currentScene == SCENETYPE.COUNTRYBATTLE)
        {//国战背景
            countryBattleBack.SetActive(true);
            currentBack = countryBattleBack;
        }
    }

    public void Hide()
    {
        // currentBack is kept, so Show deactivates it again before choosing a new one.
        if (currentBack != null)
        {
            currentBack.SetActive(false);
        }
    }
}
