// Stands in for the game server's missions: 210 -> 211 (SYNC, SYNC_PART, GET_MISSION_REWARDS; the list is sent after
// login), each player's common and daily missions and their progress in the state. Every 211 carries the player's
// missions and, by type, whether one is finished. Taking a finished mission's reward gives what its Mission table row
// gives (resources 171, items 160, as a mail's attachment) and the mission leaves the list; any other is refused.
using System.Collections.Generic;
using soldaNia.mProject.gameServer.protos;

namespace Servers
{
	public partial class Player
	{
		// mission table id -> done, needed
		public readonly Dictionary<int, int[]> missions = new Dictionary<int, int[]>();
	}

	public static class Mission
	{
		// Mission table columns: the type (MissionType's number), the count of rewards, then (id, count) pairs
		const int TypeCell = 6, RewardsCell = 21;

		/// <summary>
		/// What a new player starts with: a finished and an open common mission, a finished and an open daily one.
		/// </summary>
		public static void Seed(Player player)
		{
			player.missions[17001] = new[] { 1, 1 };
			player.missions[17002] = new[] { 0, 1 };
			player.missions[17101] = new[] { 1, 1 };
			player.missions[17102] = new[] { 0, 1 };
		}

		public static void Register(TcpServer server)
		{
			server.On(210, (s, body) =>
			{
				if (s.player == null) Log.Line("game", "<- 210 before login, not answered");
				else Answer(s, TcpServer.Parse<Cm_Mission>(body));
			});
		}

		public static void Sync(Session s)
		{
			s.Send(211, Reply(s.player, Sm_Mission.Action.SYNC, 0));
		}

		static void Answer(Session s, Cm_Mission req)
		{
			Player player = s.player;
			Sm_Mission.Action action;
			int result = 0;
			if (req.action == Cm_Mission.Action.SYNC) action = Sm_Mission.Action.SYNC;
			else if (req.action == Cm_Mission.Action.SYNC_PART) action = Sm_Mission.Action.SYNC_PART;
			else if (req.action == Cm_Mission.Action.GET_MISSION_REWARDS)
			{
				action = Sm_Mission.Action.GET_MISSION_REWARDS;
				int[] progress;
				string[] row;
				if (!player.missions.TryGetValue(req.missionId, out progress) || progress[0] < progress[1] || !Tables.Rows("Mission").TryGetValue(req.missionId, out row))
				{
					result = 1;
				}
				else
				{
					Dictionary<int, int> rewards = new Dictionary<int, int>();
					for (int i = 0; i < int.Parse(row[RewardsCell]); i++)
					{
						rewards[int.Parse(row[RewardsCell + 1 + 2 * i])] = int.Parse(row[RewardsCell + 2 + 2 * i]);
					}
					player.missions.Remove(req.missionId);
					Mail.Grant(s, rewards);
				}
			}
			else
			{
				Log.Line("game", "<- 210 " + req.action + " not answered");
				return;
			}
			Log.Line("game", "<- 210 " + req.action + " " + req.missionId + ": " + result);
			s.Send(211, Reply(player, action, result));
		}

		static Sm_Mission Reply(Player player, Sm_Mission.Action action, int result)
		{
			Sm_Mission reply = new Sm_Mission { action = action, resultCode = result };
			Sm_Mission_Complete common = new Sm_Mission_Complete { ctype = 1 }, daily = new Sm_Mission_Complete { ctype = 2 };
			foreach (KeyValuePair<int, int[]> m in player.missions)
			{
				Sm_Mission_Pojos mission = new Sm_Mission_Pojos { id = m.Key, type = (int)Tables.Number("Mission", m.Key, TypeCell), isComplete = m.Value[0] >= m.Value[1] };
				mission.missionPojoLis.Add(new Sm_Mission_Pojo { hasDoneValue = m.Value[0], allNeedValue = m.Value[1] });
				reply.missionPojosLis.Add(mission);
				if (mission.isComplete) (mission.type == 1 ? common : daily).hasComplete = true;
			}
			reply.complete.Add(common);
			reply.complete.Add(daily);
			return reply;
		}
	}
}
