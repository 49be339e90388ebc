/*
 * Drives the market and stamina windows by taps on the city and checks each result twice: in the
 * client's DataManager and in the game server's player, read under the lock on host.state.
 * OpenMarket waits until the second good's count label exists, so the list is filled before a test
 * reads it. CloseMarket waits until the city main is back, so each market test ends where the next
 * one starts. The stamina test needs neither and works from the city main's resource bar.
 */
using UnityEngine;
using Xunit;
using static TestGame;

/// <summary>
/// The market and stamina buying, from the city by taps: the market building opens the market,
/// which lists the goods the game server stocks; a bought good enters the bag and its price leaves
/// the money shown; a restock takes vip money and stocks the goods again, and one past the day's restocks
/// of the VIP level asks for a recharge; the add-stamina button opens the stamina buy. Too little money
/// shows the prompt that money is short and changes nothing.
/// </summary>
[Collection("game")]
public class MarketTests
{
	/// <summary>
	/// Handed in by xUnit for the "game" collection; its host and player are the game server's side
	/// that the UI results are compared with.
	/// </summary>
	readonly GameSession game;

	public MarketTests(GameSession game)
	{
		this.game = game;
	}

	const string Camera = "QH UI Root/Camera/";
	const string Window = Camera + "QHUI_Market(Clone)/";
	const string Goods = Window + "Mall/ScrollView/Grid/";
	/// <summary>
	/// The resource bar over the market; its Money and VipMoney labels are polled to see the
	/// client's amounts change after a buy or a restock.
	/// </summary>
	const string Resources = Camera + "QHUI_SystemOperation(Clone)/QHUI_ResourceList(Clone)/Grid/";
	/// <summary>
	/// The second-confirm dialog: its LabelDescribe holds the question and its Grid holds the
	/// answer buttons, of which Button0000 goes on with the restock.
	/// </summary>
	const string Confirm = Camera + "QHUI_SystemOperation(Clone)/QHUI_SecondConfirm(Clone)(Clone)/";

	static void OpenMarket()
	{
		Click("CityMainAI(Clone)/gongnengjianzhu/13");
		// Item0001 is the second good, so this waits for at least two rows to be listed, not just
		// the first.
		Assert.True(RunUntil(() => GameObject.Find(Goods + "item0001/Content/LabelCount") != null, 10), "no goods listed");
	}

	static void CloseMarket()
	{
		Click(Window + "ButtonClose");
		// Both conditions are needed: the market gone and the city main shown again.
		Assert.True(RunUntil(() => GameObject.Find(Camera + "QHUI_Market(Clone)") == null && GameObject.Find(Camera + "QHUI_CityMain(Clone)") != null, 10), "the market stays");
	}

	[Fact]
	public void ABoughtGoodEntersTheBagAndItsPriceLeavesTheMoney()
	{
		OpenMarket();
		Assert.Equal("Market", Text(Window + "LabelName"));
		Assert.Equal("General goods", Text(Window + "Tabs/Bsman_0001/Label"));
		Click(Goods + "item0000");
		// The detail panel must show the first good before Buy is tapped, or the buy would go to
		// whatever was selected before.
		Assert.True(RunUntil(() => Text(Window + "Detail/LabelName") == "Silk", 5));
		int money = DataManager.Instance.data_playerResource.GetResourceNum(1);
		int silk = DataManager.Instance.data_itemBag.GetNormalItemNum(21601);
		// The price is read as text from the list row and parsed later; with money 5000 and price
		// "300" the label must become "4700".
		string price = Text(Goods + "item0000/Content/LabelPrice");

		Click(Window + "Detail/ButtonBuy");
		// The Sold mark is the sign the reply arrived; the bag is then checked at once for a stack
		// of five.
		Assert.True(RunUntil(() => GameObject.Find(Goods + "item0000/Sold") != null, 10), "the good is not shown sold");
		Assert.Equal(silk + 5, DataManager.Instance.data_itemBag.GetNormalItemNum(21601));
		Assert.True(RunUntil(() => Text(Resources + "Money/Label") == (money - int.Parse(price)).ToString(), 5), "the money shown is " + Text(Resources + "Money/Label"));
		lock (game.host.state) Assert.Equal(silk + 5, game.player.items[21601]);
		CloseMarket();
	}

