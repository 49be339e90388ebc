/*
 * Puts the string passed to SetUIData into its single label.
 */
using UnityEngine;

public class QHUI_CountryBattleResult : UIBase
{
	
	public UILabel label;
	
    public void SetUIData(string str)
    {
       label.text = str; 
    }

    private void OnCloseBtnClick()
    {
    }
}
