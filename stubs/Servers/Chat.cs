// Stands in for the chat server: login 751 -> 752, logout 753, chat 754 -> 755, reconnect 2 -> 3,
// heartbeat 1. A_INIT answers the lines the player may see that this link has not had yet (the
// client adds each A_INIT's lines to what it keeps); A_SEND hands, as such an A_INIT, the new line to
// everyone logged in to the same channel (world: same area, country: same area and country,
// private: sender and target), the sender included.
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
			public int seq;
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
			if (req.action == Cm_Chat.Action.A_INIT)
			{
				Deliver(s);
				return;
			}
			Line said = new Line { from = me };
			if (req.type == Cm_Chat.ChatType.PRIVATE)
			{
				string target = TcpServer.Str(req.chatTargetId);
				if (!state.playersById.TryGetValue(target, out said.to) || Find(s.server, said.to) == null)
				{
					Sm_Chat reply = new Sm_Chat();
					reply.action = Sm_Chat.Action.A_NOTFOUND_TARGET;
					reply.resultCode = -1;
					Log.Line("chat", "<- 754 private to " + target + ": not online");
					s.Send(755, reply);
					return;
				}
			}
			else if (req.type == Cm_Chat.ChatType.SOCIETY)
			{
				// the chat server holds no leagues: a league line reaches its sender only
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
			said.seq = state.chats.Count > 0 ? state.chats[state.chats.Count - 1].seq + 1 : 1;
			state.chats.Add(said);
			if (state.chats.Count > Keep)
			{
				state.chats.RemoveAt(0);
			}
			int heard = 0;
			foreach (Session other in s.server.sessions)
			{
				if (other.player != null && Sees(said, other.player))
				{
					Deliver(other);
					heard++;
				}
			}
			Log.Line("chat", "<- 754 " + req.type + " from " + me.name + ": to " + heard);
		}

		// a link's data is the seq of the last line it was sent
		static void Deliver(Session s)
		{
			int seen = s.data is int ? (int)s.data : 0;
			Sm_Chat reply = new Sm_Chat();
			reply.action = Sm_Chat.Action.A_INIT;
			reply.countryFreeChatNum = s.player.countryFreeChats;
			foreach (Line line in s.server.state.chats)
			{
				if (line.seq > seen && Sees(line, s.player)) reply.chats.Add(line.pojo);
			}
			if (s.server.state.chats.Count > 0)
			{
				s.data = s.server.state.chats[s.server.state.chats.Count - 1].seq;
			}
			Log.Line("chat", "  " + s.player.name + ": " + reply.chats.Count + " new lines");
			s.Send(755, reply);
		}

		static Session Find(TcpServer server, Player p)
		{
			return server.sessions.Find(x => x.player == p);
		}
	}
}
