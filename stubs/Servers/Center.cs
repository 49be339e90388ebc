// Stands in for the center server: account auth (701 -> 702), player register (703 -> 704).
// Auth checks the session the account web service handed out at login; an account with a player
// in the chosen area gets SUCCESS with the game and chat addresses, one without gets
// UNREGISTERED and registers a player next (the client's SelectCountry sends 703).
using soldaNia.mProject.centerServer.protos;

namespace Servers
{
	public static class Center
	{
		public static void Register(TcpServer server)
		{
			State state = server.state;
			server.On(701, (s, body) => Auth(state, s, TcpServer.Parse<Cm_Auth>(body)));
			server.On(703, (s, body) => NewPlayer(state, s, TcpServer.Parse<Cm_Register>(body)));
		}

		static Account CheckSession(State state, byte[] uid, byte[] sessionId)
		{
			Account account;
			if (!state.accountsById.TryGetValue(TcpServer.Str(uid), out account) || account.sessionId == null || account.sessionId != TcpServer.Str(sessionId))
			{
				return null;
			}
			return account;
		}

		static RealmInfo Realm(State state)
		{
			RealmInfo realm = new RealmInfo();
			realm.gameServerHost = TcpServer.Bytes(state.host);
			realm.gameServerPort = state.gamePort;
			realm.chatServerHost = TcpServer.Bytes(state.host);
			realm.chatServerPort = state.chatPort;
			return realm;
		}

		static void Auth(State state, Session s, Cm_Auth req)
		{
			Sm_Auth reply = new Sm_Auth();
			Account account = CheckSession(state, req.uid, req.sessionId);
			if (req.action == Cm_Auth.Action.BINDING)
			{
				// binding a guest account to another: the guest's players move over
				reply.action = Sm_Auth.Action.RSEP_BINDING;
				reply.result = Sm_Auth.Result.SUCCESS;
				Account guest = CheckSession(state, req.temporaryUid, req.temporarySessionId);
				if (account == null || guest == null)
				{
					reply.result = Sm_Auth.Result.FAIL_UNKNOWN_ERROR;
					reply.resultCode = 1;
				}
				else if (account.players.Count > 0)
				{
					reply.result = Sm_Auth.Result.FAIL_UNKNOWN_ERROR;
					reply.resultCode = 203;
				}
				else
				{
					foreach (Player p in guest.players.Values)
					{
						p.accountId = account.id;
						account.players[p.area] = p;
					}
					account.lastArea = guest.lastArea;
					guest.players.Clear();
				}
				Log.Line("center", "<- 701 bind " + TcpServer.Str(req.temporaryUid) + " to " + TcpServer.Str(req.uid) + ": " + reply.resultCode);
				s.Send(702, reply);
				return;
			}
			reply.action = Sm_Auth.Action.RSEP_AUTH;
			Area area = state.FindArea(req.outerRealmId);
			if (account == null || area == null || area.state == 1)
			{
				reply.result = Sm_Auth.Result.FAIL_UNKNOWN_ERROR;
				reply.resultCode = account == null ? 1 : 2;
				Log.Line("center", "<- 701 auth uid " + TcpServer.Str(req.uid) + " area " + req.outerRealmId + ": refused (" + reply.resultCode + ")");
				s.Send(702, reply);
				return;
			}
			string code = State.NewCode();
			state.tickets[code] = new Ticket { account = account, area = area.number };
			reply.securityCode = TcpServer.Bytes(code);
			reply.localHostAddress = TcpServer.Bytes(state.host);
			reply.recommendCountry = TcpServer.Bytes(RecommendCountry(state));
			Player player;
			if (account.players.TryGetValue(area.number, out player))
			{
				account.lastArea = area.number;
				reply.result = Sm_Auth.Result.SUCCESS;
				reply.accountInfo = new AccountInfo();
				reply.accountInfo.playerId = TcpServer.Bytes(player.id);
				reply.realmInfo = Realm(state);
			}
			else
			{
				reply.result = Sm_Auth.Result.UNREGISTERED;
			}
			Log.Line("center", "<- 701 auth " + account.name + " area " + area.number + ": " + reply.result);
			s.Send(702, reply);
		}

		/// <summary>
		/// The country with the fewest players.
		/// </summary>
		static string RecommendCountry(State state)
		{
			string[] countries = { "WEI", "SHU", "WU" };
			int[] counts = new int[3];
			foreach (Player p in state.playersById.Values)
			{
				int i = System.Array.IndexOf(countries, p.country);
				if (i >= 0) counts[i]++;
			}
			int best = 0;
			for (int i = 1; i < 3; i++)
			{
				if (counts[i] < counts[best]) best = i;
			}
			return countries[best];
		}

		static void NewPlayer(State state, Session s, Cm_Register req)
		{
			Sm_Register reply = new Sm_Register();
			Ticket ticket;
			string name = TcpServer.Str(req.playerName).Trim();
			string country = TcpServer.Str(req.countryChoose);
			if (!state.tickets.TryGetValue(TcpServer.Str(req.securityCode), out ticket) || name.Length == 0 || (country != "WEI" && country != "SHU" && country != "WU"))
			{
				reply.result = Sm_Register.Result.ILLEGAL;
			}
			else if (ticket.account.players.ContainsKey(ticket.area) || state.NameTaken(name))
			{
				reply.result = Sm_Register.Result.CONFLICT;
			}
			else
			{
				Player player = state.AddPlayer(ticket.account, ticket.area, name, (int)req.sex, req.iconId, country);
				ticket.account.lastArea = ticket.area;
				reply.result = Sm_Register.Result.SUCCEED;
				reply.playerId = TcpServer.Bytes(player.id);
				reply.realmInfo = Realm(state);
			}
			Log.Line("center", "<- 703 register " + name + " " + country + ": " + reply.result);
			s.Send(704, reply);
		}
	}
}
