using UnityEngine;
using Xunit;
using soldaNia.mProject.gameServer.protos;
using static TestGame;

/// <summary>
/// The city's building job: after login the player upgrades the city hall in its level-up window;
/// the game server takes the money of the client's Building table and raises the level when the
/// work's time is over.
/// </summary>
[Collection("game")]
public class BuildingTests
{
	readonly GameSession game;

	public BuildingTests(GameSession game)
	{
		this.game = game;
	}

	const string Window = "QH UI Root/Camera/QHUI_CityBuildingLevelUp(Clone)";
	const string Money = "QH UI Root/Camera/QHUI_SystemOperation(Clone)/QHUI_ResourceList(Clone)/Grid/Money/Label";

	[Fact]
	public void UpgradingTheCityHallTakesItsMoneyAndRaisesItsLevel()
	{
		Servers.Player player = game.player;
		int money = DataManager.Instance.data_playerResource.GetResourceNum(1);
		// the window as the city opens it for a building
		SData_Building hall = DataManager.Instance.data_buildings.buildingList[1];
		Assert.True(RunUntil(() => UIManager.Instance.OpenUIWindow(UITYPE.BUILDINGLEVELUP), 10));
		UIManager.Instance.GetWindowScript<QHUI_CityBuildingLevelUp>(UITYPE.BUILDINGLEVELUP).SetData(TableManager.Instance.TableBuilding.GetElement(1), hall, UITYPE.NONE);
		Assert.Equal("Lv.1", GameObject.Find(Window + "/LabelLevel").GetComponent<UILabel>().text);
		Assert.Equal("500", GameObject.Find(Window + "/Build/Money/Label").GetComponent<UILabel>().text);

		Click(Window + "/Build/ButtonBuild");
		Assert.True(RunUntil(() => hall.status == Sm_Building.Status.BUILDING && DataManager.Instance.data_playerResource.GetResourceNum(1) == money - 500, 10), "the upgrade did not start");
		Assert.Equal(1, hall.level);
		Assert.True(RunUntil(() => GameObject.Find(Money).GetComponent<UILabel>().text == (money - 500).ToString(), 10), "the resource bar shows " + GameObject.Find(Money).GetComponent<UILabel>().text);
		Assert.NotNull(GameObject.Find(Window + "/Building/LabelLastTime"));

		// the city's frame asks for the end of the work once its time is over
		Assert.True(RunUntil(() => { DataManager.Instance.data_buildings.UpDateAllBuildingTime(); return hall.level == 2; }, 15), "the level did not rise");
		Assert.Equal(Sm_Building.Status.NORMAL, hall.status);
		Assert.Equal("Lv.2", GameObject.Find(Window + "/LabelLevel").GetComponent<UILabel>().text);
		Assert.Equal("1500", GameObject.Find(Window + "/Build/Money/Label").GetComponent<UILabel>().text);
		Assert.Equal(2, player.buildings[1]);
		Assert.Equal(money - 500, player.resources[1]);
		Assert.True(UIManager.Instance.CloseUIWindow(UITYPE.BUILDINGLEVELUP));
	}
}
