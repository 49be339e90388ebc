/*
 * Runs a 12-slot prize wheel. SetData fills the slots from a luck table row and the draw history.
 * PlayerRoulette checks coupons or a fallback item cost and asks the server for a roll.
 * StartRoulette then spins the disk to the winning slot. When the spin ends, DesTween shows the
 * prize, CloseShowItem flies it away and OnTweenFinish puts it back. isCanRoulette blocks new
 * rolls from the moment of a request until the prize animation ends, an error arrives or new data
 * is set.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Text;
using AlleFen;
using soldaNia.mProject.gameServer.protos;

public class QHUI_Roulette : UIBase
{
	public UIButton playerButton; 					//充值

	public UILabel surplusCountLabel;   		//优惠券剩余

	public GameObject diskUiSprite;			//转盘缺省的

	public UIButton closeButton;  				//关闭

	//获取的物品
	public GameObject showItemPanel ;		//获取物品的展示界面
	public GameObject showGetItemPanel;	//获取物品
	public GameObject showItemSprite; 	//物品sprite

	//玩家名字
	public UILabel myName; 			//玩家名字

	public UILabel myLastGetItem; 	//玩家上次获取的物品

	public GameObject playerInfoPrefab; 	//玩家信息prefab

	public UIGrid uigrid;	//玩家信息grid

	private List<LuckHis> lastLuckHit = null;   //这次收到的开奖信息
	private LuckHis lastMyLuckHit = null;   //保存自己上次的抽奖信息

	public GameObject acerPanel; 					//王牌活动
	public UIToggle toggle;

	public GameObject activitydes; 				//活动说明
	public GameObject activityPanel;				//活动说明界面
	public GameObject infoPanel; 					//奖励信息列表

	public GameObject flyWidgetPoint; 			//飞符起始坐标

	public UILabel labelTitle;

	/// <summary>
	/// Resting local position of the prize sprite. It is captured in OnStart and restored by
	/// OnTweenFinish after each fly-away.
	/// </summary>
	private Vector3 startPos;

	/// <summary>
	/// Set false when a roll is requested. ReturnError, OnTweenFinish, SetData and ClearPanel set
	/// it back to true.
	/// </summary>
	public bool isCanRoulette;

	public GameObject[] rouletteItemList;

	/// <summary>
	/// Extra z rotation for the winning slot, added to the end angle of the template tween on the
	/// disk.
	/// </summary>
	private float Myangle;
	private float MinAnage;
	private float MaxAnage;

	/// <summary>
	/// The spin tween added for the current roll, kept so DesTween and ClearPanel can destroy it.
	/// </summary>
	private TweenRotation mNowTween;

	/// <summary>
	/// Luck table row for the current activity. It stays null until SetData finds one, and the roll
	/// paths return early while it is null.
	/// </summary>
	private QH_Data_LuckChance mylucktable;

	/// <summary>
	/// Reward id 1 to 12 from the last Result message; ShowGetItem highlights slot lastWinId - 1.
	/// </summary>
	private int lastWinId = -1;  //上次中奖ID

	/// <summary>
	/// Holds "name ×count" for the last prize until CloseShowItem hands it to the guide and clears
	/// it.
	/// </summary>
	private string showItemInfo = string.Empty; //跑马灯内容

	public override void OnEnable ()
	{
		GGameMsgProcess.Instance.RequestLuckSync();
	}

	public override void OnStart ()
	{
		myLastGetItem.text = string.Empty;
		acerPanel.SetActive(false);
		activityPanel.SetActive(false);
		activitydes.GetComponentInChildren<UILabel>().text = LanguageManager.GetValue("LuckChance.Button_Activity");
		startPos = showItemSprite.transform.localPosition;
		labelTitle.text = LanguageManager.GetValue("LuckChance.People_Txt");
	}

	//设置数据
	public void SetData(Sm_Luck _data)
	{
		// Raises the result panel's depth one step at a time until it is above the history panel,
		// so the prize draws over the list. For example, depths 3 and 5 end with the result panel
		// at 6.
		while(showItemPanel.GetComponent<UIPanel>().depth <= infoPanel.GetComponent<UIPanel>().depth)
		{
			showItemPanel.GetComponent<UIPanel>().depth++;
		}
		Debug.Log("ID  "+_data.id);

		myName.text = string.Format(LanguageManager.GetValue("LuckChance.Activity_Mine"),_data.myServerId,DataManager.Instance.data_player.name);

		// SetData only accepts Roll messages; Result messages go through StartRoulette.
		if(_data.action != Sm_Luck.Action._Roll)   //判断是否为同步消息
		{
			Debug.LogError("转盘同步消息错误！");
			return;
		}

		mylucktable = TableManager.Instance.TableLuckConfig.GetElement(_data.id);
		if(mylucktable == null)
		{
			return;
		}

		// Slot index i takes reward i+1 from the table, which matches the angle table in
		// StartRoulette and the lastWinId - 1 lookup.
		rouletteItemList[0].GetComponent<QHUI_RouletteItem>().SetData(mylucktable.reward1);
		rouletteItemList[1].GetComponent<QHUI_RouletteItem>().SetData(mylucktable.reward2);
		rouletteItemList[2].GetComponent<QHUI_RouletteItem>().SetData(mylucktable.reward3);
		rouletteItemList[3].GetComponent<QHUI_RouletteItem>().SetData(mylucktable.reward4);
		rouletteItemList[4].GetComponent<QHUI_RouletteItem>().SetData(mylucktable.reward5);
		rouletteItemList[5].GetComponent<QHUI_RouletteItem>().SetData(mylucktable.reward6);
		rouletteItemList[6].GetComponent<QHUI_RouletteItem>().SetData(mylucktable.reward7);
		rouletteItemList[7].GetComponent<QHUI_RouletteItem>().SetData(mylucktable.reward8);
		rouletteItemList[8].GetComponent<QHUI_RouletteItem>().SetData(mylucktable.reward9);
		rouletteItemList[9].GetComponent<QHUI_RouletteItem>().SetData(mylucktable.reward10);
		rouletteItemList[10].GetComponent<QHUI_RouletteItem>().SetData(mylucktable.reward11);
		rouletteItemList[11].GetComponent<QHUI_RouletteItem>().SetData(mylucktable.reward12);

		// Refreshes the coupon label now that the table row, and so the coupon item id, is known.
		UpdateMaterial();
		AddLuckHisInfo(_data.luckHis); //创建抽奖历史信息

		// Receiving fresh data also unlocks rolling.
		isCanRoulette = true;

		SetLastGetItem(_data.lastReward);
	}

	//获得结果后开始旋转
	public void StartRoulette(Sm_Luck _data)
	{
		if(_data.action != Sm_Luck.Action._Result)  //判断是否为收到消息类型
		{
			Debug.Log("转盘收到消息错误！");
			return;
		}
		// Clears the highlight left on the previous winning slot before the new spin.
		for(int i = 0; i < rouletteItemList.Length; i++)
		{
			rouletteItemList[i].GetComponent<QHUI_RouletteItem>().SethigHtLightSprite(false);
		}
		lastWinId = _data.rewardId;
		lastLuckHit = _data.luckHis;
		// A missing lastReward keeps the previously stored one, so the "last item" label is not
		// blanked.
		if(_data.lastReward != null)
		{
			lastMyLuckHit = _data.lastReward;
		}
		// Slots are 30 degrees apart. Ids 1 to 6 step clockwise from 0 to -150, and ids 7 to 12
		// run from 180 down to 30. For example, id 4 gives -90, so the disk stops 90 degrees past
		// the template's end angle.
		switch(_data.rewardId)
		{
		case 1:
			Myangle = 0;
			break;
		case 2:
			Myangle = -30;
			break;
		case 3:
			Myangle = -60;
			break;
		case 4:
			Myangle = -90;
			break;
		case 5:
			Myangle = -120;
			break;
		case 6:
			Myangle = -150;
			break;
		case 7:
			Myangle = 180;
			break;
		case 8:
			Myangle = 150;
			break;
		case 9:
			Myangle = 120;
			break;
		case 10:
			Myangle = 90;
			break;
		case 11:
			Myangle = 60;
			break;
		case 12:
			Myangle = 30;
			break;
		}


		// The TweenRotation already on the disk acts only as a template for end angle, duration
		// and curve. A new tween is added for each spin, so the template itself is never changed.
		TweenRotation keyframeTween = diskUiSprite.GetComponent<TweenRotation>();
		TweenRotation tween = diskUiSprite.AddComponent<TweenRotation>();
		// Starts from the disk's current z, so the spin continues from wherever the last one
		// stopped.
		tween.from = new Vector3(0,0,diskUiSprite.transform.localEulerAngles.z);
		tween.to = new Vector3(0,0,keyframeTween.to.z + Myangle);
		tween.duration = keyframeTween.duration;
		tween.callWhenFinished = "DesTween";
		// DesTween runs when the spin ends; it destroys this tween and shows the prize.
		tween.onFinished.Add(new EventDelegate(DesTween));
		tween.animationCurve = keyframeTween.animationCurve;
		tween.Play(true);
		mNowTween = tween;
	}

	//抽奖失败返回
	public void ReturnError()
	{
		isCanRoulette = true;
	}

	//跳转下个界面
	private void DesTween()
	{
		// Destroys the finished spin tween so that tweens do not pile up on the disk across rolls.
		GameObject.Destroy(mNowTween);
		ShowGetItem();
		UpdateMaterial();
		// Adds the history delivered with this roll only after the wheel stops, then clears it so
		// it is not added twice.
		AddLuckHisInfo(lastLuckHit); //创建抽奖历史信息
		lastLuckHit = null;
		// The full-bag warning is shown after the prize appears; it does not block the reward
		// display.
		if (DataManager.Instance.data_itemBag.IsFull())
		{
			UIManager.Instance.PushPrompt(LanguageManager.GetValue("LuckChange_Bagfull"));
		}
	}

	//展示获得物品 0 获得物品 1活动说明 2确认界面
	private void ShowGetItem(int _id = 0)
	{
		showItemPanel.gameObject.SetActive(true);
		if(_id == 0)
		{
			showGetItemPanel.gameObject.SetActive(true);
			activityPanel.SetActive(false);
			acerPanel.SetActive(false);

			// Reads the prize from the wheel slot, not from the message, so the slot's stored Int3
			// must match the server's reward for this id.
			QHUI_RouletteItem rouletteItem = rouletteItemList[lastWinId - 1].GetComponent<QHUI_RouletteItem>();
			rouletteItem.SethigHtLightSprite(true);

			Int3 getItemId = rouletteItem.itemId;
			ItemBase item = new ItemBase(getItemId.field1);

			if(item == null)
			{
				showItemPanel.SetActive(false);
				return;
			}

			if(!string.IsNullOrEmpty(showItemInfo))
			{
				showItemInfo = string.Empty;
			}

			string spriteName = string.Empty;
			// Hero fragments use a separate quality frame from other items.
			if (item.mTableType == ITEM_TABLE_TYPE.HeroFragment) 
			{
				spriteName = GameCommon.GetFragmentQualitySprite (item.Quality);
			} 
			else 
			{
				spriteName = GameCommon.GetQualitySprite (item.Quality);
			}
			showItemSprite.GetComponent<UISprite>().spriteName = spriteName;

			// Each child lookup is guarded, so a prefab missing ItemSprites, ItemNumLabel or
			// ItemNameLeabl simply skips that field.
			Transform spriteItem = showItemSprite.transform.Find("ItemSprites");
			if(spriteItem != null)
			{
				spriteItem.GetComponent<UISprite>().spriteName = item.Icon;
			}

			Transform getItemNumber = showItemSprite.transform.Find("ItemNumLabel");
			if(getItemNumber != null)
			{
				getItemNumber.GetComponent<UILabel>().text = getItemId.field2.ToString();
			}

			Transform getItemName = showItemSprite.transform.Find("ItemNameLeabl");
			if(getItemName != null)
			{
				getItemName.GetComponent<UILabel>().text = LanguageManager.GetValue(item.Name);
			}

			showItemInfo = LanguageManager.GetValue(item.Name) + " ×" + getItemId.field2.ToString();

			// Pops the prize in from one tenth of its size over 0.24 seconds.
			TweenScale tween1 = UITweener.Begin<TweenScale>(showItemSprite,0.24f);
			tween1.from = new Vector3(0.1f,0.1f,0.1f);
			tween1.to = Vector3.one;
			tween1.PlayForward();

			// The player's own "last item" label is updated only once the prize is shown, so it
			// does not reveal the result during the spin.
			if(lastMyLuckHit != null)
			{
				SetLastGetItem(lastMyLuckHit);
				lastMyLuckHit = null;
			}


			//装备 紫色
			if(item.tableId >= 250000 && item.tableId <= 299999 && item.Quality >= 11)
			{
				string _serverName = DataManager.Instance.data_player.name;
				string _goodName = LanguageManager.GetValue(item.Name);
				string _goodNum = getItemId.field2.ToString();
				showItemInfo = _goodName + " ×" + _goodNum;
				string _informationName = _serverName + _goodName + _goodNum;
				GGameMsgProcess.Instance.RequestMarquee (string.Format (LanguageManager.GetValue("Marquee.LuckEquipment_Text"), _serverName,showItemInfo));
			}

			//英雄 金色
			if(item.tableId >= 420000 && item.tableId <= 429999 && item.Quality >= 7)
			{
				string _serverName = DataManager.Instance.data_player.name;
				string _goodName = LanguageManager.GetValue(item.Name);
				string _goodNum = getItemId.field2.ToString();
				showItemInfo = _goodName + " ×" + _goodNum;
				string _informationName = _serverName + _goodName + _goodNum;
				GGameMsgProcess.Instance.RequestMarquee (string.Format (LanguageManager.GetValue("Marquee.LuckHero_Text"), _serverName,showItemInfo));
			}

			//元宝
			if(item.tableId >= 1 && item.tableId <= 999)
			{
				string _serverName = DataManager.Instance.data_player.name;
				string _goodName = LanguageManager.GetValue(item.Name);
				string _goodNum = getItemId.field2.ToString();
				showItemInfo = _goodName + " ×" + _goodNum;
				string _informationName = _serverName + _goodName + _goodNum;
				GGameMsgProcess.Instance.RequestMarquee (string.Format (LanguageManager.GetValue("Marquee.LuckYuanBao_Text"), _serverName,_goodNum));
			}
		}
		else if(_id == 1)
		{
			showGetItemPanel.SetActive(false);
			activityPanel.SetActive(true);
		}
		else if(_id == 2)
		{
			showGetItemPanel.SetActive(false);
			activityPanel.SetActive(false);
			acerPanel.SetActive(true);
		}
	}

	//设置上次获取的物品
	public void SetLastGetItem(LuckHis _luckhis)
	{
		// Uses only the first reward. A null entry or an empty reward list leaves the label as it
		// was (OnStart clears it to empty).
		if(_luckhis != null && _luckhis.reward.Count > 0)
		{
			ItemBase lastItem = new ItemBase(_luckhis.reward[0].itemId);
			myLastGetItem.text = string.Format(LanguageManager.GetValue("LuckChance.Last_Txt"),
			                                   LanguageManager.GetValue(lastItem.Name),
			                                   _luckhis.reward[0].count.ToString());
		}
	}

	public void CloseShowItem()  //关闭展示物品界面
	{
		// Hides the backdrop and highlight during the fly-away. OnTweenFinish shows them again for
		// the next prize.
		showGetItemPanel.transform.Find("ShowItemBack").gameObject.SetActive(false);
		showGetItemPanel.transform.Find("HightLight").gameObject.SetActive(false);
		showItemSprite.transform.localScale = Vector3.one;
		// Over 0.9 seconds the sprite eases toward flyWidgetPoint and shrinks to zero, while it
		// spins in a 0.5-second loop.
		TweenPosition tweenPotion = UITweener.Begin<TweenPosition>(showItemSprite, 0.9f);
		tweenPotion.from = showItemSprite.transform.localPosition;
		tweenPotion.to = flyWidgetPoint.transform.localPosition;
		tweenPotion.method = UITweener.Method.EaseIn;
		tweenPotion.PlayForward();
		TweenScale tweenS = UITweener.Begin<TweenScale>(showItemSprite,0.9f);
		tweenS.from = showItemSprite.transform.localScale;
		tweenS.to = Vector3.zero;
		tweenS.PlayForward();
		TweenRotation tweenR = UITweener.Begin<TweenRotation>(showItemSprite,0.5f);
		tweenR.from = Vector3.zero;
		tweenR.to = new Vector3(0f,0f,-360f);
		tweenR.style = UITweener.Style.Loop;
		tweenR.PlayForward();
		// Only the position tween carries the finish callback, and OnTweenFinish then removes all
		// three tweens, including the looping rotation.
		EventDelegate ted = new EventDelegate(this,"OnTweenFinish");
		ted.parameters[0] = new EventDelegate.Parameter(showItemSprite);
		showItemSprite.GetComponent<TweenPosition>().onFinished.Add(ted);

		if(!string.IsNullOrEmpty(showItemInfo) && UIManager.Instance.mSystemOperation.mGuide != null)
		{
			UIManager.Instance.mSystemOperation.mGuide.AddGetItemTip(showItemInfo);
		}
		// Cleared so the same prize text is not passed to the guide twice.
		showItemInfo = string.Empty;
	}

	public void OnTweenFinish(GameObject obj)  //设置物品展示界面的位置
	{
		// Rolling unlocks only here, after the prize has flown away, and not when the spin stops.
		isCanRoulette = true;

		if(obj != null)
		{
			if(obj.GetComponent<TweenScale>())
			{
				GameObject.Destroy(obj.GetComponent<TweenScale>());
			}

			if(obj.GetComponent<TweenPosition>())
			{
				GameObject.Destroy(obj.GetComponent<TweenPosition>());
			}

			if(obj.GetComponent<TweenRotation>())
			{
				GameObject.Destroy(obj.GetComponent<TweenRotation>());
			}
			// Destroying the tweens first lets the reset scale, rotation and startPos stick
			// without being overwritten.
			obj.transform.localScale = Vector3.one;
			obj.transform.localRotation = Quaternion.identity;
			obj.transform.localPosition = startPos;
		}

		// The children are shown again before the panel is hidden, so the next prize opens with
		// its backdrop visible.
		showGetItemPanel.transform.Find("ShowItemBack").gameObject.SetActive(true);
		showGetItemPanel.transform.Find("HightLight").gameObject.SetActive(true);
		showGetItemPanel.SetActive(false);
	}

	//创建玩家抽奖历史信息
	//根据收到数据创建信息
	private void AddLuckHisInfo(List<LuckHis> _info)
	{
		if(_info == null)
		{
			return;
		}

		for(int i = 0; i < _info.Count; i++)
		{
			// Each history entry becomes a new row under the grid, and ClearPanel destroys these
			// rows on disable.
			GameObject playerInfoObj = Instantiate(playerInfoPrefab) as GameObject;
			playerInfoObj.SetActive(true);
			playerInfoObj.transform.parent = uigrid.transform;
			playerInfoObj.transform.localScale = Vector3.one;

			LuckHis luckHisInfo = _info[i];

			ItemBase itemOject = new ItemBase(luckHisInfo.reward[0].itemId);

			playerInfoObj.GetComponent<UILabel>().text = string.Format(LanguageManager.GetValue("LuckChance.Activity_Mine"),
			                                                           luckHisInfo.serverId,
			                                                           string.Format(LanguageManager.GetValue("LuckChance.Name_Txt"),Encoding.UTF8.GetString(luckHisInfo.name)));
			Transform playerGetItem = playerInfoObj.transform.Find("PlayerGetItem");
			if(playerGetItem != null)
			{
				playerGetItem.GetComponent<UILabel>().text = LanguageManager.GetValue(itemOject.Name);
			}

			Transform playerGetItemNum = playerInfoObj.transform.Find("PlayerGetItem/ItemNumber");
			if(playerGetItemNum != null)
			{
				playerGetItemNum.GetComponent<UILabel>().text = "X" + luckHisInfo.reward[0].count.ToString();
			}
			else
			{
				Debug.Log("找不到 ItemNumber");
			}

			// The grid and scroll view are reset after each row so the list stays laid out while
			// rows are added.
			uigrid.Reposition();
			infoPanel.GetComponent<UIScrollView>().ResetPosition();

			TweenScale tween = UITweener.Begin<TweenScale>(playerInfoObj,0.2f);
			tween.from = new Vector3(0.2f,0.2f,0.2f);
			tween.to = Vector3.one;
			tween.PlayForward();
		}
	}

	public void PlayerRoulette()  //玩家开始抽奖
	{
		if(!isCanRoulette)
			return ;

		if(mylucktable == null)
		return ;

		//没有优惠券
		if(UpdateMaterial() == 0)
		{
			//判断是否有消耗元宝
			if(mylucktable.Extra.field1 == 0)
			{
				UIManager.Instance.PushPrompt(LanguageManager.GetValue("LuckChange_CouponTip"));
				return ;
			}
		}

		//判断是否有王牌消耗，弹出界面询问是否消耗王牌抽奖
		if(UpdateMaterial() == 0 && !toggle.value)
		{
			ShowIsUseAcer();
			return ;
		}
		//没有优惠券且使用王牌就消耗元宝
		else if(UpdateMaterial() == 0)
		{
			// With the toggle on, the fallback cost is checked right away: Extra.field2 of item
			// Extra.field1 must be in the bag.
			if(mylucktable.Extra.field2 > DataManager.Instance.data_itemBag.GetNormalItemNum(mylucktable.Extra.field1))
			{						
				GameCommon.PushPromptResourceNotEnough(mylucktable.Extra.field1);
				return;
			}
		}

		// Rolling is locked after the request is sent; the reply goes to StartRoulette and
		// failures go to ReturnError.
		GGameMsgProcess.Instance.RequestLuckRoll();
		isCanRoulette = false;
	}

	//显示王牌界面
	private void ShowIsUseAcer()
	{
		ShowGetItem(2);

		acerPanel.transform.Find("ConfirmButton/Label").GetComponent<UILabel>().text = LanguageManager.GetValue("Hero.HeroSkill_Button_OK");
		acerPanel.transform.Find("CloseButton/Label").GetComponent<UILabel>().text = LanguageManager.GetValue("Pvp.FrequencyBuy_Cancel_Button");

		acerPanel.transform.Find("ContentLabel").GetComponent<UILabel>().text =
						string.Format(LanguageManager.GetValue("LuckChange_YuanBaoTip"),mylucktable.Extra.field2);

		acerPanel.transform.Find("Toggle/Label").GetComponent<UILabel>().text = LanguageManager.GetValue("Common.Prompt_Txt");
	}

	public void UseAce()   //玩家使用王牌
	{
		// The panel closes before any check, so a failed check only shows the resource prompt.
		acerPanel.SetActive(false);
		if(mylucktable == null)
		{
			return ;
		}
		if(mylucktable.Extra.field2 > DataManager.Instance.data_itemBag.GetNormalItemNum(mylucktable.Extra.field1))
		{
			GameCommon.PushPromptResourceNotEnough(mylucktable.Extra.field1);
			return;
		}

		isCanRoulette = false;
		GGameMsgProcess.Instance.RequestLuckRoll();
	}

	public void CloseAce()  //关闭王牌界面
	{
		acerPanel.SetActive(false);
	}

	//优惠券剩余
	private int UpdateMaterial()
	{
		if(mylucktable == null)
			return 0;
		// Spins left = bag count of item Expend.field1 divided by Expend.field2, using integer
		// division. For example, 7 coupons at 2 per spin gives 3. Calling this also refreshes the
		// label as a side effect.
		int temp = DataManager.Instance.data_itemBag.GetNormalItemNum(mylucktable.Expend.field1);
		int temp1 = temp/mylucktable.Expend.field2;
		surplusCountLabel.text = string.Format(LanguageManager.GetValue("LuckChange_CouponSurplus"),temp1);

		return temp1;
	}

	//显示活动说明
	public void ShowActivitydesPanel()
	{
		ShowGetItem(1);
		activityPanel.transform.Find("LabelContent").GetComponent<UILabel>().text = LanguageManager.GetValue("LuckChance.Activity_Desc");
		activityPanel.transform.Find("SpriteTitle/LabelTitle").GetComponent<UILabel>().text = LanguageManager.GetValue("LuckChance.Activity_Title");
	}

	//关闭活动说明
	public void CloseActivityDes()
	{
		activityPanel.SetActive(false);
	}

	//关闭本界面调用
	public void ClosePanel()
	{
		UIManager.Instance.CloseUIWindow(UITYPE.Luck);
	}

	public override void OnDisable ()
	{
		ClearPanel();
	}

	/// <summary>
	/// 数据清空
	/// </summary>
	private void ClearPanel()
	{
		// Resets the toggle, so the fallback-cost confirmation is shown again the next time the
		// panel opens.
		toggle.value = false;
		if(mNowTween != null)
		{
			GameObject.Destroy(mNowTween);
		}
		diskUiSprite.transform.localRotation = Quaternion.identity;
		// Iterating by index works because Destroy only takes effect at the end of the frame, so
		// childCount does not shrink inside the loop.
		for(int i = 0; i < uigrid.transform.childCount;i++)
		{
			GameObject objChild = uigrid.transform.GetChild(i).gameObject;
			GameObject.Destroy(objChild);
		}
		mylucktable = null;
		lastWinId = -1;
		isCanRoulette = true;
		lastMyLuckHit = null;
		lastLuckHit = null;
	}
	public override void ActionUIEffect (UIData data)
	{
		base.ActionUIEffect (data);
	}
}
