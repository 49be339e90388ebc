// Stands in for the game server's country battle: 460 -> 461 (SYNC, SYNC_CITIES_SATUS, EDITORIAL_ARMY, DISMISSED_ARMY, MARCH,
// ARRIVE, SYNC_CITY_INFO_IN_BATTLE_INFO, CHECK_CAN_RETIRE, RETIRE, CHECK_CAN_BREAKTHROUGH, BREAKTHROUGH, SYNC_GOODS,
// POINTEXCHANGE, SYNC_CITY_KILL_OCCUPIED_REWARDS, GET_MASS_REWARD). The map is the CountryBattle_City table: each city starts
// held by its Country and keeps who took it in the player's state, with the player's teams (armies) by slot. A team is made
// of the player's heroes (none in another team) in its country's born city, and dismissed when not in battle; it marches
// (or, from a battle, retreats or breaks through) to a neighbouring city (NearCity) and is there at once, in battle when
// another country holds it. A city's battle is fought as it is looked at: the first look shows the player's teams lined
// up against the city's garrison (CountryBattle_City_MonstersIdOfArmy), the next their win: they take the city and wait in
// it. The shop sells the FixedDrop goods of CountryBattleMarketGoods row Goods, each once, for country points (103).
// Posts 500 -> 501 (SYNC_ALL, answered as the update the post window draws): the ranked posts of the CountryBattlePost
// table (PostRank above 0) are held by robots named from the NameRandom rows; the player holds the post kept in the
// player's state (at first the unranked one), ranked after them. The post shop (SYNC_GOODS, answered as the reply the
// shop draws; POINTEXCHANGE, then the shop's goods again) sells, for each CountryBattlePostMarketGoods row (the good's id),
// its FixedDrop item, DropCount of it, once for its GameMoney in post points (105). The king's war 462 -> 463 (its reward
// buttons' REWARD, REWARD_COUNTRY): answered with no reward, as the war has no state here; BUY_FOOD buys a KingdomsWarFodder
// row's Fodder for its Money in vip money. Every answer carries the player's forage.
using System.Collections.Generic;
using soldaNia.mProject.gameServer.protos;
using Side = soldaNia.mProject.gameServer.protos.Sm_CountryWar_City_Info_In_Battle_Member_Page.MemberSide;
using Nation = soldaNia.mProject.gameServer.protos.Sm_CountryWar_City_Info_In_Battle_Member_Page.Country;

namespace Servers
{
	public partial class Player
	{
		// country battle: city id -> the country holding it, once it changed hands; team slot -> team
		public readonly Dictionary<int, Sm_CountryWar_City_Info_In_Battle_Member_Page.Country> countryCities = new Dictionary<int, Sm_CountryWar_City_Info_In_Battle_Member_Page.Country>();
		public readonly Dictionary<int, Sm_CountryWar_Army> countryArmies = new Dictionary<int, Sm_CountryWar_Army>();
		// the country battle post held (a CountryBattlePost row), 0 for the unranked one
		public int post;
		// the cities whose battle was looked at once; the shop's and the post shop's goods bought (their idx)
		public readonly HashSet<int> countryBattlesSeen = new HashSet<int>();
		public readonly List<int> countryGoods = new List<int>(), postGoods = new List<int>();
		// the king's war: the forage bought
		public int forage;
	}

	public static class Country
	{
		const int CountryCell = 2, BornPlaceCell = 3, NearCountCell = 7, PostRankCell = 7, Points = 103, Goods = 1;
		public const int PostPoints = 105;
		// CountryBattlePostMarketGoods cells: the item, its count, its price
		const int PostItemCell = 1, PostCountCell = 2, PostPriceCell = 7;
		// KingdomsWarFodder cells: the forage a row gives, its price in vip money
		const int FodderCell = 1, FodderPriceCell = 2;

