using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using AlleFen.BattleAutoClient;
using UnityEngine;
using Xunit;
using static TestGame;

/// <summary>
/// The campaign jobs, from a tap on the campaign building: the chapter map, a stage won to the win
/// window (with a pause on the way, and a tap on the speed button that does nothing below level 3)
/// and back to the city, a sweep of a stage won with three stars (a round that drops nothing says so),
/// a chapter's star box; a stage not yet cleared offers no sweep; the second stage's battle guide
/// and story, super skills and buff, and its loss by one hero. Each test sets the player's
/// campaign at the game server, which sends it to the client as after login, and sets it back.
/// </summary>
[Collection("game")]
public class CampaignTests : IDisposable
{
	readonly GameSession game;
	readonly Dictionary<int, int> stars;

	public CampaignTests(GameSession game)
	{
		this.game = game;
		lock (game.host.state) stars = new Dictionary<int, int>(game.player.stageStars);
	}

	public void Dispose()
	{
		Campaign(player =>
		{
			player.stageStars.Clear();
			foreach (KeyValuePair<int, int> stage in stars) player.stageStars[stage.Key] = stage.Value;
			player.chapterBoxes.Remove(101);
		});
	}

	const string Camera = "QH UI Root/Camera/";
	const string Map = Camera + "QHUI_Pve(Clone)/", Stage = Camera + "QHUI_StageContent(Clone)/";

	/// <summary>
	/// Changes the player's campaign at the game server, which sends the chapters to the client.
	/// </summary>
	void Campaign(Action<Servers.Player> change)
	{
		int first;
		lock (game.host.state)
		{
			change(game.player);
			game.player.stageStars.TryGetValue(101001, out first);
			Servers.Pve.Sync(game.host.game.sessions.Find(s => s.player == game.player));
		}
		Assert.True(RunUntil(() => DataManager.Instance.sData_Pve.ChapterMap[101].StageMap[101001].MaxStarLevel == first, 10), "the campaign did not reach the client");
	}

	/// <summary>
	/// Taps the campaign building, then the chapter's first stage.
	/// </summary>
	static void OpenFirstStage()
	{
		Click("CityMainAI(Clone)/gongnengjianzhu/15");
		Click(Map + "Stages/StageIcon(Clone)");
		Assert.True(RunUntil(() => GameObject.Find(Stage + "LabelTitle") != null, 10), "no stage window");
	}

	/// <summary>
	/// The open stage's hero choice, with the line-up of the last battle kept, else the first hero, and
	/// its start (with a hero left out the window asks first); the battle, once on.
	/// </summary>
	static SceneAI_BattleAuto StartBattle()
	{
		Click(Stage + "ButtonGotoBattle");
		string heroes = Camera + "QHUI_Pve_SelectHero(Clone)/";
		Assert.True(RunUntil(() => GameObject.Find(heroes + "HeroList/Grid/Hero_0000") != null, 10), "no hero choice");
		if (GameObject.Find(heroes + "Mine/Selected").transform.childCount == 0) Click(heroes + "HeroList/Grid/Hero_0000");
		Click(heroes + "ButtonStartBattle");
		SceneAI_BattleAuto battle = null;
		Assert.True(RunUntil(() => Tap(Camera + "QHUI_SystemOperation(Clone)/QHUI_SecondConfirm(Clone)(Clone)/Grid/Button0000") && (battle = SceneManager.Instance.mSceneAI as SceneAI_BattleAuto) != null && battle.phase == SceneAI_BattleAuto.BATTLE_PHASE.BATTLE, 30), "no battle");
		return battle;
	}

