// Stands in for the game server's hero road and the two jobs it opens: hero road 350 -> 351 (SYNC_ALL; GET_RESULT begins a
// chapter's fight, SEND_FIGHT_RESULT ends it), the mysterious cave 560 -> 561 (SYNC, START_FIGHT, END_FIGHT, TOTALS, RESET,
// SWEEP, STOP_SWEEP, FINISH_SWEEP, BUY_CHALLENGE_TIMES, BUY_REST_TIMES) and the grab for antique fragments 550 -> 551 (SYNC,
// SEARCH_PLAYER, SEARCH_AGAIN, GO_TO_BATTLE, MOPUP, BUY_GARRISON); all three are sent after login, the chapters again after a
// cave fight, sweep or challenge bought, or a grab.
// Chapters are the client's HeroOfRoad_Content rows, each of the player's country; a fight takes the chapter's Energy (stamina,
// 171) and a won one counts and gives its difficulty's Drop_goods (HardLevelDropGoods). The cave's waves are MysteryCavernStage
// rows, its challenges a day MysteryCavernConfig 10: a won wave gives its SucMoney and DropItem and opens the next. A reset (one of
// the day's FreeResets) goes back to wave 1 with the heroes lost alive; a sweep passes the waves won from the current one, each in
// MysteryCavernConfig 50's seconds, and when it is stopped (or finished at once for ClearCdConfig 1's gold) gives the rewards of
// the waves passed and, if any, the challenges of MysteryCavernConfig 10. A challenge bought costs MysteryCavernConfig 20's gold
// and adds one; a reset bought (as many a day as MysteryCavernConfig 40 gives the player's VIP level) costs MysteryCavernConfig
// 70's gold for the resets bought so far and adds one. A shield bought costs GrabConfig 7's gold and lasts its minutes from now
// or from the end of the shield held. The grab's
// tries a day are GrabConfig 9, its cards GrabConfig 8 (the first is a grab's award): its rivals are robots named from NameRandom
// whose heroes are PVEMonster rows; one grab is fought by the client's battle script maker, as the game server's battle is, and
// takes the fragment when won; ten grabs (as many as the tries left) take it in the last.
using System.Collections.Generic;
using AlleFen.BattleAutoClient;
using AlleFen.BattleScriptMaker;
using soldaNia.mProject.gameServer.protos;

namespace Servers
{
	public partial class Player
	{
		// hero road: chapter -> fights won today, the chapter and difficulty being fought; the cave: the current wave (-1 when
		// all are won), the highest won, challenges left, the wave being fought, heroes lost, resets left, the end of a sweep
		// (ms, 0: none), resets bought; the grab: tries left, the fragment searched, the shield's end (ms)
		public readonly Dictionary<int, int> roadFights = new Dictionary<int, int>();
		public int roadFighting, roadHardLevel, caveWave = 1, caveHighest, caveTries, caveFighting, caveResets, caveBoughtResets, grabTries, grabChip;
		public long caveSweepEnd, grabShieldEnd;
		public readonly List<int> caveDead = new List<int>();
	}

	public static class HeroRoad
	{
		// HeroOfRoad_Content cells: Type, Energy, Hard_Level (three a difficulty, one a country), FightTimes; HardLevelDropGoods:
		// Drop_goods' count; MysteryCavernStage: DropItem's count, SucMoney
		const int TypeCell = 1, EnergyCell = 9, HardLevelCell = 18, FightTimesCell = 21, DropCell = 6, CaveDropCell = 4, CaveMoneyCell = 10;
		// the robots' heroes: PVEMonster rows, by slot
		static readonly int[] robotMonsters = { 2001 };
		// the cave's free resets a day (no table row says them)
		const int FreeResets = 2;

		public static void Seed(Player player)
		{
			player.caveTries = int.Parse(Tables.Rows("MysteryCavernConfig")[10][1]);
			player.caveResets = FreeResets;
			player.grabTries = int.Parse(Tables.Rows("GrabConfig")[9][1]);
		}

		public static void Register(TcpServer server)
		{
			server.On(350, (s, body) => { if (Game.Online(s, 350)) Road(s, TcpServer.Parse<Cm_HeroOfRoad>(body)); });
			server.On(560, (s, body) => { if (Game.Online(s, 560)) Cave(s, TcpServer.Parse<Cm_MysteryCavern>(body)); });
			server.On(550, (s, body) => { if (Game.Online(s, 550)) Grab(s, TcpServer.Parse<Cm_Grab>(body)); });
		}

