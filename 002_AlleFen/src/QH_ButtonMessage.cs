/*
 * Forwards UI events to three configurable EventRecieverData targets. OnClick calls the first and
 * OnEvent2 the second. A toggle change stores its new bool as the third target's message before
 * calling it.
 */
using UnityEngine;

public class QH_ButtonMessage : MonoBehaviour {

	public EventRecieverData data = new EventRecieverData (null, string.Empty);
	public EventRecieverData Data2 = new EventRecieverData (null, string.Empty);
	public EventRecieverData Data3 = new EventRecieverData (null, string.Empty);
	
	void Start () {
	
	}
	
	
	void Update () {
	
	}

	public void OnClick()
	{
		if(data != null)	
		{
			data.Call();
		}
	}

	public void OnEvent2()
	{
		if(Data2!=null)
		{
			Data2.Call();
		}
	}


	public void OnToggleValueChange(bool check)
	{
		if(Data3!=null)
		{
			Data3.message = check;
			Data3.Call();
		}
	}
	
}
