using UnityEngine;
using Xunit;
using static TestGame;

/// <summary>
/// The league's jobs from the city's league hall (building 17): a league created for gold is led by the player, a
/// contribution raises its funds and is in its log, and its leader dissolves it; a league of other players is found by
/// its id and joined, a member above the player is worshipped, a worship of the player gives its gift, and the player
/// leaves; the leader opens the boss, a won fight kills it, its damage is ranked and its chest gives its reward; a
/// league needs a name.
/// </summary>
[Collection("game")]
public class LeagueTests
{
	readonly GameSession game;

	public LeagueTests(GameSession game)
	{
		this.game = game;
	}

	const string Camera = GameSession.Camera;
	const string Join = Camera + "QHUI_AddOrCreateLeague(Clone)";
	const string Mine = Camera + "QHUI_MyLeague(Clone)";
	const string Manage = Camera + "QHUI_LeagueManage(Clone)";
	const string Confirm = Camera + "QHUI_SystemOperation(Clone)/QHUI_SecondConfirm(Clone)(Clone)/Grid/Button0000";

	static void OpenHall(string window)
	{
		Click("CityMainAI(Clone)/gongnengjianzhu/17");
		Assert.True(RunUntil(() => GameObject.Find(window) != null, 10), "no " + window);
	}

	/// <summary>
	/// A window just opened shows its texts once it starts.
	/// </summary>
	static void Shows(string text, string path)
	{
		Assert.True(RunUntil(() => Text(path) == text, 10), path + " does not show " + text);
	}

	static void Create(string name)
	{
		OpenHall(Join);
		Click(Join + "/TabCreate");
		TypeIn(Join + "/Create/InputName", name);
		Click(Join + "/Create/ButtonCreate");
		Click(Confirm);
		Assert.True(RunUntil(() => GameObject.Find(Mine + "/Member/Grid/0") != null, 10), "no league");
	}

	static void Dissolve()
	{
		Click(Mine + "/Member/ButtonManage");
		Click(Manage + "/Tabs/TabDissolve");
		Click(Manage + "/Dissolve/ButtonDissolve");
		Click(Confirm);
		Assert.True(RunUntil(() => GameObject.Find(Mine) == null && GameObject.Find(Manage) == null, 10), "the league stays");
		// the manage window's own answer to the dissolve, after it has refreshed its tabs
		Assert.True(RunUntil(() => Prompted("League dissolved"), 5), "no prompt");
	}

	[Fact]
	public void ACreatedLeagueIsLedByThePlayerAndAContributionRaisesItsFundsAndIsLogged()
	{
		Create("Wolves");
		Assert.Equal("Wolves", Text(Mine + "/Member/LabelName"));
		Assert.Equal("Tess", Text(Mine + "/Member/Grid/0/LabelName"));
		Assert.Equal("Leader", Text(Mine + "/Member/Grid/0/LabelPosition"));
		Servers.Consortia league;
		lock (game.host.state)
		{
			league = game.player.league;
			Assert.Equal("Wolves", league.name);
			Assert.Same(game.player, league.members[0]);
		}
		int money = DataManager.Instance.data_playerResource.GetResourceNum(1);
		Click(Mine + "/Member/ButtonContribute");
		string contribute = Camera + "QHUI_LeagueContribute(Clone)";
		Click(contribute + "/Tier0/ButtonContribute");
		Shows("Your contributions today: 0/1", contribute + "/LabelContributions");
		Assert.Equal(money - 1000, DataManager.Instance.data_playerResource.GetResourceNum(1));
		lock (game.host.state)
		{
			Assert.Equal(100, league.buildPoint);
			Assert.Equal(money - 1000, game.player.resources[1]);
		}
		Click(contribute + "/ButtonClose");
		Click(Mine + "/Member/ButtonManage");
		Shows("Funds: 100", Manage + "/Info/LabelFunds");
		Assert.Equal("Leader Tess", Text(Manage + "/Info/LabelLeader"));
		Click(Manage + "/ButtonClose");
		Click(Mine + "/Member/ButtonLog");
		string log = Camera + "QHUI_LeagueLog(Clone)";
		Shows("Tess contributed 1000 of resource 1: funds +100.\nTess founded the league.\n", log + "/ScrollView/LabelLog");
		Click(log + "/ButtonClose");
		Dissolve();
		Assert.Null(DataManager.Instance.data_League.myLeague);
		lock (game.host.state)
		{
			Assert.Null(game.player.league);
			Assert.DoesNotContain(league, game.host.state.leagues);
		}
		OpenHall(Join);
		Close(Join);
	}

