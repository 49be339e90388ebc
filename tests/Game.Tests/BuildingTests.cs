using UnityEngine;
using Xunit;
using soldaNia.mProject.gameServer.protos;
using static TestGame;

/// <summary>
/// The city's building job, by taps from the city: the storehouse's window opens the level-up window, whose build
/// button has the game server take the money of the client's Building table and raise the level when the work's time
/// is over; the storehouse's caps and level-up info grow with it. An upgrade the lord's level does not allow is
/// refused with a prompt.
/// A speed-up takes the gold its button shows and ends the upgrade at once; with too little gold it prompts.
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
	const string Gold = "QH UI Root/Camera/QHUI_SystemOperation(Clone)/QHUI_ResourceList(Clone)/Grid/VipMoney/Label";
	const string Confirm = "QH UI Root/Camera/QHUI_SystemOperation(Clone)/QHUI_SecondConfirm(Clone)(Clone)";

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
		Assert.Equal("Lv.2", Text(Store + "/LevelUpInfo/LabelLeftValue"));
		Assert.Equal("Lv.3", Text(Store + "/LevelUpInfo/LabelRightValue"));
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

	[Fact]
	public void ASpeedUpTakesTheGoldShownAndEndsTheUpgrade()
	{
		// the sawmill, as the storehouse's upgrade is the first test's; a tap gathers its output while it holds some
		for (int i = 0; i < 3 && GameObject.Find(Resource) == null; i++)
		{
			Tap(City + "3");
			RunUntil(() => GameObject.Find(Resource) != null, 2);
		}
		SData_Building sawmill = DataManager.Instance.data_buildings.buildingList[3];
		int gold = DataManager.Instance.data_playerResource.GetResourceNum(2);
		Click(Resource + "/ButtonLevelUp");
		Click(Window + "/Build/ButtonBuild");
		Assert.True(RunUntil(() => sawmill.status == Sm_Building.Status.BUILDING, 10), "the upgrade did not start");
		int price = int.Parse(Text(Window + "/Building/ButtonSpeedUp/LabelCost"));

		// with less gold than the price (the gold as the game server would send it) the speed-up prompts
		DataManager.Instance.data_playerResource.SetData(new Sm_ResourcePoint { items = { new Sm_ResourcePointItem { itemId = 2, count = price - 1 } } });
		try
		{
			Click(Window + "/Building/ButtonSpeedUp");
			Assert.True(RunUntil(() => Text(Confirm + "/LabelDescribe") == "Not enough gold. Recharge? (VIP 0)", 5), "no prompt");
			Click(Confirm + "/ButtonClose");
		}
		finally
		{
			DataManager.Instance.data_playerResource.SetData(new Sm_ResourcePoint { items = { new Sm_ResourcePointItem { itemId = 2, count = gold } } });
		}
		Assert.Equal(Sm_Building.Status.BUILDING, sawmill.status);

		Click(Window + "/Building/ButtonSpeedUp");
		Assert.True(RunUntil(() => Text(Confirm + "/LabelDescribe") == "Finish the upgrade now for " + price + " gold?", 5), "no confirm");
		Click(Confirm + "/Grid/Button0000");
		Assert.True(RunUntil(() => sawmill.level == 2 && Text(Window + "/LabelLevel") == "Lv.2", 5), "the upgrade did not end");
		Assert.Equal(Sm_Building.Status.NORMAL, sawmill.status);
		Assert.Null(GameObject.Find(Window + "/Building/LabelLastTime"));
		Assert.True(RunUntil(() => Text(Gold) == (gold - price).ToString(), 5), "the resource bar shows " + Text(Gold));
		Assert.Equal(gold - price, DataManager.Instance.data_playerResource.GetResourceNum(2));
		lock (game.host.state)
		{
			Assert.Equal(2, game.player.buildings[3]);
			Assert.Equal(gold - price, game.player.resources[2]);
			Assert.False(game.player.upgradesDone.ContainsKey(3));
		}
		Click(Window + "/ButtonClose");
		Click(Resource + "/ButtonClose");
		Assert.True(RunUntil(() => GameObject.Find(Resource) == null && GameObject.Find(Window) == null, 5), "the windows stay");
	}
}
