// Stands in for the game server's heroes and the tavern: heroes 260 -> 261 (SYNC_ALL; EQUIP and UNEQUIP of an equipment
// item or a lieutenant, answered with the item's cell 160 and the hero; MANUAL_UPGRADE, one level for the exploit (4) of
// the level's HeroExp row, up to the HeroLevelLimit row of the player's level; an unequip and a level also push the hero's
// EQUIPCHANGED; UPGRADE_HERO_CLASS from class level 1, which takes the items of the hero's RisesClassConsume in the client's
// HeroBase table), tavern 270 -> 271 (DROP and TEN_LOTTERY_DROP: takes the feast's Price or TenLotteryPrice of the Feast
// table and gives its FirstFreeDrop hero, or that hero's fragments when the player has it, once or ten times), lieutenant
// 570 -> 571 (UPGRADE: the consumed lieutenants go, their experience goes to the upgraded one). After login: the equipment
// items and lieutenants (160) and the feasts (271). The equipment items live here, not in the bag's plain items: sId ->
// item template; a lieutenant (an ItemTemplate_Lieutenant row) takes no bag cell.
using System.Collections.Generic;
using soldaNia.mProject.gameServer.protos;

namespace Servers
{
	public partial class Player
	{
		// hero table id -> class level, worn equipment (equip type -> sId); equipment sId -> item template; hero fragments
		public readonly Dictionary<int, int> heroClasses = new Dictionary<int, int>();
		public readonly Dictionary<int, Dictionary<int, int>> heroEquipment = new Dictionary<int, Dictionary<int, int>>();
		public readonly Dictionary<int, int> equipment = new Dictionary<int, int>();
		public readonly Dictionary<int, int> heroFragments = new Dictionary<int, int>();
		// lieutenant sId -> its level and the experience it has toward the next
		public readonly Dictionary<int, int[]> lieutenants = new Dictionary<int, int[]>();
	}

	public static class Heroes
	{
		// what a new player has: a sword (ItemTemplate_Equipment), the class stones of its first hero's upgrade, two
		// lieutenants, exploit for hero levels; the first hero at the level cap of a level 1 player (HeroLevelLimit), where
		// its first lieutenant slot is open (ItemBagConfig 105)
		public static void Seed(Player player)
		{
			player.equipment[1] = 200001;
			player.items[100001] = 10;
			player.equipment[2] = 300001;
			player.lieutenants[2] = new[] { 1, 0 };
			player.equipment[3] = 300002;
			player.lieutenants[3] = new[] { 1, 0 };
			player.resources[4] = 1000;
			player.heroes[101] = 10;
		}

		public static void Register(TcpServer server)
		{
			server.On(260, (s, body) =>
			{
				if (s.player == null) Log.Line("game", "<- 260 before login, not answered");
				else Answer(s, TcpServer.Parse<Cm_Heros>(body));
			});
			server.On(270, (s, body) =>
			{
				if (s.player == null) Log.Line("game", "<- 270 before login, not answered");
				else Feast(s, TcpServer.Parse<Cm_Tavern>(body));
			});
			server.On(570, (s, body) =>
			{
				if (s.player == null) Log.Line("game", "<- 570 before login, not answered");
				else Lieutenant(s, TcpServer.Parse<Cm_Lieutenant>(body));
			});
		}

		public static void Sync(Session s)
		{
			Sm_ItemBag items = new Sm_ItemBag { action = Sm_ItemBag.Action.SYNC_PART };
			foreach (int sId in s.player.equipment.Keys) Cell(s.player, sId, items);
			s.Send(160, items);
			Sm_Tavern tavern = new Sm_Tavern { action = Sm_Tavern.Action.RESP_SYNC_ALL };
			foreach (int id in Tables.Rows("Feast").Keys) tavern.feast.Add(new Sm_Feast { feastId = id, hasFirstCostDrop = true });
			s.Send(271, tavern);
		}