		/// <summary>
		/// What a new player starts with: country points for the shop, post points for the post shop.
		/// </summary>
		public static void Seed(Player player)
		{
			player.resources[Points] = 100;
			player.resources[PostPoints] = 100;
		}

		public static void Register(TcpServer server)
		{
			server.On(460, (s, body) => { if (Game.Online(s, 460)) Answer(s, TcpServer.Parse<Cm_CountryWar>(body)); });
			server.On(500, (s, body) => { if (Game.Online(s, 500)) Posts(s, TcpServer.Parse<Cm_CountryWarPost>(body)); });
			server.On(462, (s, body) => { if (Game.Online(s, 462)) King(s, TcpServer.Parse<Cm_Kingdom>(body)); });
		}

		static void King(Session s, Cm_Kingdom req)
		{
			Sm_Kingdom reply = new Sm_Kingdom();
			if (req.action == Cm_Kingdom.Action.BUY_FOOD)
			{
				long price = Tables.Number("KingdomsWarFodder", req.foodId, FodderPriceCell);
				if (!Tables.Rows("KingdomsWarFodder").ContainsKey(req.foodId) || Bag.Resource(s.player, Bag.Gold) < price) reply.resultCode = 1;
				else
				{
					Mail.Grant(s, new Dictionary<int, int> { { Bag.Gold, (int)-price } });
					s.player.forage += (int)Tables.Number("KingdomsWarFodder", req.foodId, FodderCell);
				}
			}
			reply.food = s.player.forage;
			Log.Line("game", "<- 462 " + req.action + " " + req.foodId + ": " + reply.resultCode);
			s.Send(463, reply);
		}

