/*
 * Drives the arena building's windows by taps and compares what the client shows with the game
 * server's state in game.host.state, which is read and written only under its lock. OpenArena
 * waits until the client's pvp info matches the server's rank, tries and fights; PickAllAndStart
 * fills the hero choice before a fight, a match or a defence save; Leave goes from a battle's end
 * window back to the city. Tests that change the player's score, tries or paid flag on the server,
 * or the client's level, put the old value back in a finally block, so later tests in the shared
 * session see it unchanged.
 */
using System.Collections.Generic;
using AlleFen.BattleAutoClient;
using UnityEngine;
using Xunit;
using static TestGame;

/// <summary>
/// The arena jobs, from the city's arena building: the arena lists the players ranked above from
/// the game server's state; a won fight plays its battle and moves the player up; a fight kept in
/// the records plays back; the defence line-up is saved; an attack without tries is refused; the salary shows no mark
/// while no post is held.
/// </summary>
[Collection("game")]
public class PvpTests
{
	/// <summary>
	/// Handed in by xUnit for the "game" collection; its host state is shared with the running game
	/// server, hence the locks.
	/// </summary>
	readonly GameSession game;

	public PvpTests(GameSession game)
	{
		this.game = game;
	}

	const string Camera = GameSession.Camera;
	const string Arena = Camera + "QHUI_Pvp(Clone)/";
	/// <summary>
	/// Both prefixes end in a slash, so child names are appended to them directly.
	/// </summary>
	const string Heroes = Camera + "QHUI_Pve_SelectHero(Clone)/";

	/// <summary>
	/// The arena shows what the client held at once; it waits for the reply to its request, which
	/// brings the game server's rank, tries and fights.
	/// </summary>
	void OpenArena()
	{
		Click("CityMainAI(Clone)/gongnengjianzhu/12");
		Click(Camera + "QHUI_PvpNew(Clone)/ButtonArena");
		// The first row alone may come from the client's old data, so the server match is required
		// as well.
		Assert.True(RunUntil(() => GameObject.Find(Arena + "ScrollView/Grid/Item0000") != null && HoldsTheServersArena(), 10), "no opponents");
	}

	bool HoldsTheServersArena()
	{
		// Client data, read outside the lock; only the server side below needs it.
		SData_Pvp.PvpInfo info = DataManager.Instance.data_Pvp.pvpInfo;
		lock (game.host.state)
		{
			int fights = 0;
			foreach (Servers.Fight f in game.host.state.fights)
			{
				// A fight counts when the player is either side; after Lu Bu's attack on the
				// player one fight exists, so the client must hold one record.
				if (f.attacker == game.player || f.defender == game.player) fights++;
			}
			// All three must agree at once; a stale rank, try count or record list keeps the wait
			// going.
			return info.pvpRank == game.player.pvpRank && info.hasPlunderNum == game.player.pvpTries && info.records.Count == fights;
		}
	}

	static void CloseArena()
	{
		Click(Arena + "ButtonClose");
		// The arena sits on the building window, so both are closed, the arena first.
		Click(Camera + "QHUI_PvpNew(Clone)/ButtonClose");
		Assert.True(RunUntil(() => GameObject.Find(Camera + "QHUI_PvpNew(Clone)") == null, 5), "the arena stays");
	}

	/// <summary>
	/// Every hero of the hero choice goes into the line-up (a tap on one the saved line-up holds would
	/// take it out), which is sent.
	/// </summary>
	static void PickAllAndStart()
	{
		Assert.True(RunUntil(() => GameObject.Find(Heroes + "HeroList/Grid/Hero_0000") != null, 10), "no hero choice");
		List<int> saved = new List<int>();
		// Keys of onBattleHeroList are slots; the saved line-up is kept as hero table ids to
		// compare with the heads in the grid.
		foreach (int slot in DataManager.Instance.onBattleHeroList.keyList) saved.Add(DataManager.Instance.onBattleHeroList[slot].tableID);
		foreach (Transform hero in GameObject.Find(Heroes + "HeroList/Grid").transform)
		{
			// Inactive heads are skipped and saved ones are left alone; with 101 saved and heads
			// 101, 102, 103, only 102 and 103 are tapped.
			if (hero.gameObject.activeSelf && !saved.Contains(hero.GetComponent<QHUI_HeroHead>().sHeroData.tableID)) Click(Heroes + "HeroList/Grid/" + hero.name);
		}
		Click(Heroes + "ButtonStartBattle");
	}

