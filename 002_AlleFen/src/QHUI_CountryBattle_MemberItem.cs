/*
 * Fills a member row's three labels and shows its marker sprite only on the local player's own
 * row.
 */
using UnityEngine;

public class QHUI_CountryBattle_MemberItem : UIBase
{
    public UILabel label1;
    public UILabel label2;
    public UILabel label3;
    public GameObject sprite;
    public void SetUIData(string str1, string str2, string str3, bool isMySelf)
    {
        label1.text = str1;
        label2.text = str2;
        label3.text = str3;
        sprite.SetActive(isMySelf);
    }
}
