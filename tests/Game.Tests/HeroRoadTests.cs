using System.Collections.Generic;
using UnityEngine;
using Xunit;
using static TestGame;

/// <summary>
/// The hero road jobs, from its building in the city: a chapter's difficulty and a cave's wave are fought
/// with the heroes picked and their wins reach the server, which pays them; the cave is reset to its first
/// wave and the wave won swept for its rewards; a grab of an antique's piece is fought in the server's
/// battle script and shows the server's result; ten grabs show each grab's result and the hero road counts
/// them; with no grabs left a grab only says so. A cave challenge and a shield are bought for their tables' gold; with too
/// little gold the shield's buy asks for a recharge and nothing is bought.
/// </summary>
[Collection("game")]
public class HeroRoadTests
{
	readonly GameSession game;

	public HeroRoadTests(GameSession game)
	{
		this.game = game;
	}

	const string Camera = "QH UI Root/Camera/";
	const string Road = Camera + "QHUI_HeroOfRoad(Clone)";
	const string Find = Camera + "QHUI_FindTreasure(Clone)";
	const string Grab = Camera + "QHUI_GrabFrament(Clone)/ScrollView/Grid/0000/";
	const string Heroes = Camera + "QHUI_Pve_SelectHero(Clone)";
	const string Cave = Camera + "QHUI_MysteriousCave(Clone)";
	const string Win = Camera + "QHUI_Pve_BattleWin(Clone)/";
	const string Confirm = Camera + "QHUI_SystemOperation(Clone)/QHUI_SecondConfirm(Clone)(Clone)/Grid/Button0000";
	const string Asked = Camera + "QHUI_SystemOperation(Clone)/QHUI_SecondConfirm(Clone)(Clone)/LabelDescribe";

	/// <summary>
	/// A label's text once its window has started and filled it.
	/// </summary>
	static string Shown(string path)
	{
		Assert.True(RunUntil(() => GameObject.Find(path) != null && Text(path).Length > 0, 60), "no " + path);
		return Text(path);
	}

	/// <summary>
	/// The hero road's building, then a chapter: 0 the road of trials, 2 find treasure, 3 the cave.
	/// </summary>
	static void OpenChapter(int item)
	{
		Click("CityMainAI(Clone)/gongnengjianzhu/14");
		Click(Road + "/ScrollView/Grid/Item000" + item);
	}

	/// <summary>
	/// The player's gold and cave challenges set at the game server, which sends them (and the grab) to the client.
	/// </summary>
	void SetAtTheServer(long gold, int caveTries)
	{
		lock (game.host.state)
		{
			game.player.resources[2] = gold;
			game.player.caveTries = caveTries;
			Servers.Session s = game.host.game.sessions.Find(x => x.player == game.player);
			Servers.HeroRoad.Sync(s);
			Servers.Mail.Grant(s, new Dictionary<int, int> { { 2, 0 } });
		}
		Assert.True(RunUntil(() => DataManager.Instance.data_playerResource.GetResourceNum(2) == gold && DataManager.Instance.data_MysteriousCave.challengeSuplusTimes == caveTries, 10), "the change did not reach the client");
	}

	/// <summary>
	/// A job with this gold and these cave challenges (null: those the player has), then the player's own again for the
	/// other jobs.
	/// </summary>
	void WithGold(long gold, int? caveTries, System.Action job)
	{
		long had;
		int tries;
		lock (game.host.state)
		{
			had = game.player.resources[2];
			tries = game.player.caveTries;
		}
		SetAtTheServer(gold, caveTries ?? tries);
		try
		{
			job();
		}
		finally
		{
			SetAtTheServer(had, tries);
		}
	}

	static void Fight(SCENETYPE scene)
	{
		if (DataManager.Instance.onBattleHeroList.Count == 0) Click(Heroes + "/HeroList/Grid/Hero_0000");
		Click(Heroes + "/ButtonStartBattle");
		// with heroes left out the window asks first
		Assert.True(RunUntil(() => Tap(Confirm) && SceneManager.Instance.currentScene == scene, 10), "no battle");
	}