		static void Answer(Session s, Cm_CountryWar req)
		{
			Player player = s.player;
			Sm_CountryWar reply = new Sm_CountryWar();
			Sm_CountryWar_Army army;
			player.countryArmies.TryGetValue(req.armyId, out army);
			if (req.action == Cm_CountryWar.Action.SYNC)
			{
				reply.action = Sm_CountryWar.Action.RESP_SYNC;
				reply.belongToCountry = Mine(player);
				reply.countryWarSimpleId = player.area;
				Cities(player, reply);
				reply.armies.AddRange(player.countryArmies.Values);
			}
			else if (req.action == Cm_CountryWar.Action.SYNC_CITIES_SATUS)
			{
				reply.action = Sm_CountryWar.Action.RESP_SYNC_CITIES_SATUS;
				Cities(player, reply);
			}
			else if (req.action == Cm_CountryWar.Action.EDITORIAL_ARMY)
			{
				reply.action = Sm_CountryWar.Action.RESP_EDITORIAL_ARMY;
				if (!Free(player, req))
				{
					reply.resultCode = 1;
				}
				else
				{
					if (army == null) army = new Sm_CountryWar_Army { armyId = req.armyId, status = Sm_CountryWar_Army.ArmyStatus.IN_IDLE, inCityId = BornCity(player) };
					army.heroAndLocs.Clear();
					army.heroAndLocs.AddRange(req.heroAndLocs);
					player.countryArmies[req.armyId] = army;
					reply.armies.Add(army);
				}
			}
			else if (req.action == Cm_CountryWar.Action.MARCH)
			{
				reply.action = Sm_CountryWar.Action.RESP_MARCH;
				if (army == null || army.status != Sm_CountryWar_Army.ArmyStatus.IN_IDLE || army.inCityId != req.startCityId || !Near(req.startCityId, req.targetCityId))
				{
					reply.resultCode = 1;
				}
				else
				{
					Move(player, army, req.targetCityId);
					reply.armies.Add(army);
				}
			}
			else if (req.action == Cm_CountryWar.Action.DISMISSED_ARMY)
			{
				reply.action = Sm_CountryWar.Action.RESP_DISMISSED_ARMY;
				if (army == null || army.status == Sm_CountryWar_Army.ArmyStatus.IN_BATTLE)
				{
					reply.resultCode = 1;
				}
				else
				{
					player.countryArmies.Remove(req.armyId);
					army.status = Sm_CountryWar_Army.ArmyStatus.DISMISED;
					reply.dismissedArmyId = req.armyId;
					reply.armies.Add(army);
				}
			}
			else if (req.action == Cm_CountryWar.Action.CHECK_CAN_RETIRE || req.action == Cm_CountryWar.Action.CHECK_CAN_BREAKTHROUGH)
			{
				// 0: the player has teams in the city's battle to move; -5: none there
				reply.action = req.action == Cm_CountryWar.Action.CHECK_CAN_RETIRE ? Sm_CountryWar.Action.RESP_CHECK_CAN_RETIRE : Sm_CountryWar.Action.RESP_CHECK_CAN_BREAKTHROUGH;
				reply.checkCityId = req.targetCityId;
				reply.checkRs = Fighting(player, req.targetCityId).Count > 0 ? 0 : -5;
			}
			else if (req.action == Cm_CountryWar.Action.RETIRE || req.action == Cm_CountryWar.Action.BREAKTHROUGH)
			{
				reply.action = req.action == Cm_CountryWar.Action.RETIRE ? Sm_CountryWar.Action.RESP_RETIRE : Sm_CountryWar.Action.RESP_BREAKTHROUGH;
				foreach (Sm_CountryWar_Army a in Fighting(player, req.startCityId))
				{
					if (!req.armyIds.Contains(a.armyId) || !Near(req.startCityId, req.targetCityId)) continue;
					Move(player, a, req.targetCityId);
					reply.armies.Add(a);
				}
				if (reply.armies.Count == 0) reply.resultCode = 1;
				if (Fighting(player, req.startCityId).Count == 0) player.countryBattlesSeen.Remove(req.startCityId);
			}
			else if (req.action == Cm_CountryWar.Action.SYNC_GOODS || req.action == Cm_CountryWar.Action.POINTEXCHANGE)
			{
				bool buy = req.action == Cm_CountryWar.Action.POINTEXCHANGE;
				reply.action = buy ? Sm_CountryWar.Action.RESP_POINTEXCHANGE : Sm_CountryWar.Action.RESP_SYNC_GOODS;
				if (buy && !Tower.Exchange(s, Tower.FixedDrop("CountryBattleMarketGoods", Goods), req.buyGood == null ? -1 : req.buyGood.idx, player.countryGoods, Points)) reply.resultCode = 1;
				reply.marketInfo = Market(player);
			}
			else if (req.action == Cm_CountryWar.Action.SYNC_CITY_KILL_OCCUPIED_REWARDS)
			{
				reply.action = Sm_CountryWar.Action.RESP_SYNC_CITY_KILL_OCCUPIED_REWARDS;
			}
			else if (req.action == Cm_CountryWar.Action.ARRIVE)
			{
				reply.action = Sm_CountryWar.Action.RESP_ARRIVE;
				if (army == null) reply.resultCode = 1;
				else reply.armies.Add(army);
			}
			else if (req.action == Cm_CountryWar.Action.SYNC_CITY_INFO_IN_BATTLE_INFO)
			{
				reply.action = Sm_CountryWar.Action.RESP_SYNC_CITY_INFO_IN_BATTLE_INFO;
				if (!Battle(player, req.targetCityId, reply)) reply.resultCode = 1;
			}
			else if (req.action == Cm_CountryWar.Action.GET_MASS_REWARD)
			{
				reply.action = Sm_CountryWar.Action.GET_MASS_REWARD;
			}
			else
			{
				Log.Line("game", "<- 460 " + req.action + " not answered");
				return;
			}
			Log.Line("game", "<- 460 " + req.action + " " + req.armyId + " " + req.targetCityId + ": " + reply.resultCode);
			s.Send(461, reply);
			if (reply.resultCode != 0 || reply.armies.Count == 0 || reply.action == Sm_CountryWar.Action.RESP_SYNC) return;
			// what the map and the main window are told of the teams (and the cities) that changed
			if (reply.action == Sm_CountryWar.Action.RESP_EDITORIAL_ARMY) s.Send(461, new Sm_CountryWar { action = Sm_CountryWar.Action.ACTION_JOIN_SUCC });
			Sm_CountryWar update = new Sm_CountryWar { action = Sm_CountryWar.Action.RESP_SYNC_ARMIES };
			update.armies.AddRange(reply.armies);
			s.Send(461, update);
			Sm_CountryWar cities = new Sm_CountryWar { action = Sm_CountryWar.Action.RESP_SYNC_CITIES_SATUS };
			Cities(player, cities);
			s.Send(461, cities);
			s.Send(461, new Sm_CountryWar { action = Sm_CountryWar.Action.UPDATETEAMLIST });
		}

