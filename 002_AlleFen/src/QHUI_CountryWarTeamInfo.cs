/*
 * Fills a team banner with a country-tagged team name and one head icon per member, from either an
 * enemy entry or a team entry. Both overloads reset every head slot to visible and can optionally
 * slide and fade the banner in. They then set the icon and gray state for as many members as there
 * are slots, and hide the unused trailing slots. The enemy version slides in from the right and
 * the team version from the left.
 */
using System;
using UnityEngine;
using soldaNia.mProject.gameServer.protos;

public class QHUI_CountryWarTeamInfo : UIBase
{
	public UILabel teamNameLabel;
	public GameObject[] teamHead;
	
	
	public void UpdateShwoTeamPanel(Sm_Kingdom_Enemy enemy,bool isplaytween = true, bool thegrey = false)
	{
		for ( int i =0 ; i < teamHead.Length; i ++ )
		{
			teamHead[i].SetActive(true);
		}

		if(isplaytween)
		{
			// A 0.3 s bounce from x 1000 to x 340 at a fixed y of -240, run together with an alpha
			// fade from 0 to 1.
			TweenPosition tp = UITweener.Begin<TweenPosition> (gameObject, 0.3f);
			tp.method = UITweener.Method.BounceIn;
			tp.from = new Vector3( 1000f , -240f , 0f );
			tp.to = new Vector3( 340f , -240f , 0f );
			tp.PlayForward();

			TweenAlpha ta = UITweener.Begin<TweenAlpha> (gameObject, 0.3f);
			ta.from = 0f;
			ta.to = 1.0f;
			ta.PlayForward();
		}

		teamNameLabel.text = "[" + GameCommon.GetCountryName((CountryType)enemy.countryId) + "] " + string.Format(LanguageManager.GetValue("CountryWar.Battle_Team"), CommonVariable.GetStringByBuffer(enemy.name));
		// Stops at whichever is shorter, members or slots, so members beyond the slot count get no
		// head.
		for ( int i =0 ; i < enemy.teamPlayer.Count && i < teamHead.Length; i ++ )
		{	
			// Gray follows thegrey on every call, so a head greyed once is cleared on later calls
			// with thegrey false.
			teamHead[i ].transform.FindChild("SpriteHead").GetComponent<UISpriteEx>().useGray = thegrey;
			teamHead[i ].transform.FindChild("SpriteHead").GetComponent<UISpriteEx>().spriteName = GameCommon.GetPlayerHeadById(enemy.teamPlayer[i].iconId);		
		}
		
		if(enemy.teamPlayer.Count < teamHead.Length)
		{
			// Hides slots from the end: with 5 slots and 3 members, the slots at indexes 4 and 3
			// are hidden.
			for (int i = 0 ; i < teamHead.Length -  enemy.teamPlayer.Count; i++)
			{
				teamHead[teamHead.Length - 1 - i].gameObject.SetActive(false);			
			}						
		}
	}
	
	
	public void UpdateShwoTeamPanel(Sm_Kingdom_Team enemy ,bool isplaytween= true  , bool thegrey = false)
	{
		for ( int i =0 ; i < teamHead.Length; i ++ )
		{
			teamHead[i].SetActive(true);
		}
		// Same tween as the enemy overload but mirrored, moving from x -1000 to x -340.
		if(isplaytween)
		{
			TweenPosition tp = UITweener.Begin<TweenPosition> (gameObject, 0.3f);
			tp.method = UITweener.Method.BounceIn;
			tp.from = new Vector3( - 1000f , -240f , 0f );
			tp.to = new Vector3( - 340f , -240f , 0f );
			tp.PlayForward();

			TweenAlpha ta = UITweener.Begin<TweenAlpha> (gameObject, 0.3f);
			ta.from = 0f;
			ta.to = 1.0f;
			ta.PlayForward();
		}

		teamNameLabel.text = "[" + GameCommon.GetCountryName((CountryType)enemy.countryId) +"] " + string.Format(LanguageManager.GetValue("CountryWar.Battle_Team"), CommonVariable.GetStringByBuffer(enemy.name));
		for ( int i =0 ; i < enemy.teamPlayer.Count && i < teamHead.Length; i ++ )
		{
			// As in the enemy overload, gray is set from thegrey on every call.
			teamHead[i ].transform.FindChild("SpriteHead").GetComponent<UISpriteEx>().useGray = thegrey;

			teamHead[i ].transform.Find("SpriteHead").GetComponent<UISpriteEx>().spriteName = GameCommon.GetPlayerHeadById(enemy.teamPlayer[i].iconId);	
		}
		
		if(enemy.teamPlayer.Count < teamHead.Length)
		{
			for (int i = 0 ; i < teamHead.Length -  enemy.teamPlayer.Count; i++)
			{
				teamHead[teamHead.Length - 1 - i].gameObject.SetActive(false);			
			}						
		}
	}
}
