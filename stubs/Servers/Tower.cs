// Stands in for the game server's trial tower: 390 -> 391 (SYNC, GET_ENEMY_INFO, GO_TO_BATTLE, CLIENT_BATTLE_RESULT,
// GET_REWARDS, SYNC_GOODS, POINTEXCHANGE; the tower and its shop are sent after login). The floors are the client's
// TrialTowerFloor rows; each player's highest floor won, the floors whose reward is taken, the battle being fought and the
// shop's goods bought are kept. A floor is open once the one below is won; its one defender (enemy 0) is the PVEMonster
// row Defender, at loc DefenderLoc. A won battle wins the floor. A won floor's reward is its cupNum tower points
// (resource 102) and one of each Droop_list_id item; the floor lists only the items, as the client shows each as an
// item. The shop sells the FixedDrop entries (item, count, points) of TrialTowerMarketGoods row Goods, each once, for
// the player's points. Anything else is refused.
using System.Collections.Generic;
using soldaNia.mProject.gameServer.protos;

namespace Servers
{
	public partial class Player
	{
		// the trial tower: the highest floor won, the floors whose reward is taken, the last battle and its floor
		// (0 once its result came), the shop's goods bought (their idx)
		public int towerFloor, towerBattleFloor;
		public long towerBattle;
		public readonly List<int> towerRewards = new List<int>();
		public readonly List<int> towerGoods = new List<int>();
	}

	public static class Tower
	{
		const int Points = 102, Defender = 2001, DefenderLoc = 1, Goods = 1;
		// TrialTowerFloor cells: Droop_list_id (its count, the ids), cupNum; TrialTowerMarketGoods: FixedDrop (its count, triples)
		const int DropCell = 3, CupCell = 14, FixedDropCell = 2;
		// PVEMonster cells: the hero, its soldiers, skills (count, then id and level pairs), level, star and class level,
		// battle value; then the attributes: cell, attribute id (HeroAttrType)
		const int HeroCell = 1, SoldierCell = 2, SkillCell = 5, LevelCell = 10;
		static readonly int[,] Attributes = { { 14, 8 }, { 15, 9 }, { 16, 10 }, { 17, 11 }, { 18, 12 }, { 19, 7 }, { 20, 13 }, { 21, 15 }, { 22, 14 }, { 23, 16 }, { 24, 17 }, { 25, 18 }, { 26, 19 }, { 27, 20 }, { 28, 21 }, { 29, 22 }, { 30, 23 }, { 46, 2001 }, { 47, 2015 } };

		/// <summary>
		/// What a new player starts with: tower points for the shop.
		/// </summary>
		public static void Seed(Player player)
		{
			player.resources[Points] = 100;
		}

		public static void Register(TcpServer server)
		{
			server.On(390, (s, body) => { if (Game.Online(s, 390)) Answer(s, TcpServer.Parse<Cm_TrialTower>(body)); });
		}

		public static void Sync(Session s)
		{
			Sm_TrialTower msg = new Sm_TrialTower { action = Sm_TrialTower.Action.RSEP_SYNC, marketInfo = Market(s.player) };
			for (int floor = 1; Open(s.player, floor); floor++) msg.allLayersInfo.Add(Floor(s.player, floor));
			s.Send(391, msg);
		}

