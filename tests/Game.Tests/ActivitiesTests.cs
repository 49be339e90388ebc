/*
 * Drives the running client through taps on the city main window's buttons, waits with RunUntil
 * until the windows or the player's resource counts change, and then checks the game server's
 * player record, reading it only under the lock on game.host.state. Every test in the "game"
 * collection shares one session and player, so counts are read before each action and compared as
 * differences. Tests that change the server's or the client's award data put it back in a finally
 * block, and they wait for the city's mark so the next test starts from a takeable award.
 */
using UnityEngine;
using Xunit;
using soldaNia.mProject.gameServer.protos;
using static TestGame;

/// <summary>
/// The VIP and activity jobs, from the city main window's buttons: the day's sign-in gift (once a
/// day), the online award and the city's mark for it, an activity's award and its unchanged end, the
/// VIP window's levels and a recharge the payment stand-in answers unpaid, and a discount the
/// player's VIP level is too low for.
/// </summary>
[Collection("game")]
public class ActivitiesTests
{
	/// <summary>
	/// Shared session given by the collection. Its host state and player are touched only inside
	/// lock (game.host.state), because the server runs alongside the test.
	/// </summary>
	readonly GameSession game;

	public ActivitiesTests(GameSession game)
	{
		this.game = game;
	}

	const string Camera = "QH UI Root/Camera/";
	const string Func = Camera + "QHUI_CityMain(Clone)/ActivityFunc/";
	/// <summary>
	/// The second-confirm prompt that the system window raises for refusals and recharge offers.
	/// </summary>
	const string Prompt = Camera + "QHUI_SystemOperation(Clone)/QHUI_SecondConfirm(Clone)(Clone)";

	// the iron ore the activities give
	const int Ore = 21001;

	[Fact]
	public void SigningInGivesTheDaysGiftOnce()
	{
		string window = Camera + "QHUI_SignIn(Clone)", today = window + "/ScrollView/Grid/DayItem0000";
		// The ore already held, since earlier tests in the collection may have given some; the
		// checks below expect it to rise by 5.
		int ore = Have(Ore);
		Click(Func + "V_Grid/SignIn");
		Assert.True(RunUntil(() => GameObject.Find(today) != null, 10), "no sign-in window");
		Assert.Equal("Not signed in today", Text(window + "/LabelSignInMark"));
		Assert.Equal("5", Text(today + "/Item/LabelNum"));

		Click(today);
		// Both conditions must hold together, so the ore and the mark are from the same sign-in.
		Assert.True(RunUntil(() => Have(Ore) == ore + 5 && Text(window + "/LabelSignInMark") == "Signed in today", 10), "the day's gift did not come");
		Assert.NotNull(GameObject.Find(today + "/SpriteMark"));
		// a second try the same day is not sent
		Click(today);
		// A condition that is never true makes RunUntil run out its whole limit, which gives a
		// repeated request time to arrive if the client sent one.
		RunUntil(() => false, 1);
		Assert.Equal(ore + 5, Have(Ore));
		// One signed day at the server shows that the second tap sent nothing.
		lock (game.host.state) Assert.Equal(1, game.player.signedDays);
		Close(window);
	}

	[Fact]
	public void ALaterDaysTipShowsAfterItsTapAndClosesAtTheNext()
	{
		string window = Camera + "QHUI_SignIn(Clone)", tips = Camera + "QHUI_Tips(Clone)";
		Click(Func + "V_Grid/SignIn");
		// A later day's row, not today's, so the tap shows a tip instead of signing in.
		Click(window + "/ScrollView/Grid/DayItem0003");
		Assert.True(RunUntil(() => Text(tips + "/Content/LabelTitle") == "Iron ore", 5), "no tip");
		// The tip must outlast this short wait, which shows it does not close by itself.
		RunUntil(() => false, 0.5f);
		Assert.NotNull(GameObject.Find(tips));
		// Any next tap on the window, here its title, closes the tip.
		Click(window + "/LabelTitle");
		Assert.True(RunUntil(() => GameObject.Find(tips) == null, 5), "the tip stays");
		Close(window);
	}