	/// <summary>
	/// The end window's button goes back to the city, where the window named opens again.
	/// </summary>
	static void Leave(string button, string window)
	{
		// Battles can run long, so the end button gets up to 30 seconds.
		Assert.True(RunUntil(() => GameObject.Find(button) != null, 30), "no " + button);
		// the end windows take taps once their opening tween is over
		RunUntil(() => false, 0.6f);
		Click(button);
		// The window is only looked for once the city scene is loaded, so a window from before the
		// battle does not count.
		Assert.True(RunUntil(() => SceneManager.Instance.currentScene == SCENETYPE.MAINCITY && !UIManager.Instance.IsLoading() && GameObject.Find(Camera + window) != null, 30), "not back in the city's " + window);
		Click(Camera + window + "/ButtonClose");
		Assert.True(RunUntil(() => GameObject.Find(Camera + window) == null, 10), "the " + window + " stays");
	}

	/// <summary>
	/// Gives the first player with that name, or null; it walks playersById without locking, so
	/// every caller holds host.state's lock.
	/// </summary>
	Servers.Player Rival(string name)
	{
		foreach (Servers.Player p in game.host.state.playersById.Values)
		{
			if (p.name == name) return p;
		}
		return null;
	}

	[Fact]
	public void AWonFightPlaysItsBattleAndMovesThePlayerUp()
	{
		OpenArena();
		int rank;
		lock (game.host.state) rank = game.player.pvpRank;
		Assert.Equal("Rank: " + rank, Text(Arena + "LabelRank"));
		string row = Row(Arena + "ScrollView/Grid/", "Hua Xiong");
		// The row shows the rank directly above the player's: with the player at 8, Hua Xiong
		// shows 7.
		Assert.Equal((rank - 1).ToString(), Text(row + "LabelRank"));
		// Reset so that a positive star count can only come from this battle.
		QHUICtr_Pvp.Instance.StarCount = 0;
		Click(row + "ButtonChallenge");
		PickAllAndStart();
		Assert.True(RunUntil(() => SceneManager.Instance.currentScene == SCENETYPE.BATTLE_PVP, 10), "no battle");
		Assert.True(RunUntil(() => QHUICtr_Pvp.Instance.StarCount > 0, 60), "the battle was not won");
		lock (game.host.state)
		{
			Assert.Equal(rank - 1, game.player.pvpRank);
			// The two ranks are swapped: player 7, Hua Xiong 8.
			Assert.Equal(rank, Rival("Hua Xiong").pvpRank);
		}
		// the win window shows the new rank; its continue goes back to the arena building's window
		Assert.True(RunUntil(() => GameObject.Find(Camera + "QHUI_Pve_BattleWin(Clone)/ButtonContinue") != null, 30), "no win window");
		Assert.Equal((rank - 1).ToString(), Text(Camera + "QHUI_Pve_BattleWin(Clone)/Rank/LabelCount"));
		Click(Camera + "QHUI_Pve_BattleWin(Clone)/ButtonContinue");
		Assert.True(RunUntil(() => SceneManager.Instance.currentScene == SCENETYPE.MAINCITY && GameObject.Find(Camera + "QHUI_PvpNew(Clone)") != null, 30), "the arena is not back");
		Click(Camera + "QHUI_PvpNew(Clone)/ButtonArena");
		Assert.True(RunUntil(() => Text(Arena + "LabelRank") == "Rank: " + (rank - 1), 10), "the rank shown stays");
		// Hua Xiong is now below the player and leaves the list.
		Assert.Null(Row(Arena + "ScrollView/Grid/", "Hua Xiong"));
		CloseArena();
	}

