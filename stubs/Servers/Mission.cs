// Stands in for the game server's missions: 210 -> 211 (SYNC, SYNC_PART, GET_MISSION_REWARDS; RANDOM_REWARDS,
// RANDOM_FRESH; both lists are sent after login), each player's common and daily missions and offers (random missions)
// and their progress in the state. Every 211 carries the player's missions of its kind and, for the common and daily
// ones, by type whether one is finished. Taking a finished mission's reward gives what its Mission table row gives
// (resources 171, items 160, as a mail's attachment) and the mission leaves the list; a finished offer's reward, what its
// MissionRandom row gives, and the offer stays, taken. Reloading an open offer takes the cost of MissionConfig row 5
// (resource id:count) and puts another MissionRandom row in its place. Anything else is refused.
using System.Collections.Generic;
using soldaNia.mProject.gameServer.protos;

namespace Servers
{
	public partial class Player
	{
		// mission table id -> done, needed; MissionRandom table id -> done, 1 once its reward is taken
		public readonly Dictionary<int, int[]> missions = new Dictionary<int, int[]>();
		public readonly Dictionary<int, int[]> offers = new Dictionary<int, int[]>();
	}

	public static class Mission
	{
		// Mission table columns: the type (MissionType's number), the count of rewards, then (id, count) pairs;
		// MissionRandom's: what the offer needs (the first completion condition's count), its rewards as the Mission's
		const int TypeCell = 6, RewardsCell = 21, NeedCell = 22, OfferRewardsCell = 23;

		/// <summary>
		/// What a new player starts with: a finished and an open common mission, a finished and an open daily one.
		/// </summary>
		public static void Seed(Player player)
		{
			player.missions[17001] = new[] { 1, 1 };
			player.missions[17002] = new[] { 0, 1 };
			player.missions[17101] = new[] { 1, 1 };
			player.missions[17102] = new[] { 0, 1 };
			player.offers[17201] = new[] { 1, 0 };
			player.offers[17202] = new[] { 0, 0 };
		}

		public static void Register(TcpServer server)
		{
			server.On(210, (s, body) => { if (Game.Online(s, 210)) Answer(s, TcpServer.Parse<Cm_Mission>(body)); });
		}

		public static void Sync(Session s)
		{
			s.Send(211, Reply(s.player, Sm_Mission.Action.SYNC, 0));
			s.Send(211, Offers(s.player, Sm_Mission.Action.RESP_RANDOM_SYNC, 0));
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
				if (!player.missions.TryGetValue(req.missionId, out progress) || progress[0] < progress[1])
				{
					result = 1;
				}
				else
				{
					player.missions.Remove(req.missionId);
					Mail.Grant(s, Tables.Pairs("Mission", req.missionId, RewardsCell));
				}
			}
			else if (req.action == Cm_Mission.Action.RANDOM_REWARDS || req.action == Cm_Mission.Action.RANDOM_FRESH)
			{
				Offer(s, req);
				return;
			}
			else
			{
				Log.Line("game", "<- 210 " + req.action + " not answered");
				return;
			}
			Log.Line("game", "<- 210 " + req.action + " " + req.missionId + ": " + result);
			s.Send(211, Reply(player, action, result));
		}

		static void Offer(Session s, Cm_Mission req)
		{
			Player player = s.player;
			bool fresh = req.action == Cm_Mission.Action.RANDOM_FRESH;
			int[] offer;
			int result = 0;
			if (!player.offers.TryGetValue(req.missionId, out offer) || offer[1] == 1 || fresh == offer[0] >= Need(req.missionId))
			{
				result = 1;
			}
			else if (!fresh)
			{
				offer[1] = 1;
				Mail.Grant(s, Tables.Pairs("MissionRandom", req.missionId, OfferRewardsCell));
			}
			else
			{
				string[] cost = Tables.Rows("MissionConfig")[5][1].Split(':');
				int resource = int.Parse(cost[0]), count = int.Parse(cost[1]), other = 0;
				foreach (int id in Tables.Rows("MissionRandom").Keys)
				{
					if (!player.offers.ContainsKey(id)) other = id;
				}
				if (Bag.Resource(player, resource) < count || other == 0) result = 1;
				else
				{
					player.offers.Remove(req.missionId);
					player.offers[other] = new[] { 0, 0 };
					// the cost paid as a negative gift
					Mail.Grant(s, new Dictionary<int, int> { { resource, -count } });
				}
			}
			Log.Line("game", "<- 210 " + req.action + " " + req.missionId + ": " + result);
			s.Send(211, Offers(player, fresh ? Sm_Mission.Action.RESP_RANDOM_FRESH : Sm_Mission.Action.RESP_RANDOM_REWADS, result));
		}

		static int Need(int offerId)
		{
			return (int)Tables.Number("MissionRandom", offerId, NeedCell);
		}

		static Sm_Mission Offers(Player player, Sm_Mission.Action action, int result)
		{
			Sm_Mission reply = new Sm_Mission { action = action, resultCode = result };
			foreach (KeyValuePair<int, int[]> o in player.offers)
			{
				reply.missionPojosLis.Add(Pojos(o.Key, 3, o.Value[0], Need(o.Key), o.Value[1] == 1));
			}
			return reply;
		}

		static Sm_Mission_Pojos Pojos(int id, int type, int done, int need, bool complete)
		{
			Sm_Mission_Pojos mission = new Sm_Mission_Pojos { id = id, type = type, isComplete = complete };
			mission.missionPojoLis.Add(new Sm_Mission_Pojo { hasDoneValue = done, allNeedValue = need });
			return mission;
		}

		static Sm_Mission Reply(Player player, Sm_Mission.Action action, int result)
		{
			Sm_Mission reply = new Sm_Mission { action = action, resultCode = result };
			Sm_Mission_Complete common = new Sm_Mission_Complete { ctype = 1 }, daily = new Sm_Mission_Complete { ctype = 2 };
			foreach (KeyValuePair<int, int[]> m in player.missions)
			{
				Sm_Mission_Pojos mission = Pojos(m.Key, (int)Tables.Number("Mission", m.Key, TypeCell), m.Value[0], m.Value[1], m.Value[0] >= m.Value[1]);
				reply.missionPojosLis.Add(mission);
				if (mission.isComplete) (mission.type == 1 ? common : daily).hasComplete = true;
			}
			reply.complete.Add(common);
			reply.complete.Add(daily);
			return reply;
		}
	}
}
