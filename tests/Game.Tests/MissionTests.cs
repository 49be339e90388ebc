using UnityEngine;
using Xunit;
using static TestGame;

/// <summary>
/// The mission jobs, from the city main's function list: the common and daily mission windows list
/// the player's missions from the game server's state; taking a finished one's reward adds it to the
/// player's resources, shown in the city main; "go" on an open one opens its building's window.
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
	const string FuncList = Camera + "QHUI_CityMain(Clone)/FuncList/";

	/// <summary>
	/// Taps the function list's mission button (the list opened by its arrow) and waits for the
	/// window it opens to list the missions.
	/// </summary>
	static void Open(string button, string window)
	{
		if (GameObject.Find(FuncList + "GridVertical/" + button) == null) Click(FuncList + "ButtonBRArrow");
		Click(FuncList + "GridVertical/" + button);
		Assert.True(RunUntil(() => GameObject.Find(Camera + window + "/ScrollView/Grid/Mission_0001") != null, 10), "no missions in " + window);
	}

	/// <summary>
	/// The row that shows the mission named so, or null.
	/// </summary>
	static string Row(string window, string mission)
	{
		string grid = Camera + window + "/ScrollView/Grid/";
		foreach (Transform row in GameObject.Find(grid).transform)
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
		Open("ButtonCommonMission", window);
		string row = Row(window, "Build a storehouse");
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
		Assert.True(RunUntil(() => Text(GameObject.Find(Camera + "QHUI_CityMain(Clone)/Resources/Money/Label")) == (money + 500).ToString(), 5), "the city shows other money");
	}

	[Fact]
	public void GoOnAnOpenMissionOpensItsBuildingsWindow()
	{
		Open("ButtonCommonMission", "QHUI_MissionCommon(Clone)");
		Click(Row("QHUI_MissionCommon(Clone)", "Read your mail") + "ButtonGo");
		Assert.True(RunUntil(() => GameObject.Find(Camera + "QHUI_Mail(Clone)/ScrollView/Grid/MailItem0000") != null, 10), "no mail window");
		Assert.Null(GameObject.Find(Camera + "QHUI_MissionCommon(Clone)"));
		lock (game.host.state) Assert.True(game.player.missions.ContainsKey(17002));
		Close("QHUI_Mail(Clone)");
	}

	[Fact]
	public void AnOpenMissionsRewardCannotBeTaken()
	{
		Open("ButtonDailyMission", "QHUI_MissionDaily(Clone)");
		string row = Row("QHUI_MissionDaily(Clone)", "Win a battle");
		Assert.Equal("0/1", Text(GameObject.Find(row + "LabelProgress")));
		Assert.Null(GameObject.Find(row + "ButtonReward"));
		Assert.Equal("Go", Text(GameObject.Find(row + "ButtonGo/Label")));
		Close("QHUI_MissionDaily(Clone)");
	}
}
