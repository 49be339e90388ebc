// Stands in for the game server's bag and blacksmith: the item bag 161 -> 160 (SYNC_ALL, USE_PLAIN_ITEM, SELL_PLAIN_ITEM,
// SELL_SPECIAL_ITEM, EXTEND), equipment reinforce 220 -> 221, equipment wash 222 -> 223, antique rise star 230 -> 231,
// antique upgrade 232 -> 233, the blacksmith's fragment forge and decompose 290 -> 291. Costs, prices and yields come from
// the client's item tables (ItemTemplate_*, ItemBagConfig); money changes go out as 171, bag changes as 160 SYNC_PART
// (cells with their new counts) or SYNC_PART_DELETE (pieces gone).
// A player's bag: Player.items (plain items: template id -> count) and Player.gear (equipment and antiques, each piece with
// its own id). To add items to a bag, as mail, market or missions do: Bag.Add(player, templateId, count, changed) changes
// the state and writes the changed cells into changed (a 160 message; null makes one), then s.Send(160, changed).
using System.Collections.Generic;
using AlleFen.Formula;
using soldaNia.mProject.gameServer.protos;

namespace Servers
{
	/// <summary>
	/// One equipment or antique piece: level, antique stars and experience, wash attributes (attr -> value) and the wash
	/// result not yet taken, the hero wearing it (0: none).
	/// </summary>
	public class Gear
	{
		public int id, templateId, level, star, exp, washTimes, hero;
		public readonly SortedDictionary<int, int> wash = new SortedDictionary<int, int>();
		public readonly SortedDictionary<int, int> washResult = new SortedDictionary<int, int>();
	}

	public partial class Player
	{
		public readonly Dictionary<int, Gear> gear = new Dictionary<int, Gear>();
		public int nextGear = 1;
	}

	public static class Bag
	{
		public const int Money = 1, Gold = 2, WashStone = 100000;
		// what using a material gives (item template or resource id, count): the supply box
		public static readonly Dictionary<int, int[,]> gifts = new Dictionary<int, int[,]> { { 21002, new[,] { { Money, 500 }, { 21003, 1 } } } };

		/// <summary>
		/// The demo bag: supply boxes, star and wash stones, blade shards; a blade, an armour and boots at level 0, two antiques.
		/// </summary>
		public static void Seed(Player player)
		{
			player.bagCells = int.Parse(Config(1));
			int[,] start = { { 21002, 2 }, { 21003, 3 }, { WashStone, 20 }, { 50001, 6 }, { 30001, 1 }, { 30002, 1 }, { 30003, 1 }, { 40001, 1 }, { 40002, 1 } };
			for (int i = 0; i < start.GetLength(0); i++) Add(player, start[i, 0], start[i, 1], null);
		}

		public static void Register(TcpServer server)
		{
			server.On(161, (s, body) => { if (Game.Online(s, 161)) Items(s, TcpServer.Parse<Cm_ItemBag>(body)); });
			server.On(220, (s, body) => { if (Game.Online(s, 220)) Reinforce(s, TcpServer.Parse<Cm_EquipmentReinforce>(body)); });
			server.On(222, (s, body) => { if (Game.Online(s, 222)) Wash(s, TcpServer.Parse<Cm_EquipmentWash>(body)); });
			server.On(230, (s, body) => { if (Game.Online(s, 230)) RiseStar(s, TcpServer.Parse<Cm_AntiqueRisesAstral>(body)); });
			server.On(232, (s, body) => { if (Game.Online(s, 232)) Upgrade(s, TcpServer.Parse<Cm_AntiqueUpgrade>(body)); });
			server.On(290, (s, body) => { if (Game.Online(s, 290)) Blacksmith(s, TcpServer.Parse<Cm_Blacksmith>(body)); });
		}

