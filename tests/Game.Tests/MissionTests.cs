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
		Assert.True(RunUntil(() => (row = Row(window, mission)) != null, 10), "no " + mission + " in " + window);
		return row;
	}

	/// <summary>
	/// The row that shows the mission named so, or null.
	/// </summary>
	static string Row(string window, string mission)
	{
		string grid = Camera + window + "/ScrollView/Grid/";
		GameObject rows = GameObject.Find(grid);
		if (rows == null) return null;
		foreach (Transform row in rows.transform)
		{
			if (row.gameObject.activeSelf && Text(row.Find("LabelName").gameObject) == mission) return grid + row.name + "/";
		}
		return null;
	}

	// the language table's texts come with ideographic spaces
	static string Text(GameObject label)
	{
		return label.GetComponent<UILabel>().text.Replace('\u3000', ' ');
	}

	static void Close(string window)
	{
		Click(Camera + window + "/ButtonClose");
		Assert.True(RunUntil(() => GameObject.Find(Camera + window) == null, 5), window + " stays");
	}

	[Fact]
	public void TakingAFinishedMissionsRewardRaisesTheCitysMoney()
	{
		Servers.Player player = game.player;
		int money = DataManager.Instance.data_playerResource.GetResourceNum(1);
		string window = "QHUI_MissionCommon(Clone)";
		string row = Open(Common, window, "Build a storehouse");
		Assert.Equal("1/1", Text(GameObject.Find(row + "LabelProgress")));
		Assert.Equal("X500", Text(GameObject.Find(row + "Rewards/ResourceIcon(Clone)/LabelNum")));

		Click(row + "ButtonReward");
		Assert.True(RunUntil(() => DataManager.Instance.data_playerResource.GetResourceNum(1) == money + 500 && Row(window, "Build a storehouse") == null, 10), "the reward was not taken");
		lock (game.host.state)
		{
			Assert.False(player.missions.ContainsKey(17001));
			Assert.Equal(money + 500, player.resources[1]);
		}
		Close(window);
		Assert.True(RunUntil(() => Text(GameObject.Find(CityMain + "Resources/Money/Label")) == (money + 500).ToString(), 5), "the city shows other money");
	}

	[Fact]
	public void GoOnAnOpenMissionOpensItsBuildingsWindow()
	{
		Click(Open(Common, "QHUI_MissionCommon(Clone)", "Read your mail") + "ButtonGo");
		Assert.True(RunUntil(() => GameObject.Find(Camera + "QHUI_Mail(Clone)/ScrollView/Grid/MailItem0000") != null, 10), "no mail window");
		Assert.Null(GameObject.Find(Camera + "QHUI_MissionCommon(Clone)"));
		lock (game.host.state) Assert.True(game.player.missions.ContainsKey(17002));
		Close("QHUI_Mail(Clone)");
	}

	[Fact]
	public void AnOpenMissionsRewardCannotBeTaken()
	{
		string row = Open(Daily, "QHUI_MissionDaily(Clone)", "Win a battle");
		Assert.Equal("0/1", Text(GameObject.Find(row + "LabelProgress")));
		Assert.Null(GameObject.Find(row + "ButtonReward"));
		Assert.Equal("Go", Text(GameObject.Find(row + "ButtonGo/Label")));
		Close("QHUI_MissionDaily(Clone)");
	}

	[Fact]
	public void TakingAFinishedOffersRewardCountsItDone()
	{
		string window = "QHUI_MissionOfferReward(Clone)";
		int money = DataManager.Instance.data_playerResource.GetResourceNum(1);
		Click(Open(Offers, window, "Clear the bandits") + "ButtonReward");
		Assert.True(RunUntil(() => DataManager.Instance.data_playerResource.GetResourceNum(1) == money + 800 && Row(window, "Clear the bandits") == null, 10), "the offer's reward was not taken");
		Assert.Equal("1/2", Text(GameObject.Find(Camera + window + "/LabelTimes")));
		lock (game.host.state) Assert.Equal(1, game.player.offers[17201][1]);
		Close(window);
	}

	[Fact]
	public void ReloadingAnOpenOfferPaysForAnother()
	{
		string window = "QHUI_MissionOfferReward(Clone)";
		int money = DataManager.Instance.data_playerResource.GetResourceNum(1);
		Click(Open(Offers, window, "Escort the grain") + "ButtonGo");
		Assert.Equal("Reloading costs 500 silver. Reload?", Text(GameObject.Find(Camera + "QHUI_SystemOperation(Clone)/QHUI_SecondConfirm(Clone)(Clone)/LabelDescribe")));
		Click(Camera + "QHUI_SystemOperation(Clone)/QHUI_SecondConfirm(Clone)(Clone)/Grid/Button0000");
		Assert.True(RunUntil(() => Row(window, "Scout the pass") != null && Row(window, "Escort the grain") == null, 10), "the offer was not reloaded");
		Assert.Equal(money - 500, DataManager.Instance.data_playerResource.GetResourceNum(1));
		lock (game.host.state) Assert.False(game.player.offers.ContainsKey(17202));
		Close(window);
	}
}
