// Stands in for the game server's side of the player's own windows (the rename and the head are Cm_Player 121, in Game.cs):
// gift codes 410 -> 411 (a code of the state, taken once a player, gives its resources: 171), and the GM commands
// 600 -> 601 that the client's GM window offers (its GMCommand rows): "addres <resource id> <count>" adds to the
// player's resources (171). Other commands answer 601 with "unknown command".
using System.Collections.Generic;
using soldaNia.mProject.gameServer.protos;

namespace Servers
{
	public partial class Player
	{
		public readonly HashSet<string> giftCodesTaken = new HashSet<string>();
	}

	public partial class State
	{
		// gift code -> resource id: count
		public readonly Dictionary<string, Dictionary<int, int>> giftCodes = new Dictionary<string, Dictionary<int, int>> { { "WELCOME", new Dictionary<int, int> { { 1, 2000 }, { 2, 50 } } } };
	}

	public static class Profile
	{
		public static void Register(TcpServer server)
		{
			server.On(410, (s, body) =>
			{
				if (s.player == null) Log.Line("game", "<- 410 before login, not answered");
				else Present(s, TcpServer.Parse<Cm_Present>(body));
			});
			server.On(600, (s, body) =>
			{
				if (s.player == null) Log.Line("game", "<- 600 before login, not answered");
				else Command(s, TcpServer.Str(TcpServer.Parse<Cm_GmCommand>(body).content));
			});
		}

		static void Present(Session s, Cm_Present req)
		{
			string code = TcpServer.Str(req.presentId).Trim();
			Dictionary<int, int> gift;
			Sm_Present reply = new Sm_Present { action = Sm_Present.Action.RESP_USER_PRESENT };
			if (!s.server.state.giftCodes.TryGetValue(code, out gift) || !s.player.giftCodesTaken.Add(code))
			{
				reply.resultCode = 1;
			}
			else
			{
				foreach (KeyValuePair<int, int> g in gift)
				{
					reply.idAndCount.Add(new Sm_Present_IdAndCount { id = g.Key, count = g.Value });
					Add(s, g.Key, g.Value);
				}
			}
			Log.Line("game", "<- 410 gift code " + code + ": " + reply.resultCode);
			s.Send(411, reply);
		}

		static void Command(Session s, string command)
		{
			string[] words = command.Trim().Split(' ');
			int id, count;
			string answer;
			if (words.Length == 3 && words[0] == "addres" && int.TryParse(words[1], out id) && int.TryParse(words[2], out count))
			{
				answer = "resource " + id + ": " + Add(s, id, count);
			}
			else
			{
				answer = "unknown command: " + command;
			}
			Log.Line("game", "<- 600 GM " + command + ": " + answer);
			s.Send(601, new Sm_DebugText { text = TcpServer.Bytes(answer) });
		}

		/// <summary>
		/// Adds to one resource of the player and sends its new count (171); returns it.
		/// </summary>
		static long Add(Session s, int id, int count)
		{
			long have;
			s.player.resources.TryGetValue(id, out have);
			s.player.resources[id] = have + count;
			Sm_ResourcePoint update = new Sm_ResourcePoint { action = Sm_ResourcePoint.Action.SM_ACTION_UPDATE };
			update.items.Add(new Sm_ResourcePointItem { itemId = id, count = have + count });
			s.Send(171, update);
			return have + count;
		}
	}
}
