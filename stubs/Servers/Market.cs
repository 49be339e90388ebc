// Stands in for the game server's market and stamina buying: market 240 -> 241 (SYNC_ALL, BUY, RESTOCK), energy rule
// 300 -> 301 (BUY). Each player's merchants (the client's Businessman table rows) and their goods are in the state, stocked
// from Stock below on the first sync. A good costs its item row's BuyPrice (resource id, price a unit) times its count: a
// bought good enters the bag (160), its price is taken (171), and it stays in the list with count 0 (sold). A restock takes
// the merchant row's RestockConsume (vip money, by the restocks done) within its DailyRestockMaxCount (by vip level) and
// stocks the merchant again. A stamina buy takes the vip money of PVEConfig's row 11 (by the buys done) within row 3's
// buys (by vip level), adds row 12's stamina, and answers without a refill countdown (remainderTime -1).
using System.Collections.Generic;
using soldaNia.mProject.gameServer.protos;

namespace Servers
{
	public partial class Player
	{
		// merchant id -> restocks done and goods; stamina buys done
		public readonly Dictionary<int, Merchant> merchants = new Dictionary<int, Merchant>();
		public int staminaBuys;
	}

	public class Merchant
	{
		public int restocks;
		public readonly List<Sm_Goods> goods = new List<Sm_Goods>();
	}

	public static class Market
	{
		// what a merchant sells: merchant id, item template id (an ItemTemplate_Material row), count
		public static readonly int[,] Stock = { { 1, 21601, 5 }, { 1, 21601, 200 } };
		// the cell of a Businessman row where its DailyRestockTime list begins (its count, then hour and minute pairs)
		const int RestockTimeCell = 4;

		public static void Register(TcpServer server)
		{
			server.On(240, (s, body) => { if (Game.Online(s, 240)) Answer(s, TcpServer.Parse<Cm_Market>(body)); });
			server.On(300, (s, body) => { if (Game.Online(s, 300)) BuyStamina(s, TcpServer.Parse<Cm_EnergyRule>(body)); });
		}

		static void Answer(Session s, Cm_Market req)
		{
			Player player = s.player;
			if (player.merchants.Count == 0)
			{
				foreach (int id in Tables.Rows("Businessman").Keys)
				{
					player.merchants[id] = new Merchant();
					Restock(player.merchants[id], id);
				}
			}
			Sm_Market reply = new Sm_Market { action = (Sm_Market.Action)req.action };
			Merchant merchant;
			player.merchants.TryGetValue(req.businessmanId, out merchant);
			if (req.action == Cm_Market.Action.SYNC_ALL)
			{
				foreach (int id in player.merchants.Keys) reply.businessman.Add(Businessman(player, id));
			}
			else if (merchant == null)
			{
				reply.resultCode = 1;
			}
			else if (req.action == Cm_Market.Action.BUY)
			{
				Sm_Goods good = req.goods == null ? null : merchant.goods.Find(g => g.idx == req.goods.idx);
				string[] item;
				Tables.Rows("ItemTemplate_Material").TryGetValue(good == null ? 0 : good.itemTemplateId, out item);
				// the item row's BuyPrice: resource id, price a unit
				int currency = item == null ? 0 : int.Parse(item[8]);
				long price = item == null ? 0 : long.Parse(item[9]) * good.count;
				if (good == null || good.count == 0 || item == null || Bag.Resource(player, currency) < price)
				{
					reply.resultCode = 1;
				}
				else
				{
					Mail.Grant(s, new Dictionary<int, int> { { currency, (int)-price } });
					s.Send(160, Bag.Add(player, good.itemTemplateId, good.count, null));
					good.count = 0;
					reply.businessman.Add(Businessman(player, req.businessmanId));
				}
			}
			else if (req.action == Cm_Market.Action.RESTOCK)
			{
				List<int> most = List(req.businessmanId, 1), consume = List(req.businessmanId, 2);
				int allowed = most.Count == 0 ? 0 : most[System.Math.Min(player.vipLevel, most.Count - 1)];
				if (merchant.restocks >= allowed || merchant.restocks >= consume.Count || Bag.Resource(player, 2) < consume[merchant.restocks])
				{
					reply.resultCode = 1;
				}
				else
				{
					Mail.Grant(s, new Dictionary<int, int> { { 2, -consume[merchant.restocks] } });
					merchant.restocks++;
					Restock(merchant, req.businessmanId);
					reply.businessman.Add(Businessman(player, req.businessmanId));
				}
			}
			Log.Line("game", "<- 240 " + req.action + " " + req.businessmanId + ": " + reply.resultCode);
			s.Send(241, reply);
		}

