// Stands in for the game server: login 110 -> 112 (then the resources 171 and the server time 150),
// logout 111, reconnect 2 -> 3, heartbeat 1 (the online award's mark: Activities.cs), and what GGameMsgProcess.RequestPlayerData asks for
// after the login reply: player 121 -> 120, buildings 131 -> 130 (and their upgrade and its speed-up).
// Mail 320 -> 321 and the mail list after login: Mail.cs. The campaign 280 -> 281: Pve.cs. Missions 210 -> 211: Mission.cs. Heroes 260 -> 261 and the tavern 270 -> 271: Heroes.cs. The item bag 161 -> 160 and the blacksmith: Bag.cs. The city's resource buildings, storehouse, city hall and barracks: City.cs. Gift codes 410 -> 411 and GM commands 600 -> 601: Profile.cs. The trial tower 390 -> 391: Tower.cs. The country battle 460 -> 461 and its posts 500 -> 501: Country.cs. Leagues 430 -> 431: League.cs. Arena 360 -> 361, officer ranks 362 -> 363, rankings 366 -> 367, marquee 470 -> 472: Pvp.cs. Payment 520 -> 521 and order 530 -> 531 always answer unpaid. Other ids are logged, not answered.
using System.Collections.Generic;
using galvebex.lib.network.protos;
using soldaNia.mProject.gameServer.protos;

namespace Servers
{
	public static class Game
	{
		public static void Register(TcpServer server)
		{
			State state = server.state;
			server.On(1, (s, body) => { if (s.player != null) Activities.TellOnlineAward(s); });
			server.On(2, (s, body) => Reconnect(state, s, body));
			server.On(110, (s, body) => Login(state, s, TcpServer.Parse<Cm_Login_GameServer>(body)));
			server.On(111, (s, body) => { Log.Line("game", "<- 111 logout " + (s.player != null ? s.player.name : "")); s.player = null; });
			server.On(121, (s, body) => { if (Online(s, 121)) PlayerInfo(state, s, TcpServer.Parse<Cm_Player>(body)); });
			server.On(131, (s, body) => { if (Online(s, 131)) Buildings(s, TcpServer.Parse<Cm_Buildings>(body)); });
			server.On(520, (s, body) => { if (Online(s, 520)) Payment(s, TcpServer.Parse<Cm_Payment>(body)); });
			server.On(530, (s, body) => { if (Online(s, 530)) Order(s, TcpServer.Parse<Cm_Order>(body)); });
			Mail.Register(server);
			Pve.Register(server);
			Market.Register(server);
			Bag.Register(server);
			City.Register(server);
			Heroes.Register(server);
			Mission.Register(server);
			Profile.Register(server);
			Activities.Register(server);
			Tower.Register(server);
			Country.Register(server);
			League.Register(server);
			HeroRoad.Register(server);
			Pvp.Register(server);
		}

		public static bool Online(Session s, int msgId)
		{
			if (s.player == null)
			{
				Log.Line("game", "<- " + msgId + " before login, not answered");
			}
			return s.player != null;
		}

		/// <summary>
		/// One link per player: a new login or reconnect closes the old one.
		/// </summary>
		public static void Take(Session s, Player player)
		{
			foreach (Session other in s.server.sessions.ToArray())
			{
				if (other != s && other.player == player)
				{
					other.player = null;
					other.client.Close();
				}
			}
			s.player = player;
		}

		static void Login(State state, Session s, Cm_Login_GameServer req)
		{
			Sm_Login_GameServer reply = new Sm_Login_GameServer();
			string playerId = TcpServer.Str(req.playerId);
			Ticket ticket = state.FindTicket(playerId, TcpServer.Str(req.securityCode));
			if (ticket == null)
			{
				reply.resultCode = state.playersById.ContainsKey(playerId) ? 2 : 1;
				Log.Line("game", "<- 110 login " + playerId + ": refused (" + reply.resultCode + ")");
				s.Send(112, reply);
				return;
			}
			Player player = state.playersById[playerId];
			Take(s, player);
			Log.Line("game", "<- 110 login " + player.name);
			s.Send(112, reply);
			SendResources(s, player);
			SendTime(s);
			Mail.Sync(s);
			Pve.Sync(s);
			City.Sync(s);
			Heroes.Sync(s);
			Mission.Sync(s);
			Activities.Sync(s);
			Tower.Sync(s);
			League.Sync(s);
			HeroRoad.Sync(s);
		}

