/*
 * Drives the client by taps through the bag window and the blacksmith's reinforce, furnace and
 * shard forge, then checks each result twice: in the client's DataManager and in the game server's
 * player. Each test reads its starting counts first and asserts only changes from them (money
 * +500, a stone −1, a cost −100), so the tests need not start from fixed amounts. Every test
 * closes the windows it opened and restores the function list, because the tests share one game
 * session and each starts from the city. The helpers come in pairs that are called in order:
 * OpenBag then CloseBag with its returned flag, and OpenForge then CloseForge.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;
using static TestGame;

/// <summary>
/// The bag and the blacksmith, from the city by taps: the bag (the function list's bag button) lists
/// the player's items from the game server's state; using a supply box gives its money and star stone,
/// selling a wash stone lowers its count and raises the money; the blade's details offer no equip
/// change, which needs a hero. At the forge (the city's blacksmith, building 5) reinforcing the blade
/// takes its cost and raises its level, the armour's cost is more than the player has: the prompt says
/// money is short and nothing changes; the furnace decomposes the boots; the shard forge forges the
/// blade from its shards, whose count falls by those it used.
/// </summary>
[Collection("game")]
public class BagTests
{
	/// <summary>
	/// The session shared by the "game" collection; every read of game.player below holds the lock
	/// on game.host.state.
	/// </summary>
	readonly GameSession game;

	public BagTests(GameSession game)
	{
		this.game = game;
	}

	const string Camera = "QH UI Root/Camera/";
	const string City = Camera + "QHUI_CityMain(Clone)/";
	const string Bag = Camera + "QHUI_MainBag(Clone)/";
	const string Smith = Camera + "QHUI_Blacksmith(Clone)/";
	const string Forge = Camera + "QHUI_BlacksmithBag(Clone)/";
	/// <summary>
	/// The resource bar's money label; a test compares it with Gold() to see that the client redrew
	/// the bar, not just changed its data.
	/// </summary>
	const string Money = Camera + "QHUI_SystemOperation(Clone)/QHUI_ResourceList(Clone)/Grid/Money/Label";

	/// <summary>
	/// Resource 1 as the client holds it; the server keeps the same amount as player.resources[1],
	/// and the tests compare both.
	/// </summary>
	static int Gold()
	{
		return DataManager.Instance.data_playerResource.GetResourceNum(1);
	}

	/// <summary>
	/// The path of the cell in a grid that shows the item of the template.
	/// </summary>
	static string Cell(string grid, int templateId)
	{
		// Polls every QHUI_Item under the grid until one shows the template; if several match, the
		// last one found wins, and the assert fails when none appears within the limit of 10.
		string found = null;
		Assert.True(RunUntil(() =>
		{
			foreach (QHUI_Item item in GameObject.Find(grid).GetComponentsInChildren<QHUI_Item>())
			{
				if (item.mItem != null && item.mItem.tableId == templateId) found = grid + "/" + item.name;
			}
			return found != null;
		}, 10), "no cell of " + templateId + " in " + grid);
		return found;
	}

	static bool ListOpen()
	{
		return GameObject.Find(City + "FuncList/GridVertical/ButtonBag") != null;
	}

	/// <summary>
	/// The bag button stands in the function list, which its arrow opens; true when the list was open.
	/// </summary>
	static bool OpenBag()
	{
		// The list's state is read before the arrow is tapped, so CloseBag can put the list back
		// as this test found it.
		bool listOpen = ListOpen();
		if (!listOpen) Click(City + "FuncList/ButtonBRArrow");
		Click(City + "FuncList/GridVertical/ButtonBag");
		return listOpen;
	}

	static void CloseBag(bool listOpen)
	{
		Close(Camera + "QHUI_MainBag(Clone)");
		// A wait that never succeeds: it lets the client run for 0.5 before the list's state is
		// read.
		RunUntil(() => false, 0.5f);
		// The arrow toggles the list, so it is tapped only when the state differs, and the test
		// then waits for the list to settle.
		if (ListOpen() != listOpen) Click(City + "FuncList/ButtonBRArrow");
		Assert.True(RunUntil(() => ListOpen() == listOpen, 5), "the function list is not as it was");
	}

	static void OpenForge()
	{
		// Building 5 in the city's function buildings is the blacksmith; its window must be open
		// before ButtonForge can be found.
		Click("CityMainAI(Clone)/gongnengjianzhu/5");
		Click(Smith + "ButtonForge");
	}

	static void CloseForge()
	{
		Click(Forge + "ButtonClose");
		Click(Smith + "ButtonClose");
		Assert.True(RunUntil(() => GameObject.Find(Camera + "QHUI_Blacksmith(Clone)") == null, 5), "the blacksmith stays");
	}

	[Fact]
	public void UsingASupplyBoxGivesItsMoneyAndStarStone()
	{
		// Starting counts, so a box that gives 500 money and 1 star stone is checked as money +
		// 500 and stones + 1.
		int boxes = Have(21002), stones = Have(21003), money = Gold();
		bool listOpen = OpenBag();
		Click(Cell(Bag + "ScrollView/Grid", 21002));
		Assert.Equal("Supply Box", Text(Bag + "ItemShow/Content/LabelName"));
		Click(Bag + "ItemShow/Content/ButtonUse");
		Click(Camera + "QHUI_ItemUse(Clone)/ButtonUse");
		// Grid/1 appears only once a second item is listed; Grid/0 then holds the money, shown as
		// 500.
		Assert.True(RunUntil(() => GameObject.Find(Camera + "QHUI_MainBag_GetItem(Clone)/Grid/1") != null, 10), "no items got");
		Assert.Equal("500", Text(Camera + "QHUI_MainBag_GetItem(Clone)/Grid/0/LabelItemNum"));
		Assert.True(RunUntil(() => Gold() == money + 500 && Have(21003) == stones + 1, 10), "the box gave nothing");
		Assert.Equal(boxes - 1, Have(21002));
		Assert.Equal((boxes - 1).ToString(), Text(Bag + "ItemShow/Content/LabelCount"));
		lock (game.host.state)
		{
			// GetValueOrDefault gives 0 when using the last box removes the item's entry.
			Assert.Equal(boxes - 1, game.player.items.GetValueOrDefault(21002));
			Assert.Equal(money + 500, game.player.resources[1]);
		}
		Click(Camera + "QHUI_MainBag_GetItem(Clone)/ButtonClose");
		CloseBag(listOpen);
	}

	[Fact]
	public void SellingAWashStoneLowersItsCountAndRaisesTheMoney()
	{
		int stones = Have(100000), money = Gold();
		bool listOpen = OpenBag();
		// The cell path is kept so its count label can be read again after the sale redraws it.
		string cell = Cell(Bag + "ScrollView/Grid", 100000);
		Assert.Equal(stones.ToString(), Text(cell + "/LabelItemNum"));
		Click(cell);
		Click(Bag + "ItemShow/Content/ButtonSell");
		// One wash stone sells for 5, so the money must end at money + 5 on the bar and on the
		// server.
		Assert.Equal("5", Text(Camera + "QHUI_ItemSale(Clone)/LabelSaleMoneyNum"));
		Click(Camera + "QHUI_ItemSale(Clone)/ButtonSale");
		Assert.True(RunUntil(() => Text(cell + "/LabelItemNum") == (stones - 1).ToString(), 10), "the count did not go down");
		Assert.True(RunUntil(() => Text(Money) == (money + 5).ToString(), 10), "the money shows " + Text(Money));
		lock (game.host.state)
		{
			Assert.Equal(stones - 1, game.player.items[100000]);
			Assert.Equal(money + 5, game.player.resources[1]);
		}
		CloseBag(listOpen);
	}

	[Fact]
	public void TheBladesDetailsFromTheBagOfferNoEquipChange()
	{
		const string Info = Camera + "QHUI_ItemInfo(Clone)/";
		bool listOpen = OpenBag();
		Click(Cell(Bag + "ScrollView/Grid", 30001));
		Click(Bag + "ItemShow/Content/ButtonDetail");
		Assert.True(RunUntil(() => Text(Info + "LabelItemName") == "Steel Blade", 5), "no details");
		Assert.Null(GameObject.Find(Info + "ButtonLeft"));
		Assert.Equal("Reinforce", Text(Info + "ButtonMiddle/Label"));
		Close(Camera + "QHUI_ItemInfo(Clone)");
		CloseBag(listOpen);
	}

	[Fact]
	public void ReinforcingTheBladeRaisesItsLevelAndTakesItsCost()
	{
		int money = Gold();
		OpenForge();
		Click(Cell(Forge + "ScrollView/Grid", 30001));
		Assert.True(RunUntil(() => Text(Forge + "ItemShow/LabelName") == "Steel Blade", 5));
		Assert.Equal("Lv.0\nGrade 2\n", Text(Forge + "ItemShow/LabelSimpleDesc"));
		// White [ffffff] marks a cost the player can pay; the red [ff0000] in the next test marks
		// one he cannot.
		Assert.Equal("[ffffff]100[-]", Text(Forge + "ItemShow/Slide/Reinforce/LabelCostValue"));
		Click(Forge + "ItemShow/Slide/Reinforce/ButtonReinforce");
		Assert.True(RunUntil(() => Text(Forge + "ItemShow/LabelSimpleDesc") == "Lv.1\nGrade 2\n", 10), "the level did not rise");
		// Reading Gold() right after the level label changes assumes the client applies the cost
		// and the level together.
		Assert.Equal(money - 100, Gold());
		Assert.True(RunUntil(() => Text(Money) == (money - 100).ToString(), 10), "the money shows " + Text(Money));
		lock (game.host.state)
		{
			// the shard forge may have made a second blade
			Assert.Contains(game.player.gear.Values, g => g.templateId == 30001 && g.level == 1);
			Assert.Equal(money - 100, game.player.resources[1]);
		}
		CloseForge();
	}

	[Fact]
	public void ReinforcingWithTooLittleMoneyShowsThePromptAndChangesNothing()
	{
		int money = Gold();
		OpenForge();
		Click(Cell(Forge + "ScrollView/Grid", 30002));
		Assert.True(RunUntil(() => Text(Forge + "ItemShow/LabelName") == "Dragon Armour", 5));
		// 50000 is more than the player holds, so the tap brings the prompt instead of a request
		// that changes anything.
		Assert.Equal("[ff0000]50000[-]", Text(Forge + "ItemShow/Slide/Reinforce/LabelCostValue"));
		Click(Forge + "ItemShow/Slide/Reinforce/ButtonReinforce");
		Assert.True(RunUntil(() => Prompted("Not enough money"), 5), "no prompt");
		// A short wait, so that a late change would show before the level and money are checked as
		// unchanged.
		RunUntil(() => false, 0.5f);
		Assert.Equal("Lv.0\nGrade 5\n", Text(Forge + "ItemShow/LabelSimpleDesc"));
		Assert.Equal(money, Gold());
		lock (game.host.state)
		{
			Assert.Equal(0, game.player.gear.Values.First(g => g.templateId == 30002).level);
		}
		CloseForge();
	}

	[Fact]
	public void DecomposingTheBootsInTheFurnaceGivesMoneyAndStones()
	{
		int money = Gold(), stones = Have(100000);
		Click("CityMainAI(Clone)/gongnengjianzhu/5");
		Click(Smith + "ButtonFurnace");
		string furnace = Camera + "QHUI_Blacksmith_Furnace(Clone)/";
		Click(Cell(furnace + "ScrollView/Grid", 30003));
		// The preview lists item_1 as 30 money and item_0 as 2 wash stones; the yield is then
		// checked against exactly these amounts.
		Assert.Equal("30", Text(furnace + "Gain/Grid/item_1/itemNum"));
		Assert.Equal("2", Text(furnace + "Gain/Grid/item_0/itemNum"));
		Click(furnace + "ButtonExplain");
		string got = Camera + "QHUI_BlackSmith_FurnaceItem(Clone)/";
		Assert.True(RunUntil(() => GameObject.Find(got + "Items/GainItem(Clone)") != null, 10), "no yield");
		Assert.True(RunUntil(() => Gold() == money + 30 && Have(100000) == stones + 2, 10), "the yield did not come");
		lock (game.host.state)
		{
			// A decomposed piece of gear leaves the server's gear, so no boots of 30003 may
			// remain.
			Assert.DoesNotContain(game.player.gear.Values, g => g.templateId == 30003);
		}
		Click(got + "ButtonOk");
		Assert.Null(GameObject.Find(Camera + "QHUI_BlackSmith_FurnaceItem(Clone)"));
		Click(furnace + "ButtonClose");
		Click(Smith + "ButtonClose");
		Assert.True(RunUntil(() => GameObject.Find(Camera + "QHUI_Blacksmith(Clone)") == null, 5), "the blacksmith stays");
	}

	[Fact]
	public void ForgingTheBladeFromItsShardsTakesThemAndTheirMoney()
	{
		int money = Gold(), blades;
		// Blades are counted on the server before forging, so the new one is seen as blades + 1
		// whatever earlier tests made.
		lock (game.host.state) blades = game.player.gear.Values.Count(g => g.templateId == 30001);
		Click("CityMainAI(Clone)/gongnengjianzhu/5");
		Click(Smith + "ButtonFragment");
		string forge = Camera + "QHUI_BlackSmith_Fragment(Clone)/Forge/Content/";
		// "6/5" means 6 shards held and 5 needed; forging leaves 1, which is drawn red as
		// "[ff0000]1/5[-]" since it is too few for another blade.
		Assert.True(RunUntil(() => Text(forge + "LabelFragmentNum") == "6/5", 5), "the shards show " + Text(forge + "LabelFragmentNum"));
		Assert.Equal("200", Text(forge + "Cost/Label"));
		Click(forge + "ButtonForge");
		// the count is drawn again when the forge's effect ends
		Assert.True(RunUntil(() => Text(forge + "LabelFragmentNum") == "[ff0000]1/5[-]", 10), "the shards show " + Text(forge + "LabelFragmentNum"));
		Assert.Equal(money - 200, Gold());
		lock (game.host.state)
		{
			// The server keeps the 1 remaining shard of 50001, which matches the 6 − 5 the label
			// shows.
			Assert.Equal(1, game.player.items.GetValueOrDefault(50001));
			Assert.Equal(blades + 1, game.player.gear.Values.Count(g => g.templateId == 30001));
		}
		Click(Camera + "QHUI_BlackSmith_Fragment(Clone)/ButtonClose");
		Click(Smith + "ButtonClose");
		Assert.True(RunUntil(() => GameObject.Find(Camera + "QHUI_Blacksmith(Clone)") == null, 5), "the blacksmith stays");
	}
}
