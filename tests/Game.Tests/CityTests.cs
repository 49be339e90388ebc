using UnityEngine;
using Xunit;
using static TestGame;

/// <summary>
/// The city's jobs by taps on its buildings: a residence's output, as the game server works it out from the client's
/// ResourceProduce rows, gathered into the money shown; a sawmill's wood gathered, after which a tap opens its window;
/// the city hall's affairs, where an answer brings achievements, and its rewards, taken once the achievements reach them;
/// the barracks, listing the heroes and, for one, its troops as the client's NewBarrracks row makes them, whose upgrade is
/// refused while they are at their hero's level and, once the hero has risen, takes the money the row's cost shows.
/// </summary>
[Collection("game")]
public class CityTests
{
	readonly GameSession game;

	public CityTests(GameSession game)
	{
		this.game = game;
	}

	const string Camera = "QH UI Root/Camera/";
	const string City = "CityMainAI(Clone)/gongnengjianzhu/";
	const string Money = Camera + "QHUI_CityMain(Clone)/Resources/Money/Label";
	const string Wood = Camera + "QHUI_CityMain(Clone)/Resources/Wood/Label";
	const string Resource = Camera + "QHUI_CityResourceBuilding(Clone)";
	const string Affairs = Camera + "QHUI_NewCityHallAffairs(Clone)";
	const string Award = Camera + "QHUI_NewCityHallAward(Clone)";
	const string Barracks = Camera + "QHUI_Barrack(Clone)";
	const string Detail = Camera + "QHUI_BarrackSoldierDetail(Clone)";
	const string LevelUp = Camera + "QHUI_CityBuildingLevelUp(Clone)";
	const string Info = Camera + "QHUI_HeroInfo(Clone)";
	// the money shown above a window
	const string Bar = Camera + "QHUI_SystemOperation(Clone)/QHUI_ResourceList(Clone)/Grid/Money/Label";

	/// <summary>
	/// An hour of output waits, however long the tests before took: 600 an hour at level 1, in ticks of a minute; the tap
	/// gathers it into the resource shown, or opens the building's window (after a mission's go to a building) whose
	/// gather button does. With nothing left to gather, a tap then opens the building's window.
	/// </summary>
	void GatherAnHour(int building, int resource, string shown)
	{
		long had;
		lock (game.host.state)
		{
			had = game.player.resources[resource];
			game.player.producingSince[building] = Servers.State.Now() - 3600 * 1000L;
		}
		Click(City + building);
		Assert.True(RunUntil(() => Text(shown) == (had + 600).ToString() || GameObject.Find(Resource) != null, 10), "it shows " + Text(shown));
		if (GameObject.Find(Resource) != null) Click(Resource + "/ButtonGain");
		Assert.True(RunUntil(() => Text(shown) == (had + 600).ToString(), 10), "it shows " + Text(shown));
		lock (game.host.state) Assert.Equal(had + 600, game.player.resources[resource]);

		Click(City + building);
		Assert.True(RunUntil(() => Text(Resource + "/Store/Label") == "0", 10), "no window of building " + building);
	}

	[Fact]
	public void TappingTheResidenceGathersItsTaxesIntoTheMoneyShown()
	{
		GatherAnHour(7, 1, Money);
		Assert.Equal("600", Text(Resource + "/Speed/Label"));
		Assert.Equal("1000", Text(Resource + "/MaxStore/Label"));
		Close(Resource);
	}

	[Fact]
	public void TheSawmillsGatherEndsSoATapOpensItsWindow()
	{
		GatherAnHour(3, 6, Wood);
		Click(Resource + "/ButtonLevelUp");
		Assert.True(RunUntil(() => Text(LevelUp + "/LabelName") == "Sawmill", 10), "no level-up window");
		Close(LevelUp);
		Close(Resource);
	}

