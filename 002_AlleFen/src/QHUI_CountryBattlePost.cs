/*
 * Official-post ranking window for the country war. OnStart sets the VIP-based challenge cap,
 * fills the top-post slots from the post table once, and asks the server for all post data.
 * Replies arrive through OnReceivePostInfo only while the window is enabled. That handler
 * refreshes the left panel (own rank, own post, paged ranking) and/or the right panel (current
 * holders of the top posts), depending on the action. Clicks challenge a top post after level,
 * chance and rank checks, change the ranking page through server requests, or buy more challenges
 * through a confirm dialog.
 */
using UnityEngine;
using AlleFen;
using soldaNia.mProject.gameServer.protos;

public class QHUI_CountryBattlePost : UIBase
{
	public UILabel labelTitle;				//五省百官
	public UILabel labelLeftTitle;			//五省百官
	public UILabel labelDesc;			//五省百官
	public UILabel labelRankTitle;			//排名
	public UILabel labelNameTitle;			//姓名
	public UILabel labelPostTitle;			//官衔
	public UILabel labelLastChance;			//剩余挑战

	public UILabel labelLastChanceValue;			//剩余挑战
	public UILabel labelRank;			//排名
	public UILabel labelName;			//姓名
	public UILabel labelPost;			//官衔
	public UILabel labelMyPost;			//我的官衔
	public UILabel labelMyRank;			//我的排名
	public UILabel labelPage;			//页码
	public GameObject[] topPostList;			//前三位

	/// <summary>
	/// Default used until OnStart reads the VIP-based value from config entry 31.
	/// </summary>
	protected int maxChance = 3;

	public QHUI_CountryBattlePost()
    {
    }

    // Use this for initialization
	public override void OnStart()
	{
		if(!isUIInitialized)
		{
			// Entry 31 holds a comma list indexed by VIP level, and levels past its end use the
			// last value, e.g. list "3,4,5" with VIP 7 gives 5.
			string[] chances = TableManager.Instance.TableCountryBattleConfig.GetElement(31).Config.Split(',');
			int vipLevel = DataManager.Instance.data_player.vipLevel;
			if(vipLevel >= chances.Length)
			{
				vipLevel = chances.Length - 1;
			}
			maxChance = int.Parse(chances[vipLevel]);

			RefreshLabel();
			InitializePostInfo();
		}

		// Filled from cached data on each open; the request below brings fresh data, which the
		// updateLimit reply shows.
		labelLastChance.text = string.Format(LanguageManager.GetValue("Official.Main_AttackFrequency_Txt"), DataManager.Instance.data_Post.lastChance) + "/" + maxChance.ToString();
		GGameMsgProcess.Instance.RequestAllPostInfo();
	}
	
	void OnEnable()
	{
		// Subscribed only while active, so replies that arrive while the window is hidden do not
		// touch its labels; OnDisable removes the same handler.
		GGameMsgProcess.Instance.AddMsgNotify((int)GMessageDefine.MsgTypeGameServer.SM_COUNTRY_WAR_POST, OnReceivePostInfo);
	}

	void OnDisable()
	{
		GGameMsgProcess.Instance.DeleteMsgNotify((int)GMessageDefine.MsgTypeGameServer.SM_COUNTRY_WAR_POST, OnReceivePostInfo);
	}

	void RefreshLabel()
	{
		labelTitle.text = LanguageManager.GetValue("Official.Title");
		labelLeftTitle.text = LanguageManager.GetValue("Official.Ranking_Title");
		labelDesc.text = LanguageManager.GetValue("Officia.Emai_Txt");
		labelRankTitle.text = LanguageManager.GetValue("Official.Ranking");
		labelNameTitle.text = LanguageManager.GetValue("Official.Name");
		labelPostTitle.text = LanguageManager.GetValue("Official.Txt");
	}