	[Fact]
	public void AFightInTheRecordsPlaysBack()
	{
		// Puts a fight with Lu Bu, whose line-up maps slot to hero id, into the server's state
		// before the arena opens, so OpenArena waits for a record list that holds it.
		lock (game.host.state) Servers.Pvp.Attack(game.host.state, Rival("Lu Bu"), new SortedDictionary<int, int> { { 0, 101 }, { 1, 102 } }, game.player);
		OpenArena();
		Click(Arena + "ButtonRecord");
		string list = Camera + "QHUI_PvpRecord(Clone)/ScrollView/Grid/";
		Assert.True(RunUntil(() => GameObject.Find(list + "Item0000") != null, 10), "no records");
		string row = Row(list, "Lu Bu");
		// The result is shown from the player's side.
		Assert.Equal("Lost", Text(row + "LabelResult"));
		Click(row + "ButtonPlay");
		Assert.True(RunUntil(() => SceneManager.Instance.currentScene == SCENETYPE.BATTLE_PVP && GameObject.Find("SceneAI") != null, 10), "no playback");
		SceneAI_BattleExPVP playback = GameObject.Find("SceneAI").GetComponent<SceneAI_BattleExPVP>();
		// Report marks this scene as a replay of a kept fight, not a new one.
		Assert.Equal(PvpAutoFightType.Report, playback.pvpType);
		Assert.True(RunUntil(() => playback.phase == SceneAI_BattleAuto.BATTLE_PHASE.RESULT, 60), "the playback did not end");
		// Side A wins, which the end window below reads as Lu Bu's win.
		Assert.Equal(BATTLE_SIDE.A, playback.bexData.winSide);
		Assert.True(RunUntil(() => GameObject.Find(Camera + "QHUI_AutoFightEnd(Clone)/Label") != null, 10), "no end window");
		Assert.Equal("Lu Bu defeated Tess", Text(Camera + "QHUI_AutoFightEnd(Clone)/Label"));
		Leave(Camera + "QHUI_AutoFightEnd(Clone)/ButtonClose", "QHUI_PvpNew(Clone)");
	}

	[Fact]
	public void TheDefenceLineUpIsSaved()
	{
		OpenArena();
		Click(Arena + "ButtonFormation");
		PickAllAndStart();
		// The hero choice closing is the sign that the defence line-up was sent.
		Assert.True(RunUntil(() => GameObject.Find(Heroes) == null, 10), "the hero choice stays");
		int hero;
		lock (game.host.state)
		{
			// PickAllAndStart picked every shown hero, so the server's defence holds as many
			// heroes as the client owns.
			Assert.Equal(DataManager.Instance.data_HeroTeam.mHasHeroList.Count, game.player.pvpDefence.Count);
			// The first defence slot's idx is used as the key into the server's line-up; if it
			// maps to 101, the head sprite must be "Head_101".
			hero = game.player.pvpDefence[DataManager.Instance.data_Pvp.pvpInfo.defendHeros[0].idx];
		}
		Assert.True(RunUntil(() => GameObject.Find(Arena + "Defence/Hero0000/SpriteHead").GetComponent<UISprite>().spriteName == "Head_" + hero, 5), "the defence is not shown");
		CloseArena();
	}

	[Fact]
	public void AnOfficerMatchIsFought()
	{
		Click("CityMainAI(Clone)/gongnengjianzhu/12");
		Click(Camera + "QHUI_PvpNew(Clone)/ButtonOfficer");
		string officer = Camera + "QHUI_Pvp_OfficerUp(Clone)/";
		int tries, score;
		Assert.True(RunUntil(() => GameObject.Find(officer + "Tops/Item0000") != null, 10), "no officer window");
		lock (game.host.state) tries = game.player.officerTries;
		// Tries are read from the server and must match the window's count.
		Assert.Equal(tries.ToString(), Text(officer + "Surplus/Value"));
		Assert.Equal("Lu Bu", Text(officer + "Tops/Item0000/LabelName"));
		Click(officer + "ButtonMatch");
		PickAllAndStart();
		Assert.True(RunUntil(() => SceneManager.Instance.currentScene == SCENETYPE.POST_WAR && GameObject.Find("SceneAI") != null, 10), "no match");
		// Fetched by its own type and held as its base, whose phase and result are read.
		SceneAI_BattleAuto match = GameObject.Find("SceneAI").GetComponent<SceneAI_BattleExPost>();
		Assert.True(RunUntil(() => match.phase == SceneAI_BattleAuto.BATTLE_PHASE.RESULT, 60), "the match did not end");
		lock (game.host.state)
		{
			// One match uses one try.
			Assert.Equal(tries - 1, game.player.officerTries);
			score = game.player.officerScore;
		}
		// against Hua Xiong, next above in score, not a player at the same score
		Assert.Equal(BATTLE_SIDE.A, match.bexData.winSide);
		Assert.Equal(20, score);
		// The client's score must agree with the server's.
		Assert.Equal(score, DataManager.Instance.data_MilitaryRank.myInfo.score);
		Leave(Camera + "QHUI_Pve_BattleWin(Clone)/ButtonContinue", "QHUI_Pvp_OfficerUp(Clone)");
	}

