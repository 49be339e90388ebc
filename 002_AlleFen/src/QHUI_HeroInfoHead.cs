/*
 * Shows one hero's head, quality frame and level, each only when its widget is set. Clicks are
 * forwarded with Unity's SendMessage to the receiver set by SetEvent, and Select and OutSelct
 * toggle the selection mark.
 */
using UnityEngine;

/// <summary>
/// One hero head in the hero container's list; a click selects it in the container.
/// </summary>
public class QHUI_HeroInfoHead : UIBase
{
	public UISprite spriteHead;
	public UISprite spriteQuality;
	public UILabel labelLevel;
	public GameObject selectMark;
	/// <summary>
	/// The caller's hero id, stored as it is passed beside the hero data.
	/// </summary>
	public int id;
	public SData_Hero sHeroData;

	protected EventRecieverData mEventData = new EventRecieverData(null, string.Empty);

	public void SetData(SData_Hero heroData, int heroId)
	{
		sHeroData = heroData;
		id = heroId;
		if (spriteHead != null)
			spriteHead.spriteName = heroData.tableData.HeadResource;
		if (spriteQuality != null)
			spriteQuality.spriteName = GameCommon.GetHeroForm(heroData.classLevel);
		if (labelLevel != null)
			labelLevel.text = heroData.level.ToString();
	}

	public void SetEvent(GameObject reciever, string function, object message)
	{
		mEventData.reciever = reciever;
		mEventData.function = function;
		mEventData.message = message;
	}

	public void OnClick()
	{
		// A click does nothing until both a receiver and a function name are set.
		if (mEventData.reciever != null && !string.IsNullOrEmpty(mEventData.function))
		{
			mEventData.reciever.SendMessage(mEventData.function, mEventData.message);
		}
	}

	void OnClickItem()
	{
		// Sends ResetItemSec with this object's name up the parent chain, so an ancestor can pick
		// this head by name.
		gameObject.SendMessageUpwards("ResetItemSec", gameObject.name);
	}

	public void Select()
	{
		if (selectMark != null)
			selectMark.SetActive(true);
	}

	public void OutSelct()
	{
		if (selectMark != null)
			selectMark.SetActive(false);
	}
}