	void InitializePostInfo()
	{
		QHDictionary<int, QH_Data_CountryBattlePost> postList = TableManager.Instance.TableCountryBattlePost.Datas();
		QHList<QH_Data_CountryBattlePost> top10List = new QHList<QH_Data_CountryBattlePost>();

		for(int i=0;i<postList.Count;i++)
		{
			QH_Data_CountryBattlePost post = postList[postList.keyList[i]];
			// Only posts with a positive PostRank go to the top slots; after sorting, the lowest
			// rank fills the first slot, and if there are fewer posts than slots the extra slots
			// are left untouched.
			if(post.PostRank > 0)
			{
				top10List.Add(post);
			}
		}

		top10List.Sort(sortRule);

		for(int i=0;i<topPostList.Length;i++)
		{
			if(i >= top10List.Count)
			{
				break;
			}

			QH_Data_CountryBattlePost postData = top10List[i];
			QHUI_CountryBattlePost_Item postItem = topPostList[i].GetComponent<QHUI_CountryBattlePost_Item>();
			postItem.SetTableData(postData);
			// Clicking a slot calls OnClickTopPost with that slot.
			postItem.SetEvent(gameObject, "OnClickTopPost", postItem);
		}
	}

	int sortRule(QH_Data_CountryBattlePost a, QH_Data_CountryBattlePost b)
	{
		// Ascending by PostRank: ranks 1 and 3 give -2, so rank 1 comes first.
		return a.PostRank - b.PostRank;
	}

	void RefreshLeft()
	{
		SData_Post sPost = DataManager.Instance.data_Post;
		
		// A rank of -1 means unranked, so the caption is shown without a number.
		if(sPost.rank == -1)
		{
			labelMyRank.text = Common.ColorToUITextString(new Color32((byte)(74), (byte)(19), (byte)(0), (byte)(255))) + LanguageManager.GetValue("Official.EnemyRanking_Mine") + "[-]";
		}
		else
		{
			// "[-]" closes the dark brown caption colour before the pale value colour starts.
			labelMyRank.text = Common.ColorToUITextString(new Color32((byte)(74), (byte)(19), (byte)(0), (byte)(255))) + LanguageManager.GetValue("Official.EnemyRanking_Mine") + "[-]" +
				Common.ColorToUITextString(new Color32((byte)(255), (byte)(255), (byte)(204), (byte)(255))) + sPost.rank;
		}
		
		QH_Data_CountryBattlePost myPostTable = TableManager.Instance.TableCountryBattlePost.GetElement(sPost.myPostId);
		// An unknown post id leaves the post name blank.
		string myPostName = myPostTable != null ? LanguageManager.GetValue(myPostTable.PostName) : string.Empty;
		labelMyPost.text = Common.ColorToUITextString(new Color32((byte)(74), (byte)(19), (byte)(0), (byte)(255))) + LanguageManager.GetValue("Official.Mine") + "[-]" + myPostName;
		labelPage.text = sPost.currentPage.ToString() + "/" + sPost.maxPage.ToString();
		
		// Cleared first because the rows below are appended with +=.
		labelRank.text = string.Empty;
		labelName.text = string.Empty;
		labelPost.text = string.Empty;
		for(int i=0;i<sPost.rankList.Count;i++)
		{
			RankPlayerInfo player = sPost.rankList[i];
			QH_Data_CountryBattlePost postTable = TableManager.Instance.TableCountryBattlePost.GetElement(player.postId);
			// A row whose post has no table entry is skipped in all three columns, so names, ranks
			// and posts stay on matching lines.
			if(postTable == null)
			{
				continue;
			}
			// The player's own row is highlighted in yellow.
			if(player.rank == sPost.rank)
			{
				labelName.text += "[ffe243]" + player.name + "[-]" + "\n";
				labelRank.text += "[ffe243]" + player.rank.ToString() + "[-]" + "\n";
			}
			else
			{
				labelName.text += Common.ColorToUITextString(new Color32((byte)(255), (byte)(255), (byte)(204), (byte)(255))) + player.name + "[-]" + "\n";
				labelRank.text += Common.ColorToUITextString(new Color32((byte)(255), (byte)(255), (byte)(204), (byte)(255))) + player.rank.ToString() + "[-]" + "\n";
			}
			
			
			labelPost.text += LanguageManager.GetValue(postTable.PostName) + "\n";
		}
	}