	[Fact]
	public void TheOnlineAwardIsTakenOnceItsTimeHasPassed()
	{
		string window = Camera + "QHUI_OnlineAward(Clone)", list = window + "/ScrollView/Grid/", mark = Func + "V_Grid/OnlineAward/RedMark";
		int ore = Have(Ore);
		// The mark is present only while an award can be taken, so this test expects the first
		// award to be ready when it starts.
		Assert.True(RunUntil(() => GameObject.Find(mark) != null, 5), "no mark while an award can be taken");
		Click(Func + "V_Grid/OnlineAward");
		Assert.True(RunUntil(() => GameObject.Find(list + "DayItem0000/ButtonGet") != null, 10), "no award to take");
		Assert.Equal("Stay online for 0 minutes", Text(list + "DayItem0000/LabelDes"));

		Click(list + "DayItem0000/ButtonGet");
		Assert.True(RunUntil(() => Have(Ore) == ore + 5 && GameObject.Find(list + "DayItem0000") == null, 10), "the award was not taken");
		// the next one counts from now
		Assert.StartsWith("00:", Text(list + "DayItem0001/LabelTime"));
		Assert.Null(GameObject.Find(list + "DayItem0001/ButtonGet"));
		// Taking award 1 moves the server's counter to award 2.
		lock (game.host.state) Assert.Equal(2, game.player.onlineAward);
		Close(window);
		Assert.True(RunUntil(() => GameObject.Find(mark) == null, 5), "the mark stays with no award to take");
		// the next one's time passed: the city hears it at a heartbeat
		lock (game.host.state) game.player.onlineAwardAt = Servers.State.Now();
		Assert.True(RunUntil(() => GameObject.Find(mark) != null, 20), "no mark once the next award's time has passed");
	}

	[Fact]
	public void TheNextOnlineAwardCountsDownAfterOneWhoseTimeRanOutInTheOpenWindow()
	{
		string window = Camera + "QHUI_OnlineAward(Clone)", list = window + "/ScrollView/Grid/";
		int award;
		// Now() counts milliseconds, so 3000 is the three seconds the later comment gives.
		long at = Servers.State.Now() + 3000;
		lock (game.host.state)
		{
			award = game.player.onlineAward;
			game.player.onlineAwardAt = at;
		}
		Assert.True(award < 3, "no award after the next");
		// Award n sits in row DayItem000(n-1). For example, award 2 is in row DayItem0001 and the
		// next one is in DayItem0002. The check above keeps the index at one digit.
		string row = list + "DayItem000" + (award - 1), next = list + "DayItem000" + award;
		try
		{
			// the award's time, three seconds from now, as the game server would send it
			DataManager.Instance.data_OnlineAward.SetData(new Sm_OnlineRewards { id = award, time = at });
			Click(Func + "V_Grid/OnlineAward");
			Assert.True(RunUntil(() => GameObject.Find(row + "/LabelTime") != null, 10), "no countdown");
			// The button appears when the three-second countdown ends while the window is open.
			Assert.True(RunUntil(() => GameObject.Find(row + "/ButtonGet") != null, 10), "the award cannot be taken once its time ran out");
			Click(row + "/ButtonGet");
			Assert.True(RunUntil(() => GameObject.Find(next + "/LabelTime") != null, 10), "the next award does not count down");
			string shown = Text(next + "/LabelTime");
			// A change in the label shows that the next countdown is running and not frozen.
			Assert.True(RunUntil(() => Text(next + "/LabelTime") != shown, 5), "the next award's countdown stays at " + shown);
		}
		finally
		{
			// Restores the award even if an assert failed, so later tests find it takeable.
			if (GameObject.Find(window) != null) Close(window);
			// the award back as it was, takeable now, and the city's mark for it
			long now = Servers.State.Now();
			lock (game.host.state)
			{
				game.player.onlineAward = award;
				game.player.onlineAwardAt = now;
			}
			DataManager.Instance.data_OnlineAward.SetData(new Sm_OnlineRewards { id = award, time = now });
			// Waits for the mark without asserting it, leaving the city as the next test expects.
			RunUntil(() => GameObject.Find(Func + "V_Grid/OnlineAward/RedMark") != null, 20);
		}
	}

	[Fact]
	public void AnActivitysAwardIsTakenFromTheActivityWindow()
	{
		string window = Camera + "QHUI_Activity(Clone)", list = window + "/Templete1/ScrollView/Grid/";
		int ore = Have(Ore);
		Click(Func + "V_Grid/CheapActivity");
		Assert.True(RunUntil(() => GameObject.Find(list + "0000/ButtonGet") != null, 10), "no activity");
		Assert.True(RunUntil(() => Text(window + "/Tabs/Grid/Tab0001/Label") == "Level gifts", 5), "no tab");
		Assert.Equal("Reach level 1", Text(list + "0000/LabelDes"));
		// The end time of group 1, kept so the check can show that taking an award does not move
		// it.
		long end = DataManager.Instance.data_Activities.activitiesGroups[1].remainTime;

		Click(list + "0000/ButtonGet");
		Assert.True(RunUntil(() => Have(Ore) == ore + 10, 10), "the award was not given");
		// Once row 0000 is taken, row 0001 is the one shown.
		Assert.True(RunUntil(() => Text(list + "0001/LabelDes") == "Reach level 5", 5), "the taken award stays listed");
		Assert.Null(GameObject.Find(list + "0000"));
		Assert.Equal(end, DataManager.Instance.data_Activities.activitiesGroups[1].remainTime);
		lock (game.host.state) Assert.Contains(1, game.player.activitiesTaken);
		Close(window);
	}

