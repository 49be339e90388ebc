// Stands in for the game server's heroes and the tavern: heroes 260 -> 261 (SYNC_ALL; EQUIP and UNEQUIP of an equipment
// item or a lieutenant, answered with the item's cell 160 and the hero; MANUAL_UPGRADE, one level for the exploit (4) of
// the level's HeroExp row, up to the HeroLevelLimit row of the player's level; UPGRADE_HERO_CLASS from class level 1, which
// takes the items of the hero's RisesClassConsume in the client's HeroBase table and answers the growths it changed;
// UPGRADE_SKILL, one level of a hero's skill for the SkillExp row's count of the hero's SkillConsumeItemId, up to the
// SkillBase row's Lr_CanNotAboveLevel; an unequip, a level, a class and a skill level also push the hero's EQUIPCHANGED;
// RESOLVE, the pool's heroes and fragments for resource 106),
// tavern 270 -> 271 (DROP and TEN_LOTTERY_DROP: takes the feast's Price or TenLotteryPrice of the Feast table and gives
// its FirstFreeDrop hero, or that hero's fragments when the player has it, once or ten times), lieutenant
// 570 -> 571 (UPGRADE: the consumed lieutenants go, their experience goes to the upgraded one). After login: the feasts
// (271). The equipment items and lieutenants are the bag's pieces (Bag.cs): a worn piece's hero is the one whose slot
// holds it. A hero sent carries the skills of his HeroBase row's SkillList and a battle value, the sum of his Might,
// Leadership and Wisdom (each growth of his class times his level).
using System.Collections.Generic;
using AlleFen.Formula;
using soldaNia.mProject.gameServer.protos;

namespace Servers
{
	public partial class Player
	{
		// hero table id -> class level, worn equipment (equip type -> sId), skill levels (skill id -> level, 1 when missing); hero fragments
		public readonly Dictionary<int, int> heroClasses = new Dictionary<int, int>();
		public readonly Dictionary<int, Dictionary<int, int>> heroSkillLevels = new Dictionary<int, Dictionary<int, int>>();
		public readonly Dictionary<int, Dictionary<int, int>> heroEquipment = new Dictionary<int, Dictionary<int, int>>();
		public readonly Dictionary<int, int> heroFragments = new Dictionary<int, int>();
	}

	public static class Heroes
	{
		// what a new player has: a sword (ItemTemplate_Equipment), the class stones of its first hero's upgrade, two
		// lieutenants, exploit for hero levels, fragments of the tavern's hero, the skill books of a skill's first level
		public static void Seed(Player player)
		{
			Bag.Add(player, 200001, 1, null);
			// at level 1 (a bag's new pieces are at level 0)
			player.gear[player.nextGear - 1].level = 1;
			player.items[100001] = 10;
			Bag.Add(player, 300001, 1, null);
			Bag.Add(player, 300002, 1, null);
			player.resources[Exploit] = 1000;
			player.heroFragments[420001] = 10;
			player.items[100002] = 5;
		}