		public static void Sync(Session s)
		{
			Road(s, new Cm_HeroOfRoad { action = Cm_HeroOfRoad.Action.SYNC_ALL });
			Cave(s, new Cm_MysteryCavern { action = Cm_MysteryCavern.Action.SYNC });
			Grab(s, new Cm_Grab { action = Cm_Grab.Action.SYNC });
		}

		/// <summary>
		/// A chapter's fights as the hero road window counts them: those used (won) today, of the grab the tries used, of the cave
		/// the challenges left.
		/// </summary>
		static Sm_HeroOfRoad_ChapterInfo Chapter(Player player, int id)
		{
			string[] row = Tables.Rows("HeroOfRoad_Content")[id];
			int fights;
			player.roadFights.TryGetValue(id, out fights);
			if (row[TypeCell] == "3") fights = int.Parse(row[FightTimesCell]) - player.grabTries;
			if (row[TypeCell] == "4") fights = player.caveTries;
			return new Sm_HeroOfRoad_ChapterInfo { chapterId = id, chapterFightTime = fights, country = System.Enum.Parse<Sm_HeroOfRoad_ChapterInfo.Country>(player.country) };
		}

		/// <summary>
		/// A fight of a Normal or Extra chapter with fights left (FightTimes less those won), the player's heroes and the Energy.
		/// </summary>
		static void Road(Session s, Cm_HeroOfRoad req)
		{
			Player player = s.player;
			Sm_HeroOfRoad reply = new Sm_HeroOfRoad { action = (Sm_HeroOfRoad.Action)req.action, chapterChildId = req.chapterChildId };
			string[] row;
			Tables.Rows("HeroOfRoad_Content").TryGetValue(req.chapterChildId, out row);
			if (req.action == Cm_HeroOfRoad.Action.SYNC_ALL)
			{
				foreach (int id in Tables.Rows("HeroOfRoad_Content").Keys) reply.chapterInfo1.Add(Chapter(player, id));
			}
			else if (req.action == Cm_HeroOfRoad.Action.GET_RESULT)
			{
				int energy = row == null ? 0 : int.Parse(row[EnergyCell]);
				if (row == null || int.Parse(row[TypeCell]) > 2 || Chapter(player, req.chapterChildId).chapterFightTime >= int.Parse(row[FightTimesCell])
					|| !Heroes.Mine(player, req.heroId) || Bag.Resource(player, 3) < energy)
				{
					reply.resultCode = 1;
				}
				else
				{
					player.roadFighting = req.chapterChildId;
					player.roadHardLevel = req.hardLevel;
					Give(s, 3, -energy);
					reply.chapterInfo1.Add(Chapter(player, req.chapterChildId));
				}
			}
			else if (req.action == Cm_HeroOfRoad.Action.SEND_FIGHT_RESULT && player.roadFighting == req.chapterChildId && row != null)
			{
				player.roadFighting = 0;
				reply.fightResult = req.fightResult;
				// a Normal or Extra chapter: its fights are those won
				Sm_HeroOfRoad_ChapterInfo chapter = Chapter(player, req.chapterChildId);
				if (req.fightResult == 1)
				{
					player.roadFights[req.chapterChildId] = ++chapter.chapterFightTime;
					int index = (int)chapter.country - 1 + (player.roadHardLevel - 1) * 3;
					Dictionary<int, int> drops = Tables.Pairs("HardLevelDropGoods", int.Parse(row[HardLevelCell + index]), DropCell);
					foreach (KeyValuePair<int, int> d in drops) reply.chapterGiveGoods.Add(new Sm_HeroOfRoad_GiveGoods { goodsId = d.Key, goodsCount = d.Value });
					Mail.Grant(s, drops);
				}
				reply.chapterInfo1.Add(chapter);
			}
			else
			{
				reply.resultCode = 1;
			}
			Log.Line("game", "<- 350 " + req.action + " " + req.chapterChildId + ": " + reply.resultCode);
			s.Send(351, reply);
		}

