/*
 * One entry in a hero-road function list. SetUIData fills in the name, icon, description, country
 * sprites and two tinted labels, and SetEvent stores where a click goes; OnClick then calls that
 * method by name through SendMessage.
 */
using UnityEngine;

public class QHUI_HeroOfRoad_Item : UIBase 
{
	public UILabel funcName;
	public UILabel surplus;
	public UISprite funcIcon;
	public UILabel funcDes;
	public GameObject lockIcon;
	
	public UISprite funcCountry;
	public UILabel funcConutryCountries;
	public UISprite countrySeal;
	public UILabel countryLanelName;
	public UILabel countrySealName;

	/// <summary>
	/// Starts with no receiver and an empty function, so OnClick does nothing until SetEvent is
	/// called.
	/// </summary>
	protected EventRecieverData mEventData = new EventRecieverData(null, string.Empty );
	
	public void SetUIData(string funcName, string surplusTimesDes, string funcIcon, string funcDes, string lvLimitDes,  string funcCountry, string countrySeal, string funcConutryCountries, bool isOpen, Color color, string des,string desSeal)
	{
		this.funcName.text = funcName; 
		this.funcIcon.spriteName = funcIcon;
		this.funcDes.text = funcDes;
		// isOpen controls both the lock icon and whether surplus shows the remaining-times text or
		// the level-limit text.
		lockIcon.gameObject.SetActive(!isOpen);
		this.funcCountry.spriteName = funcCountry;
		this.funcConutryCountries.text = string.Empty;
		this.countrySeal.spriteName = countrySeal;
		// The caller's color tints both country labels, and both get the same fixed effect color.
		countryLanelName.text = des;
		countryLanelName.color = color;
		countryLanelName.effectColor = new Color(83f/255f,61f/255f,39f/255f);
		
		countrySealName.color = color;
		countrySealName.effectColor = new Color(83f/255f,61f/255f,39f/255f);
		countrySealName.text = desSeal;
		if(isOpen)
		{
			surplus.text = surplusTimesDes;
		}
		else
		{
			surplus.text = lvLimitDes;
		}
		
	}
	#region item methods
	public void SetEvent(GameObject reciever, string function, object message)
	{
		mEventData.reciever = reciever;
		mEventData.function = function;
		mEventData.message = message;
	}	
	public void OnClick()
	{
		// Both checks are needed because SendMessage needs a target object and a method name.
		if( mEventData.reciever != null && !string.IsNullOrEmpty( mEventData.function) )
		{
			mEventData.reciever.SendMessage( mEventData.function, mEventData.message );
		}
	}
	#endregion

}