		public static void Register(TcpServer server)
		{
			server.On(260, (s, body) => { if (Game.Online(s, 260)) Answer(s, TcpServer.Parse<Cm_Heros>(body)); });
			server.On(270, (s, body) => { if (Game.Online(s, 270)) Feast(s, TcpServer.Parse<Cm_Tavern>(body)); });
			server.On(570, (s, body) => { if (Game.Online(s, 570)) Lieutenant(s, TcpServer.Parse<Cm_Lieutenant>(body)); });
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
			if (req.action == Cm_Heros.Action.RESOLVE)
			{
				Resolve(s, req);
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
			else if (req.action == Cm_Heros.Action.MANUAL_UPGRADE)
			{
				reply.action = Sm_Heros.Action.RSEP_MANUAL_UPGRADE;
				long need = Tables.Number("HeroExp", level, 1), have = Bag.Resource(player, Exploit);
				// refused at the cap, past the last HeroExp row, or for too little exploit
				if (level >= Tables.Number("HeroLevelLimit", player.level, 1) || need == 0 || have < need)
				{
					reply.resultCode = 1;
				}
				else
				{
					player.heroes[req.heroId] = level + 1;
					Mail.Grant(s, new Dictionary<int, int> { { Exploit, (int)-need } });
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
					player.heroClasses[req.heroId] = classLevel + 1;
					Mail.Grant(s, new Dictionary<int, int> { { cost[0], -cost[1] } });
					reply.hero.Add(Hero(s, req.heroId));
					for (int attr = 1; attr <= 3; attr++)
					{
						reply.attrChanges.Add(new Sm_HeroAttrChange
						{
							oldAttr = new Sm_Common_Battle_Attr { id = attr, value = Growth(req.heroId, attr, level, classLevel) },
							newAttr = new Sm_Common_Battle_Attr { id = attr, value = Growth(req.heroId, attr, level, classLevel + 1) }
						});
					}
				}
			}
			else if (req.action == Cm_Heros.Action.UPGRADE_SKILL)
			{
				reply.action = Sm_Heros.Action.RSEP_UPGRADE_SKILL;
				reply.skillId = req.skillId;
				int[] skills;
				int skillLevel = SkillLevel(player, req.heroId, req.skillId), book = (int)Tables.Number("HeroBase", req.heroId, SkillConsumeItemCell), have;
				long need = Tables.Number("SkillExp", skillLevel, 1);
				player.items.TryGetValue(book, out have);
				// refused: a skill not the hero's, at its cap, past the last SkillExp row, too few books
				if (!s.server.state.heroSkills.TryGetValue(req.heroId, out skills) || System.Array.IndexOf(skills, req.skillId) < 0
					|| skillLevel >= Bag.Formula(Tables.Rows("SkillBase")[req.skillId][SkillCapCell], "hero_lv", level) || need == 0 || have < need)
				{
					reply.resultCode = 1;
				}
				else
				{
					Dictionary<int, int> levels;
					if (!player.heroSkillLevels.TryGetValue(req.heroId, out levels)) player.heroSkillLevels[req.heroId] = levels = new Dictionary<int, int>();
					levels[req.skillId] = skillLevel + 1;
					Mail.Grant(s, new Dictionary<int, int> { { book, (int)-need } });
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
			// the hero info redraws a changed hero (its level, class, skills, attributes, lieutenant slots) on this push, not on these replies
			if (req.action != Cm_Heros.Action.EQUIP && reply.resultCode == 0)
			{
				Sm_Heros changed = new Sm_Heros { action = Sm_Heros.Action.EQUIPCHANGED };
				changed.hero.Add(Hero(s, req.heroId));
				s.Send(261, changed);
			}
		}

		const int Exploit = 4;

		static int Class(Player player, int heroId)
		{
			int classLevel;
			return player.heroClasses.TryGetValue(heroId, out classLevel) ? classLevel : 1;
		}

		public static int SkillLevel(Player player, int heroId, int skillId)
		{
			Dictionary<int, int> levels;
			int level;
			return player.heroSkillLevels.TryGetValue(heroId, out levels) && levels.TryGetValue(skillId, out level) ? level : 1;
		}

		// HeroBase cell: SkillList (its count, then the skill ids)
		const int SkillListCell = 20;

		/// <summary>
		/// Each hero's skills as its HeroBase row's SkillList names them: hero id -> skill ids.
		/// </summary>
		public static Dictionary<int, int[]> Skills()
		{
			Dictionary<int, int[]> skills = new Dictionary<int, int[]>();
			foreach (int id in Tables.Rows("HeroBase").Keys)
			{
				skills[id] = new int[Tables.Number("HeroBase", id, SkillListCell)];
				for (int n = 0; n < skills[id].Length; n++) skills[id][n] = (int)Tables.Number("HeroBase", id, SkillListCell + 1 + n);
			}
			return skills;
		}

		// HeroBase cells: SkillConsumeItemId; MightGrowth, LeadershipGrowth, WisdomGrowth (HeroAttrType rows 1 to 3, formulas of
		// hero_lv and hero_class_lv); SkillBase cell: Lr_CanNotAboveLevel (a formula of hero_lv)
		const int SkillConsumeItemCell = 23, GrowthCell = 37, SkillCapCell = 10;

		/// <summary>
		/// A growth of the hero at a level and class, as the client's SData_Hero.GenerateAttr counts it from the HeroBase row.
		/// </summary>
		static int Growth(int heroId, int attr, int level, int classLevel)
		{
			string formula = Tables.Rows("HeroBase")[heroId][GrowthCell + attr - 1];
			return (int)System.Math.Floor(new FormulaStringFx(formula).GetData(new Dictionary<string, float> { { "hero_lv", level }, { "hero_class_lv", classLevel } }));
		}

		// ItemTemplate_Lieutenant cells: BaseExp, UpgradeExp (the experience a level needs, a formula of equip_lv)
		const int BaseExpCell = 19;

		static int UpgradeExp(int template, int level)
		{
			return Bag.Formula(Tables.Rows("ItemTemplate_Lieutenant")[template][BaseExpCell + 1], "equip_lv", level);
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
			bool known = Bag.Piece(player, req.itemId, "ItemTemplate_Lieutenant") != null && req.consumeItemId.Count > 0;
			foreach (int id in req.consumeItemId) known &= id != req.itemId && Bag.Piece(player, id, "ItemTemplate_Lieutenant") != null && player.gear[id].hero == 0;
			if (!known)
			{
				reply.resultCode = 1;
			}
			else
			{
				Gear target = player.gear[req.itemId];
				Sm_ItemBag gone = new Sm_ItemBag { action = Sm_ItemBag.Action.SYNC_PART_DELETE };
				foreach (int id in req.consumeItemId)
				{
					Gear consumed = player.gear[id];
					target.exp += (int)Tables.Number("ItemTemplate_Lieutenant", consumed.templateId, BaseExpCell) + consumed.exp;
					for (int n = 1; n < consumed.level; n++) target.exp += UpgradeExp(consumed.templateId, n);
					player.gear.Remove(id);
					gone.deleteIds.Add(id);
				}
				while (target.level < player.level && target.exp >= UpgradeExp(target.templateId, target.level))
				{
					target.exp -= UpgradeExp(target.templateId, target.level);
					target.level++;
				}
				if (target.level >= player.level) target.exp = System.Math.Min(target.exp, UpgradeExp(target.templateId, target.level));
				s.Send(160, gone);
				Sm_ItemBag upgraded = new Sm_ItemBag { action = Sm_ItemBag.Action.GOT_BACK };
				Bag.Put(target, upgraded);
				s.Send(160, upgraded);
			}
			Log.Line("game", "<- 570 " + req.action + " " + req.itemId + ": " + reply.resultCode);
			s.Send(571, reply);
		}

		/// <summary>
		/// Whether all the heroes are the player's.
		/// </summary>
		public static bool Mine(Player player, IEnumerable<int> heroes)
		{
			foreach (int hero in heroes) if (!player.heroes.ContainsKey(hero)) return false;
			return true;
		}

		public static Sm_Hero Hero(Session s, int heroId)
		{
			Player player = s.player;
			Sm_Hero hero = new Sm_Hero { heroId = heroId, level = player.heroes[heroId], starLevel = 1, calssLevel = Class(player, heroId), solider = City.Soldier(player, heroId) };
			// the battle value: the hero's Might, Leadership and Wisdom, each its growth times his level
			for (int attr = 1; attr <= 3; attr++) hero.battleValue += hero.level * Growth(heroId, attr, hero.level, hero.calssLevel);
			int[] skills;
			if (s.server.state.heroSkills.TryGetValue(heroId, out skills))
			{
				foreach (int skill in skills) hero.skillInfo.Add(new Sm_HeroSkillInfo { skillId = skill, skillLevel = SkillLevel(player, heroId, skill) });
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
		/// The pool's picks resolved: the heroes and fragments sent go, and resource 106 rises by one for each fragment, a
		/// hero counting as his HeroBase row's HeroFragmentCount (the fragments a recruit of him gives once he is owned). Each
		/// hero's going is pushed (RSEP_DELETE_ONE_HERO), the reply carries the fragments' counts left. Refused: a hero not
		/// the player's, more fragments than he has.
		/// </summary>
		static void Resolve(Session s, Cm_Heros req)
		{
			Player player = s.player;
			Sm_Heros reply = new Sm_Heros { action = Sm_Heros.Action.RSEP_RESOLVE };
			int points = 0, have = 0;
			foreach (Cm_Resolve r in req.resolves)
			{
				if (r.type == Cm_Resolve.Type.HERO ? !player.heroes.ContainsKey(r.id) : !player.heroFragments.TryGetValue(r.id, out have) || have < r.count) reply.resultCode = 1;
			}
			for (int n = 0; n < req.resolves.Count && reply.resultCode == 0; n++)
			{
				Cm_Resolve r = req.resolves[n];
				if (r.type == Cm_Resolve.Type.HERO)
				{
					player.heroes.Remove(r.id);
					points += (int)Tables.Number("HeroBase", r.id, HeroFragmentCell + 1);
					s.Send(261, new Sm_Heros { action = Sm_Heros.Action.RSEP_DELETE_ONE_HERO, deleHeroId = r.id });
				}
				else
				{
					player.heroFragments[r.id] -= r.count;
					points += r.count;
					reply.heroFragment.Add(new Sm_HeroFragment { fragmentId = r.id, count = player.heroFragments[r.id] });
				}
			}
			if (reply.resultCode == 0) Mail.Grant(s, new Dictionary<int, int> { { (int)RESOURCE_TYPE.JIANGHUN_POINT, points } });
			Log.Line("game", "<- 260 " + req.action + " " + req.resolves.Count + ": " + reply.resultCode);
			s.Send(261, reply);
		}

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
			if (item < 1000) have = Bag.Resource(player, item);
			else if (player.items.TryGetValue(item, out items)) have = items;
			if (hero == 0 || have < count || ten && Tables.Number("Feast", req.feastId, 15) != 1)
			{
				reply.resultCode = 1;
			}
			else
			{
				Mail.Grant(s, new Dictionary<int, int> { { item, -count } });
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