	[Fact]
	public void AChapterIsFoughtToTheWinWindowAndItsWinIsPaid()
	{
		int money = DataManager.Instance.data_playerResource.GetResourceNum(1), stamina = DataManager.Instance.data_playerResource.GetResourceNum(3);
		OpenChapter(0);
		Assert.Equal("Left today: 5", Shown(Road + "/ScrollView/Grid/Item0000/LabelSurplus"));
		string chapter = Camera + "QHUI_HeroOfRoadType1(Clone)";
		Assert.Equal("Heroes of Wei are recommended", Shown(chapter + "/LabelHint"));
		Click(chapter + "/ScrollView/Grid/Item0001");
		Fight(SCENETYPE.HERO_ROAD);
		// the win window shows the drop the server sent: HardLevelDropGoods 1901's 300 money
		Assert.Equal("300", Shown(Win + "Gain/Items/00/LabelNum"));
		lock (game.host.state) Assert.Equal(1, game.player.roadFights[1]);
		Assert.Equal(money + 300, DataManager.Instance.data_playerResource.GetResourceNum(1));
		Assert.Equal(stamina - 6, DataManager.Instance.data_playerResource.GetResourceNum(3));
		Click(Win + "ButtonContinue");
		// back in the city, the hero road counts the fight
		Assert.True(RunUntil(() => SceneManager.Instance.currentScene == SCENETYPE.MAINCITY && GameObject.Find(Road + "/ScrollView/Grid/Item0000") != null, 30), "the hero road is not back");
		Assert.Equal("Left today: 4", Shown(Road + "/ScrollView/Grid/Item0000/LabelSurplus"));
		Close(Road);
	}

	[Fact]
	public void ACaveWaveIsFoughtToTheWinWindowTheCaveResetAndTheWaveSwept()
	{
		int money = DataManager.Instance.data_playerResource.GetResourceNum(1), stones = DataManager.Instance.data_itemBag.GetNormalItemNum(100001);
		OpenChapter(3);
		Assert.Equal("Wave 1", Shown(Cave + "/LabelWave"));
		Assert.Equal("Challenges: 5/5", Text(Cave + "/LabelChallengeCount"));
		// nothing to reset at the first wave, nothing won to sweep
		Click(Cave + "/ButtonReset");
		Assert.True(Prompted("The cave is at wave 1 already"));
		Click(Cave + "/ButtonMopUp");
		Assert.True(Prompted("No wave won ahead to sweep"));
		Click(Cave + "/ButtonChallenge");
		Fight(SCENETYPE.MYSTERIOUSCAVE);
		Assert.Equal("Wave 1 cleared", Shown(Win + "LabelLayer"));
		Assert.Equal("200", Text(Win + "Gain/Resources/Money/Label"));
		lock (game.host.state) Assert.Equal(1, game.player.caveHighest);
		// wave 1's SucMoney and DropItem
		Assert.Equal(money + 200, DataManager.Instance.data_playerResource.GetResourceNum(1));
		Assert.Equal(stones + 1, DataManager.Instance.data_itemBag.GetNormalItemNum(100001));
		Click(Win + "ButtonExit");
		Assert.True(RunUntil(() => SceneManager.Instance.currentScene == SCENETYPE.MAINCITY && GameObject.Find(Cave + "/LabelWave") != null, 30), "the cave is not back");
		Assert.Equal("Wave 2", Shown(Cave + "/LabelWave"));
		Assert.Equal("Challenges: 4/5", Text(Cave + "/LabelChallengeCount"));
		// a reset, one of the day's free ones, goes back to wave 1
		Assert.Equal("Resets left today: 2", Text(Cave + "/LabelResetTimes"));
		Click(Cave + "/ButtonReset");
		Click(Confirm);
		Assert.True(RunUntil(() => Text(Cave + "/LabelWave") == "Wave 1", 10), "not reset");
		Assert.Equal("Resets left today: 1", Text(Cave + "/LabelResetTimes"));
		// a sweep of the wave won, finished at once for gold, gives its rewards and the day's challenges
		long gold = DataManager.Instance.data_playerResource.GetResourceNum(2);
		Click(Cave + "/ButtonMopUp");
		Click(Confirm);
		Assert.True(RunUntil(() => Text(Cave + "/ButtonMopUp/Label") == "Stop sweep", 10), "no sweep");
		Click(Cave + "/ButtonOver");
		Click(Confirm);
		Assert.True(RunUntil(() => Text(Cave + "/LabelWave") == "Wave 2", 10), "not swept");
		Assert.Equal("Challenges: 5/5", Text(Cave + "/LabelChallengeCount"));
		Assert.Equal(money + 400, DataManager.Instance.data_playerResource.GetResourceNum(1));
		Assert.Equal(stones + 2, DataManager.Instance.data_itemBag.GetNormalItemNum(100001));
		Assert.True(DataManager.Instance.data_playerResource.GetResourceNum(2) < gold, "no gold paid");
		lock (game.host.state) Assert.Equal(game.player.resources[2], DataManager.Instance.data_playerResource.GetResourceNum(2));
		Close(Cave);
		Close(Road);
	}

