/*
 * Fills one attribute row for the blacksmith screens. The name comes from the hero attribute table
 * and the current value is formatted from it. One overload shows a signed, colored change with an
 * up or down sprite, and the other shows free text with a scale tween on the current value.
 */
using UnityEngine;

public class QHUI_BlackSmith_AttrItem : UIBase 
{
	public UILabel labelAttrName;	
	
	public UILabel labelCurrentValue;

	public UILabel labelChangeValue;

	public UISprite spriteState;
	
	public override void OnStart ()
	{
		labelCurrentValue.text = string.Empty;
	}
	
	public void SetData(HERO_ATTR attr,int currentValue,int changeValue)
	{
		QH_Data_HeroAttrType temp = TableManager.Instance.TableHeroAttrType.GetElement((int)attr);
		labelAttrName.text = LanguageManager.GetValue(temp.LanguageKey);
		
		labelCurrentValue.text = GameCommon.GetAttrValueStr(new Int2((int)attr,currentValue));
		
		// The three checks cover positive, zero and negative separately. A positive change shows
		// green "(+12)" with image_Up, while a negative one is shown red without an added plus
		// sign, with image_Down.
		if(changeValue > 0)
		{
			labelChangeValue.text = Common.ColorToUITextString(Color.green)+"(+"+GameCommon.GetAttrValueStr(new Int2((int)attr,changeValue))+")[-]";
			spriteState.spriteName  = "image_Up";
			spriteState.gameObject.SetActive(true);
		}
		if(changeValue == 0)
		{
			labelChangeValue.text = string.Empty;
			spriteState.gameObject.SetActive(false);
		}
		if(changeValue < 0)
		{
			labelChangeValue.text = Common.ColorToUITextString(Color.red)+"("+GameCommon.GetAttrValueStr(new Int2((int)attr,changeValue))+")[-]";				
			spriteState.spriteName  = "image_Down";
			spriteState.gameObject.SetActive(true);
		}
	}
	
	public void SetData(HERO_ATTR attr,int currentValue,string next)
	{
		QH_Data_HeroAttrType temp = TableManager.Instance.TableHeroAttrType.GetElement((int)attr);
		labelAttrName.text = LanguageManager.GetValue(temp.LanguageKey);
		
		labelCurrentValue.text = GameCommon.GetAttrValueStr(new Int2((int)attr,currentValue));
		// The tween runs only when the formatted current value is non-empty, and it needs a
		// TweenScale component on that label.
		if(labelCurrentValue.text != string.Empty)
		{
			labelCurrentValue.GetComponent<TweenScale>().ResetToBeginning();
			labelCurrentValue.GetComponent<TweenScale>().Play(true);			
		}
		labelChangeValue.text = next;
		spriteState.gameObject.SetActive(false);
	}
		
}