		static void Restock(Merchant merchant, int id)
		{
			merchant.goods.Clear();
			for (int i = 0; i < Stock.GetLength(0); i++)
			{
				if (Stock[i, 0] == id) merchant.goods.Add(new Sm_Goods { idx = merchant.goods.Count, itemTemplateId = Stock[i, 1], count = Stock[i, 2] });
			}
		}

		static Sm_Businessman Businessman(Player player, int id)
		{
			Merchant merchant = player.merchants[id];
			Sm_Businessman reply = new Sm_Businessman { businessmanId = id, restockCountToday = merchant.restocks };
			// the next restock: the row's first daily restock time
			reply.nextRestoreNatureHour = (int)Tables.Number("Businessman", id, RestockTimeCell + 1);
			reply.nextRestoreNatureMinute = (int)Tables.Number("Businessman", id, RestockTimeCell + 2);
			reply.goods.AddRange(merchant.goods);
			return reply;
		}

		/// <summary>
		/// A list column of a Businessman row after DailyRestockTime: 1 DailyRestockMaxCount, 2 RestockConsume.
		/// </summary>
		static List<int> List(int id, int which)
		{
			int cell = RestockTimeCell + 1 + 2 * (int)Tables.Number("Businessman", id, RestockTimeCell);
			for (int i = 1; i < which; i++) cell += 1 + (int)Tables.Number("Businessman", id, cell);
			List<int> values = new List<int>();
			for (int i = 0; i < Tables.Number("Businessman", id, cell); i++) values.Add((int)Tables.Number("Businessman", id, cell + 1 + i));
			return values;
		}

		static void BuyStamina(Session s, Cm_EnergyRule req)
		{
			Player player = s.player;
			Sm_EnergyRule reply = new Sm_EnergyRule { action = (Sm_EnergyRule.Action)req.action, remainderTime = -1 };
			List<int> buys = Config(3), prices = Config(11), stamina = Config(12);
			int allowed = buys.Count == 0 ? 0 : buys[System.Math.Min(player.vipLevel, buys.Count - 1)];
			int price = prices.Count == 0 ? 0 : prices[System.Math.Min(player.staminaBuys, prices.Count - 1)];
			if (req.action == Cm_EnergyRule.Action.BUY && (player.staminaBuys >= allowed || stamina.Count == 0 || Bag.Resource(player, 2) < price))
			{
				reply.resultCode = 1;
			}
			else if (req.action == Cm_EnergyRule.Action.BUY)
			{
				Mail.Grant(s, new Dictionary<int, int> { { 2, -price }, { 3, stamina[0] } });
				player.staminaBuys++;
			}
			reply.dailyHasBuyTimes = player.staminaBuys;
			Log.Line("game", "<- 300 " + req.action + ": " + reply.resultCode);
			s.Send(301, reply);
		}

		/// <summary>
		/// A PVEConfig row's Config, a comma-separated list of numbers; empty where the table lacks the row.
		/// </summary>
		static List<int> Config(int id)
		{
			string[] row;
			List<int> values = new List<int>();
			if (Tables.Rows("PVEConfig").TryGetValue(id, out row))
			{
				foreach (string value in row[1].Split(',')) values.Add(int.Parse(value));
			}
			return values;
		}
	}
}