	[Fact]
	public void ADaysOfficerMatchesTakeAPostWhoseSalaryIsPaid()
	{
		int score, money = DataManager.Instance.data_playerResource.GetResourceNum(1);
		lock (game.host.state)
		{
			// Kept to be put back in the finally block.
			score = game.player.officerScore;
			// the score of a day's matches, all won
			game.player.officerScore = (int)(Servers.Tables.Number("PVPConfig", Servers.Pvp.OfficerTries, 1) * Servers.Tables.Number("PVPConfig", Servers.Pvp.OfficerWinScore, 1));
		}
		try
		{
			Click("CityMainAI(Clone)/gongnengjianzhu/12");
			Click(Camera + "QHUI_PvpNew(Clone)/ButtonOfficer");
			string officer = Camera + "QHUI_Pvp_OfficerUp(Clone)/";
			// The server score set above gives the post shown.
			Assert.True(RunUntil(() => Text(officer + "Officer/Value") == "General", 10), "no post");
			// The player is third in the tops list.
			Assert.Equal("Tess", Text(officer + "Tops/Item0002/LabelName"));
			Click(officer + "ButtonSalary");
			// CountryBattlePost 3's ItemList
			Assert.True(RunUntil(() => DataManager.Instance.data_playerResource.GetResourceNum(1) == money + 1000, 10), "no salary");
			// the reply that toasts may come a frame after the money's update
			Assert.True(RunUntil(() => Text(officer + "Toaster/ToasterCopy(Clone)") == "Money  X1000", 5), "no toast");
			// The same sprite name the no-post test expects, so the button looks alike once paid
			// and when nothing is there to take.
			Assert.Equal("BT_GuoZhan_11-1", GameObject.Find(officer + "ButtonSalary/Sprite").GetComponent<UISprite>().spriteName);
			Click(officer + "ButtonClose");
			Click(Camera + "QHUI_PvpNew(Clone)/ButtonClose");
			Assert.True(RunUntil(() => GameObject.Find(Camera + "QHUI_PvpNew(Clone)") == null && GameObject.Find(officer) == null, 5), "the officer windows stay");
			// The city main shows the salary too once the windows are closed.
			Assert.Equal((money + 1000).ToString(), Text(Camera + "QHUI_CityMain(Clone)/Resources/Money/Label"));
		}
		finally
		{
			lock (game.host.state) game.player.officerScore = score;
		}
	}

	[Fact]
	public void WithNoPostTheSalaryShowsNoMark()
	{
		int score;
		bool paid;
		lock (game.host.state)
		{
			// Both values are kept and put back in the finally block.
			score = game.player.officerScore;
			paid = game.player.officerPaid;
			// below the three post holders, the salary not taken
			game.player.officerScore = 0;
			game.player.officerPaid = false;
		}
		try
		{
			Click("CityMainAI(Clone)/gongnengjianzhu/12");
			Click(Camera + "QHUI_PvpNew(Clone)/ButtonOfficer");
			string officer = Camera + "QHUI_Pvp_OfficerUp(Clone)/";
			// Score 0 on screen shows the window holds the server's changed state.
			Assert.True(RunUntil(() => Text(officer + "Score/Value") == "0", 10), "no officer window");
			// No post on the client's side either.
			Assert.Equal(0, DataManager.Instance.data_MilitaryRank.myInfo.militaryRank);
			Assert.Null(GameObject.Find(officer + "ButtonSalary/Mark"));
			Assert.Equal("BT_GuoZhan_11-1", GameObject.Find(officer + "ButtonSalary/Sprite").GetComponent<UISprite>().spriteName);
			Click(officer + "ButtonClose");
			Click(Camera + "QHUI_PvpNew(Clone)/ButtonClose");
			Assert.True(RunUntil(() => GameObject.Find(Camera + "QHUI_PvpNew(Clone)") == null && GameObject.Find(officer) == null, 5), "the officer windows stay");
		}
		finally
		{
			lock (game.host.state)
			{
				game.player.officerScore = score;
				game.player.officerPaid = paid;
			}
		}
	}

	[Fact]
	public void TheArenaRankingListsThePlayers()
	{
		OpenArena();
		Click(Arena + "ButtonRank");
		string rank = Camera + "QHUI_PvpRank(Clone)/";
		Assert.True(RunUntil(() => GameObject.Find(rank + "Grid/Item0003") != null, 10), "no ranking");
		Assert.Equal("Zhang Liao", Text(rank + "Grid/Item0001/LabelName"));
		Assert.Equal("4", Text(rank + "Grid/Item0003/LabelRank"));
		lock (game.host.state) Assert.Equal(game.player.pvpRank.ToString(), Text(rank + "Mine/LabelRankValue"));
		Click(rank + "ButtonClose");
		CloseArena();
	}

