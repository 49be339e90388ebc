// Stands in for the game server's campaign: 280 -> 281 (SYNC, BEGIN_PVE, END_PVE, MOPUP_ONETIME_PVE, MOPUP_TENTIMES_PVE,
// GET_REWARDS; the open chapters after login), from the client's PVEStage and PVEChapter rows and each player's stars,
// attacks and chapter boxes in the state. A stage opens once the one before it in its chapter is won; the heroes sent must
// be the player's; entering takes the stage's stamina (171). A won end keeps the most stars (3 less the heroes lost, at
// least 1), counts an attack, gives the stage's money and drops (171, 160) and experience (120, Action_ResetPlayerInfo)
// and answers with the drops and the chapter. A sweep, once or up to ten times within the attacks left, of a stage won
// with three stars takes each round's stamina and gives its money, experience and sweep drops. A chapter's box gives its
// reward once, when the chapter's stars reach it.
using System.Collections.Generic;
using soldaNia.mProject.gameServer.protos;

namespace Servers
{
	public partial class Player
	{
		// campaign stage id -> attacks made; chapter id -> the star counts whose box was taken
		public readonly Dictionary<int, int> stageAttacks = new Dictionary<int, int>();
		public readonly Dictionary<int, List<int>> chapterBoxes = new Dictionary<int, List<int>>();
	}

	public static class Pve
	{
		// cells of a PVEStage row: stamina to enter and for a win, attacks a day, the drop and sweep drop lists (their
		// count, then id, count and for a drop two more cells), experience and money of a win
		const int EnterEnergy = 9, WinEnergy = 10, BattleTimes = 14, DropItem = 21, MopUpDropItem = 26, SucExp = 29, SucMoney = 30;
		// cells of a PVEChapter row: the boxes' star counts and their rewards ("id:count&id:count"), each a count and 3 cells
		const int StarLevel = 6, StarLevelRewards = 10;

		public static void Register(TcpServer server)
		{
			server.On(280, (s, body) => { if (Game.Online(s, 280)) Answer(s, TcpServer.Parse<Cm_Pve>(body)); });
		}

		static Dictionary<int, string[]> Stages
		{
			get { return Tables.Rows("PVEStage"); }
		}

		static int Cell(int stageId, int cell)
		{
			return (int)Tables.Number("PVEStage", stageId, cell);
		}

		static void Answer(Session s, Cm_Pve req)
		{
			Sm_Pve reply = new Sm_Pve();
			if (req.action == Cm_Pve.Action.SYNC)
			{
				Sync(s);
				return;
			}
			else if (req.action == Cm_Pve.Action.BEGIN_PVE)
			{
				reply.action = Sm_Pve.Action.RSEP_BEGIN_PVE;
				Begin(s, req, reply);
			}
			else if (req.action == Cm_Pve.Action.END_PVE)
			{
				reply.action = Sm_Pve.Action.RSEP_END_PVE;
				End(s, req, reply);
			}
			else if (req.action == Cm_Pve.Action.MOPUP_ONETIME_PVE || req.action == Cm_Pve.Action.MOPUP_TENTIMES_PVE)
			{
				bool once = req.action == Cm_Pve.Action.MOPUP_ONETIME_PVE;
				reply.action = once ? Sm_Pve.Action.RSEP_MOPUP_ONETIME_PVE : Sm_Pve.Action.RSEP_MOPUP_TENTIMES_PVE;
				Sweep(s, req.stageId, once ? 1 : 10, reply);
			}
			else if (req.action == Cm_Pve.Action.GET_REWARDS)
			{
				reply.action = Sm_Pve.Action.RSEP_GET_REWARDS;
				Box(s, req.chapterId, req.rewardsIdx, reply);
			}
			else
			{
				Log.Line("game", "<- 280 " + req.action + " not answered");
				return;
			}
			Log.Line("game", "<- 280 " + req.action + " " + (req.stageId != 0 ? req.stageId : req.chapterId) + ": " + reply.resultCode);
			s.Send(281, reply);
		}

		static void Begin(Session s, Cm_Pve req, Sm_Pve reply)
		{
			Player player = s.player;
			if (!Stages.ContainsKey(req.stageId) || !Open(player, req.stageId) || !Heroes.Mine(player, req.heroIds) || Bag.Resource(player, 3) < Cell(req.stageId, EnterEnergy))
			{
				reply.resultCode = 1;
				return;
			}
			player.fighting = req.stageId;
			reply.currentStageId = req.stageId;
			Mail.Grant(s, new Dictionary<int, int> { { 3, -Cell(req.stageId, EnterEnergy) } });
		}

		static void End(Session s, Cm_Pve req, Sm_Pve reply)
		{
			Player player = s.player;
			if (player.fighting != req.stageId || !Stages.ContainsKey(req.stageId))
			{
				reply.resultCode = 1;
				return;
			}
			player.fighting = 0;
			reply.currentStageId = req.stageId;
			reply.pveTrueResult = req.pveResult;
			if (!req.pveResult) return;
			int stars = System.Math.Max(1, 3 - req.heroDieNum), had;
			player.stageStars.TryGetValue(req.stageId, out had);
			player.stageStars[req.stageId] = System.Math.Max(had, stars);
			reply.pveSuccessStarLevel = stars;
			Dictionary<int, int> goods = new Dictionary<int, int> { { 3, -Cell(req.stageId, WinEnergy) }, { 1, Cell(req.stageId, SucMoney) } };
			reply.pveRewards.Add(Round(req.stageId, DropItem, 4, 1, goods));
			Won(s, req.stageId, 1, goods, reply);
		}

