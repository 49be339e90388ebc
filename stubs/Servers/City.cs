// Stands in for the game server's city: a new player's buildings (every row of the client's Building table, at level 1)
// and what an upgrade costs as that table has it (Cost_Money and Cost_Time, by the level upgraded from). After login it
// sends the resource buildings' output (residences 181, sawmills 371) and the storehouse's caps (191); it answers
// gathering an output, residences 180 -> 181 and sawmills 370 -> 371 (REVENUE: the output as the ResourceConfig and
// ResourceProduce rows make it, added to the player's money or wood), and the city hall's affairs 540 -> 541 (SYNC_ALL,
// ANSWER: the NewCityHallGrade row of the question's grade gives its achievements, REFRESH, GET_ONE_REWARDS and
// GET_ALL_CAN_GET_REWARDS: a reward whose achievements are reached), and the barracks 480 -> 481 (SYNC_ALL; UP_SOLDIER_LEVEL:
// a hero's troops, the NewBarrracks row of its HeroBase InitSolider, rise a level below the hero's for an upgrade order
// and the money of that row's UpdateNeedResource, with the hero sent again, 261).
using System;
using System.Collections.Generic;
using soldaNia.mProject.gameServer.protos;

namespace Servers
{
	public partial class Player
	{
		// resource buildings: id -> since when their output has gathered (unix milliseconds)
		public readonly Dictionary<int, long> producingSince = new Dictionary<int, long>();
		// the city hall's affairs: open questions (id -> grade, answered), answers and refreshes left, achievements, rewards
		public readonly Dictionary<int, int> questions = new Dictionary<int, int>();
		public readonly HashSet<int> answered = new HashSet<int>();
		public int answersLeft = 3, refreshesLeft = 1, achievements;
		public readonly List<Sm_NewCityHallAffairsRewards> affairRewards = new List<Sm_NewCityHallAffairsRewards>();
		// the barracks: hero id -> its troops' level (1 until raised), and the upgrade orders left
		public readonly Dictionary<int, int> soldierLevels = new Dictionary<int, int>();
		public int upgradeOrders = 5;
	}

	public static class City
	{
		// the cells of a Building row where its Type, Cost_Money x5 and Cost_Time x5 are
		public const int TypeCell = 3, MoneyCell = 23, SecondsCell = 35;
		public const int Storehouse = 2, Sawmill = 3;
		// the cell of a NewBarrracks row where its UpdateNeedResource (money, of Level) is
		const int CostCell = 13;
		// the storehouse keeps this much money, wood and stone a level
		const int StorePerLevel = 50000;

		public static void Register(TcpServer server)
		{
			server.On(180, (s, body) => { if (Game.Online(s, 180)) Gather(s, TcpServer.Parse<Cm_Residences>(body).buildingId); });
			server.On(370, (s, body) => { if (Game.Online(s, 370)) Gather(s, TcpServer.Parse<Cm_Sawmills>(body).buildingId); });
			server.On(540, (s, body) => { if (Game.Online(s, 540)) Affairs(s, TcpServer.Parse<Cm_NewCityHallAffairs>(body)); });
			server.On(480, (s, body) => { if (Game.Online(s, 480)) Barracks(s, TcpServer.Parse<Cm_NewBarracks>(body)); });
		}

		/// <summary>
		/// Every building at level 1; the resource buildings have an hour's output waiting; three questions and two rewards.
		/// </summary>
		public static void Seed(Player player)
		{
			foreach (int id in Tables.Rows("Building").Keys)
			{
				player.buildings[id] = 1;
				if (Tables.Rows("ResourceProduce").ContainsKey(Type(id))) player.producingSince[id] = State.Now() - 3600 * 1000L;
			}
			for (int id = 1; id <= 3; id++) player.questions[id] = id;
			player.affairRewards.Add(new Sm_NewCityHallAffairsRewards { needAchievements = 10, itemId = 21001, count = 2 });
			player.affairRewards.Add(new Sm_NewCityHallAffairsRewards { needAchievements = 30, itemId = 1, count = 1000 });
		}

		static int Type(int buildingId)
		{
			return (int)Tables.Number("Building", buildingId, TypeCell);
		}

		/// <summary>
		/// The five values of a Building row from the given cell, or null for a building the table lacks.
		/// </summary>
		public static int[] Costs(int buildingId, int firstCell)
		{
			if (!Tables.Rows("Building").ContainsKey(buildingId)) return null;
			int[] values = new int[5];
			for (int i = 0; i < values.Length; i++)
			{
				values[i] = (int)Tables.Number("Building", buildingId, firstCell + i);
			}
			return values;
		}