		// the item tables: the one holding a template, and a row's cells (ItemTemplate_* share the first columns, SellPrice is cell 10)
		const string Lieutenant = "ItemTemplate_Lieutenant";
		static readonly string[] tables = { "ItemTemplate_Material", "ItemTemplate_Equipment", "ItemTemplate_Antique", "ItemTemplate_Reserve", "ItemTemplate_EquipmentFragment", "ItemTemplate_AntiqueFragment", "ItemTemplate_Lieutenant" };

		public static string Table(int templateId)
		{
			foreach (string table in tables)
			{
				if (Tables.Rows(table).ContainsKey(templateId)) return table;
			}
			return null;
		}

		static string[] Row(int templateId)
		{
			string table = Table(templateId);
			return table == null ? null : Tables.Rows(table)[templateId];
		}

		static string Config(int id)
		{
			return Tables.Rows("ItemBagConfig")[id][1];
		}

		public static int Formula(string formula, string name, float value)
		{
			return (int)System.Math.Floor(new FormulaStringFx(formula).GetData(new Dictionary<string, float> { { name, value } }));
		}

		/// <summary>
		/// Equipment, antique and lieutenant templates make pieces of their own (a lieutenant at level 1); the rest stack by
		/// template id. A negative count takes plain items away. Shards (fragment tables) take no cell and go in the cells
		/// that use none.
		/// </summary>
		public static Sm_ItemBag Add(Player player, int templateId, int count, Sm_ItemBag changed)
		{
			changed = changed ?? new Sm_ItemBag { action = Sm_ItemBag.Action.SYNC_PART };
			string table = Table(templateId);
			if (table == "ItemTemplate_Equipment" || table == "ItemTemplate_Antique" || table == Lieutenant)
			{
				for (int i = 0; i < count; i++)
				{
					Gear piece = new Gear { id = player.nextGear++, templateId = templateId, level = table == Lieutenant ? 1 : 0 };
					player.gear[piece.id] = piece;
					Put(piece, changed);
				}
				return changed;
			}
			int have;
			player.items.TryGetValue(templateId, out have);
			if (have + count > 0) player.items[templateId] = have + count;
			else player.items.Remove(templateId);
			Sm_PlainCell cell = new Sm_PlainCell { itemTemplateId = templateId, currentStackSize = System.Math.Max(0, have + count) };
			(table != null && table.EndsWith("Fragment") ? changed.pCellNotUseCellCout : changed.plainCell).Add(cell);
			return changed;
		}

		static int Have(Player player, int templateId)
		{
			int have;
			player.items.TryGetValue(templateId, out have);
			return have;
		}

		public static long Resource(Player player, int id)
		{
			long have;
			player.resources.TryGetValue(id, out have);
			return have;
		}

		/// <summary>
		/// Adds to a resource (resource ids are below 1000) and notes it in a 171 update.
		/// </summary>
		public static void Pay(Player player, int id, long count, Sm_ResourcePoint changed)
		{
			player.resources[id] = Resource(player, id) + count;
			changed.items.RemoveAll(r => r.itemId == id);
			changed.items.Add(new Sm_ResourcePointItem { itemId = id, count = player.resources[id] });
		}

		static Sm_SpecialCell Cell(Gear piece)
		{
			Sm_SpecialItem item = new Sm_SpecialItem { itemId = piece.id };
			Ext(item, Sm_SpecialItemExtInfo.KeyType.EQUIPMENT_LEVEL, piece.level.ToString());
			Ext(item, Sm_SpecialItemExtInfo.KeyType.EQUIPMENT_WASH_TIMES, piece.washTimes.ToString());
			Ext(item, Sm_SpecialItemExtInfo.KeyType.EQUIPMENT_WASH_ATTRS, Pairs(piece.wash));
			Ext(item, Sm_SpecialItemExtInfo.KeyType._SERVER_EQUIPMENT_WASH_RANDOM_ATTR_INCREMENTS, Pairs(piece.washResult));
			Ext(item, Sm_SpecialItemExtInfo.KeyType.ANTIQUE_STAR_CLASS, piece.star.ToString());
			Ext(item, Sm_SpecialItemExtInfo.KeyType.ANTIQUE_REMAINING_EXP, piece.exp.ToString());
			Ext(item, Sm_SpecialItemExtInfo.KeyType.LIEUTENANT_REMAINING_EXP, piece.exp.ToString());
			Ext(item, Sm_SpecialItemExtInfo.KeyType.EQUIPMENTED_HEROID, piece.hero.ToString());
			return new Sm_SpecialCell { itemTemplateId = piece.templateId, specialItem = item };
		}