	void RefreshRight()
	{
		QHList<TopRankInfo> rankList = DataManager.Instance.data_Post.topRankList;
		for(int i=0;i<topPostList.Length;i++)
		{
			QHUI_CountryBattlePost_Item postItem = topPostList[i].GetComponent<QHUI_CountryBattlePost_Item>();
			// Entries fill slots in order; slots past the end of the list keep what they showed
			// before.
			if(i >= rankList.Count)
			{
				break;
			}
			
			TopRankInfo info = rankList[i];
			postItem.SetSData(info);
		}
	}

	public void OnClickTopPost(QHUI_CountryBattlePost_Item item)
	{
        // Entry 108 is the minimum player level for a challenge, and it is shown in the error
        // prompt.
        int robotLv = int.Parse(TableManager.Instance.TableCountryBattleConfig.GetElement(108).Config);
        if (DataManager.Instance.data_player.level < robotLv)
        {
            UIManager.Instance.PushPrompt(string.Format(LanguageManager.GetValue("Official.Challenge_Err01"), robotLv));
            return;
        }

        if (DataManager.Instance.data_Post.lastChance == 0)
        {
            UIManager.Instance.PushPrompt(LanguageManager.GetValue("Official.Main_NoFrequency_Prompt"));
            return;
        }
        TopRankInfo info = item.mInfo;
        // Clicking a real player's slot that holds one's own post does nothing; robot slots are
        // not skipped by this check.
        if (!info.isRobot && info.postId == DataManager.Instance.data_Post.myPostId)
        {
            return;
        }

        QH_Data_CountryBattlePost myPost = TableManager.Instance.TableCountryBattlePost.GetElement(DataManager.Instance.data_Post.myPostId);
        QH_Data_CountryBattlePost targetPost = TableManager.Instance.TableCountryBattlePost.GetElement(info.postId);
        if (myPost == null || targetPost == null)
        {
            return;
        }

        // A lower PostRank is a higher post. Only when both posts are ranked (non-zero) is a higher
        // post blocked from challenging a lower one.
        if (targetPost.PostRank != 0 && myPost.PostRank != 0 && myPost.PostRank < targetPost.PostRank)
        {
            UIManager.Instance.PushPrompt(LanguageManager.GetValue("Official.Challenge_Prompt"));
            return;
        }

        // The reply comes back as RESP_SEARCH_HERO, which opens hero selection.
        GGameMsgProcess.Instance.RequestTopRankHeroInfo(item.PostId);
	}

	public void OnClickClose()
	{
		UIManager.Instance.CloseUIWindow(UITYPE.COUNTRYBATTLE_POST);
	}

	public void OnClickLeft()
	{
		// Pages start at 1; the list is redrawn when the RESP_SEARCH_PAGE_LEFT reply arrives.
		if(DataManager.Instance.data_Post.currentPage == 1)
		{
			return;
		}
		
		GGameMsgProcess.Instance.RequestRankInfo(DataManager.Instance.data_Post.currentPage - 1);
	}

	public void OnClickRight()
	{
		// Going forward is blocked at maxPage.
		if(DataManager.Instance.data_Post.currentPage >= DataManager.Instance.data_Post.maxPage)
		{
			return;
		}
		
		GGameMsgProcess.Instance.RequestRankInfo(DataManager.Instance.data_Post.currentPage + 1);
	}

	public void OnClickShop()
	{
		UIManager.Instance.OpenUIWindow(UITYPE.POSTSHOP, SHOW_EFFECT.NONE);
	}

	public void OnClickRule()
	{
		UIManager.Instance.OpenUIWindow(UITYPE.COUNTRYBATTLE_POSTRULE, SHOW_EFFECT.NONE);
	}

