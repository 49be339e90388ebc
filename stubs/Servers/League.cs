// Stands in for the game server's leagues: 430 -> 431 (SYNC, REFRESH, FIND, CREATE_CONSORTIA, JOIN_CONSORTIA,
// QUIT_CONSORTIA, DISSOLVE, UPDATE_NOTIC, UPGRADE_CONSORTIA, SYNC_CONTRIBUTE, CONTRIBUTE, SYNC_GOODS, WORSHIP,
// DO_GET_BE_WORSHIP_GIFT, and BOSS: SYNC, OPEN, SYNC_WEEK_RANK, REVIVE, REVIVE_BY_VIP_MONEY, RECEIVE_BONUS, FIGHT_START,
// FIGHT_RESULT); the player's league is sent after login. The leagues live in the state: a few seeded ones led by
// other players, and those players make. A join is agreed at once (the other players stand for no one), unless the league is full. Creating
// takes the gold of ConsortiaConfig row 1; a contribution takes the Need of its ConsortiaContribute row and adds its
// AddBuild to the league's funds (build points); a level up takes the funds of row 120. The log keeps creating, joining,
// leaving, contributing and levels. A worship is kept for the worshipped, who takes WorshipGift money for each once.
// The boss: the leader opens a ConsortiaBoss row, each BattlePosition monster at its PVEMonster MaxHp; a fight's
// result takes the damage from the boss, keeps it for the player and the heroes lost, and pays damage / 10 money. The
// heroes lost come back once free, then for the gold of ConsortiaConfig row 131.
// A dead boss's chest gives its ConsortiaBossBonus row (level * 100 + chest + 1). The shop has no goods.
using System;
using System.Collections.Generic;
using soldaNia.mProject.gameServer.protos;

namespace Servers
{
	public class Consortia
	{
		public string id, name, notice = string.Empty, innerNotice = string.Empty;
		public int number, headId, level = 1, buildPoint, contributions;
		// the leader first
		public readonly List<Player> members = new List<Player>();
		public readonly List<Sm_Consortia_Log> logs = new List<Sm_Consortia_Log>();
		public readonly List<string> contributeLogs = new List<string>();
		// the boss level open (0: none), each boss's hp by PVEMonster id, the damage done by player name
		public int bossLevel;
		public readonly Dictionary<int, int> bossHp = new Dictionary<int, int>();
		public readonly Dictionary<string, long> damage = new Dictionary<string, long>();
	}

	public partial class Player
	{
		// the league, the job in it (Sm_Consortia.Job), today's contribution (its row, -1: none), the members worshipped,
		// the names of those who worshipped this player since the gift was taken; the boss: chests taken, heroes lost,
		// free revives left
		public Consortia league;
		public int leagueJob, contributed = -1, revives = 1;
		public readonly List<string> worshipped = new List<string>();
		public readonly List<string> worshippedBy = new List<string>();
		public readonly List<int> bossChests = new List<int>();
		public readonly List<int> deadHeroes = new List<int>();
	}

	public partial class State
	{
		public readonly List<Consortia> leagues = new List<Consortia>();
		public int leagueNumbers;
	}

	public static class League
	{
		const int WorshipGift = 100;
		const int President = (int)Sm_Consortia.Job.PRESIDENT, Member = (int)Sm_Consortia.Job.MEMBERS;
		// ConsortiaContribute cells: Need (resource, count), AddBuild; ConsortiaBoss: OpenLevel, Expend (count), then
		// BossHead (count, names), BattlePosition (count, loc and monster pairs); PVEMonster: MaxHp
		const int NeedCell = 1, AddBuildCell = 3, OpenLevelCell = 1, ExpendCell = 2, MaxHpCell = 19;

		public static void Register(TcpServer server)
		{
			Seed(server.state);
			server.On(430, (s, body) =>
			{
				if (Game.Online(s, 430)) Answer(s, TcpServer.Parse<Cm_Consortia>(body));
			});
		}

