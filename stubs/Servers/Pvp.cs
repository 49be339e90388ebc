// Stands in for the game server's arena, officer ranks and rankings: arena 360 -> 361 (SYNC, PLUNDER, GO_TO_BATTLE_2,
// BATTLE_PLAY_BACK, STOREDEFEND, SYNC_RANK_INFO; the arena shop's SYNC_GOODS, POINTEXCHANGE), officer ranks 362 -> 363
// (SYNC, STOREDEFEND, MATCH, RANK_LIST, MONEY; the officer shop's SYNC_GOODS, BUY_GOODS, FRESH_SHOP), rankings 366 -> 367
// (PVP, MILITARYRANK), a marquee 470 -> 472 to all online.
// The opponents are the state's other players of the area: three rivals with heroes are seeded beside the others; a
// player is ranked below the rest when first seen. A fight is made into a battle script by the client's own script maker
// (as the game server does), from both sides' heroes at their levels, with their skills at the levels their players have
// (Hua Xiong's Yellow Turban has not learned his super skill, as the campaign's, PVEMonster 2001, has not); a won fight
// against a better ranked player swaps the two ranks and gives the arena points ArenaWinPoints. Every fight is kept with
// its script for playback. The arena shop sells the FixedDrop of the PVPMarketGoods row ArenaGoods, each once.
// The officer ranks go by score: the first three hold the country battle's posts Posts (CountryBattlePost rows, whose
// ItemList is the salary, taken once); a match fights the player next above in score, and a win adds the score
// OfficerWinScore. The officer shop sells the country battle's post shop goods (Country.PostGoods, for post points), each
// once until a restock, which costs the CountryBattlePostMarket row's RestockConsume in gold.
// The tries a day are the PVPConfig rows ArenaTries and OfficerTries. A new player has some arena points.
using System;
using System.Collections.Generic;
using AlleFen;
using AlleFen.BattleAutoClient;
using AlleFen.BattleScriptMaker;
using soldaNia.mProject.gameServer.protos;

namespace Servers
{
	public partial class Player
	{
		// arena rank (0: not ranked yet), tries left, the defending heroes the player set (slot -> hero id)
		public int pvpRank, pvpTries;
		public readonly SortedDictionary<int, int> pvpDefence = new SortedDictionary<int, int>();
		// the arena shop's goods (by idx) bought
		public readonly List<int> pvpBought = new List<int>();
		// officer rank: score, wins in a row and the best run, matches left, salary taken, the line-up
		public int officerScore, officerWins, officerBestWins, officerTries;
		public bool officerPaid;
		public readonly SortedDictionary<int, int> officerDefence = new SortedDictionary<int, int>();
		// officer shop: the goods (by idx) bought since the last restock, the restocks
		public readonly List<int> officerGoods = new List<int>();
		public int officerRestocks;
	}

	public partial class State
	{
		public readonly List<Fight> fights = new List<Fight>();
	}

	public class Fight
	{
		public string id, time, script;
		public Player attacker, defender;
		public bool won;
	}

	public static class Pvp
	{
		public const int ArenaTries = 1101, OfficerTries = 1102, OfficerWinScore = 1103, ArenaWinPoints = 1104, ArenaGoods = 1;
		public static readonly int[] Posts = { 1, 2, 3 };

		// the rivals: name, level, head, country, officer score, then their heroes (hero id, level), which all defend
		static readonly object[][] Rivals = {
			new object[] { "Lu Bu", 30, 2, "SHU", 300, 101, 30, 102, 30 },
			new object[] { "Zhang Liao", 20, 3, "WEI", 200, 101, 15 },
			new object[] { "Hua Xiong", 5, 4, "WU", 50, 202, 1 },
		};

		// what a new player has: arena points, the tries of a day
		public static void Seed(Player player)
		{
			player.resources[(int)RESOURCE_TYPE.PVPPOINT] = 100;
			player.pvpTries = (int)Tables.Number("PVPConfig", ArenaTries, 1);
			player.officerTries = (int)Tables.Number("PVPConfig", OfficerTries, 1);
		}