		/// <summary>
		/// A piece's cell into a 160 message: in the bag, or, worn or a lieutenant (the client's lieutenant lists read them
		/// out of the bag), with the cells that use none.
		/// </summary>
		public static void Put(Gear piece, Sm_ItemBag changed)
		{
			(piece.hero == 0 && Table(piece.templateId) != Lieutenant ? changed.specialCell : changed.sCellNotUseCellCout).Add(Cell(piece));
		}

		static void Ext(Sm_SpecialItem item, Sm_SpecialItemExtInfo.KeyType key, string value)
		{
			item.extInfo.Add(new Sm_SpecialItemExtInfo { key = key, value = TcpServer.Bytes(value) });
		}

		static string Pairs(SortedDictionary<int, int> attrs)
		{
			List<string> pairs = new List<string>();
			foreach (KeyValuePair<int, int> a in attrs) pairs.Add(a.Key + ":" + a.Value);
			return string.Join(",", pairs);
		}

		/// <summary>
		/// Sends what changed: resources (171), then the bag's cells (160).
		/// </summary>
		public static void Send(Session s, Sm_ResourcePoint resources, Sm_ItemBag bag)
		{
			if (resources.items.Count > 0) s.Send(171, resources);
			if (bag.plainCell.Count + bag.pCellNotUseCellCout.Count + bag.specialCell.Count + bag.sCellNotUseCellCout.Count > 0) s.Send(160, bag);
		}

