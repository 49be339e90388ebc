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
			server.On(410, (s, body) => { if (Game.Online(s, 410)) Present(s, TcpServer.Parse<Cm_Present>(body)); });
			server.On(600, (s, body) => { if (Game.Online(s, 600)) Command(s, TcpServer.Str(TcpServer.Parse<Cm_GmCommand>(body).content)); });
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
				foreach (KeyValuePair<int, int> g in gift) reply.idAndCount.Add(new Sm_Present_IdAndCount { id = g.Key, count = g.Value });
				Mail.Grant(s, gift);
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
				Mail.Grant(s, new Dictionary<int, int> { { id, count } });
				answer = "resource " + id + ": " + Bag.Resource(s.player, id);
			}
			else
			{
				answer = "unknown command: " + command;
			}
			Log.Line("game", "<- 600 GM " + command + ": " + answer);
			s.Send(601, new Sm_DebugText { text = TcpServer.Bytes(answer) });
		}
	}
}