		public static void Register(TcpServer server)
		{
			State state = server.state;
			// the battle's heroes are read from the client's tables, where the table writer puts them, when no client runs here
			if (RuntimeCommon._localPath.Length == 0) RuntimeCommon._localPath = System.IO.Path.GetDirectoryName(System.IO.Path.GetDirectoryName(ServerHost.FindConfig()));
			foreach (object[] rival in Rivals)
			{
				string name = (string)rival[0];
				Player p = state.AddPlayer(state.AddAccount(name.Replace(" ", "").ToLower(), "arena"), 3, name, 1, (int)rival[2], (string)rival[3]);
				p.level = (int)rival[1];
				p.officerScore = (int)rival[4];
				p.heroes.Clear();
				for (int i = 5; i < rival.Length; i += 2)
				{
					p.heroes[(int)rival[i]] = (int)rival[i + 1];
					p.pvpDefence[i / 2 - 2] = (int)rival[i];
				}
				if (name == "Hua Xiong") p.heroSkillLevels[202] = new Dictionary<int, int> { { 20101, 0 } };
				Rank(state, p);
			}
			server.On(360, (s, body) => { if (Game.Online(s, 360)) Arena(s, TcpServer.Parse<Cm_Pvp>(body)); });
			server.On(362, (s, body) => { if (Game.Online(s, 362)) Officer(s, TcpServer.Parse<Cm_MilitaryRank>(body)); });
			server.On(366, (s, body) => { if (Game.Online(s, 366)) Ranking(s, TcpServer.Parse<Cm_RANK>(body)); });
			server.On(470, (s, body) => { if (Game.Online(s, 470)) Marquee(s, TcpServer.Parse<Cm_Marquee>(body)); });
		}

		/// <summary>
		/// A player's marquee (the arena's win sends one) goes to every player online.
		/// </summary>
		static void Marquee(Session s, Cm_Marquee req)
		{
			Sm_MarqueePack pack = new Sm_MarqueePack { action = Sm_MarqueePack.Action.SEND };
			pack.content.Add(new MarqueeData { type = MarqueeData.Type.USER, content = req.content });
			Log.Line("game", "<- 470 marquee " + TcpServer.Str(req.content));
			foreach (Session other in s.server.sessions)
			{
				if (other.player != null) other.Send(472, pack);
			}
		}