		static void Items(Session s, Cm_ItemBag req)
		{
			Player player = s.player;
			Sm_ResourcePoint resources = new Sm_ResourcePoint { action = Sm_ResourcePoint.Action.SM_ACTION_UPDATE };
			Sm_ItemBag changed = new Sm_ItemBag { action = Sm_ItemBag.Action.SYNC_PART };
			Gear piece;
			string[] row = Row(req.itemTemplateId);
			int result = 0;
			if (req.action == Cm_ItemBag.Action.SYNC_ALL)
			{
				Sm_ItemBag all = new Sm_ItemBag { action = Sm_ItemBag.Action.SYNC_ALL, maxCellCount = player.bagCells };
				foreach (KeyValuePair<int, int> item in player.items) Add(player, item.Key, 0, all);
				foreach (Gear g in player.gear.Values) Put(g, all);
				s.Send(160, all);
				return;
			}
			else if (req.action == Cm_ItemBag.Action.SELL_PLAIN_ITEM)
			{
				if (row == null || req.sellCount <= 0 || Have(player, req.itemTemplateId) < req.sellCount) result = 1;
				else
				{
					Add(player, req.itemTemplateId, -req.sellCount, changed);
					Pay(player, Money, (long)int.Parse(row[10]) * req.sellCount, resources);
				}
			}
			else if (req.action == Cm_ItemBag.Action.SELL_SPECIAL_ITEM)
			{
				if (!player.gear.TryGetValue(req.itemId, out piece) || piece.hero != 0) result = 1;
				else
				{
					player.gear.Remove(piece.id);
					Pay(player, Money, int.Parse(Row(piece.templateId)[10]), resources);
					s.Send(171, resources);
					Sm_ItemBag gone = new Sm_ItemBag { action = Sm_ItemBag.Action.SYNC_PART_DELETE };
					gone.deleteIds.Add(piece.id);
					s.Send(160, gone);
					Log.Line("game", "<- 161 SELL_SPECIAL_ITEM " + req.itemId + ": sold");
					return;
				}
			}
			else if (req.action == Cm_ItemBag.Action.USE_PLAIN_ITEM)
			{
				int[,] gift;
				// the material's ActionCost (cells 12, 13): an item each use takes besides
				int costId = row == null ? 0 : int.Parse(row[12]), cost = row == null ? 0 : int.Parse(row[13]) * req.useCount;
				if (!gifts.TryGetValue(req.itemTemplateId, out gift) || req.useCount <= 0 || Have(player, req.itemTemplateId) < req.useCount || (costId > 0 && Have(player, costId) < cost)) result = 1;
				else
				{
					Sm_ItemBag used = new Sm_ItemBag { action = Sm_ItemBag.Action.RESP_USE_PLAIN_ITEM };
					Add(player, req.itemTemplateId, -req.useCount, changed);
					if (costId > 0) Add(player, costId, -cost, changed);
					for (int i = 0; i < gift.GetLength(0); i++)
					{
						int id = gift[i, 0], count = gift[i, 1] * req.useCount;
						if (id < 1000) Pay(player, id, count, resources);
						else Add(player, id, count, changed);
						used.useCreateItems.Add(new Sm_ItemBag_ItemPojo { id = id, count = count });
					}
					Send(s, resources, changed);
					s.Send(160, used);
					Log.Line("game", "<- 161 USE_PLAIN_ITEM " + req.itemTemplateId + " x" + req.useCount + ": used");
					return;
				}
			}
			else if (req.action == Cm_ItemBag.Action.EXTEND)
			{
				// the price by the extensions made (config 1: first cells, 3: cells an extension adds, 4: "resource:count" prices)
				string[] prices = Config(4).Split(',');
				int step = int.Parse(Config(3)), made = (player.bagCells - int.Parse(Config(1))) / step;
				string[] price = prices[System.Math.Min(made, prices.Length - 1)].Split(':');
				int id = int.Parse(price[0]), count = int.Parse(price[1]);
				if (player.bagCells + step > int.Parse(Config(203)) || Resource(player, id) < count) result = 1;
				else
				{
					Pay(player, id, -count, resources);
					player.bagCells += step;
					Send(s, resources, changed);
				}
				Log.Line("game", "<- 161 EXTEND: " + result + ", cells " + player.bagCells);
				s.Send(160, new Sm_ItemBag { action = Sm_ItemBag.Action.RESP_EXTEND, resultCode = result, maxCellCount = player.bagCells });
				return;
			}
			else
			{
				Log.Line("game", "<- 161 " + req.action + " not answered");
				return;
			}
			Log.Line("game", "<- 161 " + req.action + " " + req.itemTemplateId + ": " + result);
			if (result != 0)
			{
				changed.resultCode = result;
				s.Send(160, changed);
				return;
			}
			Send(s, resources, changed);
		}

		/// <summary>
		/// A piece of the player's of the given table, or null.
		/// </summary>
		public static Gear Piece(Player player, long id, string table)
		{
			Gear piece;
			return player.gear.TryGetValue((int)id, out piece) && Table(piece.templateId) == table ? piece : null;
		}

