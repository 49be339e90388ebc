using UnityEngine;
using AlleFen;


/// <summary>
/// Only a constructor is defined here.
/// </summary>
public class QHUICtrl_MissionRandom
{
	public QHUICtrl_MissionRandom()
	{

	}//end of constructor
}
