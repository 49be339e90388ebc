/*
 * Shows one post entry: its name comes from the post table, and its holder's name and head come
 * from a TopRankInfo. A click forwards the stored message to the receiver set by SetEvent.
 */
using UnityEngine;

public class QHUI_CountryBattlePost_Item : UIBase
{
	
	public int PostId;
	public UILabel labelPostName;
	public UILabel labelPlayerName;
	public UISprite spriteHead;
	public UILabel  labelIsRobot;
	public GameObject backForm;
	
	public TopRankInfo mInfo;
	
	protected EventRecieverData mEventData = new EventRecieverData(null, string.Empty);

    public override void OnStart()
    { 

    }
	
	public void SetTableData(QH_Data_CountryBattlePost tableData)
	{
		this.PostId = tableData.Id;
		this.labelPostName.text = LanguageManager.GetValue(tableData.PostName);
	}
	
	public void SetSData(TopRankInfo data)
	{
		this.mInfo = data;
		
	    this.spriteHead.spriteName = GameCommon.GetPlayerHeadById(data.headId);
		
		// For robots the back frame is shown and the head sprite set above is cleared. For players
		// the head is tinted white.
		if(data.isRobot)
		{
			backForm.SetActive(true);
			labelPlayerName.text = data.name;
			spriteHead.spriteName = string.Empty;
		}
		else
		{
			backForm.SetActive(false);
			spriteHead.color = Color.white;
		    labelPlayerName.text = data.name;
		}
	}
	
	public void SetEvent(GameObject reciever, string function, object message)
	{
		this.mEventData.reciever = reciever;
		this.mEventData.function = function;
		this.mEventData.message = message;
	}
	
	public void OnClick()
	{
		if(this.mEventData.reciever == null || string.IsNullOrEmpty(this.mEventData.function))
		{
			return;
		}
		
		// Calls the named method on the receiver object, passing the stored message.
		this.mEventData.reciever.SendMessage(this.mEventData.function, this.mEventData.message);
	}
}