		/// <summary>
		/// One reinforce takes the money of the equipment's ReinforceConsume at its level and raises the level by one; one
		/// click repeats it while the money lasts. The level stays below the player's.
		/// </summary>
		static void Reinforce(Session s, Cm_EquipmentReinforce req)
		{
			Player player = s.player;
			Sm_EquipmentReinforce reply = new Sm_EquipmentReinforce { action = (Sm_EquipmentReinforce.Action)req.action, canReinforce = true };
			Sm_ResourcePoint resources = new Sm_ResourcePoint { action = Sm_ResourcePoint.Action.SM_ACTION_UPDATE };
			Gear piece = Piece(player, req.sid, "ItemTemplate_Equipment");
			if (req.action == Cm_EquipmentReinforce.Action.EQUIPMENTREINFORCE || req.action == Cm_EquipmentReinforce.Action.ONE_CLICK_REINFORCE)
			{
				int before = piece == null ? 0 : piece.level;
				while (piece != null && piece.level < player.level)
				{
					int cost = Formula(Row(piece.templateId)[31], "equip_lv", piece.level);
					if (Resource(player, Money) < cost) break;
					Pay(player, Money, -cost, resources);
					piece.level++;
					if (req.action == Cm_EquipmentReinforce.Action.EQUIPMENTREINFORCE) break;
				}
				if (piece == null || piece.level == before)
				{
					reply.resultCode = 1;
				}
				else
				{
					reply.oneClickInfo = req.action == Cm_EquipmentReinforce.Action.ONE_CLICK_REINFORCE ? new Sm_EquipmentReinforce_OneClick { itemId = piece.id, levelBefore = before, levelAfter = piece.level } : null;
					Sm_ItemBag changed = new Sm_ItemBag { action = Sm_ItemBag.Action.SYNC_PART };
					Put(piece, changed);
					Send(s, resources, changed);
				}
				Log.Line("game", "<- 220 " + req.action + " " + req.sid + ": " + reply.resultCode + (piece == null ? "" : ", level " + piece.level));
			}
			s.Send(221, reply);
		}

		/// <summary>
		/// A wash takes the equipment's WashConsume of wash stones (ten washes: config 104's price) and adds to each wash
		/// attribute of the template (attr, max, step) its step, up to its max, as a result the player may take (replace).
		/// </summary>
		static void Wash(Session s, Cm_EquipmentWash req)
		{
			Player player = s.player;
			Sm_EquipmentWash reply = new Sm_EquipmentWash { action = (Sm_EquipmentWash.Action)req.action };
			Sm_ResourcePoint resources = new Sm_ResourcePoint { action = Sm_ResourcePoint.Action.SM_ACTION_UPDATE };
			Sm_ItemBag changed = new Sm_ItemBag { action = Sm_ItemBag.Action.SYNC_PART };
			Gear piece = Piece(player, req.itemId, "ItemTemplate_Equipment");
			string[] row = piece == null ? null : Row(piece.templateId);
			string[] tenPrice = Config(104).Split(':');
			int times = req.action == Cm_EquipmentWash.Action.ONE_KEY_WASH_EQUIPMENT ? 10 : 1;
			if (piece == null || piece.level == 0 || req.action == Cm_EquipmentWash.Action.VIP_MONEY_WASH_EQUIPMENT)
			{
				reply.resultCode = 1;
			}
			else if (req.action == Cm_EquipmentWash.Action.REPLACE_WASH_ATTRS)
			{
				foreach (KeyValuePair<int, int> a in piece.washResult)
				{
					int had;
					piece.wash.TryGetValue(a.Key, out had);
					piece.wash[a.Key] = had + a.Value;
				}
				piece.washResult.Clear();
			}
			else if (times == 1 ? Have(player, WashStone) < int.Parse(row[33]) : Resource(player, int.Parse(tenPrice[0])) < int.Parse(tenPrice[1]))
			{
				reply.resultCode = 2;
			}
			else
			{
				if (times == 1) Add(player, WashStone, -int.Parse(row[33]), changed);
				else Pay(player, int.Parse(tenPrice[0]), -int.Parse(tenPrice[1]), resources);
				piece.washTimes += times;
				piece.washResult.Clear();
				reply.washResult = new Sm_WashResult { itemId = piece.id };
				for (int i = 0; i < int.Parse(row[34]); i++)
				{
					int attr = int.Parse(row[35 + i * 3]), max = int.Parse(row[36 + i * 3]), step = int.Parse(row[37 + i * 3]), had;
					piece.wash.TryGetValue(attr, out had);
					int add = System.Math.Min(step * times, max - had);
					if (add <= 0) continue;
					piece.washResult[attr] = add;
					reply.washResult.attrId.Add(attr);
					reply.washResult.attrIncrementValue.Add(add);
				}
			}
			if (reply.resultCode == 0) Put(piece, changed);
			Log.Line("game", "<- 222 " + req.action + " " + req.itemId + ": " + reply.resultCode);
			Send(s, resources, changed);
			s.Send(223, reply);
		}