	[Fact]
	public void TheCityHallsAffairsBringAchievementsAndTheirRewards()
	{
		Click(City + "1");
		Assert.True(RunUntil(() => GameObject.Find(Affairs + "/QuestionGrid/3") != null, 10), "no affairs");
		Assert.Equal("3", Text(Affairs + "/AnswerTimes/Label"));
		Click(Affairs + "/QuestionGrid/3");
		// the NewCityHallGrade row of grade 3 gives 20 achievements
		Assert.True(RunUntil(() => Text(Affairs + "/Achievements/Label") == "20", 10), "the answer brought nothing");
		Assert.Equal("2", Text(Affairs + "/AnswerTimes/Label"));
		Assert.Null(GameObject.Find(Affairs + "/QuestionGrid/3"));

		Click(Affairs + "/ButtonAward");
		Click(Award + "/RewardGrid/0");
		Assert.True(RunUntil(() => GameObject.Find(Award + "/RewardGrid/0/SpriteGot") != null, 10), "the reward was not taken");
		Assert.True(RunUntil(() => DataManager.Instance.data_itemBag.GetNormalItemNum(21001) >= 2, 10), "no item");
		Assert.Null(GameObject.Find(Award + "/RewardGrid/1/SpriteGot"));
		lock (game.host.state) Assert.Equal(20, game.player.achievements);
		Click(Award + "/ButtonClose");
		Click(Affairs + "/ButtonClose");
		Assert.True(RunUntil(() => GameObject.Find(Affairs) == null && GameObject.Find(Award) == null, 5), "the windows stay");
	}

	[Fact]
	public void TheBarracksShowAHerosTroopsWhoseUpgradeTakesItsCost()
	{
		Click(City + "11");
		string hero = Barracks + "/ScrollView/Grid/HeroItem0000 heroId:101";
		Assert.True(RunUntil(() => GameObject.Find(hero) != null, 10), "no hero in the barracks");
		Assert.Equal("LV.1", Text(hero + "/LabelLevel"));
		Click(hero);
		Assert.True(RunUntil(() => Text(Detail + "/Soldier/LabelName") == "Militia", 10), "no troops");
		Assert.Equal("Lv.1", Text(Detail + "/Soldier/LabelLevel"));
		Assert.Equal("Might", Text(Detail + "/Attributes/Grid/0000/Name"));
		Assert.Equal("2", Text(Detail + "/Attributes/Grid/0000/Value"));
		Assert.Equal("100", Text(Detail + "/Upgrade/Money/Label"));

		// the hero is at level 1, so are its troops
		Click(Detail + "/Upgrade/ButtonUpgrade");
		Assert.True(RunUntil(() => Prompted("The troops cannot pass their hero's level."), 5), "no prompt");
		lock (game.host.state) Assert.Equal(5, game.player.upgradeOrders);
		Click(Detail + "/ButtonClose");
		Click(Barracks + "/ButtonClose");
		Assert.True(RunUntil(() => GameObject.Find(Barracks) == null && GameObject.Find(Detail) == null, 5), "the windows stay");

		// the hero rises a level for exploit (Liu Bei is the team's first card); then the troops' upgrade takes its cost
		string list = Camera + "QHUI_CityMain(Clone)/FuncList/";
		if (GameObject.Find(list + "GridVertical/ButtonHero") == null) Click(list + "ButtonBRArrow");
		Click(list + "GridVertical/ButtonHero");
		Click(Camera + "QHUI_HeroTeam(Clone)/HeroList/HeroItem(Clone)");
		Click(Info + "/ButtonLevelUp");
		Assert.True(RunUntil(() => DataManager.Instance.data_HeroTeam.mHasHeroList[101].level == 2, 10), "the hero did not rise");
		Close(Info);
		Close(Camera + "QHUI_HeroTeam(Clone)");
		long money;
		lock (game.host.state) money = game.player.resources[1];
		Click(City + "11");
		Click(hero);
		Assert.True(RunUntil(() => Text(Detail + "/Upgrade/Money/Label") == "100", 10), "no troops");
		Click(Detail + "/Upgrade/ButtonUpgrade");
		Assert.True(RunUntil(() => Text(Detail + "/Soldier/LabelLevel") == "Lv.2" && Text(Bar) == (money - 100).ToString(), 10), "the money shows " + Text(Bar));
		Assert.Equal("200", Text(Detail + "/Upgrade/Money/Label"));
		lock (game.host.state) Assert.Equal(money - 100, game.player.resources[1]);
		Close(Detail);
		Close(Barracks);
	}
}
