/*
 * A single reward entry: the icon comes from the pair's first field and the amount from its
 * second, and GetLeagh reports a width the parent row uses to place entries side by side.
 */
using UnityEngine;
using soldaNia.mProject.gameServer.protos;
using AlleFen;

public class QHUI_CountryBattlePostRule_ResourceItem : UIBase
{
	public const int iconWidth = 48;

	public UISprite spriteIcon;
	public UILabel labelResourceValue;

	public QHUI_CountryBattlePostRule_ResourceItem()
	{
	}
	
	// Use this for initialization
	public override void OnStart()
	{
		
	}

    public void SetData(Int2 resource)
    {
        spriteIcon.spriteName = GameCommon.GetNoFormIconName(resource.field1);
        labelResourceValue.text = resource.field2.ToString();
    }

    public int GetLeagh()
    {

        // A fixed 48 for the icon plus the label's width, which depends on the text set in
        // SetData.
        return iconWidth + labelResourceValue.width;
    }
}