		/// <summary>
		/// Other players' leagues: Tigers (its leader above the new players' level, and one member) and Phoenix.
		/// </summary>
		static void Seed(State state)
		{
			Join(Create(state, Other(state, "Cao Ren", 30, 2), "Tigers", 1, "We ride at dawn."), Other(state, "Xu Chu", 20, 3), Member);
			Create(state, Other(state, "Pang Tong", 25, 4), "Phoenix", 2, "Wisdom first.");
		}

		static Player Other(State state, string name, int level, int iconId)
		{
			Player player = new Player { id = "3_npc" + (state.playersById.Count + 1), name = name, level = level, iconId = iconId, area = 3, country = "WEI", createdAt = DateTime.UtcNow };
			state.playersById[player.id] = player;
			return player;
		}

		static Consortia Create(State state, Player leader, string name, int headId, string notice)
		{
			int number = ++state.leagueNumbers;
			Consortia league = new Consortia { id = "L" + number, number = number, name = name, headId = headId, notice = notice };
			state.leagues.Add(league);
			Join(league, leader, President);
			Record(league, Sm_Consortia.LogAction.JOIN, leader.name + " founded the league.");
			return league;
		}

		static void Join(Consortia league, Player player, int job)
		{
			league.members.Add(player);
			player.league = league;
			player.leagueJob = job;
		}

		static void Record(Consortia league, Sm_Consortia.LogAction action, string text)
		{
			league.logs.Add(new Sm_Consortia_Log { action = action, text = TcpServer.Bytes(text) });
		}

		public static void Sync(Session s)
		{
			if (s.player.league != null) s.Send(431, Fill(new Sm_Consortia { action = Sm_Consortia.Action.RESP_SYNC }, s.player));
		}