	[Fact]
	public void AGrabIsFoughtAndShowsTheServersResult()
	{
		lock (game.host.state) game.player.grabTries = 10;
		OpenChapter(2);
		Click(Find + "/Circle/0000");
		Assert.Equal("Zhao Yun", Shown(Grab + "LabelName"));
		Click(Grab + "ButtonOnce");
		Fight(SCENETYPE.FINDTREASURE);
		string result = Camera + "QHUI_GrabOnceBattleResult(Clone)";
		Assert.Equal("Victory", Shown(result + "/LabelTitle"));
		Assert.Equal("Art of War piece", Text(result + "/LabelFragment"));
		lock (game.host.state) Assert.Equal(9, game.player.grabTries);
		Click(result + "/ButtonOk");
		Assert.True(Prompted("Pick a card first"));
		Click(result + "/Cards/Card(Clone)");
		Click(result + "/ButtonOk");
		// back in the city with find treasure open again, the piece in the bag
		Assert.True(RunUntil(() => SceneManager.Instance.currentScene == SCENETYPE.MAINCITY && GameObject.Find(Find + "/Circle/0000/LabelNum") != null, 30), "find treasure did not open again");
		Assert.Equal("1", Text(Find + "/Circle/0000/LabelNum"));
		Close(Find);
		Close(Road);
	}

	[Fact]
	public void TenGrabsShowEachGrabsResult()
	{
		lock (game.host.state) game.player.grabTries = 3;
		OpenChapter(2);
		Click(Find + "/Circle/0001");
		Click(Grab + "ButtonTen");
		// as many grabs as are left; the last takes the piece, each brings the first card's money
		string rows = Camera + "QHUI_GrabTenBattleResult(Clone)/ScrollView/Rows/";
		Assert.True(RunUntil(() => GameObject.Find(rows + "0002") != null, 10), "no ten grab result");
		Assert.Null(GameObject.Find(rows + "0003"));
		Assert.Equal("Nothing grabbed", Text(rows + "0000/LabelFlag1"));
		Assert.Equal("Grabbed", Text(rows + "0002/LabelFlag1"));
		Assert.Equal("Art of War piece", Text(rows + "0002/LabelFragment"));
		Assert.Equal("100", Text(rows + "0001/Item/LabelNum"));
		lock (game.host.state) Assert.Equal(1, game.player.items[41012]);
		Click(Camera + "QHUI_GrabTenBattleResult(Clone)/ButtonOk");
		Assert.Equal("1", Text(Find + "/Circle/0001/LabelNum"));
		// a piece the player has is not grabbed
		Click(Find + "/Circle/0001");
		Assert.True(Prompted("You have this piece: grab one you lack"));
		Close(Find);
		// the hero road counts the grabs at once
		Assert.Equal("Left today: 0", Text(Road + "/ScrollView/Grid/Item0002/LabelSurplus"));
		Close(Road);
	}