	[Fact]
	public void RestockingTheMarketTakesVipMoneyAndStocksItsGoodsUntilTodaysRestocksAreUsedUp()
	{
		OpenMarket();
		int gold = DataManager.Instance.data_playerResource.GetResourceNum(2);
		Click(Window + "Mall/ButtonRestock");
		Assert.Equal("Restock now for 20 gold? Restocks left today: 1", Text(Confirm + "LabelDescribe"));
		Click(Confirm + "Grid/Button0000");
		// The market entry under key 1 counts its restocks today; 1 shows that the confirmed
		// restock came back from the server.
		Assert.True(RunUntil(() => QHUICtrl_Market.Instance.GetIdToBsman()[1].RestockCountToday == 1, 10), "no restock");
		Assert.True(RunUntil(() => Text(Goods + "item0000/Content/LabelCount") == "5", 5), "the goods are not stocked");
		// Gold is resource 2 here; with 120 before, the label must read "100".
		Assert.True(RunUntil(() => Text(Resources + "VipMoney/Label") == (gold - 20).ToString(), 5), "the vip money shown is " + Text(Resources + "VipMoney/Label"));

		// VIP 0 restocks once a day (the Businessman row's DailyRestockMaxCount): the second asks for a recharge, gold in hand
		Click(Window + "Mall/ButtonRestock");
		Assert.Equal("Today's buys for your VIP level are used up. Recharge for a higher VIP level?", Text(Confirm + "LabelDescribe"));
		// The other answer to the recharge question; the checks after it show that neither the
		// restock count nor the gold moved.
		Click(Confirm + "Grid/Button0001");
		// The condition never holds, so this just lets the game run a second, and any late restock
		// would be counted before the asserts.
		RunUntil(() => false, 1);
		Assert.Equal(1, QHUICtrl_Market.Instance.GetIdToBsman()[1].RestockCountToday);
		lock (game.host.state) Assert.Equal(gold - 20, game.player.resources[2]);
		CloseMarket();
	}

	[Fact]
	public void TooLittleMoneyShowsThePromptAndBuysNothing()
	{
		OpenMarket();
		Click(Goods + "item0001");
		// The whole string is matched, NGUI's red colour tag included.
		Assert.True(RunUntil(() => Text(Window + "Detail/Price/Label") == "[ff0000]20000[-]", 5), "the price shown is " + Text(Window + "Detail/Price/Label"));
		long money;
		// The server's amount is taken under the lock, as a long, to be compared after the refused
		// buy.
		lock (game.host.state) money = game.player.resources[1];
		int silk = DataManager.Instance.data_itemBag.GetNormalItemNum(21601);

		Click(Window + "Detail/ButtonBuy");
		Assert.True(RunUntil(() => Prompted("Not enough money"), 5), "no prompt");
		// One more second after the prompt, so a buy sent anyway would have landed before the
		// counts are checked.
		RunUntil(() => false, 1);
		Assert.Equal("200", Text(Goods + "item0001/Content/LabelCount"));
		Assert.Equal(silk, DataManager.Instance.data_itemBag.GetNormalItemNum(21601));
		lock (game.host.state) Assert.Equal(money, game.player.resources[1]);
		CloseMarket();
	}

	[Fact]
	public void BuyingStaminaRaisesTheStaminaShown()
	{
		string stamina = Camera + "QHUI_CityMain(Clone)/Resources/Stamina/Label";
		Assert.True(RunUntil(() => GameObject.Find(stamina) != null, 10));
		int before = DataManager.Instance.data_playerResource.GetResourceNum(3);
		Click(Camera + "QHUI_CityMain(Clone)/Resources/Stamina/ButtonAdd");
		string window = Camera + "QHUI_EnergyBuy(Clone)/";
		Assert.True(RunUntil(() => GameObject.Find(window + "LabelDesc") != null, 10), "no stamina buy window");
		// The offer's text names the amount the buy must add, 60, which is then expected in
		// resource 3.
		Assert.Contains("for 60 stamina", Text(window + "LabelDesc"));

		Click(window + "ButtonBuy");
		Assert.True(RunUntil(() => DataManager.Instance.data_playerResource.GetResourceNum(3) == before + 60, 10), "no stamina bought");
		Click(window + "ButtonClose");
		Assert.True(RunUntil(() => GameObject.Find(stamina) != null, 10), "the energy window stays");
		// The stamina label holds the current value before a colour end tag and a slash; with 40
		// before, it must contain "100[-]/".
		Assert.Contains((before + 60) + "[-]/", Text(stamina));
		lock (game.host.state) Assert.Equal(before + 60, game.player.resources[3]);
	}
}