		/// <summary>
		/// The current wave with challenges left and the player's living heroes; its end. The ranking is of all players by their
		/// highest wave.
		/// </summary>
		static void Cave(Session s, Cm_MysteryCavern req)
		{
			Player player = s.player;
			Sm_MysteryCavern reply = new Sm_MysteryCavern { action = (Sm_MysteryCavern.Action)req.action };
			if (req.action == Cm_MysteryCavern.Action.START_FIGHT)
			{
				bool alive = true;
				foreach (int hero in req.heroId) alive &= !player.caveDead.Contains(hero);
				if (req.stageId != player.caveWave || player.caveTries < 1 || !Heroes.Mine(player, req.heroId) || !alive) reply.resultCode = 1;
				else player.caveFighting = req.stageId;
				reply.stageId = req.stageId;
			}
			else if (req.action == Cm_MysteryCavern.Action.END_FIGHT && player.caveFighting == req.stageId && req.stageId > 0)
			{
				player.caveFighting = 0;
				player.caveTries--;
				player.caveDead.AddRange(req.deadHeroesId);
				reply.isWin = reply.isSuccess = req.isWin;
				if (req.isWin)
				{
					string[] stage = Tables.Rows("MysteryCavernStage")[req.stageId];
					Give(s, 1, int.Parse(stage[CaveMoneyCell]));
					Mail.Grant(s, Tables.Pairs("MysteryCavernStage", req.stageId, CaveDropCell));
					player.caveHighest = System.Math.Max(player.caveHighest, req.stageId);
					player.caveWave = Tables.Rows("MysteryCavernStage").ContainsKey(req.stageId + 1) ? req.stageId + 1 : -1;
				}
			}
			else if (req.action == Cm_MysteryCavern.Action.TOTALS)
			{
				List<Player> players = new List<Player>(s.server.state.playersById.Values);
				players.Sort((a, b) => b.caveHighest.CompareTo(a.caveHighest));
				for (int i = 0; i < players.Count; i++)
				{
					Player p = players[i];
					reply.totals.Add(new Sm_MysteryCavern_Total { playerId = TcpServer.Bytes(p.id), playerName = TcpServer.Bytes(p.name), playerLevel = p.level, iconId = p.iconId, total = i + 1, highestLevel = p.caveHighest });
					if (p == player) reply.playerTotal = i + 1;
				}
			}
			else if (req.action == Cm_MysteryCavern.Action.RESET)
			{
				if (player.caveResets < 1 || player.caveSweepEnd > 0 || player.caveWave == 1) reply.resultCode = 1;
				else
				{
					player.caveResets--;
					player.caveWave = 1;
					player.caveDead.Clear();
				}
			}
			else if (req.action == Cm_MysteryCavern.Action.SWEEP)
			{
				if (player.caveSweepEnd > 0 || player.caveWave < 1 || player.caveWave > player.caveHighest) reply.resultCode = 1;
				else player.caveSweepEnd = State.Now() + (player.caveHighest - player.caveWave + 1) * CaveConfig(50) * 1000L;
			}
			else if (req.action == Cm_MysteryCavern.Action.STOP_SWEEP || req.action == Cm_MysteryCavern.Action.FINISH_SWEEP)
			{
				long left = System.Math.Max(0, player.caveSweepEnd - State.Now());
				bool now = req.action == Cm_MysteryCavern.Action.FINISH_SWEEP;
				// finished at once: each started block of ClearCdConfig 1's seconds costs its gold
				int price = now ? (int)((left + 999) / 1000 / Tables.Number("ClearCdConfig", 1, 1) + 1) * (int)Tables.Number("ClearCdConfig", 1, 2) : 0;
				if (player.caveSweepEnd == 0 || Bag.Resource(player, Bag.Gold) < price) reply.resultCode = 1;
				else Swept(s, now ? 0 : left, price);
			}
			else if (req.action == Cm_MysteryCavern.Action.BUY_CHALLENGE_TIMES)
			{
				if (Bag.Resource(player, Bag.Gold) < CaveConfig(20)) reply.resultCode = 1;
				else
				{
					Give(s, Bag.Gold, -CaveConfig(20));
					player.caveTries++;
				}
			}
			else if (req.action == Cm_MysteryCavern.Action.BUY_REST_TIMES)
			{
				int[] buys = CaveList(40), prices = CaveList(70);
				int price = prices[System.Math.Min(player.caveBoughtResets, prices.Length - 1)];
				if (player.caveBoughtResets >= buys[System.Math.Min(player.vipLevel, buys.Length - 1)] || Bag.Resource(player, Bag.Gold) < price) reply.resultCode = 1;
				else
				{
					Give(s, Bag.Gold, -price);
					player.caveBoughtResets++;
					player.caveResets++;
				}
			}
			else if (req.action != Cm_MysteryCavern.Action.SYNC)
			{
				reply.resultCode = 1;
			}
			if (req.action != Cm_MysteryCavern.Action.START_FIGHT)
			{
				reply.stageId = player.caveWave;
				reply.highestLevel = player.caveHighest;
				reply.satgeSuplusTimes = player.caveTries;
				reply.suplusRestTimes = player.caveResets;
				reply.hasBuyRestTimes = player.caveBoughtResets;
				reply.sweepFinishTime = player.caveSweepEnd;
				reply.deadHeroesId.AddRange(player.caveDead);
			}
			Log.Line("game", "<- 560 " + req.action + " " + req.stageId + ": " + reply.resultCode);
			s.Send(561, reply);
			// the hero road counts the cave's challenges left
			if (reply.resultCode == 0 && (req.action == Cm_MysteryCavern.Action.END_FIGHT || req.action == Cm_MysteryCavern.Action.STOP_SWEEP || req.action == Cm_MysteryCavern.Action.FINISH_SWEEP
				|| req.action == Cm_MysteryCavern.Action.BUY_CHALLENGE_TIMES))
			{
				Road(s, new Cm_HeroOfRoad { action = Cm_HeroOfRoad.Action.SYNC_ALL });
			}
		}