		static void Answer(Session s, Cm_Consortia req)
		{
			Player player = s.player;
			State state = s.server.state;
			Consortia league = player.league;
			bool leader = league != null && player.leagueJob == President;
			Sm_Consortia reply = new Sm_Consortia { action = (Sm_Consortia.Action)(int)req.action };
			int result = 0;
			switch (req.action)
			{
				case Cm_Consortia.Action.SYNC:
					if (league != null)
					{
						Fill(reply, player);
						reply.nameAndResource = Gift(player);
					}
					break;
				case Cm_Consortia.Action.REFRESH:
				case Cm_Consortia.Action.FIND:
					reply.consortiaList = new Sm_Consortia_List();
					foreach (Consortia other in state.leagues)
					{
						if (req.action == Cm_Consortia.Action.REFRESH || other.number == req.consortiaSimpleId) reply.consortiaList.consortias.Add(Base(other));
					}
					reply.joinConsortiaList = new Sm_Consortia_JoinConsortia_List();
					break;
				case Cm_Consortia.Action.CREATE_CONSORTIA:
				{
					string name = TcpServer.Str(req.consortiaName).Trim();
					long cost = Tables.Number("ConsortiaConfig", 1, 1);
					if (league != null || name.Length == 0 || state.leagues.Exists(l => l.name == name) || Bag.Resource(player, Bag.Gold) < cost) result = 1;
					else
					{
						Mail.Grant(s, new Dictionary<int, int> { { Bag.Gold, (int)-cost } });
						Create(state, player, name, req.consortiaIconId, TcpServer.Str(req.consortiaManifesto));
						Fill(reply, player);
					}
					break;
				}
				case Cm_Consortia.Action.JOIN_CONSORTIA:
				{
					Consortia target = state.leagues.Find(l => l.id == TcpServer.Str(req.consortiaId));
					if (league != null || target == null || target.members.Count >= Caps(2)[target.level - 1]) result = 1;
					else
					{
						Join(target, player, Member);
						Record(target, Sm_Consortia.LogAction.JOIN, player.name + " joined the league.");
						reply.joinConsortiaList = new Sm_Consortia_JoinConsortia_List();
						reply.joinConsortiaList.consortiaIds.Add(TcpServer.Bytes(target.id));
						Fill(reply, player);
					}
					break;
				}
				case Cm_Consortia.Action.QUIT_CONSORTIA:
					if (league == null || leader) result = 1;
					else
					{
						league.members.Remove(player);
						player.league = null;
						Record(league, Sm_Consortia.LogAction.QUIT, player.name + " left the league.");
					}
					break;
				case Cm_Consortia.Action.DISSOLVE:
					if (!leader) result = 1;
					else
					{
						state.leagues.Remove(league);
						foreach (Player member in league.members) member.league = null;
					}
					break;
				case Cm_Consortia.Action.UPDATE_NOTIC:
					if (!leader) result = 1;
					else
					{
						league.notice = TcpServer.Str(req.consortiaManifesto);
						league.innerNotice = TcpServer.Str(req.insideNoitc);
						Fill(reply, player);
					}
					break;
				case Cm_Consortia.Action.UPGRADE_CONSORTIA:
				{
					int[] needs = Caps(120);
					if (!leader || league.level > needs.Length || league.buildPoint < needs[league.level - 1]) result = 1;
					else
					{
						league.buildPoint -= needs[league.level - 1];
						league.level++;
						Record(league, Sm_Consortia.LogAction.UPGRADE, "The league rose to level " + league.level + ".");
						Fill(reply, player);
					}
					break;
				}
				case Cm_Consortia.Action.SYNC_CONTRIBUTE:
					if (league != null) reply.contribute_Info = Contribution(player);
					break;
				case Cm_Consortia.Action.CONTRIBUTE:
					result = Contribute(s, req.contributeId) ? 0 : 1;
					if (result == 0)
					{
						Fill(reply, player);
						s.Send(431, new Sm_Consortia { action = Sm_Consortia.Action.ACTION_BUILD_CONTRIBUTE, base1_Info = reply.base1_Info });
					}
					break;
				case Cm_Consortia.Action.SYNC_GOODS:
					// no goods; the next restock is tomorrow
					reply.marketInfo = new Sm_Consortia_Market { goodsBzId = 1, lastRefreshTime = new DateTimeOffset(DateTime.UtcNow.Date.AddDays(1)).ToUnixTimeMilliseconds() };
					break;
				case Cm_Consortia.Action.WORSHIP:
				{
					Player target = league == null ? null : league.members.Find(m => m.id == TcpServer.Str(req.playerId));
					if (target == null || target.level <= player.level || player.worshipped.Contains(target.id)) result = 1;
					else
					{
						player.worshipped.Add(target.id);
						target.worshippedBy.Add(player.name);
						reply.beWorshipPlayerId = TcpServer.Bytes(target.id);
						Fill(reply, player);
					}
					break;
				}
				case Cm_Consortia.Action.DO_GET_BE_WORSHIP_GIFT:
					if (player.worshippedBy.Count == 0) result = 1;
					else
					{
						Mail.Grant(s, new Dictionary<int, int> { { Bag.Money, WorshipGift * player.worshippedBy.Count } });
						player.worshippedBy.Clear();
					}
					break;
				case Cm_Consortia.Action.BOSS:
					if (league == null || req.boss == null) result = 1;
					else reply.bossInfo = Boss(s, req.boss);
					break;
				default:
					Log.Line("game", "<- 430 " + req.action + " not answered");
					return;
			}
			reply.resultCode = result;
			Log.Line("game", "<- 430 " + req.action + ": " + result);
			s.Send(431, reply);
		}

		/// <summary>
		/// The numbers of a ConsortiaConfig row's list (row 2: the members of each level, row 120: the funds to rise).
		/// </summary>
		static int[] Caps(int row)
		{
			return Array.ConvertAll(Tables.Rows("ConsortiaConfig")[row][1].Split(','), int.Parse);
		}

		static bool Contribute(Session s, int id)
		{
			Player player = s.player;
			Consortia league = player.league;
			string[] row;
			if (league == null || player.contributed != -1 || league.contributions >= Caps(2)[league.level - 1] || !Tables.Rows("ConsortiaContribute").TryGetValue(id, out row)) return false;
			int resource = int.Parse(row[NeedCell]), cost = int.Parse(row[NeedCell + 1]), build = int.Parse(row[AddBuildCell]);
			if (Bag.Resource(player, resource) < cost) return false;
			Mail.Grant(s, new Dictionary<int, int> { { resource, -cost } });
			player.contributed = id;
			league.contributions++;
			league.buildPoint += build;
			string text = player.name + " contributed " + cost + " of resource " + resource + ": funds +" + build + ".";
			league.contributeLogs.Add(text);
			league.logs.Add(new Sm_Consortia_Log { text = TcpServer.Bytes(text) });
			return true;
		}

