// Stands in for the chat server: login 751 -> 752, logout 753, chat 754 -> 755, reconnect 2 -> 3,
// heartbeat 1. A_INIT answers the recent lines the player may see; A_SEND goes, as an A_INIT with
// that one line, to everyone logged in to the same channel (world: same area, country: same area
// and country, private: sender and target), the sender included.
using System.Collections.Generic;
using soldaNia.mProject.chatServer.protos;

namespace Servers
{
	public static class Chat
	{
		public class Line
		{
			public Player from, to;
			public Sm_Chat_Pojo pojo;
		}

		const int Keep = 50;

		public static void Register(TcpServer server)
		{
			State state = server.state;
			server.On(1, (s, body) => { });
			server.On(2, (s, body) => Game.Reconnect(state, s, body));
			server.On(751, (s, body) => Login(state, s, TcpServer.Parse<Cm_Login_ChatServer>(body)));
			server.On(753, (s, body) => { Log.Line("chat", "<- 753 logout " + (s.player != null ? s.player.name : "")); s.player = null; });
			server.On(754, (s, body) =>
			{
				if (s.player == null)
				{
					Log.Line("chat", "<- 754 before login, not answered");
					return;
				}
				Talk(state, s, TcpServer.Parse<Cm_Chat>(body));
			});
		}

		static void Login(State state, Session s, Cm_Login_ChatServer req)
		{
			Sm_Login_ChatServer reply = new Sm_Login_ChatServer();
			string playerId = TcpServer.Str(req.playerId);
			Player player;
			if (!state.playersById.TryGetValue(playerId, out player))
			{
				reply.result = Sm_Login_ChatServer.Result.R_NOT_EXIST_PLAYER;
			}
			else if (state.FindTicket(playerId, TcpServer.Str(req.securityCode)) == null)
			{
				reply.result = Sm_Login_ChatServer.Result.R_FAILED;
			}
			else if (s.player == player)
			{
				reply.result = Sm_Login_ChatServer.Result.R_LOGINED;
			}
			else
			{
				Game.Take(s, player);
				reply.result = Sm_Login_ChatServer.Result.R_SUCCEED;
			}
			Log.Line("chat", "<- 751 login " + playerId + ": " + reply.result);
			s.Send(752, reply);
		}

		static bool Sees(Line line, Player p)
		{
			switch (line.pojo.type)
			{
				case Cm_Chat.ChatType.WORLD: return line.from.area == p.area;
				case Cm_Chat.ChatType.COUNTRY: return line.from.area == p.area && line.from.country == p.country;
				default: return line.from == p || line.to == p;
			}
		}

		static void Talk(State state, Session s, Cm_Chat req)
		{
			Player me = s.player;
			Sm_Chat reply = new Sm_Chat();
			reply.action = Sm_Chat.Action.A_INIT;
			if (req.action == Cm_Chat.Action.A_INIT)
			{
				reply.countryFreeChatNum = me.countryFreeChats;
				foreach (Line line in state.chats)
				{
					if (Sees(line, me)) reply.chats.Add(line.pojo);
				}
				Log.Line("chat", "<- 754 init " + me.name + ": " + reply.chats.Count + " lines");
				s.Send(755, reply);
				return;
			}
			Line said = new Line { from = me };
			if (req.type == Cm_Chat.ChatType.PRIVATE)
			{
				string target = TcpServer.Str(req.chatTargetId);
				if (!state.playersById.TryGetValue(target, out said.to) || Find(s.server, said.to) == null)
				{
					reply.action = Sm_Chat.Action.A_NOTFOUND_TARGET;
					reply.resultCode = -1;
					Log.Line("chat", "<- 754 private to " + target + ": not online");
					s.Send(755, reply);
					return;
				}
			}
			else if (req.type == Cm_Chat.ChatType.SOCIETY)
			{
				// no leagues in this state: a league line reaches its sender only
				said.to = me;
			}
			else if (req.type == Cm_Chat.ChatType.COUNTRY && me.countryFreeChats > 0)
			{
				me.countryFreeChats--;
			}
			said.pojo = new Sm_Chat_Pojo();
			said.pojo.type = req.type;
			said.pojo.chatServerRole = TcpServer.Bytes(me.id);
			said.pojo.name = TcpServer.Bytes(me.name);
			said.pojo.post = TcpServer.Bytes(string.Empty);
			said.pojo.content = req.content;
			said.pojo.id = TcpServer.Bytes(me.id);
			said.pojo.sendTime = TcpServer.Bytes(State.Now().ToString());
			said.pojo.recvName = TcpServer.Bytes(said.to != null ? said.to.name : string.Empty);
			said.pojo.serverId = me.area;
			state.chats.Add(said);
			if (state.chats.Count > Keep)
			{
				state.chats.RemoveAt(0);
			}
			reply.countryFreeChatNum = me.countryFreeChats;
			reply.chats.Add(said.pojo);
			int heard = 0;
			foreach (Session other in s.server.sessions)
			{
				if (other.player != null && Sees(said, other.player))
				{
					other.Send(755, reply);
					heard++;
				}
			}
			Log.Line("chat", "<- 754 " + req.type + " from " + me.name + ": to " + heard);
		}

		static Session Find(TcpServer server, Player p)
		{
			return server.sessions.Find(x => x.player == p);
		}
	}
}