		/// <summary>
		/// The same on the game and the chat link.
		/// </summary>
		public static void Reconnect(State state, Session s, byte[] body)
		{
			Cm_Reconnect req = TcpServer.Parse<Cm_Reconnect>(body);
			Sm_Reconnect reply = new Sm_Reconnect();
			reply.action = Sm_Reconnect.Action.RSEP_RECONNECT;
			string playerId = TcpServer.Str(req.playerId);
			if (state.FindTicket(playerId, TcpServer.Str(req.securityCode)) == null)
			{
				reply.resultCode = 1;
			}
			else
			{
				Take(s, state.playersById[playerId]);
			}
			Log.Line(s.server.name, "<- 2 reconnect " + playerId + ": " + reply.resultCode);
			s.Send(3, reply);
		}

		/// <summary>
		/// Pushed after login as an update: the client asks for no query, and its resource bar redraws on updates only.
		/// </summary>
		static void SendResources(Session s, Player player)
		{
			Sm_ResourcePoint msg = new Sm_ResourcePoint();
			msg.action = Sm_ResourcePoint.Action.SM_ACTION_UPDATE;
			foreach (KeyValuePair<int, long> r in player.resources)
			{
				Sm_ResourcePointItem item = new Sm_ResourcePointItem();
				item.itemId = r.Key;
				item.count = r.Value;
				msg.items.Add(item);
			}
			s.Send(171, msg);
		}

		static void SendTime(Session s)
		{
			Sm_ServerTime msg = new Sm_ServerTime();
			msg.action = Sm_ServerTime.Action.SYNC;
			msg.currentTimeMillis = State.Now();
			s.Send(150, msg);
		}

		static void PlayerInfo(State state, Session s, Cm_Player req)
		{
			Sm_Player reply = new Sm_Player();
			Player player = s.player;
			if (req.action == Cm_Player.Action.QUERY)
			{
				reply.action = Sm_Player.Action.SYNC;
				string other = TcpServer.Str(req.playerId);
				if (other.Length > 0 && !state.playersById.TryGetValue(other, out player))
				{
					reply.resultCode = 1;
					s.Send(120, reply);
					return;
				}
			}
			else if (req.action == Cm_Player.Action.RENAME)
			{
				reply.action = Sm_Player.Action.RSEP_RENAME;
				string name = TcpServer.Str(req.newName).Trim();
				if (name.Length == 0 || state.NameTaken(name))
				{
					reply.resultCode = 1;
				}
				else
				{
					player.name = name;
				}
			}
			else if (req.action == Cm_Player.Action.REICON)
			{
				reply.action = Sm_Player.Action.RSEP_REICON;
				player.iconId = req.newIcon;
			}
			else
			{
				Log.Line("game", "<- 121 " + req.action + " not answered");
				return;
			}
			s.Send(120, Info(player, reply));
		}

		public static Sm_Player Info(Player player, Sm_Player reply)
		{
			reply.id = TcpServer.Bytes(player.id);
			// the short id the player's info shows: the number of "<area>_<n>"
			int number;
			int.TryParse(player.id.Substring(player.id.IndexOf('_') + 1), out number);
			reply.simleId = number;
			reply.name = TcpServer.Bytes(player.name);
			reply.iconId = player.iconId;
			reply.level = player.level;
			reply.exp = player.exp;
			reply.vipLevel = player.vipLevel;
			reply.country = TcpServer.Bytes(player.country);
			reply.createAt = TcpServer.Bytes(player.createdAt.ToString("yyyy-MM-dd HH:mm:ss"));
			return reply;
		}

		static void Buildings(Session s, Cm_Buildings req)
		{
			if (req.action == Cm_Buildings.Action.UPGRADE || req.action == Cm_Buildings.Action.CD_OVER || req.action == Cm_Buildings.Action.CLEAR_CD)
			{
				Upgrade(s.server.state, s, req);
				return;
			}
			if (req.action != Cm_Buildings.Action.READ)
			{
				Log.Line("game", "<- 131 " + req.action + " not answered");
				return;
			}
			Sm_Buildings reply = new Sm_Buildings();
			foreach (KeyValuePair<int, int> b in s.player.buildings)
			{
				Sm_Building building = new Sm_Building();
				building.id = b.Key;
				building.level = b.Value;
				building.status = Sm_Building.Status.NORMAL;
				long done;
				if (s.player.upgradesDone.TryGetValue(b.Key, out done))
				{
					building.status = Sm_Building.Status.BUILDING;
					building.timeNeed = (int)System.Math.Max(0, (done - State.Now() + 999) / 1000);
				}
				reply.building.Add(building);
			}
			s.Send(130, reply);
		}

