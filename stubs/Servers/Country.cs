// Stands in for the game server's country battle: 460 -> 461 (SYNC, SYNC_CITIES_SATUS, EDITORIAL_ARMY, MARCH, ARRIVE,
// SYNC_CITY_INFO_IN_BATTLE_INFO, GET_MASS_REWARD). The map is the CountryBattle_City table: each city starts held by its
// Country and keeps who took it in the player's state, with the player's teams (armies) by slot. A team is made of the
// player's heroes (none in another team) in its country's born city; it marches to a neighbouring city (NearCity) and is
// there at once, in battle when another country holds it. The battle of a city is over when it is looked at: the
// player's teams beat the city's garrison (CountryBattle_City_MonstersIdOfArmy), take the city and wait in it.
// Posts 500 -> 501 (SYNC_ALL, answered as the update the post window draws): the ranked posts of the CountryBattlePost
// table (PostRank above 0) are held by robots named from the NameRandom rows; the player holds the post kept in the
// player's state (at first the unranked one), ranked after them.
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
	}

	public static class Country
	{
		const int CountryCell = 2, BornPlaceCell = 3, NearCountCell = 7, PostRankCell = 7;

		public static void Register(TcpServer server)
		{
			server.On(460, (s, body) => { if (Game.Online(s, 460)) Answer(s, TcpServer.Parse<Cm_CountryWar>(body)); });
			server.On(500, (s, body) => { if (Game.Online(s, 500)) Posts(s, TcpServer.Parse<Cm_CountryWarPost>(body)); });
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
				Cities(player, reply, null);
				reply.armies.AddRange(player.countryArmies.Values);
			}
			else if (req.action == Cm_CountryWar.Action.SYNC_CITIES_SATUS)
			{
				reply.action = Sm_CountryWar.Action.RESP_SYNC_CITIES_SATUS;
				Cities(player, reply, null);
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
					army.inCityId = req.targetCityId;
					army.finalCityId = req.targetCityId;
					army.status = Holder(player, req.targetCityId) == Mine(player) ? Sm_CountryWar_Army.ArmyStatus.IN_IDLE : Sm_CountryWar_Army.ArmyStatus.IN_BATTLE;
					reply.armies.Add(army);
				}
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
			Sm_CountryWar update = new Sm_CountryWar { action = Sm_CountryWar.Action.UPDATE_ARMY_STATUS_CAN_HANDLE };
			update.armies.AddRange(reply.armies);
			s.Send(461, update);
			Sm_CountryWar cities = new Sm_CountryWar { action = Sm_CountryWar.Action.RESP_SYNC_CITIES_SATUS };
			Cities(player, cities, reply.armies[0].inCityId);
			s.Send(461, cities);
			s.Send(461, new Sm_CountryWar { action = Sm_CountryWar.Action.UPDATETEAMLIST });
		}

		/// <summary>
		/// The city's battle, as it ends: the player's teams fighting there against its garrison. Their side wins, the city
		/// becomes the player's country's and the teams wait in it.
		/// </summary>
		static bool Battle(Player player, int cityId, Sm_CountryWar reply)
		{
			List<Sm_CountryWar_Army> fighting = new List<Sm_CountryWar_Army>();
			foreach (Sm_CountryWar_Army a in player.countryArmies.Values)
			{
				if (a.inCityId == cityId && a.status == Sm_CountryWar_Army.ArmyStatus.IN_BATTLE) fighting.Add(a);
			}
			if (fighting.Count == 0) return false;
			int garrison = 0;
			foreach (int id in Tables.Rows("CountryBattle_City_MonstersIdOfArmy").Keys) garrison = id;
			Sm_CountryWar_City_Info_In_Battle_Base info = new Sm_CountryWar_City_Info_In_Battle_Base { curCityId = cityId, curBattleRs = true, winnerMemberPlayerId = TcpServer.Bytes(player.id) };
			info.battlingMember.Add(new Sm_CountryWar_City_Info_In_Battle_Battling_Member { memberSide = Side.ATTACK, hasKilledNum = 1, hpPercent = 100,
				memberBaseInfo = new Sm_CountryWar_City_Info_In_Battle_Battling_Member_Base { country = Mine(player), memberId = TcpServer.Bytes(player.id), memberName = TcpServer.Bytes(player.name), armyId = fighting[0].armyId, memberIcon = player.iconId } });
			info.battlingMember.Add(new Sm_CountryWar_City_Info_In_Battle_Battling_Member { memberSide = Side.DEFEND, hpPercent = 0,
				memberBaseInfo = new Sm_CountryWar_City_Info_In_Battle_Battling_Member_Base { country = Holder(player, cityId), npc = true, npcId = garrison } });
			reply.cityInBattleInfo = new Sm_CountryWar_City_Info_In_Battle_Info { baseInfo = info };
			reply.cityInBattleInfo.memberPages.Add(new Sm_CountryWar_City_Info_In_Battle_Member_Page { memberSide = Side.ATTACK, sumMember = fighting.Count, sumPageNum = 1, curPageNum = 1 });
			reply.cityInBattleInfo.memberPages.Add(new Sm_CountryWar_City_Info_In_Battle_Member_Page { memberSide = Side.DEFEND, sumMember = 1, sumPageNum = 1, curPageNum = 1 });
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
		/// The cities with who holds them and whether a battle is on there; one city, or all where cityId is null.
		/// </summary>
		static void Cities(Player player, Sm_CountryWar msg, int? cityId)
		{
			foreach (int id in Tables.Rows("CountryBattle_City").Keys)
			{
				if (cityId != null && id != cityId) continue;
				bool battle = false;
				foreach (Sm_CountryWar_Army a in player.countryArmies.Values) battle |= a.inCityId == id && a.status == Sm_CountryWar_Army.ArmyStatus.IN_BATTLE;
				msg.cities.Add(new Sm_CountryWar_City { id = id, occupiersCountry = Holder(player, id), status = battle ? Sm_CountryWar_City.CityStatus.IN_BATTLE : Sm_CountryWar_City.CityStatus.IN_PEACE });
			}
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
