/*
 * Drives the main country-war screen from state held in QHUICtr_CountryWar. OnStart resolves the
 * shared panel and the ranking scroll view, then builds the screen, the forage count and the enemy
 * ranking list. UpdateCountryWarMainPanel switches between three views: the not-open view with the
 * opening time, the running view with countdowns and per-country score bars, and the result view.
 * Update refreshes the visible timers every frame from the server clock. The military-order count
 * is refreshed whenever message 171 arrives, through a handler that is registered only while the
 * window is enabled.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using soldaNia.mProject.gameServer.protos;
using System;

public class QHUI_CountryWar : UIBase
{
	//公用面板
	public GameObject countryWarCommon;
	/// <summary>
	/// Taken from countryWarCommon in OnStart, and stays null when that object is not assigned.
	/// </summary>
	private QHUI_CountryWarCommon commonPanel;

	//未开启国战
	public GameObject countryWarNotOpen;
	//国战开启时间
	public UILabel countryWarOpenTimeLabel;
	
	//开启国战 
	public GameObject countryWarOpen;
	//粮草显示
	public UILabel forageShowLabel;
	//添加粮草按钮
	public GameObject addFroageButton;
	//军令显示
	public UILabel acerShowLabel;
	//添加军令按钮
	public GameObject addAcerButton;
	
	//倒计时显示
	public GameObject countdownTiemObject;
	public UILabel CountdownTipLabel;
	public UILabel countdownTimeLabel;

	//战斗时间显示
	public GameObject countrywarEndTimeObject;
	public UILabel countrywarEndTimeTip;
	public UILabel countrywarEndTimeLabel;
	//国战结算面板
	//魏国进度条
	public GameObject sliderwei;
	private QHUI_Slider uisliderwei;
	//蜀国进度条
	public GameObject slidershu;
	private QHUI_Slider uislidershu;
	// 吴国进度条
	public GameObject sliderwu;
	private QHUI_Slider uislidewu;
	
	//结束面板
	public GameObject countryWarExit;
	public GameObject winShowPanel;
	public GameObject failShowPanel;

	//准备界面排行表
	public UIGrid prepareUIgrid;
	/// <summary>
	/// Found on the parent of prepareUIgrid rather than assigned in the inspector. OnDragFinished
	/// is subscribed to it in OnStart and removed in OnDestroy.
	/// </summary>
	private UIScrollView prepareuiscrollview;
	public GameObject arrowObject;
	public UILabel prepareUiLabel;

	public override void OnStart ()
	{
		if (countryWarCommon != null) {
			commonPanel = countryWarCommon.GetComponent<QHUI_CountryWarCommon> ();
		}

		// Must be resolved before the UpdateCountryWarMainPanel call below, which shows or hides
		// this scroll view's object.
		if(prepareuiscrollview == null)
			prepareuiscrollview = prepareUIgrid.transform.parent.gameObject.GetComponent<UIScrollView>();
		prepareuiscrollview.onDragFinished += OnDragFinished;
		UpdateCountryWarMainPanel ();
		UpdateForage ();
		ShowPrepareForName ();
		UIEventListener.Get (addFroageButton).onClick = delegate(GameObject obj) {
			UIManager.Instance.OpenUIWindow (UITYPE.ForageShop, SHOW_EFFECT.NONE);
		};
		UIEventListener.Get (addAcerButton).onClick = delegate(GameObject obj) {
			if (DataManager.Instance.data_FunctionSwitch.isFunctionOpen (functionSwitchType.Recharge)) {
				UIManager.Instance.OpenUIWindow (UITYPE.VIP, SHOW_EFFECT.NONE);
			} else {
				UIManager.Instance.PushPrompt (LanguageManager.GetValue ("Common.Recharge_Locked"));		
			}
		};
		SoundManager.StaticPlayBGM ("Sound/BGM/BGM_GuoZhan01");
		SData_PlayerResource data_PlayerResource = DataManager.Instance.data_playerResource;
		// Resource index 2 is the same value UpdateAcer reads; this sets the first value before
		// any message 171 arrives.
		acerShowLabel.text = data_PlayerResource.GetResourceNum (2).ToString ();
		countrywarEndTimeTip.text = LanguageManager.GetValue ("CountryWar.Battle_WarTime");
	}

	//准备界面跑马灯文字信息
	public void ShowPrepareForName(){
		// Clears the rows from a previous call so repeated calls do not stack lists.
		for (int i = 0; i < prepareUIgrid.transform.childCount; i++) {
			GameObject go = prepareUIgrid.transform.GetChild (i).gameObject;
			Destroy (go);
		}

		// With no enemy list there is nothing to scroll, so the arrow is hidden and the grid is
		// left empty.
		if (QHUICtr_CountryWar.Instacne.kingdom_Enemy == null) {
			arrowObject.SetActive(false);
			return;
		}

		for (int i = 0; i < QHUICtr_CountryWar.Instacne.kingdom_Enemy.Count; i++) {
			Sm_Kingdom_Enemy enemy = QHUICtr_CountryWar.Instacne.kingdom_Enemy[i];
			UILabel label = Instantiate(prepareUiLabel) as UILabel;
			label.transform.parent = prepareUIgrid.transform;
			label.transform.localPosition = Vector3.zero;
			label.transform.localScale = Vector3.one;
			UILabel secondLabel = label.transform.FindChild("EnterwarInfoLabel").GetComponent<UILabel>();
			// Ranks are 1-based: the enemy at index 0 is shown as rank 1, followed by the player
			// name decoded from its buffer.
			label.text = string.Format(LanguageManager.GetValue("CountryWar.Embattle_PlayerRank"), i+1)
				+ "  " + CommonVariable.GetStringByBuffer (enemy.name);
			secondLabel.text = string.Format (LanguageManager.GetValue("CountryWar.Embattle_PlayerDesc"), GameCommon.GetCountryName ((CountryType)enemy.countryId), enemy.serverId, enemy.score);

			// Only the top three ranks get their own colors; later rows keep the template label's
			// color.
			if (i == 0) {
				label.color = new Color32 (255, 130, 29, 255);
			} else if (i == 1) {
				label.color = new Color32 (240, 19, 189, 255);
			} else if (i == 2) {
				label.color = new Color32 (22, 184, 252, 255);
			}
		}
		prepareUIgrid.repositionNow = true;
		prepareUIgrid.Reposition ();
		// Called directly so the arrow matches the new content without waiting for a drag.
		OnDragFinished();
		arrowObject.SetActive(true);
	}

	/// <summary>
	/// Shows the scroll hint arrow only while the list still extends below the view.
	/// CalculateConstrainOffset, given the content's lower bound, returns how far the content must
	/// move to sit inside the panel's clip. A vertical offset of 1 or less is taken to mean nothing
	/// more can be revealed. Without a panel it cannot measure, so the arrow stays visible.
	/// </summary>
	private void OnDragFinished()
	{
		prepareuiscrollview.UpdateScrollbars(true);
		Vector3 pos = Vector3.zero;
		if(prepareuiscrollview.panel != null)
		{
			pos = prepareuiscrollview.panel.CalculateConstrainOffset(
			        prepareuiscrollview.bounds.min,prepareuiscrollview.bounds.min);
		}
		else
		{
			arrowObject.SetActive(true);
			return;
		}
		if(pos.y <= 1)
		{
			arrowObject.SetActive(false);
		}
		else
		{
			arrowObject.SetActive(true);
		}
	}

	//显示奖励可领取东西
	public void ShowRewardItem(List<Sm_Kingdom_Reward> _list)
	{
		if (commonPanel != null) {
			commonPanel.ShowGetReward(_list);
		}
	}

	//更新界面
	public void UpdateCountryWarMainPanel ()
	{
		// In Main state the war has not started, so only the opening-time view is shown and the
		// ranking list and end timer are hidden.
		if (QHUICtr_CountryWar.Instacne.countryWarState == CountryWarState.Main) {
			//国战活动未开启
			countryWarExit.SetActive (false);
			countryWarNotOpen.SetActive (true);
			countryWarOpen.SetActive (false);
			countrywarEndTimeObject.SetActive (false);
			
			prepareuiscrollview.gameObject.SetActive(false);
			
			// Config holds a time as HHMM digits, so "2030" is shown as "20:30". The start row
			// comes from countryWarBeginTimeId and the end from row 2.
			QH_Data_KingdomsWarConfig kingdomswarconfig = TableManager.Instance.CheckTableKingdomsWarConfig.GetElement (QHUICtr_CountryWar.Instacne.countryWarBeginTimeId);
			QH_Data_KingdomsWarConfig kingdomswarconfigEnd = TableManager.Instance.CheckTableKingdomsWarConfig.GetElement (2);
			if (kingdomswarconfig != null) {
				string configValue = kingdomswarconfig.Config;
				string openTimeHour = configValue.Substring (0, 2);
				string openTimeMinute = configValue.Substring (2, 2);
				string endconfigValue = kingdomswarconfigEnd.Config;
				string openendTimeHour = endconfigValue.Substring (0, 2);
				string openendTimeMinute = endconfigValue.Substring (2, 2);
				string openTimeString = openTimeHour.ToString () + ":" + openTimeMinute.ToString ();
				string openendTimeString = openendTimeHour.ToString () + ":" + openendTimeMinute.ToString ();
				countryWarOpenTimeLabel.text = string.Format (LanguageManager.GetValue ("CountryWar.Time_Open"), openTimeString, openendTimeString);
			} else {
				// When the start row is missing, the label is blank and the end row is not read.
				countryWarOpenTimeLabel.text = string.Empty;
			}
		} else {
			//国战活动已开启
			countryWarNotOpen.SetActive (false);
			countryWarOpen.SetActive (true);
			prepareuiscrollview.gameObject.SetActive(true);
			countdownTiemObject.SetActive (true);
			
			// The countdown shows only in Prepare and Battle; any other state, such as Exit, hides
			// it.
			if (QHUICtr_CountryWar.Instacne.countryWarState == CountryWarState.Prepare) {
				CountdownTipLabel.text = LanguageManager.GetValue ("CountryWar.Battle_Ing");
			} else if (QHUICtr_CountryWar.Instacne.countryWarState == CountryWarState.Battle) {
				CountdownTipLabel.text = LanguageManager.GetValue ("CountryWar.Battle_Now");	
			} else {
				countdownTiemObject.SetActive (false);
			}
			
			UpdateCountryWarOProgres ();
			// Exit shows the result panel that matches battleResult and plays the matching sound.
			// It also hides the end timer, so Update stops refreshing that timer.
			if (QHUICtr_CountryWar.Instacne.countryWarState == CountryWarState.Exit) {
				countryWarExit.SetActive (true);
				countrywarEndTimeObject.SetActive (false);
				winShowPanel.SetActive (QHUICtr_CountryWar.Instacne.battleResult);
				failShowPanel.SetActive (!QHUICtr_CountryWar.Instacne.battleResult);
				if (QHUICtr_CountryWar.Instacne.battleResult == true) {
					SoundManager.instance.PlaySE ("Sound/SE/UISE_PVE_win");				
				} else {
					SoundManager.instance.PlaySE ("Sound/SE/UISE_PVE_lose");								
				}
			} else {
				countryWarExit.SetActive (false);
				// Re-enabling this object makes Update resume the remaining-time display.
				if (!countrywarEndTimeObject.activeSelf) {
					countrywarEndTimeObject.SetActive (true);
				}
			}
		}
		commonPanel.UpdateCommonPanel ();
	}

	void Update ()
	{
		// Formats the time left until countryWarEndDataTime as hh:mm:ss. Each component at or
		// below zero shows "00" and one below 10 gets a leading zero, so 1 h 5 min 30 s reads
		// "01:05:30" and any time past the end reads "00:00:00".
		if (countrywarEndTimeObject.activeSelf == true) {
			DateTime dt = TimeUtils.GetServerDateTime ();		
			TimeSpan webt = QHUICtr_CountryWar.Instacne.countryWarEndDataTime - dt;
			string hour = webt.Hours.ToString ();
			if (webt.Hours <= 0) {
				hour = "00";
			} else if (webt.Hours < 10) {
				hour = "0" + webt.Hours.ToString ();
			}
			string minute = webt.Minutes.ToString ();
			if (webt.Minutes <= 0) {
				minute = "00";
			} else if (webt.Minutes < 10) {
				minute = "0" + webt.Minutes.ToString ();
			}
			string second = webt.Seconds.ToString ();
			if (webt.Seconds <= 0) {
				second = "00";
			} else if (webt.Seconds < 10) {
				second = "0" + webt.Seconds.ToString ();
			}
			countrywarEndTimeLabel.text = string.Format ("{0}:{1}:{2}", hour, minute, second);
		}
		
		
		// The preparation countdown uses only the Minutes and Seconds components, so 4 min 7 s
		// left reads "04:07"; the variables named hour and minute hold minutes and seconds.
		if (QHUICtr_CountryWar.Instacne.countryWarState == CountryWarState.Prepare) {
			DateTime nowdt = TimeUtils.GetServerDateTime ();
			TimeSpan prepareBeginTime = QHUICtr_CountryWar.Instacne.beginBattleTime - nowdt;
			string hour = prepareBeginTime.Minutes.ToString ();
			if (prepareBeginTime.Minutes <= 0) {
				hour = "00";
			} else if (prepareBeginTime.Minutes < 10) {
				hour = "0" + prepareBeginTime.Minutes.ToString ();
			}
			string minute = prepareBeginTime.Seconds.ToString ();
			if (prepareBeginTime.Seconds <= 0) {
				minute = "00";
			} else if (prepareBeginTime.Seconds < 10) {
				minute = "0" + prepareBeginTime.Seconds.ToString ();
			}
			countdownTimeLabel.text = string.Format ("{0}:{1}", hour, minute);
			
		} else if (QHUICtr_CountryWar.Instacne.countryWarState == CountryWarState.Battle) 
		{
			DateTime nowdt = TimeUtils.GetServerDateTime ();
			// Same mm:ss format, counting down to battleCountdownTime instead.
			TimeSpan battleCountdown = QHUICtr_CountryWar.Instacne.battleCountdownTime - nowdt;
			string hour = battleCountdown.Minutes.ToString ();
			if (battleCountdown.Minutes <= 0) {
				hour = "00";
			} else if (battleCountdown.Minutes < 10) {
				hour = "0" + battleCountdown.Minutes.ToString ();
			}
			string minute = battleCountdown.Seconds.ToString ();
			if (battleCountdown.Seconds <= 0) {
				minute = "00";
			} else if (battleCountdown.Seconds < 10) {
				minute = "0" + battleCountdown.Seconds.ToString ();
			}
			countdownTimeLabel.text = string.Format ("{0}:{1}", hour, minute);
		}
	}

	//更新粮草
	public void UpdateForage ()
	{
		forageShowLabel.text = QHUICtr_CountryWar.Instacne.foragenumber + "/" + QHUICtr_CountryWar.Instacne.foragesuperior;
		// The label turns red only when the current forage exceeds foragesuperior; equal values
		// stay white.
		if (QHUICtr_CountryWar.Instacne.foragenumber > QHUICtr_CountryWar.Instacne.foragesuperior) {
			forageShowLabel.color = Color.red;
		} else {
			forageShowLabel.color = Color.white;
		}
	}

	//更新军令
	public void UpdateAcer (GTCPMessage msg)
	{
		// Ignores the message content and rereads resource 2 from player data.
		SData_PlayerResource data_PlayerResource = DataManager.Instance.data_playerResource;
		acerShowLabel.text = data_PlayerResource.GetResourceNum (2).ToString ();
	}

	//更新国战数据
	public void UpdateCountryWarOProgres ()
	{
		// Without score data no coroutine is started, so the bars keep their last values.
		if (QHUICtr_CountryWar.Instacne.countryScore == null) {
			return;
		}
		StartCoroutine (UpdateCountryWarOProgresRoutine ());
	}
	
	IEnumerator UpdateCountryWarOProgresRoutine() { 
		// The bars are updated one frame after UpdateCountryWarOProgres is called, not during the
		// call.
		yield return null;
		//我的国家信息。
		CountryType mycoundtry = DataManager.Instance.data_player.mCountry;
		for (int i = 0; i < QHUICtr_CountryWar.Instacne.countryScore.Count; i++) {
			Sm_Kingdom_CountryScore s_KingdomCountryScore = QHUICtr_CountryWar.Instacne.countryScore [i];
			CountryType country = ((CountryType)s_KingdomCountryScore.countryId);
			// Other countries pass -1; only the player's own country passes myLangYan, the
			// personal score, so only that bar can show it.
			int myvalue = -1;
			//如果是我的国家，则加入个人积分，用与显示。
			if (mycoundtry == country)
			{
				myvalue = QHUICtr_CountryWar.Instacne.myLangYan;
			}
					
			if (country == CountryType.SHU) {
						
				// Each slider component is fetched once and cached; a country id other than these
				// three is skipped.
				if (uislidershu == null) {
					uislidershu =  slidershu.GetComponent<QHUI_Slider> ();
				}
						
				if (uislidershu != null) {
					uislidershu.UpdateSlider (s_KingdomCountryScore.socre, myvalue);
				} else {
					LogManager.Instance.LogError ("uislidershu is null.");
				}
			} else if (country == CountryType.WEI) {
						
				if (uisliderwei == null) {
					uisliderwei = sliderwei.GetComponent<QHUI_Slider> ();
				}
						
				if (uisliderwei != null) {
					uisliderwei.UpdateSlider (s_KingdomCountryScore.socre, myvalue);
				} else {
					LogManager.Instance.LogError ("uisliderwei is null.");
				}
			} else if (country == CountryType.WU) {
						
				if (uislidewu == null) {
					uislidewu = sliderwu.GetComponent<QHUI_Slider> ();
				}

				if (uislidewu != null) {
					uislidewu.UpdateSlider (s_KingdomCountryScore.socre, myvalue);
				} else {
					LogManager.Instance.LogError ("uislidewu is null.");
				}
			}
		}
	}

	public override void OnDisable ()
	{
		// Pairs with the AddMsgNotify in OnEnable so the handler is not left registered while the
		// window is hidden.
		GGameMsgProcess.Instance.DeleteMsgNotify (171, new OnMsgProcess (UpdateAcer));
	}
	
	public override void OnEnable ()
	{
		GGameMsgProcess.Instance.AddMsgNotify (171, new OnMsgProcess (UpdateAcer));
	}
	
	void OnDestroy()
	{
		// Looks the scroll view up again instead of using the cached field, and detaches the
		// OnDragFinished handler added in OnStart.
		prepareUIgrid.transform.parent.gameObject.GetComponent<UIScrollView>().onDragFinished -= OnDragFinished;
	}
}