		static void Arena(Session s, Cm_Pvp req)
		{
			Player player = s.player;
			State state = s.server.state;
			Sm_Pvp reply = new Sm_Pvp();
			Player enemy;
			state.playersById.TryGetValue(TcpServer.Str(req.bePlunderId), out enemy);
			Rank(state, player);
			if (req.action == Cm_Pvp.Action.SYNC || req.action == Cm_Pvp.Action.SYNC_RANK_INFO)
			{
				reply.action = req.action == Cm_Pvp.Action.SYNC ? Sm_Pvp.Action.RSEP_SYNC : Sm_Pvp.Action.RSEP_SYNC_RANK_INFO;
				if (req.action == Cm_Pvp.Action.SYNC_RANK_INFO) reply.rankInfo.AddRange(Ranks(state));
			}
			else if (req.action == Cm_Pvp.Action.PLUNDER)
			{
				reply.action = Sm_Pvp.Action.RSEP_PLUNDER;
				if (enemy == null || enemy == player)
				{
					reply.resultCode = 1;
				}
				else
				{
					reply.battleTargetId = req.bePlunderId;
					reply.enemyInfo = new Sm_Pvp_Enemy { enemyId = req.bePlunderId };
					foreach (KeyValuePair<int, int> d in Defence(enemy.pvpDefence, enemy)) reply.enemyInfo.defendHeros.Add(PvpHero(enemy, d));
				}
			}
			else if (req.action == Cm_Pvp.Action.GO_TO_BATTLE_2)
			{
				reply.action = Sm_Pvp.Action.RSEP_GO_TO_BATTLE_2;
				SortedDictionary<int, int> heroes = new SortedDictionary<int, int>();
				foreach (Sm_Pvp_HeroIdAndLoc h in req.plunderHeros)
				{
					if (player.heroes.ContainsKey(h.id)) heroes[h.idx] = h.id;
				}
				if (enemy == null || enemy == player || player.pvpTries <= 0 || heroes.Count == 0 || heroes.Count != req.plunderHeros.Count)
				{
					reply.resultCode = 1;
				}
				else
				{
					player.pvpTries--;
					int mine = Rank(state, player), theirs = Rank(state, enemy);
					Fight fight = Attack(state, player, heroes, enemy);
					reply.battleRes = fight.won;
					reply.battleData = new Sm_Pvp_Battle_Data { battleId = TcpServer.Bytes(fight.id), battleScript = TcpServer.Bytes(fight.script) };
					reply.rankChangeInfo = new Sm_Pvp_BattleRankChangeInfo { selfPreRank = mine, selfCurRank = player.pvpRank, enemyPreRank = theirs, enemyCurRank = enemy.pvpRank };
					if (fight.won)
					{
						reply.afterBattleGetRewards = new Sm_Pvp_AfterBattleGetRewards { id = (int)RESOURCE_TYPE.PVPPOINT, count = (int)Tables.Number("PVPConfig", ArenaWinPoints, 1) };
						Mail.Grant(s, new Dictionary<int, int> { { reply.afterBattleGetRewards.id, reply.afterBattleGetRewards.count } });
					}
				}
			}
			else if (req.action == Cm_Pvp.Action.BATTLE_PLAY_BACK)
			{
				reply.action = Sm_Pvp.Action.RSEP_BATTLE_PLAY_BACK;
				Fight fight = state.fights.Find(f => f.id == TcpServer.Str(req.recordId) && (f.attacker == player || f.defender == player));
				if (fight == null) reply.resultCode = 1;
				else reply.battleData = new Sm_Pvp_Battle_Data { battleId = req.recordId, battleScript = TcpServer.Bytes(fight.script) };
			}
			else if (req.action == Cm_Pvp.Action.SYNC_GOODS || req.action == Cm_Pvp.Action.POINTEXCHANGE)
			{
				reply.action = req.action == Cm_Pvp.Action.SYNC_GOODS ? Sm_Pvp.Action.RSEP_SYNC_GOODS : Sm_Pvp.Action.RSEP_POINTEXCHANGE;
				List<int[]> goods = Tower.FixedDrop("PVPMarketGoods", ArenaGoods);
				if (req.action == Cm_Pvp.Action.POINTEXCHANGE && !Tower.Exchange(s, goods, req.buyGood == null ? -1 : req.buyGood.idx, player.pvpBought, (int)RESOURCE_TYPE.PVPPOINT)) reply.resultCode = 1;
				reply.pvpMarketInfo = new Sm_Pvp_Market { goodBzId = ArenaGoods, lastRefreshTime = State.Now() };
				for (int i = 0; i < goods.Count; i++) reply.pvpMarketInfo.pvpGoods.Add(new Sm_Pvp_Goods { idx = i, id = goods[i][0], count = goods[i][1], status = player.pvpBought.Contains(i) ? 1 : 0 });
			}
			else if (req.action == Cm_Pvp.Action.STOREDEFEND)
			{
				reply.action = Sm_Pvp.Action.RSEP_STOREDEFEND;
				reply.resultCode = Store(player, player.pvpDefence, req.defendHeros.ConvertAll(h => new KeyValuePair<int, int>(h.idx, h.id))) ? 0 : 1;
			}
			else
			{
				Log.Line("game", "<- 360 " + req.action + " not answered");
				return;
			}
			if (reply.resultCode == 0) reply.pvpInfo = Info(state, player);
			Log.Line("game", "<- 360 " + req.action + ": " + reply.resultCode);
			s.Send(361, reply);
		}

