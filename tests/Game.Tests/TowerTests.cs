/*
 * Drives the city's tower window through the shared GameSession. OpenTower taps building 18 and
 * waits for the first floor row, then each test works the window by taps, frames and label checks,
 * and closes the tower again at the end. A floor row's path is the Floors prefix plus its
 * four-digit row name. Server-side numbers come from the host's player under the host state's
 * lock, and client-side ones from DataManager. Points are read at the start of a check rather than
 * assumed, because every test shares one player.
 */
using UnityEngine;
using Xunit;
using static TestGame;

/// <summary>
/// The trial tower's jobs from the city's tower (building 18): the floor's defender is fought, the
/// battle made and played, the won floor's reward taken, and the tower then shows the next floor;
/// its shop sells goods for the tower's points and refuses goods that cost more than the player has;
/// its rule button shows the rule the TrialTowerConfig row names.
/// </summary>
[Collection("game")]
public class TowerTests
{
	readonly GameSession game;

	public TowerTests(GameSession game)
	{
		this.game = game;
	}

	const string Tower = GameSession.Camera + "QHUI_TrialTower(Clone)";
	const string Floors = Tower + "/ScrollView/Grid/B_TowerLayer:";
	const string Shop = GameSession.Camera + "QHUI_TrialTowerShop(Clone)";

	static void OpenTower()
	{
		Click("CityMainAI(Clone)/gongnengjianzhu/18");
		Assert.True(RunUntil(() => GameObject.Find(Floors + "0001") != null, 10), "no tower");
	}

	[Fact]
	public void AFloorWonAndItsRewardTakenShowTheNextFloor()
	{
		Servers.Player player = game.player;
		OpenTower();
		Assert.NotNull(GameObject.Find(Floors + "0001/Select"));
		Assert.Equal("Guard 1", Text(Tower + "/Enemies/Enemy0/LabelName"));
		Click(Tower + "/Enemies/Enemy0");
		string heroes = GameSession.Camera + "QHUI_Pve_SelectHero(Clone)";
		Click(heroes + "/HeroList/Grid/Hero_0000");
		Click(heroes + "/ButtonStartBattle");
		// with heroes left out of the team the start asks first
		string confirm = GameSession.Camera + "QHUI_SystemOperation(Clone)/QHUI_SecondConfirm(Clone)(Clone)/Grid/Button0000";
		// Tap always returns true, so this wait ends only on the tower scene; until the confirm
		// window shows, each tap finds nothing and does nothing.
		Assert.True(RunUntil(() => Tap(confirm) && SceneManager.Instance.currentScene == SCENETYPE.TOWER, 10), "no battle");
		// Floor 2's entry in layerInfos is the sign that the outcome has come, and the battle
		// plays out in frames, hence the 60 seconds.
		Assert.True(RunUntil(() => DataManager.Instance.data_TrialTower.layerInfos.ContainsKey(2), 60), "no outcome");
		lock (game.host.state) Assert.Equal(1, player.towerFloor);
		Assert.True(DataManager.Instance.data_TrialTower.layerInfos[1].hasPass);

		// the win window's continue goes back to the city and opens the tower again
		Click(GameSession.Camera + "QHUI_Pve_BattleWin(Clone)/ButtonContinue");
		Assert.True(RunUntil(() => SceneManager.Instance.currentScene == SCENETYPE.MAINCITY && !UIManager.Instance.IsLoading() && GameObject.Find(Floors + "0001/Content/Victory") != null, 30), "the tower is not back");
		// Points are read after the return and before the box is opened, so the check below counts
		// the reward alone: 120 before gives 170 after.
		int points = DataManager.Instance.data_playerResource.GetResourceNum(102);
		Assert.NotNull(GameObject.Find(Floors + "0001/Content/Victory"));
		Assert.NotNull(GameObject.Find(Tower + "/Light"));
		Click(Tower + "/RewardBox");
		string reward = GameSession.Camera + "QHUI_TrialTower_Reward(Clone)";
		Click(reward + "/ButtonOk");
		Assert.True(RunUntil(() => GameObject.Find(Floors + "0002/Select") != null, 10), "the next floor is not shown");
		Assert.Equal("Floor 2", Text(Floors + "0002/Content/LabelName"));
		Assert.Equal("Guard 2", Text(Tower + "/Enemies/Enemy0/LabelName"));
		// The client's points are waited for rather than read once, since they may change only
		// after the next floor already shows.
		Assert.True(RunUntil(() => DataManager.Instance.data_playerResource.GetResourceNum(102) == points + 50, 10), "no points");
		lock (game.host.state) Assert.Equal(points + 50, player.resources[102]);
		Click(reward + "/ButtonClose");
		Close(Tower);
	}

	[Fact]
	public void TheRuleButtonShowsTheTowersRule()
	{
		string rule = GameSession.Camera + "QHUI_CommonRule(Clone)";
		OpenTower();
		Click(Tower + "/ButtonRule");
		Assert.True(RunUntil(() => Text(rule + "/LabelContent") == "Beat a floor's defender, then its reward box gives the floor's reward and opens the next floor. Tower points buy the shop's goods.", 10), "no rule");
		Close(rule);
		Close(Tower);
	}

	[Fact]
	public void TheShopSellsGoodsForTheTowersPoints()
	{
		OpenTower();
		Click(Tower + "/ButtonShop");
		Assert.True(RunUntil(() => GameObject.Find(Shop + "/ScrollView/Grid/0000/Select") != null, 10), "no goods");
		Assert.Equal("Trial token", Text(Shop + "/ScrollView/Grid/0000/LabelName"));
		Assert.Equal("30", Text(Shop + "/BuyZone/LabelCost"));
		// One of item 21101 costs 30 of resource 102, so 80 points before leaves 50 at both the
		// server and the client.
		Buy(game, 102, 30, 21101, 1, Shop + "/BuyZone/ButtonBuy", Shop + "/ScrollView/Grid/0000/Bought");
		Assert.Null(GameObject.Find(Shop + "/BuyZone"));
		Click(Shop + "/ButtonClose");
		Close(Tower);
	}

	[Fact]
	public void GoodsThatCostMoreThanThePlayersPointsAreNotSold()
	{
		OpenTower();
		Click(Tower + "/ButtonShop");
		Click(Shop + "/ScrollView/Grid/0001");
		Assert.Equal("500", Text(Shop + "/BuyZone/LabelCost"));
		int points = DataManager.Instance.data_playerResource.GetResourceNum(102);
		Click(Shop + "/BuyZone/ButtonBuy");
		Assert.True(RunUntil(() => Prompted("Not enough tower points"), 5), "no prompt");
		// Half a second of frames gives any late reply time to land before the checks that nothing
		// changed.
		RunUntil(() => false, 0.5f);
		Assert.NotNull(GameObject.Find(Shop + "/ScrollView/Grid/0001/Score"));
		lock (game.host.state)
		{
			Assert.Equal(points, game.player.resources[102]);
			Assert.DoesNotContain(1, game.player.towerGoods);
		}
		Click(Shop + "/ButtonClose");
		Close(Tower);
	}
}
