using UnityEngine;
using Xunit;
using static TestGame;

/// <summary>
/// The city's jobs by taps on its buildings: a residence's output, as the game server works it out from the client's
/// ResourceProduce rows, gathered into the money shown; the city hall's affairs, where an answer brings achievements,
/// and its rewards, taken once the achievements reach them.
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
	const string Resource = Camera + "QHUI_CityResourceBuilding(Clone)";
	const string Affairs = Camera + "QHUI_NewCityHallAffairs(Clone)";
	const string Award = Camera + "QHUI_NewCityHallAward(Clone)";

	static string Text(string path)
	{
		GameObject go = GameObject.Find(path);
		return go == null ? null : go.GetComponent<UILabel>().text;
	}

	[Fact]
	public void TappingTheResidenceGathersItsTaxesIntoTheMoneyShown()
	{
		long money;
		lock (game.host.state) money = game.player.resources[1];
		// an hour of output waits at login: 600 an hour at level 1, in ticks of a minute
		Click(City + "7");
		Assert.True(RunUntil(() => Text(Money) == (money + 600).ToString(), 10), "the money shows " + Text(Money));
		lock (game.host.state) Assert.Equal(money + 600, game.player.resources[1]);

		// with nothing left to gather, a tap opens the residence's window
		Click(City + "7");
		Assert.True(RunUntil(() => Text(Resource + "/Store/Label") == "0", 10), "no residence window");
		Assert.Equal("600", Text(Resource + "/Speed/Label"));
		Assert.Equal("1000", Text(Resource + "/MaxStore/Label"));
		Click(Resource + "/ButtonClose");
		Assert.True(RunUntil(() => GameObject.Find(Resource) == null, 5), "the residence window stays");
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
}
