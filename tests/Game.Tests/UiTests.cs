/*
 * Checks, without booting the game, how the market controller handles server market messages and
 * how the arena controller turns a slot-to-hero line-up into request lists.
 */
using System.Collections.Generic;
using AlleFen;
using soldaNia.mProject.gameServer.protos;
using Xunit;

public class UiTests
{
	[Fact]
	public void MarketFullSyncReplacesMerchantsAndRaisesRefresh ()
	{
		NSMMarket message = new NSMMarket ();
		message.msg = new Sm_Market ();
		message.msg.action = Sm_Market.Action.RSEP_SYNC_ALL;
		Sm_Businessman late = new Sm_Businessman ();
		late.businessmanId = 7;
		Sm_Businessman early = new Sm_Businessman ();
		early.businessmanId = 3;
		early.restockCountToday = 2;
		message.msg.businessman.Add (late);
		message.msg.businessman.Add (early);

		// The controller is a shared singleton, so the flag is cleared first to show this message
		// raised it.
		QHUICtrl_Market.Instance.IsNeedRefresh = false;
		QHUICtrl_Market.Instance.OnSMMsg (message);

		Assert.True (QHUICtrl_Market.Instance.IsNeedRefresh);
		Assert.False (QHUICtrl_Market.Instance.IsNeedRequest);
		// Merchant 3 was added after 7, yet it is expected first.
		Assert.Equal (3, QHUICtrl_Market.Instance.FirstBsmanId);
		Assert.Equal (2, QHUICtrl_Market.Instance.GetIdToBsman () [3].RestockCountToday);

		// Resending with another action should flag a new request and new items.
		message.msg.action = Sm_Market.Action.RSEP_ITEM_CHANGED_NEED_SYNC;
		QHUICtrl_Market.Instance.OnSMMsg (message);
		Assert.True (QHUICtrl_Market.Instance.IsNeedRequest);
		Assert.True (QHUICtrl_Market.Instance.isHaveNewItem);
	}

	[Fact]
	public void LineUpBecomesSlotAndHeroPairs ()
	{
		QHDictionary<int, int> lineUp = new QHDictionary<int, int> ();
		// Slot 2 goes in before slot 0, and both lists keep that order.
		lineUp.Add (2, 1005);
		lineUp.Add (0, 1001);

		List<Sm_Pvp_HeroIdAndLoc> arena = QHUICtr_Pvp.GetHeroIdAndLocList (lineUp);
		Assert.Equal (2, arena.Count);
		Assert.Equal (2, arena [0].idx);
		Assert.Equal (1005, arena [0].id);

		List<Kingdom_Hero_And_Loc> kingdom = QHUICtr_Pvp.GetHeroIdAndKingdomLocList (lineUp);
		Assert.Equal (0, kingdom [1].loc);
		Assert.Equal (1001, kingdom [1].heroId);
	}
}