		static void Answer(Session s, Cm_TrialTower req)
		{
			Player player = s.player;
			Sm_TrialTower reply = new Sm_TrialTower { layerNum = req.layerNum, layerEnemyIdx = req.layerEnemyIdx };
			bool defender = Open(player, req.layerNum) && req.layerNum > player.towerFloor && req.layerEnemyIdx == 0;
			if (req.action == Cm_TrialTower.Action.SYNC)
			{
				Sync(s);
				return;
			}
			else if (req.action == Cm_TrialTower.Action.GET_ENEMY_INFO)
			{
				reply.action = Sm_TrialTower.Action.RSEP_GET_ENEMY_INFO;
				if (!defender) reply.resultCode = 1;
				else reply.enemyHeros.Add(new Sm_TrialTower_Hero { heroId = Monster(HeroCell), level = Monster(LevelCell), starLevel = Monster(LevelCell + 1), calssLevel = Monster(LevelCell + 2), battleValue = Monster(LevelCell + 3), idx = DefenderLoc, solider = Soldiers() });
			}
			else if (req.action == Cm_TrialTower.Action.GO_TO_BATTLE)
			{
				reply.action = Sm_TrialTower.Action.RSEP_GO_TO_BATTLE;
				if (!defender || req.heroId.Count == 0 || !Heroes.Mine(player, req.heroId))
				{
					reply.resultCode = 1;
				}
				else
				{
					player.towerBattle++;
					player.towerBattleFloor = req.layerNum;
					reply.battleData = new Sm_TrialTower_Battle_Data { battleSeq = player.towerBattle };
					reply.battleData.heros.Add(BattleHero());
				}
			}
			else if (req.action == Cm_TrialTower.Action.CLIENT_BATTLE_RESULT)
			{
				reply.action = Sm_TrialTower.Action.RSEP_CLIENT_BATTLE_RESULT;
				int floor = player.towerBattleFloor;
				if (floor == 0 || req.battleSeq != player.towerBattle)
				{
					reply.resultCode = 1;
				}
				else
				{
					player.towerBattleFloor = 0;
					if (req.battleResult) player.towerFloor = System.Math.Max(player.towerFloor, floor);
					reply.layerNum = floor;
					reply.battleResult = new Sm_TrialTower_BattleResult { battleResult = req.battleResult, battleRlayerNum = floor, layerHasPass = req.battleResult };
					// the floor fought first, then the one its win opened
					reply.allLayersInfo.Add(Floor(player, floor));
					if (req.battleResult && Open(player, floor + 1)) reply.allLayersInfo.Add(Floor(player, floor + 1));
				}
			}
			else if (req.action == Cm_TrialTower.Action.GET_REWARDS)
			{
				reply.action = Sm_TrialTower.Action.RSEP_GET_REWARDS;
				if (req.layerNum < 1 || req.layerNum > player.towerFloor || player.towerRewards.Contains(req.layerNum))
				{
					reply.resultCode = 1;
				}
				else
				{
					player.towerRewards.Add(req.layerNum);
					Mail.Grant(s, Rewards(req.layerNum));
					reply.getRewardsResult = true;
					reply.allLayersInfo.Add(Floor(player, req.layerNum));
				}
			}
			else if (req.action == Cm_TrialTower.Action.SYNC_GOODS)
			{
				reply.action = Sm_TrialTower.Action.RSEP_SYNC_GOODS;
				reply.marketInfo = Market(player);
			}
			else if (req.action == Cm_TrialTower.Action.POINTEXCHANGE)
			{
				reply.action = Sm_TrialTower.Action.RSEP_POINTEXCHANGE;
				if (!Exchange(s, FixedDrop("TrialTowerMarketGoods", Goods), req.buyGood == null ? -1 : req.buyGood.idx, player.towerGoods, Points)) reply.resultCode = 1;
				reply.marketInfo = Market(player);
			}
			else
			{
				Log.Line("game", "<- 390 " + req.action + " not answered");
				return;
			}
			Log.Line("game", "<- 390 " + req.action + " " + reply.layerNum + ": " + reply.resultCode);
			s.Send(391, reply);
		}

		static bool Open(Player player, int floor)
		{
			return floor >= 1 && floor <= player.towerFloor + 1 && Tables.Rows("TrialTowerFloor").ContainsKey(floor);
		}

		/// <summary>
		/// A floor as the tower shows it: won or not, its reward taken or not, its defender and its reward.
		/// </summary>
		static Sm_TrialTower_LayerInfo Floor(Player player, int floor)
		{
			Sm_TrialTower_LayerInfo info = new Sm_TrialTower_LayerInfo { layerNum = floor, hasPass = floor <= player.towerFloor, hasGetRewards = player.towerRewards.Contains(floor), details = new Sm_TrialTower_LayerInfoDetails() };
			info.details.enemies.Add(new Sm_TrialTower_Enemy { enemyId = TcpServer.Bytes("guard" + floor), enemyName = TcpServer.Bytes("Guard " + floor), headId = 1 });
			foreach (KeyValuePair<int, int> r in Rewards(floor)) if (r.Key != Points) info.details.rewards.Add(new Sm_TrialTower_Item { id = r.Key, count = r.Value });
			return info;
		}