	[Fact]
	public void TheSanguoRankingListsThePlayersWithTheirRanks()
	{
		string city = Camera + "QHUI_CityMain(Clone)/FuncList/";
		string window = Camera + "QHUI_SanguoRank(Clone)/";
		// the ranking opens from level 15 (the city main's check); the level as the game server would send it
		int level = DataManager.Instance.data_player.level;
		// Only the client's level changes; the server is not touched.
		DataManager.Instance.data_player.level = 15;
		try
		{
			// Whether the function list is already open decides if the arrow must be tapped, now
			// and again at the end.
			bool listOpen = GameObject.Find(city + "GridHorizontal/ButtonSanguoRank") != null;
			if (!listOpen) Click(city + "ButtonBRArrow");
			Click(city + "GridHorizontal/ButtonSanguoRank");
			Assert.True(RunUntil(() => GameObject.Find(window + "PvpRank/Grid/Item0000") != null, 10), "no arena ranking");
			Assert.Equal("Lu Bu", Text(window + "PvpRank/Grid/Item0000/LabelName"));
			Assert.Equal("30", Text(window + "PvpRank/Grid/Item0000/LabelLevel"));
			lock (game.host.state) Assert.Equal(game.player.pvpRank.ToString(), Text(window + "PvpRank/Mine/LabelRankValue"));
			Click(window + "ButtonOfficer");
			Assert.True(RunUntil(() => GameObject.Find(window + "OfficerRank/Grid/Item0002") != null, 10), "no officer ranking");
			Assert.Equal("Zhang Liao", Text(window + "OfficerRank/Grid/Item0001/LabelName"));
			// the first three ranks show as badges
			Assert.Equal("image_Paihang06", GameObject.Find(window + "OfficerRank/Grid/Item0001/SpriteRank").GetComponent<UISprite>().spriteName);
			Assert.Equal("Grand Marshal", Text(window + "OfficerRank/Grid/Item0001/LabelOfficer"));
			Assert.Equal("200", Text(window + "OfficerRank/Grid/Item0001/LabelScore"));
			// The reward of the row at Item0001 is opened.
			Click(window + "OfficerRank/Grid/Item0001/ButtonReward");
			string reward = Camera + "QHUI_Sanguo_Rewards(Clone)/";
			Assert.True(RunUntil(() => GameObject.Find(reward + "Rewards/Item0000") != null, 10), "no rank reward");
			Assert.Equal("45", Text(reward + "Rewards/Item0000/LabelNum"));
			Click(reward + "ButtonOk");
			Click(window + "ButtonClose");
			Assert.True(RunUntil(() => GameObject.Find(window) == null && GameObject.Find(reward) == null, 5), "the ranking stays");
			// A half-second pause, then the function list is put back as it was found.
			RunUntil(() => false, 0.5f);
			if (!listOpen) Click(city + "ButtonBRArrow");
			// The button's presence must equal the state found at the start, open or closed.
			Assert.True(RunUntil(() => (GameObject.Find(city + "GridHorizontal/ButtonSanguoRank") != null) == listOpen, 5), "the function list is not as it was");
		}
		finally
		{
			DataManager.Instance.data_player.level = level;
		}
	}

	// opens the officer shop with demo's officer score set to score, runs shopping on it, closes and puts the score back
	void InTheOfficerShop(int score, System.Action<string> shopping)
	{
		int before;
		lock (game.host.state)
		{
			before = game.player.officerScore;
			// Set before the window opens, so the officer window's request sees the changed score.
			game.player.officerScore = score;
		}
		try
		{
			Click("CityMainAI(Clone)/gongnengjianzhu/12");
			Click(Camera + "QHUI_PvpNew(Clone)/ButtonOfficer");
			string officer = Camera + "QHUI_Pvp_OfficerUp(Clone)/", shop = Camera + "QHUI_Pvp_officerShop(Clone)/";
			// The shown score equal to the one set proves the reply carries it.
			Assert.True(RunUntil(() => Text(officer + "Score/Value") == score.ToString(), 10), "no officer window");
			Click(officer + "ButtonShop");
			// Waits for the second good, so both rows are listed before shopping runs.
			Assert.True(RunUntil(() => GameObject.Find(shop + "ScrollView/Grid/0001") != null, 10), "no goods");
			// Shopping gets the shop's path prefix to build its own paths.
			shopping(shop);
			Click(shop + "ButtonClose");
			Click(officer + "ButtonClose");
			Click(Camera + "QHUI_PvpNew(Clone)/ButtonClose");
			Assert.True(RunUntil(() => GameObject.Find(Camera + "QHUI_PvpNew(Clone)") == null && GameObject.Find(officer) == null && GameObject.Find(shop) == null, 5), "the officer windows stay");
		}
		finally
		{
			// Put back even if the window or shopping failed.
			lock (game.host.state) game.player.officerScore = before;
		}
	}