		/// <summary>
		/// UPGRADE takes the money of the next level (the Building table's, City.Costs) and starts the work;
		/// CD_OVER raises the level once the work's time has passed, else answers the time left; CLEAR_CD ends the work at once
		/// for the gold the level-up window shows: each started block of ClearCdConfig 1's seconds left, and one block more.
		/// Refused: an unknown or busy building (idle for CD_OVER and CLEAR_CD), the last level, too little money or gold (not answered).
		/// </summary>
		static void Upgrade(State state, Session s, Cm_Buildings req)
		{
			Player player = s.player;
			int level;
			long done;
			bool busy = player.upgradesDone.TryGetValue(req.buildingId, out done);
			int[] money = City.Costs(req.buildingId, City.MoneyCell), seconds = City.Costs(req.buildingId, City.SecondsCell);
			if (!player.buildings.TryGetValue(req.buildingId, out level) || money == null || busy != (req.action != Cm_Buildings.Action.UPGRADE))
			{
				Log.Line("game", "<- 131 " + req.action + " " + req.buildingId + ": refused");
				return;
			}
			if (req.action == Cm_Buildings.Action.UPGRADE)
			{
				long have = Bag.Resource(player, 1);
				if (level >= money.Length || have < money[level])
				{
					Log.Line("game", "<- 131 UPGRADE " + req.buildingId + ": refused, level " + level + ", money " + have);
					return;
				}
				done = State.Now() + seconds[level] * 1000L;
				player.upgradesDone[req.buildingId] = done;
				Mail.Grant(s, new Dictionary<int, int> { { 1, -money[level] } });
			}
			else if (req.action == Cm_Buildings.Action.CLEAR_CD)
			{
				long secondsLeft = System.Math.Max(0, (done - State.Now() + 999) / 1000);
				int price = (int)(secondsLeft / Tables.Number("ClearCdConfig", 1, 1) + 1) * (int)Tables.Number("ClearCdConfig", 1, 2);
				long gold = Bag.Resource(player, Bag.Gold);
				if (gold < price)
				{
					Log.Line("game", "<- 131 CLEAR_CD " + req.buildingId + ": refused, price " + price + ", gold " + gold);
					return;
				}
				done = State.Now();
				Mail.Grant(s, new Dictionary<int, int> { { Bag.Gold, -price } });
			}
			Sm_Building building = new Sm_Building();
			building.id = req.buildingId;
			long left = done - State.Now();
			if (left > 0)
			{
				building.status = Sm_Building.Status.BUILDING;
				building.timeNeed = (int)((left + 999) / 1000);
			}
			else
			{
				player.upgradesDone.Remove(req.buildingId);
				player.buildings[req.buildingId] = ++level;
				City.Upgraded(s, req.buildingId);
			}
			building.level = level;
			Log.Line("game", "<- 131 " + req.action + " " + req.buildingId + ": level " + level + ", " + building.status);
			Sm_Buildings reply = new Sm_Buildings();
			reply.building.Add(building);
			s.Send(130, reply);
		}

		static void Payment(Session s, Cm_Payment req)
		{
			Sm_Payment reply = new Sm_Payment();
			reply.vipLevel = s.player.vipLevel;
			if (req.action == Cm_Payment.Action.BUY_CARD)
			{
				reply.action = Sm_Payment.Action.RESP_BUY_CARD;
				reply.cardId = req.cardId;
				reply.resultCode = 1;
			}
			else
			{
				reply.action = Sm_Payment.Action.RESP_SYNC;
			}
			reply.result = false;
			Log.Line("game", "<- 520 " + req.action + ": unpaid");
			s.Send(521, reply);
		}

		static void Order(Session s, Cm_Order req)
		{
			Sm_Order reply = new Sm_Order();
			if (req.action == Cm_Order.Action.CREATE_INNER_ORDER_ID)
			{
				reply.action = Sm_Order.Action.RESP_CREATE_INNER_ORDER_ID;
				reply.resultCode = 1;
			}
			else
			{
				reply.action = Sm_Order.Action.RESP_SYNC_ORDER;
				reply.orderDetails = new Sm_Order_Details();
				reply.orderDetails.status = Sm_Order_Details.Status.NON_EXIST;
				if (req.uncompletedOrderDetails != null)
				{
					reply.orderDetails.innerOrderId = req.uncompletedOrderDetails.innerOrderId;
				}
			}
			Log.Line("game", "<- 530 " + req.action + ": unpaid");
			s.Send(531, reply);
		}
	}
}