		static void Officer(Session s, Cm_MilitaryRank req)
		{
			Player player = s.player;
			State state = s.server.state;
			Sm_MilitaryRank reply = new Sm_MilitaryRank();
			if (req.action == Cm_MilitaryRank.Action.SYNC || req.action == Cm_MilitaryRank.Action.RANK_LIST)
			{
				reply.action = req.action == Cm_MilitaryRank.Action.SYNC ? Sm_MilitaryRank.Action.RESP_SYNC : Sm_MilitaryRank.Action.RESP_RANK_LIST;
				reply.rankList.AddRange(OfficerRanks(state, req.action == Cm_MilitaryRank.Action.SYNC ? Posts.Length : int.MaxValue));
			}
			else if (req.action == Cm_MilitaryRank.Action.STOREDEFEND)
			{
				reply.action = Sm_MilitaryRank.Action.RESP_STOREDEFEND;
				reply.resultCode = Store(player, player.officerDefence, req.defendHeros.ConvertAll(h => new KeyValuePair<int, int>(h.idx, h.id))) ? 0 : 1;
				if (reply.resultCode == 0) reply.defendHeros.AddRange(req.defendHeros);
			}
			else if (req.action == Cm_MilitaryRank.Action.MATCH)
			{
				reply.action = Sm_MilitaryRank.Action.RESP_MATCH;
				// the player next above in score (the first: the second), so players at a new player's score do not bar the way up
				List<Player> order = OfficerOrder(state).FindAll(p => p != player && p.heroes.Count > 0);
				Player enemy = order.FindLast(p => p.officerScore > player.officerScore) ?? (order.Count > 0 ? order[0] : null);
				if (enemy == null || player.officerTries <= 0)
				{
					reply.resultCode = 1;
				}
				else
				{
					player.officerTries--;
					SortedDictionary<int, int> theirs = Defence(enemy.officerDefence, enemy);
					Cm_BEX_Data script = Script(state, player, Defence(player.officerDefence, player), enemy, theirs);
					bool won = script.winSide == BATTLE_SIDE.A;
					player.officerWins = won ? player.officerWins + 1 : 0;
					player.officerBestWins = Math.Max(player.officerBestWins, player.officerWins);
					if (won) player.officerScore += (int)Tables.Number("PVPConfig", OfficerWinScore, 1);
					// the post holders as the match leaves them
					reply.rankList.AddRange(OfficerRanks(state, Posts.Length));
					reply.battleScript = TcpServer.Bytes(JsonHelper.SerializeObject(script));
					reply.targetInfo = OfficerInfo(state, enemy);
					reply.enemy = new Sm_MilitaryRank_Enemy { enemyId = TcpServer.Bytes(enemy.id) };
					foreach (KeyValuePair<int, int> d in theirs) reply.enemy.defendHeros.Add(PvpHero(enemy, d));
				}
			}
			else if (req.action == Cm_MilitaryRank.Action.MONEY)
			{
				reply.action = Sm_MilitaryRank.Action.RESP_MONEY;
				int post = Post(OfficerOrder(state).IndexOf(player));
				if (post == 0 || player.officerPaid)
				{
					reply.resultCode = 1;
				}
				else
				{
					player.officerPaid = true;
					// the post's ItemList: its count, then item and count
					Dictionary<int, int> salary = Tables.Pairs("CountryBattlePost", post, 2);
					Mail.Grant(s, salary);
					reply.showDif = new Sm_MilitaryRank_Show_Dif();
					foreach (KeyValuePair<int, int> item in salary) reply.showDif.resource.Add(new Sm_MilitaryRank_Resource { itemId = item.Key, count = item.Value });
				}
			}
			else if (req.action == Cm_MilitaryRank.Action.SYNC_GOODS || req.action == Cm_MilitaryRank.Action.BUY_GOODS || req.action == Cm_MilitaryRank.Action.FRESH_SHOP)
			{
				reply.action = req.action == Cm_MilitaryRank.Action.SYNC_GOODS ? Sm_MilitaryRank.Action.RSEP_SYNC_GOODS : req.action == Cm_MilitaryRank.Action.BUY_GOODS ? Sm_MilitaryRank.Action.RESP_BUY_GOODS : Sm_MilitaryRank.Action.RESP_FRESH_SHOP;
				List<int[]> goods = Country.PostGoods();
				if (req.action == Cm_MilitaryRank.Action.BUY_GOODS && !Tower.Exchange(s, goods, req.goodsId, player.officerGoods, Country.PostPoints)) reply.resultCode = 1;
				if (req.action == Cm_MilitaryRank.Action.FRESH_SHOP)
				{
					int price = RestockPrice(player.officerRestocks);
					if (Bag.Resource(player, Bag.Gold) < price) reply.resultCode = 1;
					else
					{
						player.officerRestocks++;
						player.officerGoods.Clear();
						Mail.Grant(s, new Dictionary<int, int> { { Bag.Gold, -price } });
					}
				}
				reply.marketInfo = new Sm_MilitaryRank_Market { goodBzId = 1, hasRefreshTimes = player.officerRestocks, lastRefreshTime = State.Now() };
				for (int i = 0; i < goods.Count; i++) reply.marketInfo.pvpGoods.Add(new Sm_MilitaryRank_Goods { idx = i, id = goods[i][3], count = goods[i][2], status = player.officerGoods.Contains(i) ? 1 : 0 });
			}
			else
			{
				Log.Line("game", "<- 362 " + req.action + " not answered");
				return;
			}
			reply.myInfo = OfficerInfo(state, player);
			reply.remainPlunderNum = player.officerTries;
			// isMoney: no salary to take (the client then shows no mark), taken or no post held
			reply.isMoney = player.officerPaid || reply.myInfo.militaryRank == 0;
			Log.Line("game", "<- 362 " + req.action + ": " + reply.resultCode);
			s.Send(363, reply);
		}