	[Fact]
	public void AStageWonFromTheBuildingShowsItsStarsAndRewardsAndTheCityTheNewStaminaAndMoney()
	{
		Servers.Player player = game.player;
		Campaign(p => p.stageStars.Remove(101001));
		int stamina = DataManager.Instance.data_playerResource.GetResourceNum(3), money = DataManager.Instance.data_playerResource.GetResourceNum(1);
		OpenFirstStage();
		// a stage not yet cleared offers no sweep
		Assert.NotNull(GameObject.Find(Stage + "ButtonGotoBattle"));
		Assert.Null(GameObject.Find(Stage + "ButtonMopUpOne"));
		Assert.Null(GameObject.Find(Stage + "ButtonMopUpTen"));
		SceneAI_BattleAuto battle = StartBattle();
		// the pause window holds the battle until continue
		Click(Camera + "QHUI_BattleMainEX(Clone)/ButtonPause");
		Assert.True(RunUntil(() => battle.isPause, 5), "the battle goes on");
		Click(Camera + "QHUI_BattlePause(Clone)/ButtonContinue");
		Assert.False(battle.isPause);
		// below level 3 the speed button's collider is off: a tap changes nothing
		float speed = Time.timeScale;
		Click(Camera + "QHUI_BattleMainEX(Clone)/ButtonSpeedUp");
		Assert.Equal(speed, Time.timeScale);
		Assert.Null(GameObject.Find(Camera + "QHUI_BattleMainEX(Clone)/ButtonSpeedUp/X2"));

		string win = Camera + "QHUI_Pve_BattleWin(Clone)/";
		Assert.True(RunUntil(() => GameObject.Find(win + "ButtonContinue") != null, 90), "no win window");
		int won;
		lock (game.host.state) won = player.stageStars[101001];
		for (int i = 0; i < 3; i++) Assert.Equal(i < won, GameObject.Find(win + "Stars/Star" + i) != null);
		Assert.Equal("100", Text(win + "Gain/Resources/Money/Label"));
		Assert.Equal("2", Text(win + "Gain/Items/00/LabelNum"));

		Click(win + "ButtonContinue");
		Assert.True(RunUntil(() => SceneManager.Instance.currentScene == SCENETYPE.MAINCITY && GameObject.Find(Map + "ButtonClose") != null, 30), "the chapter map is not back");
		Close(Camera + "QHUI_Pve(Clone)");
		Assert.True(RunUntil(() => Text(Camera + "QHUI_CityMain(Clone)/Resources/Money/Label") == (money + 100).ToString(), 10), "the city shows other money");
		// the stamina shown is coloured when full or above the cap
		Assert.StartsWith((stamina - 6) + "/", Regex.Replace(Text(Camera + "QHUI_CityMain(Clone)/Resources/Stamina/Label"), @"\[[0-9a-f-]*\]", ""));
	}

	[Fact]
	public void ASweepOfAStageWonWithThreeStarsShowsItsRewards()
	{
		Campaign(p => p.stageStars[101001] = 3);
		int stamina = DataManager.Instance.data_playerResource.GetResourceNum(3), money = DataManager.Instance.data_playerResource.GetResourceNum(1);
		int ore = DataManager.Instance.data_itemBag.GetNormalItemNum(21801);
		OpenFirstStage();
		Click(Stage + "ButtonMopUpOne");
		string round = Camera + "QHUI_MopUpRewards(Clone)/Scroll/Grid/Round1000/";
		Assert.True(RunUntil(() => GameObject.Find(round + "Items/item_0/SpriteIcon") != null, 10), "no sweep rewards");
		Assert.Equal("icon_item_21801", GameObject.Find(round + "Items/item_0/SpriteIcon").GetComponent<UISprite>().spriteName);
		Assert.Equal("+100", Text(round + "Money/Label"));
		Assert.True(RunUntil(() => DataManager.Instance.data_itemBag.GetNormalItemNum(21801) == ore + 1, 10), "no sweep drop");
		Assert.Equal(money + 100, DataManager.Instance.data_playerResource.GetResourceNum(1));
		Assert.Equal(stamina - 6, DataManager.Instance.data_playerResource.GetResourceNum(3));
		Click(Camera + "QHUI_MopUpRewards(Clone)/ButtonOk");
		Close(Camera + "QHUI_StageContent(Clone)");
		Close(Camera + "QHUI_Pve(Clone)");
	}

	[Fact]
	public void ASweepRoundThatDropsNothingSaysSo()
	{
		Campaign(p => p.stageStars[101001] = 3);
		string[] row;
		string drops;
		// the game server's PVEStage row of the first stage: its sweep drops (cell 26, their count) none
		lock (game.host.state)
		{
			row = Servers.Tables.Rows("PVEStage")[101001];
			drops = row[26];
			row[26] = "0";
		}
		try
		{
			OpenFirstStage();
			Click(Stage + "ButtonMopUpOne");
			string round = Camera + "QHUI_MopUpRewards(Clone)/Scroll/Grid/Round1000/";
			Assert.True(RunUntil(() => Text(round + "LabelNoItem") == "Nothing found", 10), "the round does not say it found nothing");
			Click(Camera + "QHUI_MopUpRewards(Clone)/ButtonOk");
			Close(Camera + "QHUI_StageContent(Clone)");
			Close(Camera + "QHUI_Pve(Clone)");
		}
		finally
		{
			lock (game.host.state) row[26] = drops;
		}
	}

