/*
 * Displays one row of the league member list. SetData stores a LeagueMemberInfo, and Refresh
 * paints its name, position, head, level and worship status. A click forwards the message set by
 * SetEvent to its receiver through SendMessage.
 */
using UnityEngine;
using AlleFen;

public class QHUI_LeagueMember : UIBase
{
	/// <summary>
	/// 名字
	/// </summary>
	public UILabel labelName;
	/// <summary>
	/// 职位
	/// </summary>
	public UILabel labelPosition;
	/// <summary>
	/// 玩家头像
	/// </summary>
	public UISprite spriteHead;
	/// <summary>
	/// 玩家等级
	/// </summary>
	public UILabel labelLevel;
	/// <summary>
	///膜拜label UI
	/// </summary>
	public UILabel labelWorship;

	public LeagueMemberInfo data;

	/// <summary>
	/// Starts with a null receiver and an empty function name, so clicks do nothing until SetEvent
	/// has been called.
	/// </summary>
	protected EventRecieverData mEventData = new EventRecieverData(null, string.Empty);

	/// <summary>
	///根据协议数据来设置预制 
	/// </summary>
	/// <param name="info">Info.</param>
	public void SetData(LeagueMemberInfo info)
	{
		data = info;
		Refresh();
	}

	/// <summary>
	/// 刷新预制UI.
	/// </summary>
	public override void Refresh()
	{
		// The local player's own row gets a yellow name and a green position; other rows set only
		// the name colour to white.
		if (data.playerId == DataManager.Instance.data_player.id)
		{
			labelName.color = Color.yellow;
			labelPosition.color = new Color32(0, 255, 33, 255);
		}
		else
		{
			labelName.color = Color.white;
		}
		labelName.text = data.name;
		labelPosition.text = GameCommon.GetLeaguePosition(data.positon);
		labelWorship.text = string.Empty;
		// Worship text appears only for members above the player's level. It reads as already
		// worshipped when their id is in worshipList, and as worship available otherwise.
		if (DataManager.Instance.data_player.level < data.level)
		{
			if (DataManager.Instance.data_League.worshipList.Contains(data.playerId) == true)
			{
				labelWorship.text = LanguageManager.GetValue("Consortia.Member_Worshiped");
			}
			else
			{
				labelWorship.text = LanguageManager.GetValue("Consortia.Member_CanWorship");
			}
		}
		spriteHead.spriteName = GameCommon.GetPlayerHeadById(data.headId);
		labelLevel.text = data.level.ToString();
	}

	/// <summary>
	/// 设置Enevtdata
	/// </summary>
	/// <param name="reciever">Reciever.</param>
	/// <param name="function">Function.</param>
	/// <param name="message">Message.</param>
	public void SetEvent(GameObject reciever, string function, object message)
	{
		mEventData.reciever = reciever;
		mEventData.function = function;
		mEventData.message = message;
	}

	/// <summary>
	/// 用于点预制 可以观察其他玩家信息，并弹出界面
	/// </summary>
	public void OnClick()
	{
		// Both a receiver and a function name are needed; the message itself may be null.
		if(mEventData.reciever != null && !string.IsNullOrEmpty(mEventData.function))
		{
			mEventData.reciever.SendMessage(mEventData.function,mEventData.message);
		}
	}
}
