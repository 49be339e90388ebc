// Stands in for the game's three servers and the account web service, so that the client's code
// runs (not rebuilt: no game rules beyond what the client needs to go on). One process, loopback only:
//   center server  tcp 127.0.0.1:CenterPort     auth 701/702, register 703/704 (Center.cs)
//   game server    tcp 127.0.0.1:CenterPort+1   login 110/112, reconnect 2/3, heartbeat 1, the data asked for after login (Game.cs)
//   chat server    tcp 127.0.0.1:CenterPort+2   login 751/752, chat 754/755, reconnect 2/3, heartbeat 1 (Chat.cs)
//   account web    http at the port of GetAreaUrl: login, register, login-list, realm-list, notice (this file)
// The settings are the client's own: 002_AlleFen/StreamingAssets/Configs/runtime.config ("Key = Value" lines),
// or the file given as the first argument. The game and chat addresses reach the client in the auth/register reply.
// Frame, both ways, big-endian: ushort msgId | int32 bodyLength | body (a protobuf contract of part 001).
// State lives in memory (accounts with passwords, areas, players); every reply is built from it and the request.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace Servers
{
	public class Program
	{
		public static int Main(string[] args)
		{
			string config = args.Length > 0 ? args[0] : ServerHost.FindConfig();
			if (config == null || !File.Exists(config))
			{
				Console.Error.WriteLine("runtime.config not found; pass its path as the first argument");
				return 1;
			}
			ManualResetEvent stop = new ManualResetEvent(false);
			Console.CancelKeyPress += (sender, e) => { e.Cancel = true; stop.Set(); };
			using (ServerHost host = ServerHost.Start(config))
			{
				// two accounts that already have a player in area 3, to go straight to the city (the second one to chat with); a text mail beside demo's welcome mail
				Mail.Give(host.state.AddPlayer(host.state.AddAccount("demo", "demo"), 3, "Demo", 1, 1, "WEI"), new Letter { title = "Orders", sender = "General", content = "Hold the gate." });
				host.state.AddPlayer(host.state.AddAccount("ally", "ally"), 3, "Ally", 1, 2, "WEI");
				Console.WriteLine("servers ready (config {0}); accounts demo/demo and ally/ally have a player; Ctrl+C stops them", config);
				stop.WaitOne();
			}
			return 0;
		}
	}

	/// <summary>
	/// The running stand-ins; Start may be called in-process (a test) as well as from Main.
	/// </summary>
	public sealed class ServerHost : IDisposable
	{
		public readonly State state = new State();
		public readonly Dictionary<string, string> config;
		public readonly TcpServer center, game, chat;
		readonly HttpListener http;
		readonly Thread httpThread;

		ServerHost(Dictionary<string, string> config)
		{
			this.config = config;
			int centerPort = int.Parse(Get("CenterPort"));
			Uri web = new Uri(Get("GetAreaUrl"));
			state.host = Get("CenterIP");
			state.gamePort = centerPort + 1;
			state.chatPort = centerPort + 2;
			center = new TcpServer("center", centerPort, state);
			game = new TcpServer("game", state.gamePort, state);
			chat = new TcpServer("chat", state.chatPort, state);
			Center.Register(center);
			Game.Register(game);
			Chat.Register(chat);
			http = new HttpListener();
			http.Prefixes.Add("http://" + web.Host + ":" + web.Port + "/");
			http.Start();
			httpThread = new Thread(ServeHttp) { IsBackground = true, Name = "http" };
			httpThread.Start();
			center.Start();
			game.Start();
			chat.Start();
			Log.Line("http", "listening on " + web.Host + ":" + web.Port);
		}

		/// <summary>
		/// runtime.config read as the client reads it (ByteReader.ReadDictionary).
		/// </summary>
		public static ServerHost Start(string configFile)
		{
			return new ServerHost(new ByteReader(File.ReadAllBytes(configFile)).ReadDictionary());
		}

		public static string FindConfig()
		{
			string rel = Path.Combine("002_AlleFen", "StreamingAssets", "Configs", "runtime.config");
			foreach (string start in new[] { Directory.GetCurrentDirectory(), AppContext.BaseDirectory })
			{
				for (DirectoryInfo dir = new DirectoryInfo(start); dir != null; dir = dir.Parent)
				{
					string candidate = Path.Combine(dir.FullName, rel);
					if (File.Exists(candidate))
					{
						return candidate;
					}
				}
			}
			return null;
		}

		string Get(string key)
		{
			string value;
			if (!config.TryGetValue(key, out value))
			{
				throw new InvalidDataException("runtime.config lacks " + key);
			}
			return value;
		}

		void ServeHttp()
		{
			while (http.IsListening)
			{
				HttpListenerContext ctx;
				try
				{
					ctx = http.GetContext();
				}
				catch (Exception)
				{
					return;
				}
				try
				{
					string body;
					lock (state)
					{
						body = Web.Answer(state, ctx.Request.Url.AbsolutePath.Trim('/'), ctx.Request.QueryString);
					}
					int status = body == null ? 404 : 200;
					byte[] bytes = Encoding.UTF8.GetBytes(body ?? "not found");
					Log.Line("http", ctx.Request.Url.PathAndQuery.Split('?')[0] + " -> " + status + " " + (body ?? ""));
					ctx.Response.StatusCode = status;
					ctx.Response.ContentType = "application/json; charset=utf-8";
					ctx.Response.OutputStream.Write(bytes, 0, bytes.Length);
					ctx.Response.Close();
				}
				catch (Exception e)
				{
					Log.Line("http", "failed: " + e.Message);
				}
			}
		}

		public void Dispose()
		{
			center.Stop();
			game.Stop();
			chat.Stop();
			http.Close();
		}
	}

	/// <summary>
	/// The account web service the client calls with HttpRequestWithBody (GET, query in the URL), JSON replies.
	/// </summary>
	public static class Web
	{
		public static string Answer(State state, string path, System.Collections.Specialized.NameValueCollection q)
		{
			long now = State.Now();
			switch (path)
			{
				case "login":
				{
					string name = q["account"], password = q["password"];
					int error = 0;
					Account account = null;
					if (string.IsNullOrEmpty(name)) error = 1;
					else if (string.IsNullOrEmpty(password)) error = 2;
					else if (!state.accountsByName.TryGetValue(name, out account)) error = 3;
					else if (account.password != password) error = 4;
					if (error != 0)
					{
						return Json("_success", false, "timestamp", now, "sessionId", "", "_errorCode", error, "accountId", "");
					}
					account.sessionId = State.NewCode();
					return Json("_success", true, "timestamp", now, "sessionId", account.sessionId, "_errorCode", 0, "accountId", account.id);
				}
				case "register":
				{
					string name = q["newAccount"], password = q["password"];
					int error = 0;
					if (string.IsNullOrEmpty(name) || name.Length < 2) error = 1;
					else if (string.IsNullOrEmpty(password) || password.Length < 2) error = 2;
					else if (state.accountsByName.ContainsKey(name)) error = 3;
					if (error != 0)
					{
						return Json("_success", false, "timestamp", now, "_errorCode", error, "accountId", "");
					}
					Account account = state.AddAccount(name, password);
					return Json("_success", true, "timestamp", now, "_errorCode", 0, "accountId", account.id);
				}
				case "login-list":
				{
					Account account;
					state.accountsById.TryGetValue(q["uid"] ?? "", out account);
					Area recommended = state.areas[state.areas.Count - 1];
					StringBuilder login = new StringBuilder(recommended.number + "-" + recommended.state);
					if (account != null && account.lastArea != 0)
					{
						login.Append("|" + account.lastArea + "-" + state.FindArea(account.lastArea).state);
						foreach (int area in account.players.Keys)
						{
							if (area != account.lastArea)
							{
								login.Append("|" + area);
							}
						}
					}
					return Json("_success", true, "_timestamp", now, "login", login.ToString());
				}
				case "realm-list":
				{
					StringBuilder ds = new StringBuilder();
					foreach (Area area in state.areas)
					{
						ds.Append(area.state);
					}
					return Json("_success", true, "_timestamp", now, "ds", ds.ToString(), "max", state.areas.Count);
				}
				case "notice":
					return state.notice;
			}
			return null;
		}

		static string Json(params object[] pairs)
		{
			StringBuilder sb = new StringBuilder("{");
			for (int i = 0; i < pairs.Length; i += 2)
			{
				if (i > 0) sb.Append(',');
				sb.Append('"').Append(pairs[i]).Append("\":");
				object v = pairs[i + 1];
				if (v is bool) sb.Append((bool)v ? "true" : "false");
				else if (v is string) sb.Append(System.Text.Json.JsonSerializer.Serialize((string)v));
				else sb.Append(Convert.ToString(v, System.Globalization.CultureInfo.InvariantCulture));
			}
			return sb.Append('}').ToString();
		}
	}

	public class Account
	{
		public string id, name, password, sessionId;
		public int lastArea;
		public readonly Dictionary<int, Player> players = new Dictionary<int, Player>();
	}

	public partial class Player
	{
		public string id, name, country, accountId;
		public int area, sex, iconId, level = 1, vipLevel, bagCells = 50, countryFreeChats = 10;
		public long exp;
		public readonly Dictionary<int, int> buildings = new Dictionary<int, int>();
		// buildings being upgraded: id -> when the work is done (unix milliseconds)
		public readonly Dictionary<int, long> upgradesDone = new Dictionary<int, long>();
		public DateTime createdAt;
		public readonly Dictionary<int, long> resources = new Dictionary<int, long>();
		// plain items: template id -> count
		public readonly Dictionary<int, int> items = new Dictionary<int, int>();
		public readonly List<Letter> mails = new List<Letter>();
		// hero table id -> level; campaign stage id -> the most stars won; the stage being fought
		public readonly Dictionary<int, int> heroes = new Dictionary<int, int>();
		public readonly Dictionary<int, int> stageStars = new Dictionary<int, int>();
		public int fighting;
	}

	public class Area
	{
		public int number, state;
	}

	/// <summary>
	/// A center auth hands out one security code; game and chat logins show it back.
	/// </summary>
	public class Ticket
	{
		public Account account;
		public int area;
	}

	/// <summary>
	/// Everything the stand-ins know. Handlers run under lock(state).
	/// </summary>
	public partial class State
	{
		public string host;
		public int gamePort, chatPort;
		public readonly Dictionary<string, Account> accountsByName = new Dictionary<string, Account>();
		public readonly Dictionary<string, Account> accountsById = new Dictionary<string, Account>();
		public readonly Dictionary<string, Player> playersById = new Dictionary<string, Player>();
		public readonly Dictionary<string, Ticket> tickets = new Dictionary<string, Ticket>();
		// area states as QHUI_SelectArea.AreaState numbers them: 0 Normal, 1 Maintain, 2 New, 3 Easy, 4 Hot, 5 Full
		public readonly List<Area> areas = new List<Area> { new Area { number = 1, state = 4 }, new Area { number = 2, state = 0 }, new Area { number = 3, state = 2 } };
		public string notice = "Welcome. The servers here are local stand-ins.";
		public readonly List<Chat.Line> chats = new List<Chat.Line>();
		// hero skills as the client's HeroBase table has them (SkillList): hero id -> skill ids
		public readonly Dictionary<int, int[]> heroSkills = Heroes.Skills();
		int nextAccount = 10000, nextPlayer = 1;

		public static long Now()
		{
			return DateTimeOffset.UtcNow.ToUnixTimeMilliseconds();
		}

		public static string NewCode()
		{
			return Guid.NewGuid().ToString("N");
		}

		public Account AddAccount(string name, string password)
		{
			Account account = new Account { id = (nextAccount++).ToString(), name = name, password = password };
			accountsByName[name] = account;
			accountsById[account.id] = account;
			return account;
		}

		public Area FindArea(int number)
		{
			return areas.Find(a => a.number == number);
		}

		public bool NameTaken(string name)
		{
			foreach (Player p in playersById.Values)
			{
				if (p.name == name) return true;
			}
			return false;
		}

		public Player AddPlayer(Account account, int area, string name, int sex, int iconId, string country)
		{
			Player player = new Player { id = area + "_" + (nextPlayer++), name = name, sex = sex, iconId = iconId, country = country, area = area, accountId = account.id, createdAt = DateTime.UtcNow };
			// what a new player starts with: money, gold (vip money), stamina, wood; the city's buildings
			player.resources[1] = 20000;
			player.resources[2] = 100;
			player.resources[3] = 100;
			player.resources[6] = 5000;
			City.Seed(player);
			player.heroes[101] = 1;
			Mail.Welcome(player);
			Heroes.Seed(player);
			Bag.Seed(player);
			Mission.Seed(player);
			Tower.Seed(player);
			Country.Seed(player);
			HeroRoad.Seed(player);
			Pvp.Seed(player);
			account.players[area] = player;
			playersById[player.id] = player;
			return player;
		}

		public Ticket FindTicket(string playerId, string securityCode)
		{
			Ticket ticket;
			if (securityCode == null || !tickets.TryGetValue(securityCode, out ticket))
			{
				return null;
			}
			Player player;
			if (!ticket.account.players.TryGetValue(ticket.area, out player) || player.id != playerId)
			{
				return null;
			}
			return ticket;
		}
	}

	/// <summary>
	/// One link from a client.
	/// </summary>
	public class Session
	{
		public readonly TcpServer server;
		public readonly TcpClient client;
		readonly NetworkStream stream;
		public Player player;
		public object data;

		public Session(TcpServer server, TcpClient client)
		{
			this.server = server;
			this.client = client;
			stream = client.GetStream();
		}

		public void Send<T>(ushort msgId, T msg)
		{
			MemoryStream body = new MemoryStream();
			ProtoBuf.Serializer.Serialize(body, msg);
			int length = (int)body.Length;
			byte[] frame = new byte[6 + length];
			frame[0] = (byte)(msgId >> 8);
			frame[1] = (byte)msgId;
			frame[2] = (byte)(length >> 24);
			frame[3] = (byte)(length >> 16);
			frame[4] = (byte)(length >> 8);
			frame[5] = (byte)length;
			Buffer.BlockCopy(body.GetBuffer(), 0, frame, 6, length);
			try
			{
				lock (this)
				{
					stream.Write(frame, 0, frame.Length);
				}
			}
			catch (Exception)
			{
				client.Close();
			}
			Log.Line(server.name, "  -> " + msgId + " " + typeof(T).Name);
		}

		/// <summary>
		/// A whole frame, or null at the end of the stream.
		/// </summary>
		public byte[] Read(out ushort msgId)
		{
			msgId = 0;
			byte[] header = new byte[6];
			if (!ReadFull(header))
			{
				return null;
			}
			msgId = (ushort)((header[0] << 8) | header[1]);
			int length = (header[2] << 24) | (header[3] << 16) | (header[4] << 8) | header[5];
			if (length < 0 || length > 16 * 1024 * 1024)
			{
				throw new InvalidDataException("frame body length " + length);
			}
			byte[] body = new byte[length];
			if (!ReadFull(body))
			{
				throw new EndOfStreamException("frame body cut short");
			}
			return body;
		}

		bool ReadFull(byte[] buffer)
		{
			int offset = 0;
			while (offset < buffer.Length)
			{
				int n = stream.Read(buffer, offset, buffer.Length - offset);
				if (n <= 0)
				{
					return false;
				}
				offset += n;
			}
			return true;
		}
	}

	/// <summary>
	/// A loopback TCP server: a thread per link reads frames and hands each to the handler of its id.
	/// </summary>
	public class TcpServer
	{
		public delegate void Handler(Session session, byte[] body);

		public readonly string name;
		public readonly int port;
		public readonly State state;
		public readonly Dictionary<ushort, Handler> handlers = new Dictionary<ushort, Handler>();
		public readonly List<Session> sessions = new List<Session>();
		public Action<Session> onClose;
		readonly TcpListener listener;

		public TcpServer(string name, int port, State state)
		{
			this.name = name;
			this.port = port;
			this.state = state;
			listener = new TcpListener(IPAddress.Loopback, port);
		}

		public void On(ushort msgId, Handler handler)
		{
			handlers[msgId] = handler;
		}

		public static T Parse<T>(byte[] body)
		{
			return ProtoBuf.Serializer.Deserialize<T>(new MemoryStream(body));
		}

		public static string Str(byte[] bytes)
		{
			return bytes == null ? string.Empty : Encoding.UTF8.GetString(bytes);
		}

		public static byte[] Bytes(string text)
		{
			return Encoding.UTF8.GetBytes(text ?? string.Empty);
		}

		public void Start()
		{
			listener.Start();
			Log.Line(name, "listening on 127.0.0.1:" + port);
			new Thread(Accept) { IsBackground = true, Name = name }.Start();
		}

		public void Stop()
		{
			listener.Stop();
			lock (state)
			{
				foreach (Session s in sessions)
				{
					s.client.Close();
				}
			}
		}

		void Accept()
		{
			while (true)
			{
				TcpClient client;
				try
				{
					client = listener.AcceptTcpClient();
				}
				catch (Exception)
				{
					return;
				}
				client.NoDelay = true;
				Session session = new Session(this, client);
				lock (state)
				{
					sessions.Add(session);
				}
				new Thread(() => Serve(session)) { IsBackground = true, Name = name + " link" }.Start();
			}
		}

		void Serve(Session session)
		{
			try
			{
				while (true)
				{
					ushort msgId;
					byte[] body = session.Read(out msgId);
					if (body == null)
					{
						break;
					}
					Handler handler;
					lock (state)
					{
						if (!handlers.TryGetValue(msgId, out handler))
						{
							Log.Line(name, "<- " + msgId + " (" + body.Length + " bytes): no handler, not answered");
							continue;
						}
						try
						{
							handler(session, body);
						}
						catch (Exception e)
						{
							Log.Line(name, "<- " + msgId + " failed: " + e);
						}
					}
				}
			}
			catch (Exception e)
			{
				Log.Line(name, "link dropped: " + e.Message);
			}
			lock (state)
			{
				sessions.Remove(session);
				if (onClose != null)
				{
					onClose(session);
				}
			}
			session.client.Close();
		}
	}

	public static class Log
	{
		public static bool quiet;

		public static void Line(string who, string text)
		{
			if (!quiet)
			{
				Console.WriteLine("[" + who + "] " + text);
			}
		}
	}
}