		/// <summary>
		/// A star takes the antique's RisesAstralConsume entry of its star ("item:count").
		/// </summary>
		static void RiseStar(Session s, Cm_AntiqueRisesAstral req)
		{
			Player player = s.player;
			Sm_AntiqueRisesAstral reply = new Sm_AntiqueRisesAstral { action = Sm_AntiqueRisesAstral.Action.RISE };
			Sm_ItemBag changed = new Sm_ItemBag { action = Sm_ItemBag.Action.SYNC_PART };
			Gear piece = Piece(player, req.sid, "ItemTemplate_Antique");
			string[] row = piece == null ? null : Row(piece.templateId);
			string[] cost = piece == null || piece.star >= int.Parse(row[25]) ? null : row[26 + piece.star].Split(':');
			if (cost == null || Have(player, int.Parse(cost[0])) < int.Parse(cost[1]))
			{
				reply.resultCode = 1;
			}
			else
			{
				Add(player, int.Parse(cost[0]), -int.Parse(cost[1]), changed);
				piece.star++;
				Put(piece, changed);
				s.Send(160, changed);
			}
			Log.Line("game", "<- 230 RISE " + req.sid + ": " + reply.resultCode);
			s.Send(231, reply);
		}

		/// <summary>
		/// Experience an antique is worth when it feeds another: its BaseExp, the UpgradeExp of the levels it passed, its own.
		/// </summary>
		static int Worth(Gear piece)
		{
			string[] row = Row(piece.templateId);
			int exp = int.Parse(row[23]) + piece.exp;
			for (int level = 0; level < piece.level; level++) exp += Formula(row[24], "equip_lv", level);
			return exp;
		}

		/// <summary>
		/// The antiques fed (free, not the one upgraded) go; their worth raises the antique's levels by its UpgradeExp, up
		/// to the max level (config 21).
		/// </summary>
		static void Upgrade(Session s, Cm_AntiqueUpgrade req)
		{
			Player player = s.player;
			Sm_AntiqueUpgrade reply = new Sm_AntiqueUpgrade { action = Sm_AntiqueUpgrade.Action.ANTIQUEUPGRADE };
			Gear piece = Piece(player, req.sid, "ItemTemplate_Antique");
			List<Gear> fed = new List<Gear>();
			foreach (long id in req.materialSids)
			{
				Gear food = Piece(player, id, "ItemTemplate_Antique");
				if (food != null && food != piece && food.hero == 0 && !fed.Contains(food)) fed.Add(food);
			}
			if (piece == null || fed.Count == 0 || fed.Count != req.materialSids.Count)
			{
				reply.resultCode = 1;
			}
			else
			{
				Sm_ItemBag gone = new Sm_ItemBag { action = Sm_ItemBag.Action.SYNC_PART_DELETE };
				foreach (Gear food in fed)
				{
					piece.exp += Worth(food);
					player.gear.Remove(food.id);
					gone.deleteIds.Add(food.id);
				}
				string upgradeExp = Row(piece.templateId)[24];
				int max = int.Parse(Config(21));
				while (piece.level < max && piece.exp >= Formula(upgradeExp, "equip_lv", piece.level))
				{
					piece.exp -= Formula(upgradeExp, "equip_lv", piece.level);
					piece.level++;
				}
				if (piece.level >= max) piece.exp = 0;
				s.Send(160, gone);
				Sm_ItemBag changed = new Sm_ItemBag { action = Sm_ItemBag.Action.SYNC_PART };
				Put(piece, changed);
				s.Send(160, changed);
			}
			Log.Line("game", "<- 232 ANTIQUEUPGRADE " + req.sid + ": " + reply.resultCode);
			s.Send(233, reply);
		}

