// Stands in for the game server's campaign: 280 -> 281 (SYNC, BEGIN_PVE, END_PVE; the open chapters after login), each
// player's stars by stage in the state. A stage opens once the one before it in its chapter is won; the heroes sent must
// be the player's; entering takes the stage's stamina (171). A won end keeps the most stars (3 less the heroes lost, at
// least 1), gives the stage's money (171) and experience (120, Action_ResetPlayerInfo) and answers with the chapter.
using System.Collections.Generic;
using soldaNia.mProject.gameServer.protos;

namespace Servers
{
	public static class Pve
	{
		public static void Register(TcpServer server)
		{
			server.On(280, (s, body) =>
			{
				if (s.player == null) Log.Line("game", "<- 280 before login, not answered");
				else Answer(s, TcpServer.Parse<Cm_Pve>(body));
			});
		}

		static void Answer(Session s, Cm_Pve req)
		{
			Player player = s.player;
			State state = s.server.state;
			Sm_Pve reply = new Sm_Pve();
			int[] stage;
			if (req.action == Cm_Pve.Action.SYNC)
			{
				Sync(s);
				return;
			}
			else if (req.action == Cm_Pve.Action.BEGIN_PVE)
			{
				reply.action = Sm_Pve.Action.RSEP_BEGIN_PVE;
				long stamina;
				player.resources.TryGetValue(3, out stamina);
				bool mine = true;
				foreach (int hero in req.heroIds) mine &= player.heroes.ContainsKey(hero);
				if (!state.stages.TryGetValue(req.stageId, out stage) || !Open(state, player, req.stageId) || !mine || stamina < stage[0])
				{
					reply.resultCode = 1;
				}
				else
				{
					player.fighting = req.stageId;
					player.resources[3] = stamina - stage[0];
					reply.currentStageId = req.stageId;
					s.Send(171, Update(player, 3));
				}
			}
			else if (req.action == Cm_Pve.Action.END_PVE)
			{
				reply.action = Sm_Pve.Action.RSEP_END_PVE;
				if (player.fighting != req.stageId || !state.stages.TryGetValue(req.stageId, out stage))
				{
					reply.resultCode = 1;
				}
				else
				{
					player.fighting = 0;
					reply.currentStageId = req.stageId;
					reply.pveTrueResult = req.pveResult;
					if (req.pveResult)
					{
						int stars = System.Math.Max(1, 3 - req.heroDieNum), had;
						player.stageStars.TryGetValue(req.stageId, out had);
						player.stageStars[req.stageId] = System.Math.Max(had, stars);
						reply.pveSuccessStarLevel = stars;
						long money;
						player.resources.TryGetValue(1, out money);
						player.resources[1] = money + stage[1];
						player.exp += stage[2];
						reply.chapterLis.Add(Chapter(state, player, req.stageId / 1000));
						s.Send(171, Update(player, 1));
						s.Send(120, Game.Info(player, new Sm_Player { action = Sm_Player.Action.Action_ResetPlayerInfo }));
					}
				}
			}
			else
			{
				Log.Line("game", "<- 280 " + req.action + " not answered");
				return;
			}
			Log.Line("game", "<- 280 " + req.action + " " + req.stageId + ": " + reply.resultCode);
			s.Send(281, reply);
		}

		/// <summary>
		/// The chapters with an open stage, sent after login as well.
		/// </summary>
		public static void Sync(Session s)
		{
			Sm_Pve msg = new Sm_Pve { action = Sm_Pve.Action.RSEP_SYNC };
			List<int> chapters = new List<int>();
			foreach (int id in s.server.state.stages.Keys)
			{
				if (!chapters.Contains(id / 1000) && Open(s.server.state, s.player, id)) chapters.Add(id / 1000);
			}
			foreach (int chapter in chapters) msg.chapterLis.Add(Chapter(s.server.state, s.player, chapter));
			s.Send(281, msg);
		}

		static bool Open(State state, Player player, int stageId)
		{
			foreach (int id in state.stages.Keys)
			{
				if (id < stageId && id / 1000 == stageId / 1000 && !player.stageStars.ContainsKey(id)) return false;
			}
			return true;
		}

		/// <summary>
		/// A chapter's open stages: those won, with their stars, and the next one to fight.
		/// </summary>
		static Sm_Pve_Chapter Chapter(State state, Player player, int chapterId)
		{
			Sm_Pve_Chapter chapter = new Sm_Pve_Chapter { id = chapterId };
			List<int> ids = new List<int>(state.stages.Keys);
			ids.Sort();
			foreach (int id in ids)
			{
				if (id / 1000 != chapterId || !Open(state, player, id)) continue;
				int stars;
				player.stageStars.TryGetValue(id, out stars);
				chapter.stageLis.Add(new Sm_Pve_Stage { id = id, maxStarLevel = stars });
				chapter.sumStarLevl += stars;
			}
			return chapter;
		}

		static Sm_ResourcePoint Update(Player player, int id)
		{
			Sm_ResourcePoint msg = new Sm_ResourcePoint { action = Sm_ResourcePoint.Action.SM_ACTION_UPDATE };
			msg.items.Add(new Sm_ResourcePointItem { itemId = id, count = player.resources[id] });
			return msg;
		}
	}
}