		/// <summary>
		/// The gold a restock costs: the CountryBattlePostMarket row's RestockConsume entry of the restocks done, the last past
		/// its end. The row: Id, Name, Descripe, Enable, DailyRestockTime (its count, then pairs), DailyRestockMaxCount and
		/// RestockConsume (each its count, then values).
		/// </summary>
		static int RestockPrice(int restocks)
		{
			string[] market = Tables.Rows("CountryBattlePostMarket")[1];
			int maxCounts = 5 + 2 * int.Parse(market[4]), prices = maxCounts + 1 + int.Parse(market[maxCounts]);
			return int.Parse(market[prices + 1 + Math.Min(restocks, int.Parse(market[prices]) - 1)]);
		}

		/// <summary>
		/// The officer ranking, best score first, at most count players.
		/// </summary>
		static List<Sm_MilitaryRankList> OfficerRanks(State state, int count)
		{
			List<Player> players = OfficerOrder(state);
			List<Sm_MilitaryRankList> ranks = new List<Sm_MilitaryRankList>();
			for (int i = 0; i < players.Count && i < count; i++)
			{
				Player p = players[i];
				ranks.Add(new Sm_MilitaryRankList { id = TcpServer.Bytes(p.id), name = TcpServer.Bytes(p.name), rank = i + 1, socre = p.officerScore, militaryRank = Post(i), maxWinTimes = p.officerBestWins, iconId = p.iconId, vipLv = p.vipLevel });
			}
			return ranks;
		}

		static List<Player> OfficerOrder(State state)
		{
			List<Player> players = new List<Player>(state.playersById.Values);
			players.Sort((a, b) => a.officerScore != b.officerScore ? b.officerScore.CompareTo(a.officerScore) : string.CompareOrdinal(a.id, b.id));
			return players;
		}

		/// <summary>
		/// The post an officer rank (its index in OfficerOrder) holds, or 0.
		/// </summary>
		static int Post(int rank)
		{
			return rank < Posts.Length ? Posts[rank] : 0;
		}