	[Fact]
	public void AChapterBoxGivesItsRewardOnceTheChapterHasItsStars()
	{
		Campaign(p => p.stageStars[101001] = 3);
		int ore = DataManager.Instance.data_itemBag.GetNormalItemNum(21801);
		Click("CityMainAI(Clone)/gongnengjianzhu/15");
		Click(Map + "Rewards/Box0/Close");
		string box = Camera + "QHUI_RewardsBox(Clone)/";
		Assert.True(RunUntil(() => GameObject.Find(box + "ButtonGet") != null, 10), "the box cannot be taken");
		Assert.Equal("10", Text(box + "Rewards/Item(Clone)/LabelNum"));
		Click(box + "ButtonGet");
		Assert.True(RunUntil(() => GameObject.Find(Map + "Rewards/Box0/Open") != null, 10), "the box is not open");
		Assert.True(RunUntil(() => DataManager.Instance.data_itemBag.GetNormalItemNum(21801) == ore + 10, 10), "no box reward");
		lock (game.host.state) Assert.Equal(new[] { 2 }, game.player.chapterBoxes[101].ToArray());
		Close(Camera + "QHUI_Pve(Clone)");
	}

	/// <summary>
	/// The chapter's second stage fought by one hero: its battle guide holds the battle once his super
	/// skill can be cast (a tap on his head before casts nothing), tells its story and points at his
	/// head, whose tap casts it; the enemy's super skill scorches him, he falls, and the lose window's
	/// button goes back to the map. The stage stays unwon.
	/// </summary>
	[Fact]
	public void TheSecondStageGuidesASuperSkillAndOneHeroAloneLosesIt()
	{
		Campaign(p => { p.stageStars[101001] = 3; p.stageStars.Remove(101002); });
		Click("CityMainAI(Clone)/gongnengjianzhu/15");
		GameObject second = null;
		Assert.True(RunUntil(() => (second = GameObject.Find(Map + "Stages").transform.Cast<Transform>().Where(t => t.gameObject.activeSelf && t.name == "StageIcon(Clone)").Skip(1).Select(t => t.gameObject).FirstOrDefault()) != null, 10), "no second stage");
		UICamera.Click(second);
		SceneAI_BattleAuto battle = StartBattle();
		string main = Camera + "QHUI_BattleMainEX(Clone)/", story = Camera + "QHUI_Story(Clone)/";
		Assert.Single(UIManager.Instance.GetWindowScript<QHUI_BattleMainEX>(UITYPE.BATTLE_MAIN_EX).mHeroList);
		Click(main + "Heroes/Hero1");
		Assert.False(RunUntil(() => GameObject.Find(main + "SkillEffectL/Root") != null, 1), "a super skill without its points");

		Assert.True(RunUntil(() => Text(story + "ContentR/LabelName") == "Zhang Jiao", 30), "no story");
		Assert.True(battle.isPause, "the guide does not hold the battle");
		Click(story + "ButtonNext");
		Assert.Equal("The Yellow Sky shall fall on you!", Text(story + "ContentR/LabelContent"));
		Click(story + "ButtonNext");
		Assert.True(RunUntil(() => Text(story + "ContentL/LabelName") == DataManager.Instance.data_player.name, 5), "no second line");
		Click(story + "ButtonNext");
		Click(story + "ButtonNext");
		Assert.True(RunUntil(() => GameObject.Find(story) == null, 5), "the story stays");
		Assert.Equal("[000000]Tap Liu Bei's head: his super skill strikes.[-]", Text(main + "Guide/Describe/LabelDescribe"));
		Click(main + "Heroes/Hero1");
		Assert.True(RunUntil(() => Text(main + "SkillEffectL/Root/LabelSkillName") == "Twin Swords", 5), "no super skill");
		Assert.Null(GameObject.Find(main + "Guide/Describe"));
		Assert.True(RunUntil(() => Text(main + "SkillEffectR/Root/LabelSkillName") == "Yellow Sky", 20), "no enemy super skill");
		Assert.True(RunUntil(() => GameObject.Find(main.TrimEnd('/')).transform.Cast<Transform>().Any(t => t.gameObject.activeSelf && t.GetComponent<UILabel>() != null && t.GetComponent<UILabel>().text == "Scorched"), 10), "no buff");

		string lose = Camera + "QHUI_Pve_BattleLose(Clone)/";
		Assert.True(RunUntil(() => GameObject.Find(lose + "ButtonContinue") != null, 60), "no lose window");
		lock (game.host.state) Assert.False(game.player.stageStars.ContainsKey(101002));
		Click(lose + "ButtonContinue");
		Assert.True(RunUntil(() => SceneManager.Instance.currentScene == SCENETYPE.MAINCITY && GameObject.Find(Map + "ButtonClose") != null, 30), "the chapter map is not back");
		Close(Camera + "QHUI_Pve(Clone)");
	}
}
