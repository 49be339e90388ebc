/*
 * Fills a boss stage row with the stage name and the boss sprite; the output label is set to a
 * fixed language text.
 */
using UnityEngine;

public class QHUI_MainBossItem : MonoBehaviour
{
    public UILabel customsPassName;              //关卡
    public UISprite bossItem;                     //boss图片
    public UILabel outputLabel;                      //boss输出

    public void SetData(string currentPassName, string currentBosstItem, string currentOutput)
    {
        this.customsPassName.text = currentPassName;
        this.bossItem.spriteName = currentBosstItem;
        this.outputLabel.text = LanguageManager.GetValue("ConsortiaBoss.Reward_Txt");

    }
}