		static void Blacksmith(Session s, Cm_Blacksmith req)
		{
			Player player = s.player;
			Sm_Blacksmith reply = new Sm_Blacksmith { action = (Sm_Blacksmith.Action)req.action };
			Sm_ResourcePoint resources = new Sm_ResourcePoint { action = Sm_ResourcePoint.Action.SM_ACTION_UPDATE };
			Sm_ItemBag changed = new Sm_ItemBag { action = Sm_ItemBag.Action.SYNC_PART };
			if (req.action == Cm_Blacksmith.Action.FORGE_ITEM)
			{
				// an equipment shard row: EquipmentId, NeedFragmentNum, CastCost (resource, count) from cell 12
				string[] row = Table(req.itemId) == "ItemTemplate_EquipmentFragment" ? Row(req.itemId) : null;
				if (row == null || Have(player, req.itemId) < int.Parse(row[13]) || Resource(player, int.Parse(row[14])) < int.Parse(row[15]))
				{
					reply.resultCode = 1;
				}
				else
				{
					Pay(player, int.Parse(row[14]), -int.Parse(row[15]), resources);
					Add(player, req.itemId, -int.Parse(row[13]), changed);
					Add(player, int.Parse(row[12]), 1, changed);
					reply.castItem = new Sm_Blacksmith_IdAndCount { itemId = int.Parse(row[12]), count = 1 };
					Send(s, resources, changed);
				}
				Log.Line("game", "<- 290 FORGE_ITEM " + req.itemId + ": " + reply.resultCode);
				s.Send(291, reply);
				return;
			}
			// Decompose: the free pieces named go; an equipment gives back half the money its levels took and its SellPrice,
			// its DecomposeWashStone and the wash stones of config 202 (of those its washes took); an antique its stars' stones.
			List<Gear> pieces = new List<Gear>();
			foreach (long id in req.sids)
			{
				Gear piece;
				if (player.gear.TryGetValue((int)id, out piece) && piece.hero == 0 && !pieces.Contains(piece)) pieces.Add(piece);
			}
			if (pieces.Count == 0 || pieces.Count != req.sids.Count)
			{
				reply.resultCode = 1;
				Log.Line("game", "<- 290 Decompose: refused");
				s.Send(291, reply);
				return;
			}
			SortedDictionary<int, int> gains = new SortedDictionary<int, int>();
			Sm_ItemBag gone = new Sm_ItemBag { action = Sm_ItemBag.Action.SYNC_PART_DELETE };
			foreach (Gear piece in pieces)
			{
				string[] row = Row(piece.templateId);
				if (Table(piece.templateId) == "ItemTemplate_Equipment")
				{
					int money = 0;
					for (int level = 0; level < piece.level; level++) money += Formula(row[31], "equip_lv", level);
					Gain(gains, Money, money / 2 + int.Parse(row[10]));
					Gain(gains, WashStone, Formula(Config(202), "sumWashCons", piece.washTimes * int.Parse(row[33])) + int.Parse(row[44]));
				}
				else
				{
					for (int star = 0; star < piece.star; star++)
					{
						string[] cost = row[26 + star].Split(':');
						Gain(gains, int.Parse(cost[0]), int.Parse(cost[1]));
					}
				}
				player.gear.Remove(piece.id);
				gone.deleteIds.Add(piece.id);
			}
			foreach (KeyValuePair<int, int> gain in gains)
			{
				if (gain.Key < 1000) Pay(player, gain.Key, gain.Value, resources);
				else Add(player, gain.Key, gain.Value, changed);
				reply.idAndCounts.Add(new Sm_Blacksmith_IdAndCount { itemId = gain.Key, count = gain.Value });
			}
			Send(s, resources, changed);
			s.Send(160, gone);
			Log.Line("game", "<- 290 Decompose " + pieces.Count + " pieces");
			s.Send(291, reply);
		}

		static void Gain(SortedDictionary<int, int> gains, int id, int count)
		{
			int had;
			gains.TryGetValue(id, out had);
			if (count > 0) gains[id] = had + count;
		}
	}
}
