// Stands in for the game server's activities: sign-in 400 -> 401, online awards 440 -> 441, activities 450 -> 451
// (SYNC, SYNC_PART, GET_REWARDS), discounts 580 -> 581 (SYNC, BUY), the luck wheel 368 -> 369 (SYNC, ROLL), the life-long
// card 364 -> 365; after login the sign-in,
// the online award, the activities, the payment state (521) and the discounts are sent. What each gives comes from the
// client's table rows (Signin, OnlineRewards, Activities, DiscountAndLimitBuy, LuckChance) and goes to the player (Mail.Grant).
// The activities' complete list holds the online award's group while an award can be taken; a heartbeat or an award taken
// that changes this sends the activities again. The activities and discounts end at one time, fixed when first sent.
// State: the days signed this month, the next online award and when it can be taken, whether the list last sent held it,
// the activities' end, the activities taken, discounts bought, the wheel's rolls.
using System;
using System.Collections.Generic;
using soldaNia.mProject.gameServer.protos;

namespace Servers
{
	public partial class Player
	{
		public int signedDays;
		public DateTime lastSignIn;
		// the OnlineRewards row to take next, and when (unix milliseconds)
		public int onlineAward = 1;
		public long onlineAwardAt;
		// whether the activities' complete list last sent held the online award's group
		public bool onlineAwardListed;
		// when the activities end (unix milliseconds), 0 until they are first sent
		public long activitiesEnd;
		public readonly List<int> activitiesTaken = new List<int>();
		// DiscountAndLimitBuy row -> times bought
		public readonly Dictionary<int, int> discountsBought = new Dictionary<int, int>();
		public int luckRolls;
	}

	public static class Activities
	{
		// what a discount sells (the table gives its price and VIP level only), and how often a day
		public const int DiscountItem = 21001, DiscountCount = 10, DiscountTimes = 1;
		// how long the activities last
		const long Days = 7L * 24 * 3600 * 1000;

		public static void Register(TcpServer server)
		{
			server.On(400, (s, body) => { if (Game.Online(s, 400)) SignIn(s, TcpServer.Parse<Cm_Signin>(body)); });
			server.On(440, (s, body) => { if (Game.Online(s, 440)) OnlineAward(s, TcpServer.Parse<Cm_OnlineRewards>(body)); });
			server.On(450, (s, body) => { if (Game.Online(s, 450)) Activity(s, TcpServer.Parse<Cm_Activities>(body)); });
			server.On(580, (s, body) => { if (Game.Online(s, 580)) Discount(s, TcpServer.Parse<Cm_DiscountAndLimitBuy>(body)); });
			server.On(368, (s, body) => { if (Game.Online(s, 368)) Luck(s, TcpServer.Parse<Cm_Luck>(body)); });
			// no life-long card is ever bought (payments answer unpaid), so its rewards and rolls are refused
			server.On(364, (s, body) => { if (Game.Online(s, 364)) s.Send(365, new Sm_LifeLong { resultCode = 1 }); });
		}

		/// <summary>
		/// After login: the online award counts from now.
		/// </summary>
		public static void Sync(Session s)
		{
			Player player = s.player;
			player.onlineAwardAt = NextAward(player);
			s.Send(401, SignInState(player, new Sm_Sigin { action = Sm_Sigin.Action.RESP_SYNC }));
			s.Send(441, new Sm_OnlineRewards { action = Sm_OnlineRewards.Action.GET_REWARD, id = player.onlineAward, time = player.onlineAwardAt });
			s.Send(451, Groups(player, new Sm_Activities { action = Sm_Activities.Action.RESP_SYNC }, null));
			s.Send(521, new Sm_Payment { action = Sm_Payment.Action.RESP_SYNC, vipLevel = player.vipLevel });
			s.Send(581, Discounts(player, new Sm_DiscountAndLimitBuy { action = Sm_DiscountAndLimitBuy.Action.RESP_SYNC }));
		}

		/// <summary>
		/// When the player's next online award can be taken: its row's OnlineTime (minutes) from now.
		/// </summary>
		static long NextAward(Player player)
		{
			return State.Now() + Tables.Number("OnlineRewards", player.onlineAward, 1) * 60000;
		}

		static bool OnlineAwardOpen(Player player)
		{
			return Tables.Rows("OnlineRewards").ContainsKey(player.onlineAward) && State.Now() >= player.onlineAwardAt;
		}

		/// <summary>
		/// At a heartbeat or an award taken: the activities again when the online award's place in the complete list changed.
		/// </summary>
		public static void TellOnlineAward(Session s)
		{
			if (s.player.onlineAwardListed != OnlineAwardOpen(s.player)) s.Send(451, Groups(s.player, new Sm_Activities { action = Sm_Activities.Action.RESP_SYNC_PART }, null));
		}

		static long End(Player player)
		{
			if (player.activitiesEnd == 0) player.activitiesEnd = State.Now() + Days;
			return player.activitiesEnd;
		}