		/// <summary>
		/// The city's battle: the player's teams fighting there against its garrison, lined up at the first look; at the
		/// next their side wins, the city becomes the player's country's and the teams wait in it.
		/// </summary>
		static bool Battle(Player player, int cityId, Sm_CountryWar reply)
		{
			List<Sm_CountryWar_Army> fighting = Fighting(player, cityId);
			if (fighting.Count == 0) return false;
			bool over = !player.countryBattlesSeen.Add(cityId);
			int garrison = 0;
			foreach (int id in Tables.Rows("CountryBattle_City_MonstersIdOfArmy").Keys) garrison = id;
			Sm_CountryWar_City_Info_In_Battle_Base info = new Sm_CountryWar_City_Info_In_Battle_Base { curCityId = cityId };
			info.battlingMember.Add(new Sm_CountryWar_City_Info_In_Battle_Battling_Member { memberSide = Side.DEFEND, hpPercent = over ? 0 : 100,
				memberBaseInfo = new Sm_CountryWar_City_Info_In_Battle_Battling_Member_Base { country = Holder(player, cityId), npc = true, npcId = garrison } });
			reply.cityInBattleInfo = new Sm_CountryWar_City_Info_In_Battle_Info { baseInfo = info };
			reply.cityInBattleInfo.memberPages.Add(new Sm_CountryWar_City_Info_In_Battle_Member_Page { memberSide = Side.ATTACK, sumMember = fighting.Count, sumPageNum = 1, curPageNum = 1 });
			reply.cityInBattleInfo.memberPages.Add(new Sm_CountryWar_City_Info_In_Battle_Member_Page { memberSide = Side.DEFEND, sumMember = 1, sumPageNum = 1, curPageNum = 1 });
			if (!over) return true;
			player.countryBattlesSeen.Remove(cityId);
			info.curBattleRs = true;
			info.winnerMemberPlayerId = TcpServer.Bytes(player.id);
			info.battlingMember.Add(new Sm_CountryWar_City_Info_In_Battle_Battling_Member { memberSide = Side.ATTACK, hasKilledNum = 1, hpPercent = 100,
				memberBaseInfo = new Sm_CountryWar_City_Info_In_Battle_Battling_Member_Base { country = Mine(player), memberId = TcpServer.Bytes(player.id), memberName = TcpServer.Bytes(player.name), armyId = fighting[0].armyId, memberIcon = player.iconId } });
			reply.battleOver = true;
			reply.battleWinCountry = Mine(player);
			player.countryCities[cityId] = Mine(player);
			foreach (Sm_CountryWar_Army a in fighting)
			{
				a.status = Sm_CountryWar_Army.ArmyStatus.IN_IDLE;
				reply.armies.Add(a);
			}
			return true;
		}