		static void Answer(Session s, Cm_Heros req)
		{
			Player player = s.player;
			Sm_Heros reply = new Sm_Heros();
			int level;
			if (req.action == Cm_Heros.Action.SYNC_ALL)
			{
				reply.action = Sm_Heros.Action.RSEP_SYNC_ALL;
				foreach (int id in player.heroes.Keys) reply.hero.Add(Hero(s, id));
				foreach (KeyValuePair<int, int> f in player.heroFragments) reply.heroFragment.Add(new Sm_HeroFragment { fragmentId = f.Key, count = f.Value });
				s.Send(261, reply);
				return;
			}
			if (!player.heroes.TryGetValue(req.heroId, out level))
			{
				reply.resultCode = 1;
			}
			else if (req.action == Cm_Heros.Action.EQUIP || req.action == Cm_Heros.Action.UNEQUIP)
			{
				reply.action = req.action == Cm_Heros.Action.EQUIP ? Sm_Heros.Action.RSEP_EQUIP : Sm_Heros.Action.RSEP_UNEQUIP;
				Dictionary<int, int> worn;
				if (!player.heroEquipment.TryGetValue(req.heroId, out worn)) player.heroEquipment[req.heroId] = worn = new Dictionary<int, int>();
				Sm_ItemBag items = new Sm_ItemBag { action = Sm_ItemBag.Action.SYNC_PART };
				int old;
				if (req.action == Cm_Heros.Action.EQUIP && (!player.equipment.ContainsKey(req.equipmentId) || Wearer(player, req.equipmentId) != 0))
				{
					reply.resultCode = 1;
				}
				else
				{
					// an item worn in the slot goes back to the bag
					if (worn.TryGetValue(req.equipmentType, out old))
					{
						worn.Remove(req.equipmentType);
						Cell(player, old, items);
					}
					if (req.action == Cm_Heros.Action.EQUIP)
					{
						worn[req.equipmentType] = req.equipmentId;
						Cell(player, req.equipmentId, items);
					}
					s.Send(160, items);
					reply.hero.Add(Hero(s, req.heroId));
				}
			}
			else if (req.action == Cm_Heros.Action.MANUAL_UPGRADE)
			{
				reply.action = Sm_Heros.Action.RSEP_MANUAL_UPGRADE;
				long need = Tables.Number("HeroExp", level, 1), have;
				player.resources.TryGetValue(Exploit, out have);
				if (level >= Tables.Number("HeroLevelLimit", player.level, 1) || have < need)
				{
					reply.resultCode = 1;
				}
				else
				{
					player.resources[Exploit] = have - need;
					player.heroes[req.heroId] = level + 1;
					SendResource(s, Exploit);
					reply.hero.Add(Hero(s, req.heroId));
				}
			}
			else if (req.action == Cm_Heros.Action.UPGRADE_HERO_CLASS)
			{
				reply.action = Sm_Heros.Action.RSEP_UPGRADE_HERO_CLASS;
				int classLevel = Class(player, req.heroId), have;
				int[] cost = { (int)Tables.Number("HeroBase", req.heroId, RisesClassConsumeCell + 1), (int)Tables.Number("HeroBase", req.heroId, RisesClassConsumeCell + 2) };
				player.items.TryGetValue(cost[0], out have);
				if (classLevel > Tables.Number("HeroBase", req.heroId, RisesClassConsumeCell) || have < cost[1])
				{
					reply.resultCode = 1;
				}
				else
				{
					player.items[cost[0]] = have - cost[1];
					player.heroClasses[req.heroId] = classLevel + 1;
					Sm_ItemBag items = new Sm_ItemBag { action = Sm_ItemBag.Action.SYNC_PART };
					items.plainCell.Add(new Sm_PlainCell { itemTemplateId = cost[0], currentStackSize = player.items[cost[0]] });
					s.Send(160, items);
					reply.hero.Add(Hero(s, req.heroId));
				}
			}
			else
			{
				Log.Line("game", "<- 260 " + req.action + " not answered");
				return;
			}
			Log.Line("game", "<- 260 " + req.action + " " + req.heroId + ": " + reply.resultCode);
			s.Send(261, reply);
			// the hero info redraws a changed hero (its level, attributes, lieutenant slots) on this push, not on these replies
			if ((req.action == Cm_Heros.Action.UNEQUIP || req.action == Cm_Heros.Action.MANUAL_UPGRADE) && reply.resultCode == 0)
			{
				Sm_Heros changed = new Sm_Heros { action = Sm_Heros.Action.EQUIPCHANGED };
				changed.hero.Add(Hero(s, req.heroId));
				s.Send(261, changed);
			}
		}

		const int Exploit = 4;

		static void SendResource(Session s, int id)
		{
			Sm_ResourcePoint msg = new Sm_ResourcePoint { action = Sm_ResourcePoint.Action.SM_ACTION_UPDATE };
			msg.items.Add(new Sm_ResourcePointItem { itemId = id, count = s.player.resources[id] });
			s.Send(171, msg);
		}

		static int Class(Player player, int heroId)
		{
			int classLevel;
			return player.heroClasses.TryGetValue(heroId, out classLevel) ? classLevel : 1;
		}