		static Sm_Consortia_Base Base(Consortia league)
		{
			return new Sm_Consortia_Base
			{
				id = TcpServer.Bytes(league.id), consortiaId = league.number, name = TcpServer.Bytes(league.name), headId = league.headId, level = league.level,
				presidentName = TcpServer.Bytes(league.members[0].name), memberNum = league.members.Count, notice = TcpServer.Bytes(league.notice),
				innerNotice = TcpServer.Bytes(league.innerNotice), buildPoint = league.buildPoint
			};
		}

		/// <summary>
		/// The player's league as a reply carries it: its members, log, level and funds, the player's contribution and worships.
		/// </summary>
		static Sm_Consortia Fill(Sm_Consortia reply, Player player)
		{
			Consortia league = player.league;
			reply.consortiaInfo = new Sm_Consortia_ConsortiaInfo { baseInfo = Base(league) };
			foreach (Player member in league.members)
			{
				reply.consortiaInfo.playerInfo.Add(new Sm_Consortia_PlayerInfo { playerId = TcpServer.Bytes(member.id), name = TcpServer.Bytes(member.name), headId = member.iconId, level = member.level, job = member.leagueJob });
			}
			reply.logList = new Sm_Consortia_Log_List();
			reply.logList.logs.AddRange(league.logs);
			reply.base1_Info = new Sm_Consortia_Base1_Info { level = league.level, buildPoint = league.buildPoint };
			reply.contribute_Info = Contribution(player);
			reply.worshipPlayerIdList = new Sm_Consortia_WorshipPlayerId_List();
			foreach (string id in player.worshipped) reply.worshipPlayerIdList.playerIds.Add(TcpServer.Bytes(id));
			return reply;
		}

		static Sm_Consortia_Contribute_Info Contribution(Player player)
		{
			Sm_Consortia_Contribute_Info info = new Sm_Consortia_Contribute_Info { contributeId = player.contributed, contributeNum = player.league.contributions };
			foreach (string text in player.league.contributeLogs) info.logs.Add(TcpServer.Bytes(text));
			return info;
		}

		static Sm_Consortia_Worship_NameAndResource Gift(Player player)
		{
			if (player.worshippedBy.Count == 0) return null;
			Sm_Consortia_Worship_NameAndResource gift = new Sm_Consortia_Worship_NameAndResource { playerNum = player.worshippedBy.Count, resource = new Sm_Consortia_Worship_Resource { type = Bag.Money, num = WorshipGift * player.worshippedBy.Count } };
			foreach (string name in player.worshippedBy) gift.names.Add(TcpServer.Bytes(name));
			return gift;
		}