	[Fact]
	public void TheOfficerShopSellsAGoodForPostPoints()
	{
		// the score of a day's matches, all won: a post, which the goods ask for
		InTheOfficerShop((int)(Servers.Tables.Number("PVPConfig", Servers.Pvp.OfficerTries, 1) * Servers.Tables.Number("PVPConfig", Servers.Pvp.OfficerWinScore, 1)), shop =>
		{
			Assert.Equal("Silk", Text(shop + "ScrollView/Grid/0000/LabelName"));
			Assert.Equal("x10", Text(shop + "ScrollView/Grid/0000/LabelCount"));
			Assert.Equal("40", Text(shop + "BuyZone/LabelCost"));
			Buy(game, 105, 40, 21601, 10, shop + "BuyZone/ButtonBuy", shop + "ScrollView/Grid/0000/Bought");
			// After the buy the buy zone is gone.
			Assert.Null(GameObject.Find(shop + "BuyZone"));
		});
	}

	[Fact]
	public void WithNoPostTheOfficerShopsGoodsAreLocked()
	{
		// below the three post holders
		InTheOfficerShop(0, shop =>
		{
			// CountryBattlePostMarketGoods 2's LimitRank, post 4
			Click(shop + "ScrollView/Grid/0001");
			Assert.True(RunUntil(() => Text(shop + "LabelDes") == "Holders of the post Captain can buy this", 5), "no lock");
			Assert.NotNull(GameObject.Find(shop + "ScrollView/Grid/0001/OfficerMark"));
			// A locked good shows no count.
			Assert.Null(GameObject.Find(shop + "ScrollView/Grid/0001/LabelCount"));
			Assert.Null(GameObject.Find(shop + "BuyZone"));
		});
	}

	[Fact]
	public void TheArenaShopSellsAGoodForArenaPointsAndNotOneThatCostsMore()
	{
		OpenArena();
		Click(Arena + "ButtonShop");
		string shop = Camera + "QHUI_PvpShop(Clone)/ScrollView/Grid/";
		Assert.True(RunUntil(() => GameObject.Find(shop + "Item0001") != null, 10), "no goods");
		Assert.Equal("x5", Text(shop + "Item0000/LabelCount"));
		Assert.Equal("100", Text(shop + "Item0000/LabelPrice"));
		Buy(game, 101, 100, 22101, 5, shop + "Item0000/ButtonBuy", shop + "Item0000/Bought");
		// the other costs more than the points left
		Click(shop + "Item0001/ButtonBuy");
		Assert.True(RunUntil(() => Prompted("Not enough arena points"), 5), "no prompt");
		// The refused good keeps its buy button.
		Assert.NotNull(GameObject.Find(shop + "Item0001/ButtonBuy"));
		Click(Camera + "QHUI_PvpShop(Clone)/ButtonClose");
		CloseArena();
	}

	[Fact]
	public void AnAttackWithNoTriesLeftIsRefused()
	{
		int tries;
		lock (game.host.state)
		{
			tries = game.player.pvpTries;
			// No tries on the server; put back in the finally block.
			game.player.pvpTries = 0;
		}
		try
		{
			OpenArena();
			// The arena shows the server's zero tries.
			Assert.True(RunUntil(() => Text(Arena + "LabelTimes") == "Tries left: 0", 5));
			Click(Arena + "ScrollView/Grid/Item0000/ButtonChallenge");
			Assert.True(RunUntil(() => Prompted("No tries left today"), 5), "no prompt");
			// The refusal happens before the hero choice opens.
			Assert.Null(GameObject.Find(Heroes));
			CloseArena();
		}
		finally
		{
			lock (game.host.state) game.player.pvpTries = tries;
		}
	}
}