		static void Sweep(Session s, int stageId, int most, Sm_Pve reply)
		{
			Player player = s.player;
			int stars, attacks;
			player.stageStars.TryGetValue(stageId, out stars);
			player.stageAttacks.TryGetValue(stageId, out attacks);
			int rounds = System.Math.Min(most, Cell(stageId, BattleTimes) - attacks), cost = Cell(stageId, EnterEnergy) + Cell(stageId, WinEnergy);
			if (!Stages.ContainsKey(stageId) || stars < 3 || rounds < 1 || Bag.Resource(player, 3) < cost * rounds)
			{
				reply.resultCode = 1;
				return;
			}
			Dictionary<int, int> goods = new Dictionary<int, int> { { 3, -cost * rounds }, { 1, Cell(stageId, SucMoney) * rounds } };
			for (int i = 1; i <= rounds; i++) reply.pveRewards.Add(Round(stageId, MopUpDropItem, 2, i, goods));
			reply.currentStageId = stageId;
			Won(s, stageId, rounds, goods, reply);
		}

		/// <summary>
		/// What won rounds of a stage give: an attack and the stage's experience each, the goods, the chapter in the reply.
		/// </summary>
		static void Won(Session s, int stageId, int rounds, Dictionary<int, int> goods, Sm_Pve reply)
		{
			Player player = s.player;
			int attacks;
			player.stageAttacks.TryGetValue(stageId, out attacks);
			player.stageAttacks[stageId] = attacks + rounds;
			player.exp += Cell(stageId, SucExp) * rounds;
			reply.chapterLis.Add(Chapter(player, stageId / 1000));
			Mail.Grant(s, goods);
			s.Send(120, Game.Info(player, new Sm_Player { action = Sm_Player.Action.Action_ResetPlayerInfo }));
		}

		/// <summary>
		/// One round's items, the list at cell `list` of the stage's row (its count, then `size` cells an item), added to goods.
		/// </summary>
		static Sm_Pve_OnePveRewards Round(int stageId, int list, int size, int sequence, Dictionary<int, int> goods)
		{
			Sm_Pve_OnePveRewards round = new Sm_Pve_OnePveRewards { sequence = sequence };
			for (int i = 0; i < Cell(stageId, list); i++)
			{
				int item = Cell(stageId, list + 1 + i * size), count = Cell(stageId, list + 2 + i * size), had;
				round.idAndCountLis.Add(new Sm_Pve_IdAndCount { itemId = item, count = count });
				goods.TryGetValue(item, out had);
				goods[item] = had + count;
			}
			return round;
		}

		/// <summary>
		/// Box `index` of a chapter: refused past the chapter's boxes, before its stars reach the box or once taken.
		/// </summary>
		static void Box(Session s, int chapterId, int index, Sm_Pve reply)
		{
			Player player = s.player;
			string[] row;
			if (!Tables.Rows("PVEChapter").TryGetValue(chapterId, out row) || index < 0 || index >= int.Parse(row[StarLevel]))
			{
				reply.resultCode = 1;
				return;
			}
			int stars = int.Parse(row[StarLevel + 1 + index]);
			List<int> taken;
			if (!player.chapterBoxes.TryGetValue(chapterId, out taken)) player.chapterBoxes[chapterId] = taken = new List<int>();
			if (Chapter(player, chapterId).sumStarLevl < stars || taken.Contains(stars))
			{
				reply.resultCode = 1;
				return;
			}
			taken.Add(stars);
			Dictionary<int, int> goods = new Dictionary<int, int>();
			foreach (string reward in row[StarLevelRewards + 1 + index].Split('&'))
			{
				string[] idAndCount = reward.Split(':');
				goods[int.Parse(idAndCount[0])] = int.Parse(idAndCount[1]);
			}
			reply.chapterLis.Add(Chapter(player, chapterId));
			Mail.Grant(s, goods);
		}

		/// <summary>
		/// The chapters with an open stage, sent after login as well.
		/// </summary>
		public static void Sync(Session s)
		{
			Sm_Pve msg = new Sm_Pve { action = Sm_Pve.Action.RSEP_SYNC };
			List<int> chapters = new List<int>();
			foreach (int id in Stages.Keys)
			{
				if (!chapters.Contains(id / 1000) && Open(s.player, id)) chapters.Add(id / 1000);
			}
			foreach (int chapter in chapters) msg.chapterLis.Add(Chapter(s.player, chapter));
			s.Send(281, msg);
		}

		static bool Open(Player player, int stageId)
		{
			foreach (int id in Stages.Keys)
			{
				if (id < stageId && id / 1000 == stageId / 1000 && !player.stageStars.ContainsKey(id)) return false;
			}
			return true;
		}

		/// <summary>
		/// A chapter's open stages: those won, with their stars and attacks, and the next one to fight; its boxes taken.
		/// </summary>
		static Sm_Pve_Chapter Chapter(Player player, int chapterId)
		{
			Sm_Pve_Chapter chapter = new Sm_Pve_Chapter { id = chapterId };
			List<int> ids = new List<int>(Stages.Keys);
			ids.Sort();
			foreach (int id in ids)
			{
				if (id / 1000 != chapterId || !Open(player, id)) continue;
				int stars, attacks;
				player.stageStars.TryGetValue(id, out stars);
				player.stageAttacks.TryGetValue(id, out attacks);
				chapter.stageLis.Add(new Sm_Pve_Stage { id = id, maxStarLevel = stars, attackTimes = attacks });
				chapter.sumStarLevl += stars;
			}
			List<int> taken;
			if (player.chapterBoxes.TryGetValue(chapterId, out taken)) chapter.starLevelGetRewards.AddRange(taken);
			return chapter;
		}
	}
}
