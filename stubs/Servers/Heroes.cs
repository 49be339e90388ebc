// Stands in for the game server's heroes and the tavern: heroes 260 -> 261 (SYNC_ALL; EQUIP and UNEQUIP of an equipment
// item, answered with the item's cell 160 and the hero; UPGRADE_HERO_CLASS from class level 1, which takes the
// items of the hero's RisesClassConsume in the client's HeroBase table), tavern 270 -> 271 (DROP: takes the feast's Price of the Feast table
// and gives its FirstFreeDrop hero, or that hero's fragments when the player has it). After login: the
// feasts (271). The equipment items are the bag's pieces (Bag.cs): a worn piece's hero is the one whose slot holds it.
using System.Collections.Generic;
using soldaNia.mProject.gameServer.protos;

namespace Servers
{
	public partial class Player
	{
		// hero table id -> class level, worn equipment (equip type -> sId); hero fragments
		public readonly Dictionary<int, int> heroClasses = new Dictionary<int, int>();
		public readonly Dictionary<int, Dictionary<int, int>> heroEquipment = new Dictionary<int, Dictionary<int, int>>();
		public readonly Dictionary<int, int> heroFragments = new Dictionary<int, int>();
	}

	public static class Heroes
	{
		// what a new player has: a sword (ItemTemplate_Equipment) and the class stones of its first hero's upgrade
		public static void Seed(Player player)
		{
			Bag.Add(player, 200001, 1, null);
			// at level 1 (a bag's new pieces are at level 0)
			player.gear[player.nextGear - 1].level = 1;
			player.items[100001] = 10;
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
		}

		public static void Sync(Session s)
		{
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
				if (req.action == Cm_Heros.Action.EQUIP && (!player.gear.ContainsKey(req.equipmentId) || player.gear[req.equipmentId].hero != 0))
				{
					reply.resultCode = 1;
				}
				else
				{
					// an item worn in the slot goes back to the bag
					if (worn.TryGetValue(req.equipmentType, out old))
					{
						worn.Remove(req.equipmentType);
						player.gear[old].hero = 0;
						Bag.Put(player.gear[old], items);
					}
					if (req.action == Cm_Heros.Action.EQUIP)
					{
						worn[req.equipmentType] = req.equipmentId;
						player.gear[req.equipmentId].hero = req.heroId;
						Bag.Put(player.gear[req.equipmentId], items);
					}
					s.Send(160, items);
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
		}

		static int Class(Player player, int heroId)
		{
			int classLevel;
			return player.heroClasses.TryGetValue(heroId, out classLevel) ? classLevel : 1;
		}

		public static Sm_Hero Hero(Session s, int heroId)
		{
			Player player = s.player;
			Sm_Hero hero = new Sm_Hero { heroId = heroId, level = player.heroes[heroId], starLevel = 1, calssLevel = Class(player, heroId), solider = City.Soldier(player, heroId) };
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
		/// One draw: the Price (a resource, or a plain item) is taken, the FirstFreeDrop hero joins the player's heroes, or
		/// gives its HeroFragmentCount fragments when the player has it. Refused: an unknown feast, too little to pay.
		/// </summary>
		static void Feast(Session s, Cm_Tavern req)
		{
			Player player = s.player;
			Sm_Tavern reply = new Sm_Tavern { action = Sm_Tavern.Action.RESP_DROP };
			if (req.action != Cm_Tavern.Action.DROP)
			{
				Log.Line("game", "<- 270 " + req.action + " not answered");
				return;
			}
			// Feast cells: Id, 8 texts, MinVipLevel, ShowMinVipLevel, Price (item, count), TenLotteryPrice, IsCanTenLottery, RefreshCd, FirstFreeDrop
			int item = (int)Tables.Number("Feast", req.feastId, 11), count = (int)Tables.Number("Feast", req.feastId, 12);
			int hero = (int)Tables.Number("Feast", req.feastId, 17);
			long have = 0;
			int items;
			if (item < 1000) player.resources.TryGetValue(item, out have);
			else if (player.items.TryGetValue(item, out items)) have = items;
			if (hero == 0 || have < count)
			{
				reply.resultCode = 1;
			}
			else
			{
				if (item < 1000)
				{
					player.resources[item] = have - count;
					Sm_ResourcePoint spent = new Sm_ResourcePoint { action = Sm_ResourcePoint.Action.SM_ACTION_UPDATE };
					spent.items.Add(new Sm_ResourcePointItem { itemId = item, count = player.resources[item] });
					s.Send(171, spent);
				}
				else
				{
					player.items[item] = (int)have - count;
					Sm_ItemBag spent = new Sm_ItemBag { action = Sm_ItemBag.Action.SYNC_PART };
					spent.plainCell.Add(new Sm_PlainCell { itemTemplateId = item, currentStackSize = player.items[item] });
					s.Send(160, spent);
				}
				bool owned = player.heroes.ContainsKey(hero);
				Sm_Heros heroes = new Sm_Heros { action = Sm_Heros.Action.RSEP_REFRESH_HEROS };
				if (owned)
				{
					int fragment = (int)Tables.Number("HeroBase", hero, HeroFragmentCell), had;
					player.heroFragments.TryGetValue(fragment, out had);
					player.heroFragments[fragment] = had + (int)Tables.Number("HeroBase", hero, HeroFragmentCell + 1);
					heroes.heroFragment.Add(new Sm_HeroFragment { fragmentId = fragment, count = player.heroFragments[fragment] });
				}
				else
				{
					player.heroes[hero] = 1;
					heroes.hero.Add(Hero(s, hero));
				}
				s.Send(261, heroes);
				reply.feast.Add(new Sm_Feast { feastId = req.feastId, hasFirstCostDrop = true, sumDropNum = 1 });
				reply.idAndCounts.Add(new Sm_Tavern_IdAndCount { itemId = hero, count = 1, covert = owned });
			}
			Log.Line("game", "<- 270 " + req.action + " " + req.feastId + ": " + reply.resultCode);
			s.Send(271, reply);
		}
	}
}
