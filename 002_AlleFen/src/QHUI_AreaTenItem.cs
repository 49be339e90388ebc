/*
 * Shows one server-range entry in a list and passes its click on through SendMessage to a receiver
 * set by the owner.
 */
using UnityEngine;

public class QHUI_AreaTenItem : UIBase 
{
	public UILabel labelAreaName;

	public int startArea = 0;
	public int endArea = 1;
	public bool isRecommand = false;

	protected EventRecieverData mEventData = new EventRecieverData(null, string.Empty);

	/// <summary>
	/// A recommended entry shows fixed text and leaves startArea and endArea unchanged. Otherwise
	/// SetData(1, 10, false) fills the range format with 1 and 10.
	/// </summary>
	public void SetData(int start, int end, bool isrecommand)
	{
		isRecommand = isrecommand;
		if (isRecommand)
		{
			labelAreaName.text = LanguageManager.GetValue("SDK.Server_ListRecommended");
		}
		else
		{
			startArea = start;
			endArea = end;
			labelAreaName.text = string.Format(LanguageManager.GetValue("SDK.Server_List"), startArea, endArea);
		}
	}

	public void SetEvent(GameObject reciever, string function, System.Object message)
	{
		mEventData.reciever = reciever;
		mEventData.function = function;
		mEventData.message = message;
	}

	public void OnClickLabel()
	{
		// Nothing is sent until SetEvent has supplied a receiver and a non-empty method name.
		if (mEventData.reciever != null && !string.IsNullOrEmpty(mEventData.function))
		{
			mEventData.reciever.SendMessage(mEventData.function, mEventData.message);
		}
	}
}