	[Fact]
	public void ThePresentsGoOpensTheActivitiesOnTheGiftPacks()
	{
		string present = Camera + "QHUI_Present(Clone)", window = Camera + "QHUI_Activity(Clone)";
		Click(Func + "H_Grid/Present");
		Click(present + "/ButtonGo");
		// The Present window's Go button must open the activity window on its second tab.
		Assert.True(RunUntil(() => GameObject.Find(window + "/Tabs/Grid/Tab0002/Selected") != null, 10), "not on the gift packs");
		Assert.True(RunUntil(() => Text(window + "/Templete1/LabelTitle") == "Gift packs", 5), "the gift packs are not shown");
		// back on the first tab, where the activity window opens next
		Click(window + "/Tabs/Grid/Tab0001");
		Close(window);
		Close(present);
	}

	[Fact]
	public void TheVipWindowListsItsLevelsAndARechargeStaysUnpaid()
	{
		string window = Camera + "QHUI_VIP(Clone)", offer = window + "/Recharge/ScrollView/Grid/0010";
		Click(Camera + "QHUI_CityMain(Clone)/Head/Vip");
		Assert.True(RunUntil(() => GameObject.Find(offer) != null, 10), "no recharge offers");
		Assert.Equal("60 gold", Text(offer + "/LabelTitle"));
		// ButtonSwitch toggles between the recharge and privilege views. It is pressed again below
		// to return to recharge.
		Click(window + "/ButtonSwitch");
		Assert.Equal("1", Text(window + "/Privilege/LabelVip"));
		Assert.StartsWith("VIP 1: 2 stamina buys", Text(window + "/Privilege/ScrollView/LabelContent"));
		// ButtonRight steps the privilege view to the next VIP level.
		Click(window + "/Privilege/ButtonRight");
		Assert.Equal("2", Text(window + "/Privilege/LabelVip"));

		Click(window + "/ButtonSwitch");
		int answer = -1;
		// Records the result code of the order answer; -1 means no answer has been heard yet.
		OnMsgProcess heard = message => answer = ((NSMOrder)message).msg.resultCode;
		GGameMsgProcess.Instance.AddMsgNotify(531, heard);
		Click(offer);
		bool answered = RunUntil(() => answer != -1, 10);
		// The handler is removed before the asserts, so a failure does not leave it registered.
		GGameMsgProcess.Instance.DeleteMsgNotify(531, heard);
		Assert.True(answered, "the order was not answered");
		// A nonzero result code is the unpaid answer.
		Assert.NotEqual(0, answer);
		// After a wait, the VIP level must still be 0 on both sides and no prompt may have opened.
		RunUntil(() => false, 1);
		Assert.Equal("0", Text(window + "/Top/LabelVip"));
		Assert.Null(GameObject.Find(Prompt));
		lock (game.host.state) Assert.Equal(0, game.player.vipLevel);
		Close(window);
	}

	[Fact]
	public void ADiscountAboveThePlayersVipLevelAsksForARecharge()
	{
		string window = Camera + "QHUI_Discount(Clone)", offer = window + "/Templete2/ScrollView/Grid/0002";
		Click(Func + "H_Grid/Discount");
		Assert.True(RunUntil(() => GameObject.Find(offer) != null, 10), "no discounts");
		// This row needs VIP 3, which the player at VIP 0 lacks.
		Assert.Equal("VIP 3", Text(offer + "/LabelVip"));
		Assert.Equal("150", Text(offer + "/LabelNowPrice"));

		Click(offer + "/ButtonBuy");
		Assert.True(RunUntil(() => GameObject.Find(Prompt) != null, 5), "no recharge prompt");
		Assert.Equal("VIP 3 opens this", Text(Prompt + "/LabelDescribe"));
		// Leaves through the prompt's second grid button; the server must then show nothing
		// bought.
		Close(Prompt, "Grid/Button0001");
		lock (game.host.state) Assert.Empty(game.player.discountsBought);
		Close(window);
	}
}
