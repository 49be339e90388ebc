using UnityEngine;
using Xunit;
using soldaNia.mProject.gameServer.protos;
using static TestGame;

/// <summary>
/// The city's building job: after login the player upgrades the city hall in its level-up window;
/// the game server takes the money of the client's Building table and raises the level when the
/// work's time is over.
/// </summary>
public class BuildingTests
{
	const string Window = "QH UI Root/Camera/QHUI_CityBuildingLevelUp(Clone)";
	const string Money = "QH UI Root/Camera/QHUI_SystemOperation(Clone)/QHUI_ResourceList(Clone)/Grid/Money/Label";

	[Fact]
	public void UpgradingTheCityHallTakesItsMoneyAndRaisesItsLevel()
	{
		using (Servers.ServerHost host = Servers.ServerHost.Start(Assets()))
		{
			Servers.Account account = host.state.AddAccount("bea", "pw");
			Servers.Player player = host.state.AddPlayer(account, 3, "Bea", 2, 1, "WEI");
			player.resources[1] = 10000;
			player.buildings[1] = 1;

			Boot();
			Assert.True(RunUntil(() => Tap("QH UI Root/Camera/QHUI_Notice(Clone)/ButtonClose") && GameObject.Find("QH UI Root/Camera/QHUI_QHSDK(Clone)/InputAccount") != null, 10));
			GameObject.Find("QH UI Root/Camera/QHUI_QHSDK(Clone)/InputAccount").GetComponent<UIInput>().value = "bea";
			GameObject.Find("QH UI Root/Camera/QHUI_QHSDK(Clone)/InputPassword").GetComponent<UIInput>().value = "pw";
			Click("QH UI Root/Camera/QHUI_QHSDK(Clone)/ButtonLogin");
			Assert.True(RunUntil(() => { GameObject area = GameObject.Find("QH UI Root/Camera/QHUI_SelectArea(Clone)/CurArea/LabelCurrentArea"); return area != null && area.GetComponent<UILabel>().text.Length > 0; }, 10));
			Click("QH UI Root/Camera/QHUI_SelectArea(Clone)/CurArea/ButtonEnterGame");
			Assert.True(RunUntil(() => DataManager.Instance.data_player.name == "Bea" && DataManager.Instance.data_buildings.buildingList.ContainsKey(1) && DataManager.Instance.data_playerResource.GetResourceNum(1) == 10000, 20), "no buildings or money from the game server");

			// the city preloads its windows behind the loading screen
			Assert.True(RunUntil(() => GameObject.Find("QHUI_CityMain(Clone)") != null && GameObject.Find("QHUI_Loading(Clone)") == null, 20), "the city did not finish loading");

			// the window as the city opens it for a building
			SData_Building hall = DataManager.Instance.data_buildings.buildingList[1];
			Assert.True(RunUntil(() => UIManager.Instance.OpenUIWindow(UITYPE.BUILDINGLEVELUP), 10));
			UIManager.Instance.GetWindowScript<QHUI_CityBuildingLevelUp>(UITYPE.BUILDINGLEVELUP).SetData(TableManager.Instance.TableBuilding.GetElement(1), hall, UITYPE.NONE);
			Assert.Equal("Lv.1", GameObject.Find(Window + "/LabelLevel").GetComponent<UILabel>().text);
			Assert.Equal("500", GameObject.Find(Window + "/Build/Money/Label").GetComponent<UILabel>().text);

			Click(Window + "/Build/ButtonBuild");
			Assert.True(RunUntil(() => hall.status == Sm_Building.Status.BUILDING && DataManager.Instance.data_playerResource.GetResourceNum(1) == 9500, 10), "the upgrade did not start");
			Assert.Equal(1, hall.level);
			Assert.True(RunUntil(() => GameObject.Find(Money).GetComponent<UILabel>().text == "9500", 10), "the resource bar shows " + GameObject.Find(Money).GetComponent<UILabel>().text);
			Assert.NotNull(GameObject.Find(Window + "/Building/LabelLastTime"));

			// the city's frame asks for the end of the work once its time is over
			Assert.True(RunUntil(() => { DataManager.Instance.data_buildings.UpDateAllBuildingTime(); return hall.level == 2; }, 15), "the level did not rise");
			Assert.Equal(Sm_Building.Status.NORMAL, hall.status);
			Assert.Equal("Lv.2", GameObject.Find(Window + "/LabelLevel").GetComponent<UILabel>().text);
			Assert.Equal("1500", GameObject.Find(Window + "/Build/Money/Label").GetComponent<UILabel>().text);
			Assert.Equal(2, player.buildings[1]);
			Assert.Equal(9500, player.resources[1]);
		}
	}
}