		static int Wearer(Player player, int sId)
		{
			foreach (KeyValuePair<int, Dictionary<int, int>> h in player.heroEquipment)
			{
				if (h.Value.ContainsValue(sId)) return h.Key;
			}
			return 0;
		}

		/// <summary>
		/// An equipment item's cell: in the bag, or, worn, out of it with the hero that wears it; a lieutenant's is out of
		/// the bag with its level and experience.
		/// </summary>
		static void Cell(Player player, int sId, Sm_ItemBag msg)
		{
			Sm_SpecialCell cell = new Sm_SpecialCell { itemTemplateId = player.equipment[sId], specialItem = new Sm_SpecialItem { itemId = sId } };
			int hero = Wearer(player, sId);
			int[] lieutenant;
			if (player.lieutenants.TryGetValue(sId, out lieutenant))
			{
				Ext(cell, Sm_SpecialItemExtInfo.KeyType.EQUIPMENT_LEVEL, lieutenant[0]);
				Ext(cell, Sm_SpecialItemExtInfo.KeyType.LIEUTENANT_REMAINING_EXP, lieutenant[1]);
			}
			else if (hero == 0)
			{
				msg.specialCell.Add(cell);
				return;
			}
			if (hero != 0) Ext(cell, Sm_SpecialItemExtInfo.KeyType.EQUIPMENTED_HEROID, hero);
			msg.sCellNotUseCellCout.Add(cell);
		}

		static void Ext(Sm_SpecialCell cell, Sm_SpecialItemExtInfo.KeyType key, int value)
		{
			cell.specialItem.extInfo.Add(new Sm_SpecialItemExtInfo { key = key, value = TcpServer.Bytes(value.ToString()) });
		}

		// ItemTemplate_Lieutenant cells: BaseExp, UpgradeExp (the experience a level needs, a formula of equip_lv)
		const int BaseExpCell = 19;

		static int UpgradeExp(int template, int level)
		{
			string formula = Tables.Rows("ItemTemplate_Lieutenant")[template][BaseExpCell + 1];
			return (int)System.Math.Floor(new AlleFen.Formula.FormulaStringFx(formula).GetData(new Dictionary<string, float> { { "equip_lv", level } }));
		}

		/// <summary>
		/// A lieutenant's upgrade: each consumed one, not worn, gives its BaseExp and the experience of its levels; the
		/// upgraded one rises a level each time its experience reaches its level's UpgradeExp, up to the player's level,
		/// where the experience stops at that level's. Refused: an unknown or worn lieutenant, none to consume.
		/// </summary>
		static void Lieutenant(Session s, Cm_Lieutenant req)
		{
			Player player = s.player;
			Sm_Lieutenant reply = new Sm_Lieutenant { action = Sm_Lieutenant.Action.RSEP_UPGRADE, itemId = req.itemId };
			int[] target;
			bool known = player.lieutenants.TryGetValue(req.itemId, out target) && req.consumeItemId.Count > 0;
			foreach (int id in req.consumeItemId) known &= id != req.itemId && player.lieutenants.ContainsKey(id) && Wearer(player, id) == 0;
			if (!known)
			{
				reply.resultCode = 1;
			}
			else
			{
				int template = player.equipment[req.itemId];
				Sm_ItemBag gone = new Sm_ItemBag { action = Sm_ItemBag.Action.SYNC_PART_DELETE };
				foreach (int id in req.consumeItemId)
				{
					int[] consumed = player.lieutenants[id];
					target[1] += (int)Tables.Number("ItemTemplate_Lieutenant", player.equipment[id], BaseExpCell) + consumed[1];
					for (int n = 1; n < consumed[0]; n++) target[1] += UpgradeExp(player.equipment[id], n);
					player.lieutenants.Remove(id);
					player.equipment.Remove(id);
					gone.deleteIds.Add(id);
				}
				while (target[0] < player.level && target[1] >= UpgradeExp(template, target[0]))
				{
					target[1] -= UpgradeExp(template, target[0]);
					target[0]++;
				}
				if (target[0] >= player.level) target[1] = System.Math.Min(target[1], UpgradeExp(template, target[0]));
				s.Send(160, gone);
				Sm_ItemBag upgraded = new Sm_ItemBag { action = Sm_ItemBag.Action.GOT_BACK };
				Cell(player, req.itemId, upgraded);
				s.Send(160, upgraded);
			}
			Log.Line("game", "<- 570 " + req.action + " " + req.itemId + ": " + reply.resultCode);
			s.Send(571, reply);
		}

