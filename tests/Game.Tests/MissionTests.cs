using UnityEngine;
using Xunit;
using static TestGame;

/// <summary>
/// The mission jobs, from the city main's buttons: the common, daily and offer (bounty) windows list
/// the player's missions from the game server's state; taking a finished one's reward adds it to the
/// player's resources, shown in the city main; "go" on an open one opens its building's window; an
/// open offer is reloaded for silver.
/// </summary>
[Collection("game")]
public class MissionTests
{
	readonly GameSession game;

	public MissionTests(GameSession game)
	{
		this.game = game;
	}

	const string Camera = "QH UI Root/Camera/";
	const string CityMain = Camera + "QHUI_CityMain(Clone)/";
	const string Grid = "/ScrollView/Grid/";
	const string Common = "FuncList/GridVertical/ButtonCommonMission", Daily = "FuncList/GridVertical/ButtonDailyMission", Offers = "ActivityFunc/H_Grid/RandomMission";

	/// <summary>
	/// Taps a city main button (a function list one opened by the list's arrow) and gives the row
	/// of the mission named so in the window it opens.
	/// </summary>
	static string Open(string button, string window, string mission)
	{
		if (GameObject.Find(CityMain + button) == null) Click(CityMain + "FuncList/ButtonBRArrow");
		Click(CityMain + button);
		string row = null;
		Assert.True(RunUntil(() => (row = Row(window + Grid, mission)) != null, 10), "no " + mission + " in " + window);
		return row;
	}

	[Fact]
	public void TakingAFinishedMissionsRewardRaisesTheCitysMoney()
	{
		Servers.Player player = game.player;
		int money = DataManager.Instance.data_playerResource.GetResourceNum(1);
		string window = Camera + "QHUI_MissionCommon(Clone)";
		string row = Open(Common, window, "Build a storehouse");
		Assert.Equal("1/1", Text(row + "LabelProgress"));
		Assert.Equal("X500", Text(row + "Rewards/ResourceIcon(Clone)/LabelNum"));

		Click(row + "ButtonReward");
		Assert.True(RunUntil(() => DataManager.Instance.data_playerResource.GetResourceNum(1) == money + 500 && Row(window + Grid, "Build a storehouse") == null, 10), "the reward was not taken");
		lock (game.host.state)
		{
			Assert.False(player.missions.ContainsKey(17001));
			Assert.Equal(money + 500, player.resources[1]);
		}
		Close(window);
		Assert.True(RunUntil(() => Text(CityMain + "Resources/Money/Label") == (money + 500).ToString(), 5), "the city shows other money");
	}

	[Fact]
	public void GoOnAnOpenMissionOpensItsBuildingsWindow()
	{
		Click(Open(Common, Camera + "QHUI_MissionCommon(Clone)", "Read your mail") + "ButtonGo");
		Assert.True(RunUntil(() => GameObject.Find(Camera + "QHUI_Mail(Clone)/ScrollView/Grid/MailItem0000") != null, 10), "no mail window");
		Assert.Null(GameObject.Find(Camera + "QHUI_MissionCommon(Clone)"));
		lock (game.host.state) Assert.True(game.player.missions.ContainsKey(17002));
		Close(Camera + "QHUI_Mail(Clone)");
	}

	[Fact]
	public void AnOpenMissionsRewardCannotBeTaken()
	{
		string row = Open(Daily, Camera + "QHUI_MissionDaily(Clone)", "Win a battle");
		Assert.Equal("0/1", Text(row + "LabelProgress"));
		Assert.Null(GameObject.Find(row + "ButtonReward"));
		Assert.Equal("Go", Text(row + "ButtonGo/Label"));
		Close(Camera + "QHUI_MissionDaily(Clone)");
	}

	[Fact]
	public void TakingAFinishedOffersRewardCountsItDone()
	{
		string window = Camera + "QHUI_MissionOfferReward(Clone)";
		int money = DataManager.Instance.data_playerResource.GetResourceNum(1);
		Click(Open(Offers, window, "Clear the bandits") + "ButtonReward");
		Assert.True(RunUntil(() => DataManager.Instance.data_playerResource.GetResourceNum(1) == money + 800 && Row(window + Grid, "Clear the bandits") == null, 10), "the offer's reward was not taken");
		Assert.Equal("1/2", Text(window + "/LabelTimes"));
		lock (game.host.state) Assert.Equal(1, game.player.offers[17201][1]);
		Close(window);
	}

	[Fact]
	public void ReloadingAnOpenOfferPaysForAnother()
	{
		string window = Camera + "QHUI_MissionOfferReward(Clone)";
		int money = DataManager.Instance.data_playerResource.GetResourceNum(1);
		Click(Open(Offers, window, "Escort the grain") + "ButtonGo");
		Assert.Equal("Reloading costs 500 silver. Reload?", Text(Camera + "QHUI_SystemOperation(Clone)/QHUI_SecondConfirm(Clone)(Clone)/LabelDescribe"));
		Click(Camera + "QHUI_SystemOperation(Clone)/QHUI_SecondConfirm(Clone)(Clone)/Grid/Button0000");
		Assert.True(RunUntil(() => Row(window + Grid, "Scout the pass") != null && Row(window + Grid, "Escort the grain") == null, 10), "the offer was not reloaded");
		Assert.Equal(money - 500, DataManager.Instance.data_playerResource.GetResourceNum(1));
		lock (game.host.state) Assert.False(game.player.offers.ContainsKey(17202));
		Close(window);
	}
}