	public void OnClickAddChance()
	{
		// No purchase is possible once the chances are already at the VIP cap.
		if(DataManager.Instance.data_Post.lastChance >= maxChance)
		{
			UIManager.Instance.PushPrompt(LanguageManager.GetValue("CountryPostionBattle_FullChance"));
			return;
		}

		int hasBuyTimes = DataManager.Instance.data_Post.hasBuyChallegeTime;

		int vipLevel = DataManager.Instance.data_player.vipLevel;
		// Entry 32 is the purchase cap per VIP level, clamped to the last value as in OnStart;
		// once the cap is reached, the VIP recharge prompt is shown instead.
		string[] chances = TableManager.Instance.TableCountryBattleConfig.GetElement(32).Config.Split(',');
		if(vipLevel >= chances.Length)
		{
			vipLevel = chances.Length - 1;
		}
		int maxChanceTimes =  int.Parse(chances[vipLevel]);

		if(hasBuyTimes >= maxChanceTimes)
		{
			GameCommon.PushPromptRechargeVip(hasBuyTimes);
			return;
		}

		int costValue = int.Parse(TableManager.Instance.TableCountryBattleConfig.GetElement(33).Config);
		// 弹出2次确认提示框
		string message = string.Format(LanguageManager.GetValue("Official.FrequencyBuy_BuyFrenquency_Txt"), costValue, maxChanceTimes - hasBuyTimes);
		SecondConfirmData.ButtonData button = new SecondConfirmData.ButtonData(RESOURCE_TYPE.VIPMONEY, string.Empty, costValue, ConfirmBuyChance, null);
		SecondConfirmData data = new SecondConfirmData(LanguageManager.GetValue("Common.BagFull_Title"), message, new SecondConfirmData.ButtonData[] { button });
		UIManager.Instance.OpenSecondConfirmWindow(data, SHOW_EFFECT.NONE);
	}

	/// <summary>
	/// Static confirm callback: it re-reads the price and checks the VIPMONEY balance before
	/// sending the purchase request.
	/// </summary>
	public static void ConfirmBuyChance(params object[] arg)
	{
		int costValue = int.Parse(TableManager.Instance.TableCountryBattleConfig.GetElement(33).Config);
		if(costValue > DataManager.Instance.data_playerResource.GetResourceNum((int)RESOURCE_TYPE.VIPMONEY))
		{
			GameCommon.PushPromptResourceNotEnough((int)RESOURCE_TYPE.VIPMONEY);
			return;
		}
		
		GGameMsgProcess.Instance.RequestBuyChance();
	}

	public void OnReceivePostInfo(GTCPMessage message)
	{
		NSMPost post = message as NSMPost;
		
		// updateLimit refreshes both panels and the chance count; the page reply and the top-list
		// reply each refresh only their own side.
		if (post.msg.action == Sm_CountryWarPost.Action.updateLimit)
		{
			RefreshLeft();
			RefreshRight();
			labelLastChance.text = string.Format(LanguageManager.GetValue("Official.Main_AttackFrequency_Txt"), DataManager.Instance.data_Post.lastChance) + "/" + maxChance.ToString();
		}
		else if (post.msg.action == Sm_CountryWarPost.Action.RESP_SEARCH_PAGE_LEFT)
		{
			RefreshLeft();
		}
		else if (post.msg.action == Sm_CountryWarPost.Action.RESP_SEARCH_RIGHT)
		{
			RefreshRight();
		}
		else if (post.msg.action == Sm_CountryWarPost.Action.RESP_SEARCH_HERO)
		{
			// A nonzero result code stops the hero selection from opening.
			if (post.msg.resultCode != 0)
			{
				return;
			}
			
			if (UIManager.Instance.OpenUIWindow(UITYPE.PVE_SELECTHERO, SHOW_EFFECT.NONE))
			{
				QHUI_Pve_SelectHero script = UIManager.Instance.GetWindowScript<QHUI_Pve_SelectHero>(UITYPE.PVE_SELECTHERO);
			}
		}
		else if(post.msg.action == Sm_CountryWarPost.Action.RESP_BUY_BATTLE_TIMES)
		{
			// Only the chance count changes after a purchase; maxChance stays as read in OnStart.
			labelLastChance.text = string.Format(LanguageManager.GetValue("Official.Main_AttackFrequency_Txt"), DataManager.Instance.data_Post.lastChance) + "/" + maxChance.ToString();
		}
	}
}