		static Sm_Hero Hero(Session s, int heroId)
		{
			Player player = s.player;
			Sm_Hero hero = new Sm_Hero { heroId = heroId, level = player.heroes[heroId], starLevel = 1, calssLevel = Class(player, heroId), solider = new Sm_Hero_Solider() };
			int[] skills;
			if (s.server.state.heroSkills.TryGetValue(heroId, out skills))
			{
				foreach (int skill in skills) hero.skillInfo.Add(new Sm_HeroSkillInfo { skillId = skill, skillLevel = 1 });
			}
			Dictionary<int, int> worn;
			if (player.heroEquipment.TryGetValue(heroId, out worn))
			{
				foreach (KeyValuePair<int, int> e in worn) hero.equipmentInfo.Add(new Sm_HeroEquipmentInfo { equipmentType = e.Key, itemId = e.Value });
			}
			return hero;
		}

		// HeroBase cells: RisesClassConsume (its count, then item and count of class level 1), HeroFragmentId, HeroFragmentCount
		const int RisesClassConsumeCell = 27, HeroFragmentCell = 32;

		/// <summary>
		/// One draw, or ten: the Price or the TenLotteryPrice (a resource, or a plain item) is taken; each draw gives the
		/// FirstFreeDrop hero, which joins the player's heroes, or its HeroFragmentCount fragments when the player has it.
		/// Refused: an unknown feast, a ten-draw the feast has not (IsCanTenLottery), too little to pay.
		/// </summary>
		static void Feast(Session s, Cm_Tavern req)
		{
			Player player = s.player;
			bool ten = req.action == Cm_Tavern.Action.TEN_LOTTERY_DROP;
			Sm_Tavern reply = new Sm_Tavern { action = ten ? Sm_Tavern.Action.RESP_TEN_LOTTERY_DROP : Sm_Tavern.Action.RESP_DROP };
			if (req.action != Cm_Tavern.Action.DROP && !ten)
			{
				Log.Line("game", "<- 270 " + req.action + " not answered");
				return;
			}
			// Feast cells: Id, 8 texts, MinVipLevel, ShowMinVipLevel, Price (item, count), TenLotteryPrice, IsCanTenLottery, RefreshCd, FirstFreeDrop
			int price = ten ? 13 : 11;
			int item = (int)Tables.Number("Feast", req.feastId, price), count = (int)Tables.Number("Feast", req.feastId, price + 1);
			int hero = (int)Tables.Number("Feast", req.feastId, 17);
			long have = 0;
			int items;
			if (item < 1000) player.resources.TryGetValue(item, out have);
			else if (player.items.TryGetValue(item, out items)) have = items;
			if (hero == 0 || have < count || ten && Tables.Number("Feast", req.feastId, 15) != 1)
			{
				reply.resultCode = 1;
			}
			else
			{
				if (item < 1000)
				{
					player.resources[item] = have - count;
					SendResource(s, item);
				}
				else
				{
					player.items[item] = (int)have - count;
					Sm_ItemBag spent = new Sm_ItemBag { action = Sm_ItemBag.Action.SYNC_PART };
					spent.plainCell.Add(new Sm_PlainCell { itemTemplateId = item, currentStackSize = player.items[item] });
					s.Send(160, spent);
				}
				Sm_Heros heroes = new Sm_Heros { action = Sm_Heros.Action.RSEP_REFRESH_HEROS };
				int fragment = (int)Tables.Number("HeroBase", hero, HeroFragmentCell), had;
				for (int n = 0; n < (ten ? 10 : 1); n++)
				{
					bool owned = player.heroes.ContainsKey(hero);
					if (owned)
					{
						player.heroFragments.TryGetValue(fragment, out had);
						player.heroFragments[fragment] = had + (int)Tables.Number("HeroBase", hero, HeroFragmentCell + 1);
					}
					else
					{
						player.heroes[hero] = 1;
						heroes.hero.Add(Hero(s, hero));
					}
					reply.idAndCounts.Add(new Sm_Tavern_IdAndCount { itemId = hero, count = 1, covert = owned });
				}
				if (player.heroFragments.TryGetValue(fragment, out had)) heroes.heroFragment.Add(new Sm_HeroFragment { fragmentId = fragment, count = had });
				s.Send(261, heroes);
				reply.feast.Add(new Sm_Feast { feastId = req.feastId, hasFirstCostDrop = true, sumDropNum = 1 });
			}
			Log.Line("game", "<- 270 " + req.action + " " + req.feastId + ": " + reply.resultCode);
			s.Send(271, reply);
		}
	}
}
