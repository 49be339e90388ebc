using UnityEngine;
using Xunit;
using static TestGame;

/// <summary>
/// The country war job: the city's country war building opens the country war window, whose country battle button
/// takes the player into the country battle's map; there a team is made of the player's heroes and listed, marches on
/// a neighbouring city another country holds, and that city's battle ends in the result window the server's answer
/// fills, or the team retreats from it; the team edit window dismisses a team; the shop sells goods for country
/// points, not one dearer than the points left; the post window lists the posts, who holds them and the player's
/// own, and its shop sells its goods for post points; back to the city by the main window's return. The country war
/// window's forage shop sells forage for gold up to its cap.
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
	const string Fight = GameSession.Camera + "QHUI_CountryBattleFight(Clone)/";

	static void Enter()
	{
		Click("CityMainAI(Clone)/gongnengjianzhu/22");
		Click(GameSession.Camera + "QHUI_CountryWar(Clone)/Common/ButtonCountryBattle");
		Assert.True(RunUntil(() => SceneManager.Instance.currentScene == SCENETYPE.COUNTRYBATTLE && !UIManager.Instance.IsLoading() && GameObject.Find(Main + "Teams/Team1") != null, 30), "not in the country battle");
		Assert.Equal("Xuchang", Text("CountryBattleAI(Clone)/GuoZhan_City/101/Label"));
	}

	/// <summary>
	/// Team 1 made of the first hero and sent from its born city to a neighbouring city; its slot then shows the
	/// city's battle.
	/// </summary>
	static void MarchOn(int cityId)
	{
		Click(Main + "Teams/Team1");
		Click(Create + "HeroList/Grid/Hero_0000");
		Click(Create + "ButtonCreate");
		Assert.True(RunUntil(() => GameObject.Find(Create) == null && GameObject.Find(Main + "Teams/Team1/Index/Label") != null, 10), "the team was not made");
		Assert.Equal("Team 1", Text(Main + "Teams/Team1/Index/Label"));
		Click("CountryBattleAI(Clone)/GuoZhan_City/" + cityId);
		Click(GameSession.Camera + "QHUI_TeamCall(Clone)/Main/Grid/Team1");
		Assert.True(RunUntil(() => Text(Main + "Teams/Team1/LabelState") == "In battle", 10), "the team did not march into the battle");
		Click(GameSession.Camera + "QHUI_TeamCall(Clone)/Mask");
		Click(Main + "Teams/Team1");
		Assert.True(RunUntil(() => Text(Fight + "Defend/LabelName") == "Garrison", 10), "no battle");
	}

	/// <summary>
	/// Team 1, waiting, dismissed in the team edit window.
	/// </summary>
	static void Dismiss()
	{
		const string Edit = GameSession.Camera + "QHUI_TeamEdit(Clone)/";
		Click(Main + "Teams/ButtonEdit");
		Assert.True(RunUntil(() => Text(Edit + "Teams/Team1/Info/LabelState") == "Waiting", 10), "no team to dismiss");
		Click(Edit + "Teams/Team1/Info/ButtonDestroy");
		Click(GameSession.Camera + "QHUI_SystemOperation(Clone)/QHUI_SecondConfirm(Clone)(Clone)/Grid/Button0000");
		Assert.True(RunUntil(() => GameObject.Find(Edit + "Teams/Team1/Create/Label") != null, 10), "the team was not dismissed");
		Click(Edit + "ButtonClose");
		Assert.Equal("Make a team", Text(Main + "Teams/Team1/LabelLock"));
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
		// Hanzhong, held by Shu: its team call sends the team there, into the city's battle, which its slot shows
		Assert.Equal("image_WJ_10", GameObject.Find("CountryBattleAI(Clone)/GuoZhan_City/102/Label/Flag").GetComponent<UISprite>().spriteName);
		MarchOn(102);
		Assert.Equal("Hanzhong", Text(Fight + "LabelCityName"));
		lock (game.host.state) Assert.Equal(102, game.player.countryArmies[1].inCityId);

		// looked at again, the battle is over: the result says who took the city
		Click(Fight + "ButtonClose");
		Click(Main + "Teams/Team1");
		Assert.True(RunUntil(() => GameObject.Find(GameSession.Camera + "QHUI_CountryBattle_Result(Clone)/Label") != null, 10), "no result");
		Assert.Equal("Wei has taken Hanzhong!", Text(GameSession.Camera + "QHUI_CountryBattle_Result(Clone)/Label"));
		Assert.True(RunUntil(() => GameObject.Find("CountryBattleAI(Clone)/GuoZhan_City/102/Label/Flag").GetComponent<UISprite>().spriteName == "image_WJ_08", 10), "the city did not change hands");
		Click(GameSession.Camera + "QHUI_CountryBattle_Result(Clone)/ButtonClose");
		Dismiss();
		Leave();
	}

	[Fact]
	public void ATeamRetreatsFromItsBattleToANeighbouringCity()
	{
		Enter();
		// Tianshui, held by Shu; Changan beside it is Wei's
		MarchOn(104);
		Click(Fight + "ButtonRetreat");
		Assert.True(RunUntil(() => GameObject.Find(GameSession.Camera + "QHUI_DarkAndRetreat(Clone)/Main/Grid/DartTeam(Clone)/Label") != null, 10), "no retreat");
		Assert.Equal("Team 1", Text(GameSession.Camera + "QHUI_DarkAndRetreat(Clone)/Main/Grid/DartTeam(Clone)/Label"));
		Click("CountryBattleAI(Clone)/GuoZhan_City/105");
		Assert.True(RunUntil(() => Text(Main + "Teams/Team1/LabelState") == "Waiting", 10), "the team did not retreat");
		lock (game.host.state) Assert.Equal(105, game.player.countryArmies[1].inCityId);
		Dismiss();
		Leave();
	}

	[Fact]
	public void ACityInBattleShowsItsBattleOnTheMap()
	{
		const string Cities = "CountryBattleAI(Clone)/GuoZhan_City/";
		Enter();
		Assert.Null(GameObject.Find(Cities + "104/BattleEffect(Clone)"));
		MarchOn(104);
		Assert.True(RunUntil(() => GameObject.Find(Cities + "104/BattleEffect(Clone)") != null, 10), "no battle on the map");
		Assert.Null(GameObject.Find(Cities + "105/BattleEffect(Clone)"));
		Click(Fight + "ButtonRetreat");
		Assert.True(RunUntil(() => GameObject.Find(GameSession.Camera + "QHUI_DarkAndRetreat(Clone)/Main/Grid/DartTeam(Clone)/Label") != null, 10), "no retreat");
		Click(Cities + "105");
		Assert.True(RunUntil(() => Text(Main + "Teams/Team1/LabelState") == "Waiting", 10), "the team did not retreat");
		Assert.True(RunUntil(() => GameObject.Find(Cities + "104/BattleEffect(Clone)") == null, 10), "the battle stays on the map");
		Dismiss();
		Leave();
	}

	[Fact]
	public void TheShopSellsGoodsForCountryPoints()
	{
		const string Shop = GameSession.Camera + "QHUI_CountryBattleShop(Clone)/";
		Enter();
		Assert.True(RunUntil(() => Tap(Main + "FuncList/ButtonBRArrow") && GameObject.Find(Main + "FuncList/GridHorizontal/ButtonExchange") != null, 10), "no function list");
		Click(Main + "FuncList/GridHorizontal/ButtonExchange");
		Assert.True(RunUntil(() => GameObject.Find(Shop + "ScrollView/Grid/0000/Select") != null, 10), "no goods");
		Assert.Equal("Silk", Text(Shop + "ScrollView/Grid/0000/LabelName"));
		Assert.Equal("50", Text(Shop + "BuyZone/LabelCost"));
		Buy(game, 103, 50, 21601, 5, Shop + "BuyZone/ButtonBuy", Shop + "ScrollView/Grid/0000/Bought");
		// the next good costs more than the points left
		Click(Shop + "ScrollView/Grid/0001");
		Assert.True(RunUntil(() => Text(Shop + "BuyZone/LabelCost") == "80", 5), "the cost shows " + Text(Shop + "BuyZone/LabelCost"));
		Click(Shop + "BuyZone/ButtonBuy");
		Assert.True(RunUntil(() => Prompted("Not enough country points"), 5), "no prompt");
		lock (game.host.state) Assert.Equal(50, game.player.resources[103]);
		Click(Shop + "ButtonClose");
		Leave();
	}

	[Fact]
	public void TheForageShopSellsForageForGoldUpToItsCap()
	{
		const string War = GameSession.Camera + "QHUI_CountryWar(Clone)/";
		const string Forage = GameSession.Camera + "QHUI_ForageShop(Clone)/";
		int gold = DataManager.Instance.data_playerResource.GetResourceNum(2);
		Click("CityMainAI(Clone)/gongnengjianzhu/22");
		Assert.True(RunUntil(() => Text(War + "Open/LabelForage") == "0/500", 5), "the forage shows " + Text(War + "Open/LabelForage"));
		Click(War + "Open/ButtonAddForage");
		Assert.True(RunUntil(() => GameObject.Find(Forage + "Grid").transform.childCount == 2, 5), "no forage listed");
		UICamera.Click(GameObject.Find(Forage + "Grid").transform.GetChild(1).gameObject);
		const string Confirm = GameSession.Camera + "QHUI_SystemOperation(Clone)/QHUI_SecondConfirm(Clone)(Clone)/";
		Assert.True(RunUntil(() => Text(Confirm + "LabelDescribe") == "Spend 45 gold for 500 forage?", 5), "no confirm");
		Click(Confirm + "Grid/Button0000");
		Assert.True(RunUntil(() => Text(War + "Open/LabelForage") == "500/500", 10), "the forage shows " + Text(War + "Open/LabelForage"));
		Assert.Equal(gold - 45, DataManager.Instance.data_playerResource.GetResourceNum(2));
		lock (game.host.state)
		{
			Assert.Equal(500, game.player.forage);
			Assert.Equal(gold - 45, game.player.resources[2]);
		}
		// at the cap no more is sold
		UICamera.Click(GameObject.Find(Forage + "Grid").transform.GetChild(0).gameObject);
		Assert.True(RunUntil(() => Prompted("Your forage is at its cap."), 5), "no prompt");
		lock (game.host.state) Assert.Equal(500, game.player.forage);
		Click(Forage + "ButtonClose");
		Click(War + "Common/ButtonReturn");
		Assert.True(RunUntil(() => GameObject.Find(War) == null, 5), "the country war window stays");
	}

	[Fact]
	public void ThePostWindowShowsThePostsAndWhoHoldsThem()
	{
		const string Posts = GameSession.Camera + "QHUI_CountryBattlePost(Clone)/";
		Enter();
		// the function list opens once the main window's first closing of it is over
		Assert.True(RunUntil(() => Tap(Main + "FuncList/ButtonBRArrow") && GameObject.Find(Main + "FuncList/GridHorizontal/ButtonPostWar") != null, 10), "no function list");
		Click(Main + "FuncList/GridHorizontal/ButtonPostWar");
		Assert.True(RunUntil(() => Text(Posts + "LabelPage") == "1/1", 10), "no posts from the server");
		Assert.Equal("Chancellor", Text(Posts + "Top/Post1/LabelPost"));
		Assert.Equal("ZhaoChao", Text(Posts + "Top/Post1/LabelName"));
		lock (game.host.state) Assert.Equal(4, game.player.post);
		Assert.Equal("[4a1300]My post: [-]Captain", Text(Posts + "LabelMyPost"));
		Assert.Equal("[4a1300]My rank: [-][ffffcc]4", Text(Posts + "LabelMyRank"));
		// a post is challenged from the level of config row 108, above demo's
		Click(Posts + "Top/Post1");
		Assert.True(RunUntil(() => Prompted("Posts can be challenged from Lv.20"), 5), "no prompt");
		Click(Posts + "ButtonClose");
		Leave();
	}

	[Fact]
	public void ThePostShopShowsItsGoodsAndSellsThemForPostPoints()
	{
		const string Posts = GameSession.Camera + "QHUI_CountryBattlePost(Clone)/";
		const string Shop = GameSession.Camera + "QHUI_CountryBattlePostShop(Clone)/";
		Enter();
		Assert.True(RunUntil(() => Tap(Main + "FuncList/ButtonBRArrow") && GameObject.Find(Main + "FuncList/GridHorizontal/ButtonPostWar") != null, 10), "no function list");
		Click(Main + "FuncList/GridHorizontal/ButtonPostWar");
		Assert.True(RunUntil(() => Text(Posts + "LabelPage") == "1/1", 10), "no posts from the server");
		Click(Posts + "ButtonShop");
		Assert.True(RunUntil(() => GameObject.Find(Shop + "ScrollView/Grid/item0000/Select") != null, 10), "no goods");
		// CountryBattlePostMarketGoods row 1: 10 Silk for 40 post points
		Assert.Equal("Silk", Text(Shop + "ScrollView/Grid/item0000/LabelName"));
		Assert.Equal("40", Text(Shop + "ScrollView/Grid/item0000/Num/LabelPrice"));
		Assert.Equal("Silk", Text(Shop + "Detail/LabelItemName"));
		Assert.Equal("40", Text(Shop + "Price/Label"));
		Buy(game, 105, 40, 21601, 10, Shop + "ButtonBuy", Shop + "ScrollView/Grid/item0000/Bought");
		Click(Shop + "ButtonClose");
		Click(Posts + "ButtonClose");
		Leave();
	}

	[Fact]
	public void CallingOnACityWithNoTeamIsRefused()
	{
		Enter();
		Click("CountryBattleAI(Clone)/GuoZhan_City/102");
		Click(GameSession.Camera + "QHUI_TeamCall(Clone)/Main/ButtonCall");
		Assert.True(RunUntil(() => Prompted("No road leads there."), 5), "no prompt");
		Assert.True(RunUntil(() => GameObject.Find(GameSession.Camera + "QHUI_TeamCall(Clone)") == null, 5), "the team call stays");
		lock (game.host.state) Assert.Empty(game.player.countryArmies);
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
		Close(GameSession.Camera + "QHUI_CountryBattle_CreateTeam(Clone)");
		Leave();
	}
}
