/*
 * Runs the battle script maker offline, without a scene or files. MakeTables fills a TableManager
 * by reflection with a few in-memory rows. Start builds one hero per side from those ids and
 * begins a manual init. Each test then steps frames with ManualDoNext and collects the emitted
 * actions, or acts directly on a character or a skill scope. Each test builds its own tables and
 * maker, so the tests share no state.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using AlleFen;
using AlleFen.BattleAutoClient;
using AlleFen.BattleScriptMaker;
using soldaNia.mProject.gameServer.protos;
using Xunit;

public class BattleTests
{
	/// <summary>
	/// Ids that tie the rows together: each hero's AttackOrder is SKILL_HIT, whose EffectList is
	/// EFFECT_HIT. BUFF_GUARD is applied only by hand.
	/// </summary>
	const int SKILL_HIT = 100;
	const int EFFECT_HIT = 200;
	const int BUFF_GUARD = 300;

	// Table rows as the tables hold them: column names (the rows' fields), then one row per id. Every
	// other table is there and empty, so nothing is read from files.
	static TableManager MakeTables()
	{
		TableManager manager = new TableManager();
		// The manager's private name-to-table dictionary, which the rows below are added to.
		QHDictionary<string, QH_Table_Base> tables = (QHDictionary<string, QH_Table_Base>)typeof(TableManager).GetField("tables", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(manager);
		foreach (PropertyInfo p in typeof(TableManager).GetProperties())
		{
			string name = p.PropertyType.Name.Replace("QH_Table_", "");
			// Each property typed QH_Table_X adds an empty table named X, built with that name,
			// unless one with that name is already there.
			if (p.PropertyType.Name.StartsWith("QH_Table_") && !tables.ContainsKey(name))
				tables.Add(name, (QH_Table_Base)Activator.CreateInstance(p.PropertyType, name));
		}
		Add(tables, "HeroAttrType", "ID\tAttrName\tNumberScale\tAttrConversion",
			"7\tMaxHp\t1\t0", "13\tPhyAtk\t1\t0", "14\tPhyDef\t1\t0", "2001\tAtkSpd\t1\t0", "2015\tMoveSpd\t1\t0");
		Add(tables, "HeroBase", "Id\tType\tAttackOrder", "1\t1\t" + SKILL_HIT, "2\t1\t" + SKILL_HIT);
		// The CoolTime cell is empty; Parse turns it into 0 for an int or float field.
		Add(tables, "SkillBase", "Id\tType\tCoolTime\tCpCost\tAnimationTime\tActionTriggerType\tEffectList\tEffectDelay",
			SKILL_HIT + "\t0\t\t0\t1\t0\t" + EFFECT_HIT + "\t0");
		// One enemy within 1.5 cells, hit for PHYATK.
		Add(tables, "SkillEffect", "Id\tEffectType\tTargetType\tSortRule\tScopeType\tScopeParam\tScopeCount\tAreaType\tAreaCount\tDamage\tLifeTime",
			EFFECT_HIT + "\t0\t1\t0\t1\t1.5\t1\t1\t1\tPHYATK\t0.2");
		// Defense +50 and invincible (limit 10) for 2 seconds.
		Add(tables, "Buff", "Id\tGroupID\tlifeTime\tCountMax\tLimitActions\tParamChange", BUFF_GUARD + "\t1\t2\t1\t10\t14:50");
		return manager;
	}

	static void Add(QHDictionary<string, QH_Table_Base> tables, string name, string columns, params string[] rows)
	{
		object table = tables[name];
		// The table's private row dictionary; its second generic argument is the row type.
		FieldInfo array = table.GetType().GetField("m_dataArray", BindingFlags.NonPublic | BindingFlags.Instance);
		object dict = array.GetValue(table);
		Type dataType = array.FieldType.GetGenericArguments()[1];
		FieldInfo[] fields = dataType.GetFields(BindingFlags.NonPublic | BindingFlags.Instance);
		string[] names = columns.Split('\t');
		foreach (string row in rows)
		{
			object data = Activator.CreateInstance(dataType);
			// Fields still null are first set to "" or a new instance, so columns not given stay
			// empty instead of null.
			foreach (FieldInfo f in fields)
				if (f.GetValue(data) == null)
					f.SetValue(data, f.FieldType == typeof(string) ? "" : Activator.CreateInstance(f.FieldType));
			string[] cells = row.Split('\t');
			for (int i = 0; i < names.Length; i++)
			{
				// A column matches a field named m_ plus an optional n, f, b or array prefix and
				// the column name, ignoring case. For example, CoolTime matches m_fCoolTime. First
				// throws when no field matches.
				FieldInfo f = fields.First(x => Regex.IsMatch(x.Name, "^m_(n|f|b|array)?" + names[i] + "$", RegexOptions.IgnoreCase));
				f.SetValue(data, Parse(f.FieldType, cells[i]));
			}
			// The first cell is the dictionary key, so every table's first column must be its int
			// id.
			dict.GetType().GetMethod("Add").Invoke(dict, new object[] { int.Parse(cells[0]), data });
		}
	}

	/// <summary>
	/// Parses an empty int or float cell as 0. Any other non-string type is taken as a list: the
	/// cell is split on commas, and each part is parsed by the element type. For example, "1,2"
	/// gives a two-item list, and "" gives an empty list.
	/// </summary>
	static object Parse(Type type, string cell)
	{
		if (type == typeof(int))
			return cell == "" ? 0 : int.Parse(cell);
		if (type == typeof(float))
			return cell == "" ? 0f : float.Parse(cell, CultureInfo.InvariantCulture);
		if (type == typeof(string))
			return cell;
		IList list = (IList)Activator.CreateInstance(type);
		foreach (string part in cell.Split(',', StringSplitOptions.RemoveEmptyEntries))
			list.Add(Parse(type.GetGenericArguments()[0], part));
		return list;
	}

	/// <summary>
	/// One level-1 hero at loc 0 with the single SKILL_HIT skill and four attributes. The hp and
	/// atk values vary per call; move speed is 5 and attack speed is 1.
	/// </summary>
	static Sm_Common_Battle_Hero Hero(int id, int hp, int atk)
	{
		Sm_Common_Battle_Hero hero = new Sm_Common_Battle_Hero();
		hero.heroId = id;
		hero.level = 1;
		hero.loc = 0;
		hero.solider = new Sm_Common_Battle_NewSolider();
		hero.skills.Add(new Sm_Common_Battle_Skill { id = SKILL_HIT, level = 1 });
		hero.attrs.Add(new Sm_Common_Battle_Attr { id = (int)HERO_ATTR.MAXHP, value = hp });
		hero.attrs.Add(new Sm_Common_Battle_Attr { id = (int)HERO_ATTR.PHYATK, value = atk });
		hero.attrs.Add(new Sm_Common_Battle_Attr { id = (int)HERO_ATTR.MoveSpd, value = 5 });
		hero.attrs.Add(new Sm_Common_Battle_Attr { id = (int)HERO_ATTR.ATKSPD, value = 1 });
		return hero;
	}

	/// <summary>
	/// Side A gets 100 hp and attack 30; side B gets 100 hp and attack 10. An init resultCode of 0
	/// is required before the maker is used.
	/// </summary>
	static BEX_ScriptMaker Start(out Cm_BEX_Data init)
	{
		Sm_BEX_Data data = new Sm_BEX_Data();
		data.timeLimit = 60;
		data.timeScale = 0.1f;
		data.sceneId = -1;
		data.cpA = -1;
		data.cpB = -1;
		data.teamAHeroList.Add(Hero(1, 100, 30));
		data.teamBHeroList.Add(Hero(2, 100, 10));
		BEX_ScriptMaker maker = new BEX_ScriptMaker();
		init = maker.StartManualInit(data, MakeTables());
		Assert.Equal(0, init.resultCode);
		return maker;
	}

	[Fact]
	public void TwoHeroesFightUntilOneDies()
	{
		Cm_BEX_Data init;
		BEX_ScriptMaker maker = Start(out init);
		List<BEXScript_ActionBase> script = new List<BEXScript_ActionBase>();
		float cpA;
		bool finished = false;
		// 600 steps of 0.1 make 60, equal to timeLimit, which bounds the loop if no one dies.
		for (int frame = 0; frame < 600 && !finished; frame++)
		{
			finished = maker.ManualDoNext(out cpA, 0.1f);
			// currentList holds only the last step's actions, so they are collected after each
			// step.
			script.AddRange(maker.currentList);
		}
		Assert.True(finished);
		Cm_BEX_Data result = maker.GetManualFinalData();
		Assert.Equal(BATTLE_SIDE.A, result.winSide);

		int heroA = init.teamInit.First(t => t.side == BATTLE_SIDE.A).charId;
		int heroB = init.teamInit.First(t => t.side == BATTLE_SIDE.B).charId;
		List<BEXScript_ActionDamage> hitsOnB = script.OfType<BEXScript_ActionDamage>().Where(d => d.charId == heroB).ToList();
		// 100 hp at 30 per hit needs four hits: 30, 60, 90, then 120, which the final hp check
		// shows ends at 0.
		Assert.Equal(4, hitsOnB.Count);
		Assert.All(hitsOnB, d => Assert.Equal(30f, d.damage));
		Assert.All(hitsOnB, d => Assert.Equal(heroA, d.attackerId));
		BEXScript_ActionDie die = script.OfType<BEXScript_ActionDie>().Single();
		Assert.Equal(heroB, die.charId);
		Assert.Equal(heroA, die.dieId);
		Assert.Equal(0, result.finalTeamB.heros[0].hp);
		// B hits for 10, so 60 hp left allows for up to four of B's hits.
		Assert.True(result.finalTeamA.heros[0].hp >= 60);

		// The script text reads back into the same step.
		die.ToScript();
		BEXScript_ActionDie copy = new BEXScript_ActionDie();
		copy.SetCodeClass(die.s);
		Assert.Equal(die.charId, copy.charId);
		Assert.Equal(die.dieType, copy.dieType);
	}

	[Fact]
	public void BuffChangesAttributesAndLimitsUntilItEnds()
	{
		Cm_BEX_Data init;
		BEX_ScriptMaker maker = Start(out init);
		BEXScript_Character hero = maker.GetCharacter(init.teamInit.First(t => t.side == BATTLE_SIDE.B).charId);
		hero.AddBuff(BUFF_GUARD, 1);
		// The hero was given no defense, so the value is exactly the 50 from the buff's 14:50
		// change; row 14 of HeroAttrType is PhyDef.
		Assert.Equal(50f, hero.mData.GetAttr(HERO_ATTR.PHYDEF));
		Assert.True(hero.mData.mBuffController.HasLimit(BATTLE_LIMITACTION.MUDEKI));
		Assert.Contains(maker.currentList, a => a is BEXScript_ActionBuff && ((BEXScript_ActionBuff)a).buffId == BUFF_GUARD);
		// 25 updates of 0.1 make 2.5, past the buff's lifeTime of 2.
		for (int i = 0; i < 25; i++)
			maker.mBuffManager.OnUpdate(0.1f);
		Assert.Equal(0f, hero.mData.GetAttr(HERO_ATTR.PHYDEF));
		Assert.False(hero.mData.mBuffController.HasLimit(BATTLE_LIMITACTION.MUDEKI));
	}

	[Fact]
	public void ScopeTakesTargetsByDistanceAndFacing()
	{
		Cm_BEX_Data init;
		BEX_ScriptMaker maker = Start(out init);
		BEXScript_Character a = maker.GetCharacter(init.teamInit.First(t => t.side == BATTLE_SIDE.A).charId);
		BEXScript_Character b = maker.GetCharacter(init.teamInit.First(t => t.side == BATTLE_SIDE.B).charId);
		float distance = SkillScopeBase.Distance(a, b);

		// near's range is one less than the distance and misses. far's range equals the distance
		// and must count the target as in scope.
		SkillScopeCircle near = new SkillScopeCircle(SKILLSCOPE_TYPE.CIRCLE, SKILL_TARGET_TYPE.ENEMY_ALL, SKILL_TARGET_SORT_TYPE.NONE, (distance - 1).ToString(), 1, SKILLAREA_TYPE.SINGLE, "", 1);
		SkillScopeCircle far = new SkillScopeCircle(SKILLSCOPE_TYPE.CIRCLE, SKILL_TARGET_TYPE.ENEMY_ALL, SKILL_TARGET_SORT_TYPE.NONE, distance.ToString(), 1, SKILLAREA_TYPE.SINGLE, "", 1);
		Assert.True(near.initialized);
		Assert.False(near.InScope(a, b));
		Assert.True(far.InScope(a, b));

		SkillScopeLine line = new SkillScopeLine(SKILLSCOPE_TYPE.LINE, SKILL_TARGET_TYPE.ENEMY_ALL, SKILL_TARGET_SORT_TYPE.NONE, distance + ":0", 1, SKILLAREA_TYPE.SINGLE, "", 1);
		// The line scope hits only along the facing, so A is first turned toward B by comparing
		// their grid field1, then turned away.
		a.faceDirection = b.mData.selfCenterGrid.field1 > a.mData.selfCenterGrid.field1 ? FACE_DIR.RIGHT : FACE_DIR.LEFT;
		Assert.True(line.InScope(a, b));
		a.faceDirection = a.faceDirection == FACE_DIR.RIGHT ? FACE_DIR.LEFT : FACE_DIR.RIGHT;
		Assert.False(line.InScope(a, b));
		// A range that does not parse as a number leaves the scope uninitialized.
		Assert.False(new SkillScopeCircle(SKILLSCOPE_TYPE.CIRCLE, SKILL_TARGET_TYPE.ENEMY_ALL, SKILL_TARGET_SORT_TYPE.NONE, "wide", 1, SKILLAREA_TYPE.SINGLE, "", 1).initialized);
	}
}