		static Sm_Sigin SignInState(Player player, Sm_Sigin reply)
		{
			DateTime today = DateTime.Now.Date;
			if (player.lastSignIn.Year != today.Year || player.lastSignIn.Month != today.Month) player.signedDays = 0;
			reply.isSignin = player.lastSignIn == today;
			reply.monthSignCount = player.signedDays;
			reply.year = today.Year;
			reply.month = today.Month;
			return reply;
		}

		/// <summary>
		/// SINGIN gives the gift of the next day of the month's Signin row, once a day.
		/// </summary>
		static void SignIn(Session s, Cm_Signin req)
		{
			Player player = s.player;
			Sm_Sigin reply = SignInState(player, new Sm_Sigin { action = Sm_Sigin.Action.RESP_SYNC });
			if (req.action == Cm_Signin.Action.SINGIN)
			{
				reply.action = Sm_Sigin.Action.RESP_SIGINRESULT;
				if (reply.isSignin)
				{
					reply.resultCode = 1;
				}
				else
				{
					// the month's row: its gift list (count, then id and count a day)
					string[] row = Tables.Rows("Signin")[reply.month];
					int id = int.Parse(row[2 + 2 * player.signedDays]), count = int.Parse(row[3 + 2 * player.signedDays]);
					player.lastSignIn = DateTime.Now.Date;
					player.signedDays++;
					SignInState(player, reply);
					reply.idAndCount.Add(new Sm_Sigin_IdAndCount { id = id, count = count });
					Mail.Grant(s, new Dictionary<int, int> { { id, count } });
				}
			}
			Log.Line("game", "<- 400 " + req.action + ": " + reply.resultCode + ", days " + player.signedDays);
			s.Send(401, reply);
		}

		/// <summary>
		/// GET_REWARD gives the next award once its time has passed; the one after it counts from then.
		/// </summary>
		static void OnlineAward(Session s, Cm_OnlineRewards req)
		{
			Player player = s.player;
			Sm_OnlineRewards reply = new Sm_OnlineRewards { action = Sm_OnlineRewards.Action.GET_REWARD };
			if (req.id != player.onlineAward || State.Now() < player.onlineAwardAt || !Tables.Rows("OnlineRewards").ContainsKey(req.id))
			{
				reply.resultCode = 1;
			}
			else
			{
				Mail.Grant(s, Tables.Pairs("OnlineRewards", req.id, 2));
				player.onlineAward++;
				player.onlineAwardAt = NextAward(player);
			}
			reply.id = player.onlineAward;
			reply.time = player.onlineAwardAt;
			Log.Line("game", "<- 440 " + req.id + ": " + reply.resultCode + ", next " + reply.id);
			s.Send(441, reply);
			TellOnlineAward(s);
		}

		/// <summary>
		/// An activity can be taken once the player's level (the VIP level in group 3, the VIP gifts) reaches its condition;
		/// the first charge (group 4) and the gift packs (group 8) need a payment, which never comes.
		/// </summary>
		static bool CanTake(Player player, string[] row)
		{
			int group = int.Parse(row[1]), condition = int.Parse(row[3]);
			return group != 4 && group != 8 && (group == 3 ? player.vipLevel : player.level) >= condition;
		}

		/// <summary>
		/// The groups of the ActivityGroups rows with their activities (all, or only the group of one activity), and the
		/// groups with an activity to take, and the online award's group while an award can be taken.
		/// </summary>
		static Sm_Activities Groups(Player player, Sm_Activities reply, string[] only)
		{
			reply.completePojos = new Sm_Activities_CompletePojos();
			foreach (int id in Tables.Rows("ActivityGroups").Keys)
			{
				Sm_Activities_Group group = new Sm_Activities_Group { groupId = id, isEffective = id == 1 || id == 8, remainTime = End(player) };
				foreach (string[] row in Tables.Rows("Activities").Values)
				{
					if (int.Parse(row[1]) != id) continue;
					bool taken = player.activitiesTaken.Contains(int.Parse(row[0])), open = !taken && CanTake(player, row);
					group.pojos.Add(new Sm_Activities_OnePojoOfGroup { activityId = int.Parse(row[0]), hasComplete = taken, canGetOrExchange = open });
					if (open && !reply.completePojos.groupId.Contains(id)) reply.completePojos.groupId.Add(id);
				}
				if (only == null || only[1] == id.ToString()) reply.groups.Add(group);
			}
			player.onlineAwardListed = OnlineAwardOpen(player);
			if (player.onlineAwardListed) reply.completePojos.groupId.Add((int)ActivityType.OnLine);
			return reply;
		}

		static void Activity(Session s, Cm_Activities req)
		{
			Player player = s.player;
			if (req.action != Cm_Activities.Action.GET_REWARDS)
			{
				s.Send(451, Groups(player, new Sm_Activities { action = req.action == Cm_Activities.Action.SYNC ? Sm_Activities.Action.RESP_SYNC : Sm_Activities.Action.RESP_SYNC_PART }, null));
				return;
			}
			Sm_Activities reply = new Sm_Activities { action = Sm_Activities.Action.RESP_GET_REWARDS };
			string[] row;
			if (!Tables.Rows("Activities").TryGetValue(req.activityId, out row) || player.activitiesTaken.Contains(req.activityId) || !CanTake(player, row))
			{
				reply.resultCode = 1;
			}
			else
			{
				player.activitiesTaken.Add(req.activityId);
				Dictionary<int, int> rewards = Tables.Pairs("Activities", req.activityId, 4);
				foreach (KeyValuePair<int, int> p in rewards) reply.idAndCounts.Add(new Sm_Activities_IdAndCount { id = p.Key, count = p.Value });
				Mail.Grant(s, rewards);
				Groups(player, reply, row);
			}
			Log.Line("game", "<- 450 GET_REWARDS " + req.activityId + ": " + reply.resultCode);
			s.Send(451, reply);
		}