		static int CaveConfig(int id)
		{
			return int.Parse(Tables.Rows("MysteryCavernConfig")[id][1]);
		}

		static int[] CaveList(int id)
		{
			return System.Array.ConvertAll(Tables.Rows("MysteryCavernConfig")[id][1].Split(','), int.Parse);
		}

		/// <summary>
		/// A sweep's end with left ms to go, the gold paid: the waves it passed give their SucMoney and DropItem, the wave after
		/// them is the current one, and the challenges are the day's again.
		/// </summary>
		static void Swept(Session s, long left, int price)
		{
			Player player = s.player;
			long wave = CaveConfig(50) * 1000L;
			int waves = player.caveHighest - player.caveWave + 1 - (int)((left + wave - 1) / wave);
			Dictionary<int, int> rewards = new Dictionary<int, int> { { Bag.Gold, -price }, { Bag.Money, 0 } };
			for (int i = 0; i < waves; i++)
			{
				int stage = player.caveWave + i;
				rewards[Bag.Money] += (int)Tables.Number("MysteryCavernStage", stage, CaveMoneyCell);
				foreach (KeyValuePair<int, int> d in Tables.Pairs("MysteryCavernStage", stage, CaveDropCell))
				{
					int count;
					rewards.TryGetValue(d.Key, out count);
					rewards[d.Key] = count + d.Value;
				}
			}
			player.caveSweepEnd = 0;
			Mail.Grant(s, rewards);
			if (waves < 1) return;
			player.caveWave = Tables.Rows("MysteryCavernStage").ContainsKey(player.caveWave + waves) ? player.caveWave + waves : -1;
			player.caveTries = CaveConfig(10);
		}