		static Dictionary<int, int> Rewards(int floor)
		{
			Dictionary<int, int> rewards = new Dictionary<int, int>();
			rewards[Points] = (int)Tables.Number("TrialTowerFloor", floor, CupCell);
			for (int i = 1; i <= Tables.Number("TrialTowerFloor", floor, DropCell); i++) rewards[(int)Tables.Number("TrialTowerFloor", floor, DropCell + i)] = 1;
			return rewards;
		}

		static Sm_TrialTower_Market Market(Player player)
		{
			// the next restock a day away
			Sm_TrialTower_Market market = new Sm_TrialTower_Market { goodBzId = Goods, lastRefreshTime = State.Now() + 24 * 3600 * 1000L };
			List<int[]> goods = FixedDrop("TrialTowerMarketGoods", Goods);
			for (int idx = 0; idx < goods.Count; idx++)
			{
				market.goods.Add(new Sm_TrialTower_Goods { idx = idx, id = goods[idx][0], count = goods[idx][1], status = player.towerGoods.Contains(idx) ? 1 : 0 });
			}
			return market;
		}

		/// <summary>
		/// A shop's goods as its market goods row's FixedDrop lists them (the tower's, the arena's and the country battle's
		/// rows have one layout): by idx, the item, its count and its price.
		/// </summary>
		public static List<int[]> FixedDrop(string table, int row)
		{
			List<int[]> goods = new List<int[]>();
			for (int idx = 0; idx < Tables.Number(table, row, FixedDropCell); idx++)
			{
				int cell = FixedDropCell + 1 + 3 * idx;
				goods.Add(new int[] { (int)Tables.Number(table, row, cell), (int)Tables.Number(table, row, cell + 1), (int)Tables.Number(table, row, cell + 2) });
			}
			return goods;
		}

		/// <summary>
		/// Good idx bought once (its idx kept in bought) for its price in the currency, the item given; false when there
		/// is no such good, it was bought or the player has too little.
		/// </summary>
		public static bool Exchange(Session s, List<int[]> goods, int idx, List<int> bought, int currency)
		{
			if (idx < 0 || idx >= goods.Count || bought.Contains(idx) || Bag.Resource(s.player, currency) < goods[idx][2]) return false;
			bought.Add(idx);
			Dictionary<int, int> trade = new Dictionary<int, int>();
			trade[currency] = -goods[idx][2];
			trade[goods[idx][0]] = goods[idx][1];
			Mail.Grant(s, trade);
			return true;
		}

		static int Monster(int cell)
		{
			return (int)Tables.Number("PVEMonster", Defender, cell);
		}

		static Sm_Common_Battle_NewSolider Soldiers()
		{
			return new Sm_Common_Battle_NewSolider { soliderId = Monster(SoldierCell), soliderLevel = Monster(SoldierCell + 1), soliderNum = Monster(SoldierCell + 2) };
		}

		/// <summary>
		/// The defender as its battle takes it: the monster row's hero, skills of level 1 and up, attributes and soldiers.
		/// </summary>
		static Sm_Common_Battle_Hero BattleHero()
		{
			Sm_Common_Battle_Hero hero = new Sm_Common_Battle_Hero { heroId = Monster(HeroCell), level = Monster(LevelCell), starLevel = Monster(LevelCell + 1), calssLevel = Monster(LevelCell + 2), loc = DefenderLoc, solider = Soldiers() };
			for (int i = 0; i < Monster(SkillCell); i++)
			{
				if (Monster(SkillCell + 2 + 2 * i) > 0) hero.skills.Add(new Sm_Common_Battle_Skill { id = Monster(SkillCell + 1 + 2 * i), level = Monster(SkillCell + 2 + 2 * i) });
			}
			for (int i = 0; i < Attributes.GetLength(0); i++) hero.attrs.Add(new Sm_Common_Battle_Attr { id = Attributes[i, 1], value = Monster(Attributes[i, 0]) });
			return hero;
		}
	}
}