		static void Posts(Session s, Cm_CountryWarPost req)
		{
			if (req.action == Cm_CountryWarPost.Action.SYNC_GOODS || req.action == Cm_CountryWarPost.Action.POINTEXCHANGE)
			{
				PostShop(s, req);
				return;
			}
			if (req.action != Cm_CountryWarPost.Action.SYNC_ALL)
			{
				Log.Line("game", "<- 500 " + req.action + " not answered");
				return;
			}
			Player player = s.player;
			Sm_CountryWarPost reply = new Sm_CountryWarPost { action = Sm_CountryWarPost.Action.updateLimit, nowPage = 1, allCount = 1, battleTimes = 3 };
			List<int> ranked = new List<int>();
			foreach (int id in Tables.Rows("CountryBattlePost").Keys)
			{
				if (Tables.Number("CountryBattlePost", id, PostRankCell) > 0) ranked.Add(id);
				else if (player.post == 0) player.post = id;
			}
			ranked.Sort((a, b) => Tables.Number("CountryBattlePost", a, PostRankCell).CompareTo(Tables.Number("CountryBattlePost", b, PostRankCell)));
			List<string[]> names = new List<string[]>(Tables.Rows("NameRandom").Values);
			for (int n = 0; n < ranked.Count; n++)
			{
				byte[] name = TcpServer.Bytes(names[n % names.Count][1] + names[(n + 1) % names.Count][2]);
				reply.left_playerInfo.Add(new Sm_CountryWarPost_Player_Left { numero = n + 1, postId = ranked[n], playerName = name });
				reply.right_playerInfo.Add(new Sm_CountryWarPost_Player_Right { postId = ranked[n], playerName = name, isRobot = true });
			}
			reply.numero = ranked.Count + 1;
			reply.postId = player.post;
			reply.left_playerInfo.Add(new Sm_CountryWarPost_Player_Left { numero = reply.numero, postId = player.post, playerName = TcpServer.Bytes(player.name), playerId = TcpServer.Bytes(player.id) });
			Log.Line("game", "<- 500 SYNC_ALL: post " + player.post);
			s.Send(501, reply);
		}

		/// <summary>
		/// The post shop's goods (the officer shop's too): item, count, price in post points and the table row.
		/// </summary>
		public static List<int[]> PostGoods()
		{
			List<int[]> goods = new List<int[]>();
			foreach (int id in Tables.Rows("CountryBattlePostMarketGoods").Keys)
			{
				goods.Add(new int[] { (int)Tables.Number("CountryBattlePostMarketGoods", id, PostItemCell), (int)Tables.Number("CountryBattlePostMarketGoods", id, PostCountCell), (int)Tables.Number("CountryBattlePostMarketGoods", id, PostPriceCell), id });
			}
			return goods;
		}

		static void PostShop(Session s, Cm_CountryWarPost req)
		{
			bool buy = req.action == Cm_CountryWarPost.Action.POINTEXCHANGE;
			Sm_CountryWarPost reply = new Sm_CountryWarPost { action = buy ? Sm_CountryWarPost.Action.RESP_POINTEXCHANGE : Sm_CountryWarPost.Action.S_replyMsg };
			List<int[]> goods = PostGoods();
			if (buy && !Tower.Exchange(s, goods, req.buyGood == null ? -1 : req.buyGood.idx, s.player.postGoods, PostPoints)) reply.resultCode = 1;
			reply.marketInfo = new Sm_CountryWarPost_Market { goodBzId = Goods, lastRefreshTime = State.Now() + 24 * 3600 * 1000L };
			for (int idx = 0; idx < goods.Count; idx++)
			{
				reply.marketInfo.goods.Add(new Sm_CountryWarPost_Goods { idx = idx, id = goods[idx][3], count = goods[idx][1], status = s.player.postGoods.Contains(idx) ? 1 : 0 });
			}
			Log.Line("game", "<- 500 " + req.action + ": " + reply.resultCode);
			s.Send(501, reply);
			if (buy && reply.resultCode == 0) s.Send(501, new Sm_CountryWarPost { action = Sm_CountryWarPost.Action.S_refreshMagicPostMarket, marketInfo = reply.marketInfo });
		}