		/// <summary>
		/// After login: the resource buildings' output, the storehouse's caps and the barracks' upgrade orders.
		/// </summary>
		public static void Sync(Session s)
		{
			Sm_Residences residences = new Sm_Residences { action = Sm_Residences.Action.SYNC_ALL };
			Sm_Sawmills sawmills = new Sm_Sawmills { action = Sm_Sawmills.Action.RESP_SYNC };
			foreach (int id in s.player.producingSince.Keys)
			{
				int seconds, output = Output(s.player, id, out seconds);
				if (Type(id) == Sawmill) sawmills.sawmillPojo.Add(new Sm_SawmillPojo { buildingId = id, unrevenueResourceNum = output, unrevenueTimes = seconds });
				else residences.residencePojo.Add(new Sm_ResidencePojo { buildingId = id, unrevenueResourceNum = output, unrevenueTimes = seconds });
			}
			s.Send(181, residences);
			s.Send(371, sawmills);
			Upgraded(s, Storehouse);
			s.Send(481, new Sm_NewBarracks { action = Sm_NewBarracks.Action.RESP_SYNC_ALL, skillPoint = s.player.upgradeOrders });
		}

		public static Sm_Hero_Solider Soldier(Player player, int heroId)
		{
			int level;
			if (!player.soldierLevels.TryGetValue(heroId, out level)) level = 1;
			return new Sm_Hero_Solider { soliderId = (int)Tables.Number("HeroBase", heroId, 9), soliderLevel = level };
		}

		/// <summary>
		/// UP_SOLDIER_LEVEL: refused for a hero not had, troops at their hero's level, no order left or too little money.
		/// </summary>
		static void Barracks(Session s, Cm_NewBarracks req)
		{
			Player player = s.player;
			Sm_NewBarracks reply = new Sm_NewBarracks { action = (Sm_NewBarracks.Action)req.action, heroId = req.heroId };
			if (req.action == Cm_NewBarracks.Action.UP_SOLDIER_LEVEL)
			{
				int heroLevel;
				Sm_Hero_Solider soldier = Soldier(player, req.heroId);
				int level = soldier.soliderLevel, cost = Bag.Formula(Tables.Rows("NewBarrracks")[soldier.soliderId][CostCell], "Level", level);
				if (!player.heroes.TryGetValue(req.heroId, out heroLevel) || level >= heroLevel || player.upgradeOrders <= 0 || Bag.Resource(player, Bag.Money) < cost) reply.resultCode = 1;
				else
				{
					player.soldierLevels[req.heroId] = level + 1;
					player.upgradeOrders--;
					Mail.Grant(s, new Dictionary<int, int> { { Bag.Money, -cost } });
					Sm_Heros hero = new Sm_Heros { action = Sm_Heros.Action.HERO_SYNC };
					hero.hero.Add(Heroes.Hero(s, req.heroId));
					s.Send(261, hero);
				}
			}
			else if (req.action != Cm_NewBarracks.Action.SYNC_ALL)
			{
				Log.Line("game", "<- 480 " + req.action + " not answered");
				return;
			}
			Log.Line("game", "<- 480 " + req.action + " " + req.heroId + ": " + reply.resultCode);
			reply.skillPoint = player.upgradeOrders;
			s.Send(481, reply);
		}

		/// <summary>
		/// A building whose level rose: the storehouse sends its new caps.
		/// </summary>
		public static void Upgraded(Session s, int buildingId)
		{
			if (buildingId != Storehouse) return;
			long most = StorePerLevel * (long)s.player.buildings[Storehouse];
			s.Send(191, new Sm_Storehouse { action = Sm_Storehouse.Action.SYNC, buildingId = Storehouse, storehousePojo = new Sm_StorehousePojo { money = most, wood = most, stone = most } });
		}

		/// <summary>
		/// What a resource building holds: whole production ticks since its output was last gathered, each the building's
		/// output an hour shared over the ticks of an hour, up to what it keeps; seconds are those into the running tick.
		/// </summary>
		static int Output(Player player, int id, out int seconds)
		{
			int type = Type(id), level = player.buildings[id];
			int tick = (int)Tables.Number("ResourceConfig", 1, 1);
			long passed = (State.Now() - player.producingSince[id]) / 1000;
			seconds = (int)(passed % tick);
			long perTick = ByLevel(type, 1, level) / (3600 / tick);
			return (int)Math.Min(ByLevel(type, 6, level), passed / tick * perTick);
		}