	[Fact]
	public void AFoundLeagueIsJoinedItsLeaderWorshippedAndLeft()
	{
		OpenHall(Join);
		TypeIn(Join + "/Join/InputId", "2");
		Click(Join + "/Join/ButtonFind");
		string item = Join + "/Join/ScrollView/Grid/LeagueItem(Clone)";
		Assert.True(RunUntil(() => GameObject.Find(item) != null && Text(item + "/LabelName") == "Phoenix", 10), "not found");
		Click(item + "/ButtonApply");
		Assert.True(RunUntil(() => GameObject.Find(item + "/Applied") != null, 10), "not joined");
		Servers.Player leader;
		lock (game.host.state)
		{
			leader = game.player.league.members[0];
			Assert.Equal("Pang Tong", leader.name);
			// another member worshipped the player
			game.player.worshippedBy.Add("Little Qiao");
		}
		Close(Join);

		int money = DataManager.Instance.data_playerResource.GetResourceNum(1);
		OpenHall(Camera + "QHUI_LeagueWorship(Clone)");
		Shows("Little Qiao\nworshipped you (1 in all)", Camera + "QHUI_LeagueWorship(Clone)/LabelNames");
		Click(Camera + "QHUI_LeagueWorship(Clone)/ButtonConfirm");
		Assert.True(RunUntil(() => DataManager.Instance.data_playerResource.GetResourceNum(1) == money + 100, 10), "no worship gift");
		Assert.Equal("Pang Tong", Text(Mine + "/Member/Grid/0/LabelName"));
		Assert.Equal("Member", Text(Mine + "/Member/Grid/1/LabelPosition"));
		Assert.Equal("Can worship", Text(Mine + "/Member/Grid/0/LabelWorship"));
		Click(Mine + "/Member/Grid/0");
		Click(Mine + "/Member/Option/ButtonWorship");
		Assert.True(RunUntil(() => Text(Mine + "/Member/Grid/0/LabelWorship") == "Worshipped", 10), "not worshipped");
		lock (game.host.state) Assert.Contains("Tess", leader.worshippedBy);

		Click(Mine + "/Member/ButtonQuit");
		Click(Confirm);
		Assert.True(RunUntil(() => GameObject.Find(Mine) == null, 10), "the league window stays");
		Assert.Null(DataManager.Instance.data_League.myLeague);
		lock (game.host.state) Assert.DoesNotContain(game.player, leader.league.members);
	}

	[Fact]
	public void TheLeaderOpensTheBossWhoseDeathInAFightIsRankedAndGivesItsChest()
	{
		Create("Bears");
		Click(Mine + "/Tabs/TabBoss");
		// the boss tab's own sync answers first
		RunUntil(() => false, 0.5f);
		Click(Mine + "/Boss/Levels/Grid/item0000");
		string bar = Mine + "/BossMain/Bars/bossBar0000";
		Click(bar);
		Assert.Equal("100.00%", Text(bar + "/Hp/Label"));
		Click(Mine + "/BossMain/ButtonChallenge");
		string heroes = Camera + "QHUI_Pve_SelectHero(Clone)";
		Click(heroes + "/HeroList/Grid/Hero_0000");
		Click(heroes + "/ButtonStartBattle");
		// with heroes left out of the team the start asks first
		Assert.True(RunUntil(() => Tap(Confirm) && SceneManager.Instance.currentScene == SCENETYPE.LEAGUEBOSS, 10), "no battle");
		Assert.True(RunUntil(() => DataManager.Instance.data_League.boss.curRankList.Length == 1, 60), "no result");
		lock (game.host.state)
		{
			Assert.Equal(300, game.player.league.damage["Tess"]);
			Assert.Equal(0, game.player.league.bossHp[2301]);
		}

		// the boss win window's continue goes back to the city and opens the league on its boss
		Click(Camera + "QHUI_Pve_BossBattleWin(Clone)/ButtonContinue");
		Assert.True(RunUntil(() => SceneManager.Instance.currentScene == SCENETYPE.MAINCITY && !UIManager.Instance.IsLoading() && GameObject.Find(Mine + "/BossMain/Ranking/item0") != null, 30), "the league is not back");
		Assert.Equal("Tess", Text(Mine + "/BossMain/Ranking/item0/LabelName"));
		Assert.Equal("0.00%", Text(bar + "/Hp/Label"));
		Assert.NotNull(GameObject.Find(bar + "/Dead"));
		int ore = DataManager.Instance.data_itemBag.GetNormalItemNum(21001);
		Click(Mine + "/Chests/Chest0");
		string chest = Camera + "QHUI_LeagueBoss_Reward(Clone)";
		Shows("3", chest + "/Grid/0/LabelNum");
		Click(chest + "/ButtonOk");
		Assert.True(RunUntil(() => DataManager.Instance.data_itemBag.GetNormalItemNum(21001) == ore + 3 && GameObject.Find(Mine + "/Chests/Chest0/Open") != null, 10), "no chest");
		lock (game.host.state) Assert.Equal(ore + 3, game.player.items[21001]);
		Click(Mine + "/Tabs/TabMember");
		Dissolve();
	}

	[Fact]
	public void ALeagueWithoutANameIsNotCreated()
	{
		OpenHall(Join);
		Click(Join + "/TabCreate");
		Click(Join + "/Create/ButtonCreate");
		Assert.True(RunUntil(() => Prompted("The league needs a name"), 5), "no prompt");
		Assert.Null(GameObject.Find(Confirm));
		lock (game.host.state) Assert.Null(game.player.league);
		Close(Join);
	}
}