		/// <summary>
		/// The DiscountAndLimitBuy rows: the price is the old price at the row's discount (in tenths).
		/// </summary>
		static Sm_DiscountAndLimitBuy Discounts(Player player, Sm_DiscountAndLimitBuy reply)
		{
			foreach (int id in Tables.Rows("DiscountAndLimitBuy").Keys)
			{
				int bought;
				player.discountsBought.TryGetValue(id, out bought);
				Sm_DiscountAndLimitBuy_OnePojo pojo = new Sm_DiscountAndLimitBuy_OnePojo { activityId = id, price = Price(id), canBuyTimes = DiscountTimes - bought, remainNum = DiscountTimes - bought };
				pojo.idAndCounts.Add(new Sm_DiscountAndLimitBuy_IdAndCount { id = DiscountItem, count = DiscountCount });
				reply.pojos.Add(pojo);
			}
			reply.remainTime = End(player);
			return reply;
		}

		static int Price(int id)
		{
			return (int)(Tables.Number("DiscountAndLimitBuy", id, 4) * Tables.Number("DiscountAndLimitBuy", id, 3) / 10);
		}

		/// <summary>
		/// BUY takes the price in gold (resource 2); refused: an unknown row, a VIP level below the row's, too little gold,
		/// no buys left.
		/// </summary>
		static void Discount(Session s, Cm_DiscountAndLimitBuy req)
		{
			Player player = s.player;
			Sm_DiscountAndLimitBuy reply = new Sm_DiscountAndLimitBuy { action = Sm_DiscountAndLimitBuy.Action.RESP_SYNC };
			if (req.action == Cm_DiscountAndLimitBuy.Action.BUY)
			{
				reply.action = Sm_DiscountAndLimitBuy.Action.RESP_BUY;
				int bought;
				player.discountsBought.TryGetValue(req.activityId, out bought);
				if (!Tables.Rows("DiscountAndLimitBuy").ContainsKey(req.activityId) || player.vipLevel < Tables.Number("DiscountAndLimitBuy", req.activityId, 1)
					|| Bag.Resource(player, Bag.Gold) < Price(req.activityId) || bought >= DiscountTimes)
				{
					reply.resultCode = 1;
				}
				else
				{
					player.discountsBought[req.activityId] = bought + 1;
					Mail.Grant(s, new Dictionary<int, int> { { Bag.Gold, -Price(req.activityId) }, { DiscountItem, DiscountCount } });
					reply.idAndCounts.Add(new Sm_DiscountAndLimitBuy_IdAndCount { id = DiscountItem, count = DiscountCount });
				}
				Log.Line("game", "<- 580 BUY " + req.activityId + ": " + reply.resultCode);
			}
			s.Send(581, Discounts(player, reply));
		}
	
		/// <summary>
		/// The wheel of LuckChance row 1: SYNC shows it, ROLL takes its coupons (Expend: item, count) and gives the slots in
		/// turn. Too few coupons: not answered (the client checks them before it asks).
		/// </summary>
		static void Luck(Session s, Cm_Luck req)
		{
			Player player = s.player;
			Sm_Luck reply = new Sm_Luck { id = 1, myServerId = player.area, action = Sm_Luck.Action._Roll };
			if (req.action == Cm_Luck.Action.ROLL)
			{
				int coupon = (int)Tables.Number("LuckChance", 1, 1), cost = (int)Tables.Number("LuckChance", 1, 2), have;
				player.items.TryGetValue(coupon, out have);
				if (have < cost)
				{
					Log.Line("game", "<- 368 ROLL: refused, coupons " + have);
					return;
				}
				reply.action = Sm_Luck.Action._Result;
				reply.rewardId = player.luckRolls++ % 12 + 1;
				int won = (int)Tables.Number("LuckChance", 1, 3 + 3 * reply.rewardId), count = (int)Tables.Number("LuckChance", 1, 4 + 3 * reply.rewardId);
				Mail.Grant(s, new Dictionary<int, int> { { coupon, -cost } });
				Mail.Grant(s, new Dictionary<int, int> { { won, count } });
				reply.lastReward = new LuckHis { serverId = player.area, name = TcpServer.Bytes(player.name) };
				reply.lastReward.reward.Add(new Sm_Blacksmith_IdAndCount { itemId = won, count = count });
				reply.luckHis.Add(reply.lastReward);
				Log.Line("game", "<- 368 ROLL: slot " + reply.rewardId);
			}
			s.Send(369, reply);
		}
	}
}