		static Sm_MilitaryRank_PlayerInfo OfficerInfo(State state, Player p)
		{
			int rank = OfficerOrder(state).IndexOf(p);
			return new Sm_MilitaryRank_PlayerInfo { id = TcpServer.Bytes(p.id), name = TcpServer.Bytes(p.name), headId = p.iconId, level = p.level, rank = rank + 1, score = p.officerScore, winTimes = p.officerWins, militaryRank = Post(rank), maxWinTimes = p.officerBestWins };
		}

		static Sm_Pvp_Hero PvpHero(Player player, KeyValuePair<int, int> d)
		{
			return new Sm_Pvp_Hero { heroId = d.Value, level = player.heroes[d.Value], starLevel = 1, calssLevel = 1, idx = d.Key, solider = new Sm_Common_Battle_NewSolider() };
		}

		static void Ranking(Session s, Cm_RANK req)
		{
			State state = s.server.state;
			Sm_RANK reply = new Sm_RANK { action = (Sm_RANK.Action)req.action };
			if (req.action == Cm_RANK.Action.PVP)
			{
				reply.myPvpInfo = PlayerInfo(state, s.player);
				reply.rankPvp.AddRange(Ranks(state));
			}
			else if (req.action == Cm_RANK.Action.MILITARYRANK)
			{
				reply.rankMilitaryRank.AddRange(OfficerRanks(state, int.MaxValue));
				reply.myMilitaryInfo = OfficerInfo(state, s.player);
			}
			else
			{
				reply.resultCode = 1;
			}
			Log.Line("game", "<- 366 " + req.action + ": " + reply.resultCode);
			s.Send(367, reply);
		}

		/// <summary>
		/// The player's arena: rank, tries, defence, the players ranked above (at most five) and the player's fights.
		/// </summary>
		static Sm_Pvp_Info Info(State state, Player player)
		{
			Sm_Pvp_Info info = new Sm_Pvp_Info { pvpRank = Rank(state, player), hasPlunderNum = player.pvpTries };
			foreach (KeyValuePair<int, int> d in Defence(player.pvpDefence, player)) info.defendHeros.Add(new Sm_Pvp_HeroIdAndLoc { idx = d.Key, id = d.Value });
			foreach (Sm_Pvp_RankInfo r in Ranks(state))
			{
				if (r.rank < info.pvpRank && r.rank >= info.pvpRank - 5) info.enemys.Add(r.playerInfo);
			}
			foreach (Fight f in state.fights)
			{
				if (f.attacker != player && f.defender != player) continue;
				info.records.Add(new Sm_Pvp_Record { recordId = TcpServer.Bytes(f.id), time = TcpServer.Bytes(f.time), battleRes = f.won, plunderInfo = PlayerInfo(state, f.attacker), bePlunderInfo = PlayerInfo(state, f.defender) });
			}
			return info;
		}

		/// <summary>
		/// The ranked players of the area, best first.
		/// </summary>
		static List<Sm_Pvp_RankInfo> Ranks(State state)
		{
			List<Sm_Pvp_RankInfo> ranks = new List<Sm_Pvp_RankInfo>();
			foreach (Player p in state.playersById.Values)
			{
				if (p.pvpRank > 0) ranks.Add(new Sm_Pvp_RankInfo { rank = p.pvpRank, playerInfo = PlayerInfo(state, p) });
			}
			ranks.Sort((a, b) => a.rank.CompareTo(b.rank));
			return ranks;
		}

		static Sm_Pvp_PlayerInfo PlayerInfo(State state, Player p)
		{
			return new Sm_Pvp_PlayerInfo { id = TcpServer.Bytes(p.id), playerId = TcpServer.Bytes(p.id), name = TcpServer.Bytes(p.name), headId = p.iconId, level = p.level, pvpRank = Rank(state, p), vipLv = p.vipLevel };
		}

