/*
 * Draws one tab button in a selected, unselected or custom look and reports clicks, with the tab's
 * index, to the target set by SetUIData.
 */
using UnityEngine;

public class QHUI_CommonTabButton : UIBase {
	public UILabel btnLabel;
	public UISprite btnSprite;
	private GameObject msgTarget;
	private int index;

	public void SetUIData(string str,GameObject obj,int index)
	{
		btnLabel.text = str;
		msgTarget = obj;
		this.index = index;
	}

	public void SelectState(int textSize)
	{
		btnSprite.spriteName = "com_BT_08_Up";
		btnLabel.color = Color.white;
		btnLabel.effectStyle = UILabel.Effect.Outline;
		// The cast to float keeps 122/255 at about 0.478 instead of integer division giving 0.
		btnLabel.effectColor = new Color((float)122/255,(float)16/255,(float)16/255);
		// Selected depths 30/31 draw this tab above unselected tabs at -30/-29, with the label one
		// above its sprite.
		btnSprite.depth = 30;
		btnLabel.depth = 31;
		btnLabel.fontSize = textSize;
	}

	public void UnSelectState(int textSize)
	{
		btnSprite.spriteName = "com_BT_07_Up";
		btnLabel.color = new Color((float)156/255,(float)133/255,(float)108/255);
		btnLabel.effectStyle = UILabel.Effect.Outline;
		btnLabel.effectColor = new Color((float)61/255,(float)33/255,(float)15/255);
		btnSprite.depth = -30;
		btnLabel.depth = -29;
		btnLabel.fontSize = textSize;
	}

	public void SetTabState(string iconName, int iconDepth, int textSize, Color textColor)
	{
		SetTabState(iconName, iconDepth, textSize, textColor, false, Color.white);
	}

	public void SetTabState(string iconName, int iconDepth, int textSize, Color textColor,
	                        bool outline, Color outlineColor)
	{
		btnSprite.spriteName = iconName;
		btnSprite.depth = iconDepth;
		// The label always sits one depth above the icon so its text stays visible.
		btnLabel.depth = iconDepth + 1;
		btnLabel.fontSize = textSize;
		btnLabel.color = textColor;
		btnLabel.effectStyle = outline ? UILabel.Effect.Outline : UILabel.Effect.None;
		btnLabel.effectColor = outlineColor;
	}
	
	private void OnClick()
	{
		// SetUIData must run first so that msgTarget is set. DontRequireReceiver means a target
		// without OnClickTab raises no error.
		msgTarget.SendMessage("OnClickTab",index,SendMessageOptions.DontRequireReceiver);
	}
}