		/// <summary>
		/// A ResourceProduce list (its count at the cell, then pairs of from-level and value): the value of the last pair
		/// whose level the building has.
		/// </summary>
		static long ByLevel(int type, int countCell, int level)
		{
			long value = 0;
			for (int i = 0; i < Tables.Number("ResourceProduce", type, countCell); i++)
			{
				if (level < Tables.Number("ResourceProduce", type, countCell + 1 + 2 * i)) break;
				value = Tables.Number("ResourceProduce", type, countCell + 2 + 2 * i);
			}
			return value;
		}

		/// <summary>
		/// REVENUE: the output goes to the player's money (wood from a sawmill); refused when there is none.
		/// </summary>
		static void Gather(Session s, int id)
		{
			Player player = s.player;
			int seconds, output = player.producingSince.ContainsKey(id) ? Output(player, id, out seconds) : 0;
			Log.Line("game", "<- gather " + id + ": " + output);
			if (output > 0)
			{
				player.producingSince[id] = State.Now();
				Mail.Grant(s, new Dictionary<int, int> { { Type(id) == Sawmill ? 6 : 1, output } });
			}
			if (Type(id) == Sawmill)
			{
				Sm_Sawmills reply = new Sm_Sawmills { action = Sm_Sawmills.Action.RESP_REVENUE, resultCode = output > 0 ? 0 : 1, isSuccess = output > 0 };
				reply.sawmillPojo.Add(new Sm_SawmillPojo { buildingId = id, revenueResourceNum = output });
				s.Send(371, reply);
			}
			else
			{
				Sm_Residences reply = new Sm_Residences { action = Sm_Residences.Action.REVENUE, isSuccess = output > 0 };
				reply.residencePojo.Add(new Sm_ResidencePojo { buildingId = id, revenueResourceNum = output });
				s.Send(181, reply);
			}
		}

		static void Affairs(Session s, Cm_NewCityHallAffairs req)
		{
			Player player = s.player;
			Sm_NewCityHallAffairs reply = new Sm_NewCityHallAffairs { action = (Sm_NewCityHallAffairs.Action)req.action, questionId = req.questionId };
			Dictionary<int, int> gained = new Dictionary<int, int>();
			switch (req.action)
			{
				case Cm_NewCityHallAffairs.Action.ANSWER:
					if (player.answersLeft <= 0 || !player.questions.ContainsKey(req.questionId) || !player.answered.Add(req.questionId)) reply.resultCode = 1;
					else
					{
						player.answersLeft--;
						player.achievements += (int)Tables.Number("NewCityHallGrade", player.questions[req.questionId], 1);
					}
					break;
				case Cm_NewCityHallAffairs.Action.REFRESH:
					if (player.refreshesLeft <= 0) reply.resultCode = 1;
					else
					{
						player.refreshesLeft--;
						int next = 1;
						foreach (int id in player.questions.Keys) next = Math.Max(next, id + 1);
						foreach (int id in player.answered)
						{
							player.questions[next] = player.questions[id];
							player.questions.Remove(id);
							next++;
						}
						player.answered.Clear();
					}
					break;
				case Cm_NewCityHallAffairs.Action.GET_ONE_REWARDS:
				case Cm_NewCityHallAffairs.Action.GET_ALL_CAN_GET_REWARDS:
					for (int i = 0; i < player.affairRewards.Count; i++)
					{
						Sm_NewCityHallAffairsRewards reward = player.affairRewards[i];
						if ((req.action == Cm_NewCityHallAffairs.Action.GET_ONE_REWARDS && i != req.rewardsId) || reward.hasGet || reward.needAchievements > player.achievements) continue;
						reward.hasGet = true;
						int have;
						gained.TryGetValue(reward.itemId, out have);
						gained[reward.itemId] = have + reward.count;
					}
					if (gained.Count == 0) reply.resultCode = 1;
					break;
				case Cm_NewCityHallAffairs.Action.SYNC_ALL:
					break;
				default:
					Log.Line("game", "<- 540 " + req.action + " not answered");
					return;
			}
			Log.Line("game", "<- 540 " + req.action + " " + req.questionId + "/" + req.rewardsId + ": " + reply.resultCode);
			Mail.Grant(s, gained);
			reply.affairsInfo = new Sm_NewCityHallAffairsInfo { freeTimes = player.refreshesLeft, remainAnswerTimes = player.answersLeft, curAchievements = player.achievements };
			foreach (KeyValuePair<int, int> q in player.questions)
			{
				reply.affairsInfo.questionLis.Add(new Sm_NewCityHallAffairsQuestion { questionId = q.Key, questionGrade = q.Value, hasAnswer = player.answered.Contains(q.Key) });
			}
			reply.rewardsInfo = new Sm_NewCityHallAffairsRewardsInfo();
			reply.rewardsInfo.rewardLis.AddRange(player.affairRewards);
			s.Send(541, reply);
		}
	}
}