		/// <summary>
		/// The player's rank; one not ranked yet comes after the last.
		/// </summary>
		static int Rank(State state, Player player)
		{
			if (player.pvpRank == 0)
			{
				foreach (Player p in state.playersById.Values) player.pvpRank = Math.Max(player.pvpRank, p.pvpRank);
				player.pvpRank++;
			}
			return player.pvpRank;
		}

		/// <summary>
		/// A line-up sent (slot, hero id) is kept when it holds heroes, all of them the player's.
		/// </summary>
		static bool Store(Player player, SortedDictionary<int, int> lineUp, List<KeyValuePair<int, int>> sent)
		{
			if (sent.Count == 0 || !sent.TrueForAll(h => player.heroes.ContainsKey(h.Value))) return false;
			lineUp.Clear();
			foreach (KeyValuePair<int, int> h in sent) lineUp[h.Key] = h.Value;
			return true;
		}

		/// <summary>
		/// A line-up: the one the player set, or else the player's first hero.
		/// </summary>
		static SortedDictionary<int, int> Defence(SortedDictionary<int, int> set, Player player)
		{
			SortedDictionary<int, int> defence = new SortedDictionary<int, int>(set);
			if (defence.Count == 0 && player.heroes.Count > 0) defence[0] = new List<int>(player.heroes.Keys)[0];
			return defence;
		}

		/// <summary>
		/// One fight of the attacker's heroes (slot -> hero id) against the defender's, kept; a win against a better ranked
		/// player swaps the ranks.
		/// </summary>
		public static Fight Attack(State state, Player attacker, SortedDictionary<int, int> heroes, Player defender)
		{
			Cm_BEX_Data script = Script(state, attacker, heroes, defender, Defence(defender.pvpDefence, defender));
			Fight fight = new Fight { id = State.NewCode(), time = DateTime.Now.ToString("yyyy-MM-dd HH:mm"), script = JsonHelper.SerializeObject(script), attacker = attacker, defender = defender, won = script.winSide == BATTLE_SIDE.A };
			state.fights.Add(fight);
			int mine = Rank(state, attacker), theirs = Rank(state, defender);
			if (fight.won && theirs < mine)
			{
				attacker.pvpRank = theirs;
				defender.pvpRank = mine;
			}
			return fight;
		}

		/// <summary>
		/// The battle of two line-ups (slot -> hero id), side A the attacker's, made by the client's script maker.
		/// </summary>
		static Cm_BEX_Data Script(State state, Player attacker, SortedDictionary<int, int> heroes, Player defender, SortedDictionary<int, int> defence)
		{
			Sm_BEX_Data data = new Sm_BEX_Data { timeLimit = SceneAI_BattleExPVE.TIME_LIMIT, timeScale = SceneAI_BattleExPVE.TIME_SCALE, cpA = -1, cpB = -1, extendField = attacker.name + "," + defender.name };
			foreach (KeyValuePair<int, int> h in heroes) data.teamAHeroList.Add(Hero(state, attacker, h.Value, h.Key));
			foreach (KeyValuePair<int, int> h in defence) data.teamBHeroList.Add(Hero(state, defender, h.Value, h.Key));
			return new BEX_ScriptMaker().StartMakeScript(data);
		}

		/// <summary>
		/// A hero of the player as the battle takes it, made as the client makes its own: level, skills at their levels (a
		/// skill at level 0 is not used), its attributes.
		/// </summary>
		static Sm_Common_Battle_Hero Hero(State state, Player player, int heroId, int loc)
		{
			SData_Hero hero = new SData_Hero { tableID = heroId, heroId = heroId, level = player.heroes[heroId], tableData = TableManager.Instance.TableHeroBase.GetElement(heroId) };
			int[] skills;
			if (state.heroSkills.TryGetValue(heroId, out skills))
			{
				foreach (int skill in skills) hero.skillList.Add(skill, new Int2(Heroes.SkillLevel(player, heroId, skill), 0));
			}
			return SceneAI_BattleExPVE.MakeHero(hero, loc);
		}
	}
}
