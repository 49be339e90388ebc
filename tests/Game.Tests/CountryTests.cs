using UnityEngine;
using Xunit;
using static TestGame;

/// <summary>
/// The country war job: the city's country war building opens the country war window, whose country battle button
/// takes the player into the country battle's map; there a team is made of the player's heroes and listed, marches on
/// the neighbouring city another country holds, and that city's battle ends in the result window the server's answer
/// fills; the post window lists the posts, who holds them and the player's own; back to the city by the main
/// window's return.
/// </summary>
[Collection("game")]
public class CountryTests
{
	readonly GameSession game;

	public CountryTests(GameSession game)
	{
		this.game = game;
	}

	const string Main = GameSession.Camera + "QHUI_CountryBattleMain(Clone)/";
	const string Create = GameSession.Camera + "QHUI_CountryBattle_CreateTeam(Clone)/";

	static void Enter()
	{
		Click("CityMainAI(Clone)/gongnengjianzhu/22");
		Click(GameSession.Camera + "QHUI_CountryWar(Clone)/Common/ButtonCountryBattle");
		Assert.True(RunUntil(() => SceneManager.Instance.currentScene == SCENETYPE.COUNTRYBATTLE && !UIManager.Instance.IsLoading() && GameObject.Find(Main + "Teams/Team1") != null, 30), "not in the country battle");
		Assert.Equal("Xuchang", Text("CountryBattleAI(Clone)/GuoZhan_City/101/Label"));
	}

	static void Leave()
	{
		Click(Main + "ButtonReturn");
		Assert.True(RunUntil(() => SceneManager.Instance.currentScene == SCENETYPE.MAINCITY && !UIManager.Instance.IsLoading() && GameObject.Find(GameSession.Camera + "QHUI_CityMain(Clone)") != null, 30), "not back in the city");
	}

	[Fact]
	public void ATeamMadeMarchesOnAnEnemyCityAndItsBattleEndsInTheResult()
	{
		Enter();
		Assert.Equal("Make a team", Text(Main + "Teams/Team1/LabelLock"));
		Click(Main + "Teams/Team1");
		Click(Create + "HeroList/Grid/Hero_0000");
		Click(Create + "ButtonCreate");
		Assert.True(RunUntil(() => GameObject.Find(Create) == null && GameObject.Find(Main + "Teams/Team1/Index/Label") != null, 10), "the team was not made");
		Assert.Equal("Team 1", Text(Main + "Teams/Team1/Index/Label"));
		Assert.Equal("Waiting", Text(Main + "Teams/Team1/LabelState"));
		lock (game.host.state) Assert.Equal(101, game.player.countryArmies[1].inCityId);

		// Hanzhong, held by Shu: its team call sends the team there, into the city's battle
		Assert.Equal("image_WJ_10", GameObject.Find("CountryBattleAI(Clone)/GuoZhan_City/102/Label/Flag").GetComponent<UISprite>().spriteName);
		Click("CountryBattleAI(Clone)/GuoZhan_City/102");
		Click(GameSession.Camera + "QHUI_TeamCall(Clone)/Main/Grid/Team1");
		Assert.True(RunUntil(() => Text(Main + "Teams/Team1/LabelState") == "In battle", 10), "the team did not march into the battle");
		Click(GameSession.Camera + "QHUI_TeamCall(Clone)/Mask");

		// the team's slot shows its city's battle, which the server ends: the result says who took the city
		Click(Main + "Teams/Team1");
		Assert.True(RunUntil(() => GameObject.Find(GameSession.Camera + "QHUI_CountryBattle_Result(Clone)/Label") != null, 10), "no result");
		Assert.Equal("Wei has taken Hanzhong!", Text(GameSession.Camera + "QHUI_CountryBattle_Result(Clone)/Label"));
		Assert.True(RunUntil(() => GameObject.Find("CountryBattleAI(Clone)/GuoZhan_City/102/Label/Flag").GetComponent<UISprite>().spriteName == "image_WJ_08", 10), "the city did not change hands");
		Click(GameSession.Camera + "QHUI_CountryBattle_Result(Clone)/ButtonClose");
		Leave();
	}

	[Fact]
	public void ThePostWindowShowsThePostsAndWhoHoldsThem()
	{
		const string Posts = GameSession.Camera + "QHUI_CountryBattlePost(Clone)/";
		Enter();
		// the function list opens once the main window's first closing of it is over
		Assert.True(RunUntil(() => Tap(Main + "FuncList/ButtonBRArrow") && GameObject.Find(Main + "FuncList/GridHorizontal/ButtonPostWar") != null, 10), "no function list");
		Click(Main + "FuncList/GridHorizontal/ButtonPostWar");
		Assert.True(RunUntil(() => GameObject.Find(Posts + "LabelPage") != null && Text(Posts + "LabelPage") == "1/1", 10), "no posts from the server");
		Assert.Equal("Chancellor", Text(Posts + "Top/Post1/LabelPost"));
		Assert.Equal("ZhaoChao", Text(Posts + "Top/Post1/LabelName"));
		lock (game.host.state) Assert.Equal(4, game.player.post);
		Assert.Equal("[4a1300]My post: [-]Captain", Text(Posts + "LabelMyPost"));
		Assert.Equal("[4a1300]My rank: [-][ffffcc]4", Text(Posts + "LabelMyRank"));
		Click(Posts + "ButtonClose");
		Leave();
	}

	[Fact]
	public void MakingATeamWithNoHeroIsRefused()
	{
		Enter();
		Click(Main + "Teams/Team2");
		Click(Create + "ButtonCreate");
		Assert.True(RunUntil(() => Prompted("Choose at least one hero."), 5), "no prompt");
		lock (game.host.state) Assert.False(game.player.countryArmies.ContainsKey(2));
		Click(Create + "ButtonClose");
		Assert.True(RunUntil(() => GameObject.Find(Create) == null, 5), "the team window stays");
		Leave();
	}
}