		static Sm_Consortia_Boss Boss(Session s, Cm_Consortia_Boss req)
		{
			Player player = s.player;
			Consortia league = player.league;
			Sm_Consortia_Boss boss = new Sm_Consortia_Boss { action = (Sm_Consortia_Boss.Action)(int)req.action };
			int hp;
			switch (req.action)
			{
				case Cm_Consortia_Boss.Action.OPEN:
				{
					string[] row;
					if (player.leagueJob != President) boss.resultCode = (int)Sm_Consortia_Boss.ResultCode.ERR_IS_NOT_PRESIDENT;
					else if (league.bossLevel != 0 || !Tables.Rows("ConsortiaBoss").TryGetValue(req.bossLevelId, out row) || league.level < int.Parse(row[OpenLevelCell])) boss.resultCode = (int)Sm_Consortia_Boss.ResultCode.ERR_BOSS_IS_NOT_OPEN;
					else
					{
						league.bossLevel = req.bossLevelId;
						league.bossHp.Clear();
						league.damage.Clear();
						int positions = ExpendCell + 1 + 2 * int.Parse(row[ExpendCell]);
						positions += 1 + int.Parse(row[positions]);
						for (int i = 0; i < int.Parse(row[positions]); i++)
						{
							int monster = int.Parse(row[positions + 2 + 2 * i]);
							league.bossHp[monster] = (int)Tables.Number("PVEMonster", monster, MaxHpCell);
						}
						foreach (Player member in league.members) member.bossChests.Clear();
					}
					break;
				}
				case Cm_Consortia_Boss.Action.FIGHT_START:
					if (league.bossLevel != req.bossLevelId || !league.bossHp.TryGetValue(req.bossId, out hp) || hp <= 0) boss.resultCode = (int)Sm_Consortia_Boss.ResultCode.ERR_BOSS_IS_DEAD;
					break;
				case Cm_Consortia_Boss.Action.FIGHT_RESULT:
					if (league.bossLevel != req.bossLevelId || !league.bossHp.TryGetValue(req.bossId, out hp)) boss.resultCode = (int)Sm_Consortia_Boss.ResultCode.ERR_BOSS_IS_NOT_OPEN;
					else
					{
						long done;
						league.bossHp[req.bossId] = Math.Max(0, hp - req.bossDamage);
						league.damage.TryGetValue(player.name, out done);
						league.damage[player.name] = done + req.bossDamage;
						foreach (int hero in req.deadHeroesId) if (!player.deadHeroes.Contains(hero)) player.deadHeroes.Add(hero);
						boss.damageMoney = req.bossDamage / 10;
						Mail.Grant(s, new Dictionary<int, int> { { Bag.Money, boss.damageMoney } });
					}
					break;
				case Cm_Consortia_Boss.Action.REVIVE:
					if (player.revives <= 0) boss.resultCode = (int)Sm_Consortia_Boss.ResultCode.ERR_POINT_IS_NOT_ENOUGH;
					else
					{
						player.revives--;
						player.deadHeroes.Clear();
					}
					break;
				case Cm_Consortia_Boss.Action.REVIVE_BY_VIP_MONEY:
				{
					int[] cost = Array.ConvertAll(Tables.Rows("ConsortiaConfig")[131][1].Split(':'), int.Parse);
					if (Bag.Resource(player, cost[0]) < cost[1]) boss.resultCode = (int)Sm_Consortia_Boss.ResultCode.ERR_POINT_IS_NOT_ENOUGH;
					else
					{
						Mail.Grant(s, new Dictionary<int, int> { { cost[0], -cost[1] } });
						player.deadHeroes.Clear();
					}
					break;
				}
				case Cm_Consortia_Boss.Action.RECEIVE_BONUS:
				{
					int dead = 0;
					foreach (int left in league.bossHp.Values) if (left <= 0) dead++;
					int bonus = league.bossLevel * 100 + req.bossBonusId + 1;
					if (player.bossChests.Contains(req.bossBonusId)) boss.resultCode = (int)Sm_Consortia_Boss.ResultCode.ERR_BONUS_ALREADY_RECEIVED;
					else if (req.bossBonusId >= dead || !Tables.Rows("ConsortiaBossBonus").ContainsKey(bonus)) boss.resultCode = (int)Sm_Consortia_Boss.ResultCode.ERR_BOSS_IS_NOT_DEAD;
					else
					{
						player.bossChests.Add(req.bossBonusId);
						Mail.Grant(s, Tables.Pairs("ConsortiaBossBonus", bonus, 1));
					}
					break;
				}
			}
			boss.bossLevelId = league.bossLevel;
			foreach (KeyValuePair<int, int> b in league.bossHp) boss.bossList.Add(new Sm_Consortia_Boss_BossInfo { bossId = b.Key, bossHp = b.Value });
			foreach (KeyValuePair<string, long> d in league.damage)
			{
				Sm_Consortia_Boss_RankInfo rank = new Sm_Consortia_Boss_RankInfo { playerName = TcpServer.Bytes(d.Key), damage = d.Value };
				boss.curRankList.Add(rank);
				boss.weekRankList.Add(rank);
			}
			boss.myInfo = new Sm_Consortia_Boss_MyInfo { remainReviveTimes = player.revives };
			boss.myInfo.deadHeroIdList.AddRange(player.deadHeroes);
			boss.myInfo.receivedBonusIdList.AddRange(player.bossChests);
			Log.Line("game", "<- 430 BOSS " + req.action + ": " + boss.resultCode);
			return boss;
		}
	}
}