	[Fact]
	public void WithNoGrabsLeftAGrabOnlySaysSo()
	{
		lock (game.host.state) game.player.grabTries = 0;
		OpenChapter(2);
		Click(Find + "/Circle/0002");
		Click(Grab + "ButtonOnce");
		Assert.True(Prompted("No grabs left today"));
		Assert.Null(GameObject.Find(Heroes));
		Click(Camera + "QHUI_GrabFrament(Clone)/ButtonClose");
		Close(Find);
		Close(Road);
	}

	[Fact]
	public void WithNoCaveChallengesLeftOneIsBoughtForGold()
	{
		WithGold(100, 0, () =>
		{
			OpenChapter(3);
			Assert.Equal("Challenges: 0/5", Shown(Cave + "/LabelChallengeCount"));
			// MysteryCavernConfig 20's gold
			Click(Cave + "/ButtonChallenge");
			Assert.True(RunUntil(() => Text(Asked) == "Buy one more challenge for 50 gold?", 5), "no buy asked");
			Click(Confirm);
			Assert.True(RunUntil(() => Text(Cave + "/LabelChallengeCount") == "Challenges: 1/5", 10), "no challenge bought");
			Assert.Equal(50, DataManager.Instance.data_playerResource.GetResourceNum(2));
			lock (game.host.state)
			{
				Assert.Equal(50, game.player.resources[2]);
				Assert.Equal(1, game.player.caveTries);
			}
			Close(Cave);
			// the hero road counts it at once
			Assert.Equal("Left today: 1", Text(Road + "/ScrollView/Grid/Item0003/LabelSurplus"));
			Close(Road);
		});
	}

	[Fact]
	public void AShieldIsBoughtForGoldAndShowsItsTime()
	{
		WithGold(100, null, () =>
		{
			OpenChapter(2);
			Assert.Equal("Shield: 0h 0m", Shown(Find + "/LabelShieldTime"));
			// GrabConfig 7: 20 gold, 120 minutes
			Click(Find + "/ButtonBuyShield");
			Assert.True(RunUntil(() => Text(Asked) == "Spend 20 gold for a 2-hour shield?", 5), "no buy asked");
			Click(Confirm);
			// two hours from the game server's time; the client's clock may stand a few ms either side of it
			Assert.True(RunUntil(() => Text(Find + "/LabelShieldTime") != "Shield: 0h 0m", 10), "no shield bought");
			Assert.Contains(Text(Find + "/LabelShieldTime"), new[] { "Shield: 1h 59m", "Shield: 2h 0m" });
			Assert.Equal(80, DataManager.Instance.data_playerResource.GetResourceNum(2));
			lock (game.host.state) Assert.Equal(80, game.player.resources[2]);
			Close(Find);
			Close(Road);
		});
	}

	[Fact]
	public void WithTooLittleGoldTheShieldAsksForARechargeAndNothingIsBought()
	{
		long shield;
		lock (game.host.state) shield = game.player.grabShieldEnd;
		WithGold(19, null, () =>
		{
			OpenChapter(2);
			Click(Find + "/ButtonBuyShield");
			Assert.True(RunUntil(() => Text(Asked) == "Spend 20 gold for a 2-hour shield?", 5), "no buy asked");
			Click(Confirm);
			Assert.True(RunUntil(() => Text(Asked) != null && Text(Asked).StartsWith("Not enough gold"), 5), "no recharge asked");
			Click(Camera + "QHUI_SystemOperation(Clone)/QHUI_SecondConfirm(Clone)(Clone)/ButtonClose");
			RunUntil(() => false, 0.5f);
			Assert.Equal(19, DataManager.Instance.data_playerResource.GetResourceNum(2));
			lock (game.host.state)
			{
				Assert.Equal(19, game.player.resources[2]);
				Assert.Equal(shield, game.player.grabShieldEnd);
			}
			Close(Find);
			Close(Road);
		});
	}
}