		/// <summary>
		/// A team is made of heroes, all the player's and none in another of the player's teams.
		/// </summary>
		static bool Free(Player player, Cm_CountryWar req)
		{
			if (req.armyId <= 0 || req.heroAndLocs.Count == 0) return false;
			foreach (Sm_CountryWar_Hero_And_Loc hero in req.heroAndLocs)
			{
				if (!player.heroes.ContainsKey(hero.heroId)) return false;
				foreach (Sm_CountryWar_Army other in player.countryArmies.Values)
				{
					if (other.armyId != req.armyId && other.heroAndLocs.Exists(h => h.heroId == hero.heroId)) return false;
				}
			}
			return true;
		}

		/// <summary>
		/// The cities with who holds them and whether a battle is on there.
		/// </summary>
		static void Cities(Player player, Sm_CountryWar msg)
		{
			foreach (int id in Tables.Rows("CountryBattle_City").Keys)
			{
				msg.cities.Add(new Sm_CountryWar_City { id = id, occupiersCountry = Holder(player, id), status = Fighting(player, id).Count > 0 ? Sm_CountryWar_City.CityStatus.IN_BATTLE : Sm_CountryWar_City.CityStatus.IN_PEACE });
			}
		}

		/// <summary>
		/// The player's teams in the city's battle.
		/// </summary>
		static List<Sm_CountryWar_Army> Fighting(Player player, int cityId)
		{
			return new List<Sm_CountryWar_Army>(player.countryArmies.Values).FindAll(a => a.inCityId == cityId && a.status == Sm_CountryWar_Army.ArmyStatus.IN_BATTLE);
		}

		/// <summary>
		/// A team at once in a city it goes to: in battle there when another country holds it.
		/// </summary>
		static void Move(Player player, Sm_CountryWar_Army army, int cityId)
		{
			army.inCityId = cityId;
			army.finalCityId = cityId;
			army.status = Holder(player, cityId) == Mine(player) ? Sm_CountryWar_Army.ArmyStatus.IN_IDLE : Sm_CountryWar_Army.ArmyStatus.IN_BATTLE;
		}

		/// <summary>
		/// The shop: its goods and whether each is bought; the next restock a day away.
		/// </summary>
		static Sm_CountryWar_Market Market(Player player)
		{
			Sm_CountryWar_Market market = new Sm_CountryWar_Market { goodBzId = Goods, lastRefreshTime = State.Now() + 24 * 3600 * 1000L };
			List<int[]> goods = Tower.FixedDrop("CountryBattleMarketGoods", Goods);
			for (int idx = 0; idx < goods.Count; idx++)
			{
				market.goods.Add(new Sm_CountryWar_Goods { idx = idx, id = goods[idx][0], count = goods[idx][1], status = player.countryGoods.Contains(idx) ? 1 : 0 });
			}
			return market;
		}

		static Nation Holder(Player player, int cityId)
		{
			Nation country;
			return player.countryCities.TryGetValue(cityId, out country) ? country : (Nation)Tables.Number("CountryBattle_City", cityId, CountryCell);
		}

		static Nation Mine(Player player)
		{
			return player.country == "SHU" ? Nation.SHU : player.country == "WU" ? Nation.WU : Nation.WEI;
		}

		static int BornCity(Player player)
		{
			foreach (KeyValuePair<int, string[]> row in Tables.Rows("CountryBattle_City"))
			{
				if ((Nation)Tables.Number("CountryBattle_City", row.Key, CountryCell) == Mine(player) && Tables.Number("CountryBattle_City", row.Key, BornPlaceCell) == 1) return row.Key;
			}
			return 0;
		}

		static bool Near(int from, int to)
		{
			long count = Tables.Number("CountryBattle_City", from, NearCountCell);
			for (int n = 0; n < count; n++)
			{
				if (Tables.Number("CountryBattle_City", from, NearCountCell + 1 + n) == to) return true;
			}
			return false;
		}
	}
}
