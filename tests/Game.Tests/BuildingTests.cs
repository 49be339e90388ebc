using UnityEngine;
using Xunit;
using soldaNia.mProject.gameServer.protos;
using static TestGame;

/// <summary>
/// The city's building job, by taps from the city: the storehouse's window opens the level-up window, whose build
/// button has the game server take the money of the client's Building table and raise the level when the work's time
/// is over; the storehouse's caps grow with it. An upgrade the lord's level does not allow is refused with a prompt.
/// </summary>
[Collection("game")]
public class BuildingTests
{
	readonly GameSession game;

	public BuildingTests(GameSession game)
	{
		this.game = game;
	}

	const string City = "CityMainAI(Clone)/gongnengjianzhu/";
	const string Store = "QH UI Root/Camera/QHUI_CityBuildingStoreHouse(Clone)";
	const string Resource = "QH UI Root/Camera/QHUI_CityResourceBuilding(Clone)";
	const string Window = "QH UI Root/Camera/QHUI_CityBuildingLevelUp(Clone)";
	const string Money = "QH UI Root/Camera/QHUI_SystemOperation(Clone)/QHUI_ResourceList(Clone)/Grid/Money/Label";

	[Fact]
	public void UpgradingTheStorehouseTakesItsMoneyAndRaisesItsLevel()
	{
		Servers.Player player = game.player;
		int money = DataManager.Instance.data_playerResource.GetResourceNum(1);
		SData_Building store = DataManager.Instance.data_buildings.buildingList[2];
		Click(City + "2");
		Assert.True(RunUntil(() => GameObject.Find(Store + "/LabelLevel") != null, 10), "no storehouse window");
		Assert.Equal(" Lv.1", Text(Store + "/LabelLevel"));
		Assert.Equal("50000", Text(Store + "/Money/Label"));

		Click(Store + "/ButtonLevelUp");
		Assert.True(RunUntil(() => GameObject.Find(Window + "/Build/Money/Label") != null, 10), "no level-up window");
		Assert.Equal("300", Text(Window + "/Build/Money/Label"));
		Click(Window + "/Build/ButtonBuild");
		Assert.True(RunUntil(() => store.status == Sm_Building.Status.BUILDING && DataManager.Instance.data_playerResource.GetResourceNum(1) == money - 300, 10), "the upgrade did not start");
		Assert.True(RunUntil(() => Text(Money) == (money - 300).ToString(), 10), "the resource bar shows " + Text(Money));
		Assert.NotNull(GameObject.Find(Window + "/Building/LabelLastTime"));

		// the city's frame asks for the end of the work once its time is over
		Assert.True(RunUntil(() => store.level == 2 && Text(Store + "/LabelLevel") == " Lv.2", 15), "the level did not rise");
		Assert.Equal("100000", Text(Store + "/Money/Label"));
		Assert.Equal("Lv.2", Text(Window + "/LabelLevel"));
		Assert.Equal("900", Text(Window + "/Build/Money/Label"));
		lock (game.host.state)
		{
			Assert.Equal(2, player.buildings[2]);
			Assert.Equal(money - 300, player.resources[1]);
		}
		Click(Window + "/ButtonClose");
		Click(Store + "/ButtonClose");
		Assert.True(RunUntil(() => GameObject.Find(Store) == null && GameObject.Find(Window) == null, 5), "the windows stay");
	}

	[Fact]
	public void AnUpgradeAboveTheLordsLevelIsRefused()
	{
		// a tap on the residence gathers its output while it holds some; then a tap opens its window
		for (int i = 0; i < 3 && GameObject.Find(Resource) == null; i++)
		{
			Tap(City + "7");
			RunUntil(() => GameObject.Find(Resource) != null, 2);
		}
		Click(Resource + "/ButtonLevelUp");
		Click(Window + "/Build/ButtonBuild");
		Assert.True(RunUntil(() => Prompted("The lord must be level 2 first."), 5), "no prompt");
		Assert.Equal(Sm_Building.Status.NORMAL, DataManager.Instance.data_buildings.buildingList[7].status);
		lock (game.host.state) Assert.Equal(1, game.player.buildings[7]);
		Click(Window + "/ButtonClose");
		Click(Resource + "/ButtonClose");
		Assert.True(RunUntil(() => GameObject.Find(Resource) == null && GameObject.Find(Window) == null, 5), "the windows stay");
	}
}