		/// <summary>
		/// Rivals for a fragment of an antique the player has none of; a grab of one of them with a try left and the player's
		/// heroes; ten grabs.
		/// </summary>
		static void Grab(Session s, Cm_Grab req)
		{
			Player player = s.player;
			Sm_Grab reply = new Sm_Grab { action = (Sm_Grab.Action)req.action };
			if (req.action == Cm_Grab.Action.SEARCH_PLAYER || req.action == Cm_Grab.Action.SEARCH_AGAIN)
			{
				int have;
				player.items.TryGetValue(req.chipId, out have);
				if (!Tables.Rows("ItemTemplate_AntiqueFragment").ContainsKey(req.chipId) || have > 0) reply.resultCode = 1;
				else player.grabChip = reply.chipId = req.chipId;
				reply.playerInfo.Add(Robot());
			}
			else if (req.action == Cm_Grab.Action.GO_TO_BATTLE)
			{
				List<int> heroes = new List<int>();
				foreach (Cm_Grab_myHeroInfo hero in req.heroInfo) heroes.Add(hero.heroId);
				if (player.grabChip == 0 || player.grabTries < 1 || !Heroes.Mine(player, heroes) || TcpServer.Str(req.enemyId) != "robot")
				{
					reply.resultCode = 1;
				}
				else
				{
					Sm_BEX_Data battle = new Sm_BEX_Data { timeLimit = SceneAI_BattleExPVE.TIME_LIMIT, timeScale = SceneAI_BattleExPVE.TIME_SCALE, cpA = -1, cpB = -1 };
					foreach (Cm_Grab_myHeroInfo hero in req.heroInfo)
					{
						battle.teamAHeroList.Add(SceneAI_BattleExPVE.MakeHero(new SData_Hero { tableID = hero.heroId, level = player.heroes[hero.heroId], classLevel = 1 }, hero.idx));
					}
					for (int i = 0; i < robotMonsters.Length; i++) battle.teamBHeroList.Add(SceneAI_BattleExPVE.MakeHero(new SData_Hero(robotMonsters[i]), i + 1));
					Cm_BEX_Data script = new BEX_ScriptMaker().StartMakeScript(battle);
					reply.battleScript = TcpServer.Bytes(JsonHelper.SerializeObject(script));
					reply.fightResult = script.winSide == BATTLE_SIDE.A;
					reply.enemyName = Robot().playerName;
					List<Sm_Grab_DropGoods> cards = Cards();
					reply.dropGoods.AddRange(cards);
					reply.chipId = Raid(s, cards[0], reply.fightResult);
				}
			}
			else if (req.action == Cm_Grab.Action.MOPUP)
			{
				if (player.grabChip != req.chipId || player.grabTries < 1) reply.resultCode = 1;
				Sm_Grab_DropGoods card = Cards()[0];
				for (int left = player.grabTries; reply.resultCode == 0 && left > 0 && reply.battleGoods.Count < 10; left--)
				{
					reply.battleGoods.Add(new Sm_Grab_BattleGoods { goods = card, chipId = Raid(s, card, left == 1 || reply.battleGoods.Count == 9) });
				}
				reply.chipId = req.chipId;
			}
			else if (req.action == Cm_Grab.Action.BUY_GARRISON)
			{
				string[] shield = Tables.Rows("GrabConfig")[7][1].Split(':');
				if (Bag.Resource(player, Bag.Gold) < int.Parse(shield[0])) reply.resultCode = 1;
				else
				{
					Give(s, Bag.Gold, -int.Parse(shield[0]));
					player.grabShieldEnd = System.Math.Max(player.grabShieldEnd, State.Now()) + long.Parse(shield[1]) * 60000;
				}
			}
			else if (req.action != Cm_Grab.Action.SYNC)
			{
				reply.resultCode = 1;
			}
			reply.surplusTimes = player.grabTries;
			reply.garrison = player.grabShieldEnd;
			Log.Line("game", "<- 550 " + req.action + " " + req.chipId + ": " + reply.resultCode);
			s.Send(551, reply);
			// and the grabs used
			if (reply.resultCode == 0 && (req.action == Cm_Grab.Action.GO_TO_BATTLE || req.action == Cm_Grab.Action.MOPUP)) Road(s, new Cm_HeroOfRoad { action = Cm_HeroOfRoad.Action.SYNC_ALL });
		}

		/// <summary>
		/// One grab: a try, the first card's award and, when won, the fragment; the fragment, or 0.
		/// </summary>
		static int Raid(Session s, Sm_Grab_DropGoods card, bool won)
		{
			Player player = s.player;
			player.grabTries--;
			Give(s, card.dropGoodsId, card.dropGoodsCount);
			if (!won) return 0;
			int chip = player.grabChip;
			player.grabChip = 0;
			Give(s, chip, 1);
			return chip;
		}

		static List<Sm_Grab_DropGoods> Cards()
		{
			List<Sm_Grab_DropGoods> cards = new List<Sm_Grab_DropGoods>();
			foreach (string card in Tables.Rows("GrabConfig")[8][1].Split(','))
			{
				string[] parts = card.Split(':');
				cards.Add(new Sm_Grab_DropGoods { dropGoodsId = int.Parse(parts[0]), dropGoodsCount = int.Parse(parts[1]) });
			}
			return cards;
		}

		static Sm_Grab_PlayerInfo Robot()
		{
			string[] name = Tables.Rows("NameRandom")[1];
			Sm_Grab_PlayerInfo robot = new Sm_Grab_PlayerInfo { emenyId = TcpServer.Bytes("robot"), playerName = TcpServer.Bytes(name[1] + " " + name[2]), playerLevel = 1, isRobot = true };
			for (int i = 0; i < robotMonsters.Length; i++)
			{
				string[] monster = Tables.Rows("PVEMonster")[robotMonsters[i]];
				robot.heroInfo.Add(new Sm_Grab_heroInfo { heroId = int.Parse(monster[1]), heroLevel = int.Parse(monster[10]), classLevel = int.Parse(monster[12]), battleValue = int.Parse(monster[13]), idx = i + 1 });
			}
			return robot;
		}

		/// <summary>
		/// Resources (ids below 1000) and items, as the mail's attachments are given; a negative count takes.
		/// </summary>
		static void Give(Session s, int id, int count)
		{
			Mail.Grant(s, new Dictionary<int, int> { { id, count } });
		}
	}
}
