/*
 * Sets up a mysterious-cave battle. The stage's boss and enemies are built from
 * MysteryCavernMonster rows, and the player's heroes take the attributes and soldier figures the
 * server sent for them. The result reports the stage, the win, the dead heroes and the time used.
 */
using System.Collections.Generic;
using soldaNia.mProject.gameServer.protos;

namespace AlleFen.BattleAutoClient
{
	/// <summary>
	/// A mysterious cave battle: (funcId, stageId, the server's attributes of the player's heroes).
	/// The stage's enemies are MysteryCavernMonster rows (loc, id).
	/// </summary>
	public class SceneAI_BattleExMysteriousCave : SceneAI_BattleExPVE
	{
		public int funcId = -1;
		/// <summary>
		/// The server's attribute sets for the player's heroes, keyed by hero table id; read by
		/// MakeTeamHero.
		/// </summary>
		protected List<Sm_HeroAttrList> heroAttrList = new List<Sm_HeroAttrList>();

		public override bool PreInitialize(params object[] objs)
		{
			if (objs.Length < 3 || !(objs[0] is int))
				return base.PreInitialize(objs);
			funcId = (int)objs[0];
			stageId = (int)objs[1];
			// The list is cleared first. If objs[2] is not of this list type it stays empty, and
			// the heroes keep their own attributes.
			heroAttrList.Clear();
			if (objs[2] is List<Sm_HeroAttrList>)
				heroAttrList.AddRange((List<Sm_HeroAttrList>)objs[2]);
			QH_Data_MysteryCavernStage stage = TableManager.Instance.TableMysteryCavernStage.GetElement(stageId);
			if (stage == null)
				return Fail("TableMysteryCavernStage does not contain id = " + stageId);
			List<Sm_Common_Battle_Hero> enemies = new List<Sm_Common_Battle_Hero>();
			// The boss comes first when it is valid, then the other enemies; in each entry field2
			// is the monster id and field1 the position.
			if (!TABLE.IsInvalid(stage.EnemyBossId))
				enemies.Add(MakeMonster(stage.EnemyBossId.field2, stage.EnemyBossId.field1));
			for (int i = 0; i < stage.EnemyIds.Count; i++)
				enemies.Add(MakeMonster(stage.EnemyIds[i].field2, stage.EnemyIds[i].field1));
			return StartBattle(enemies);
		}

		protected Sm_Common_Battle_Hero MakeMonster(int monsterId, int loc)
		{
			SData_Hero hero = new SData_Hero();
			hero.isStoryHero = true;
			QH_Data_MysteryCavernMonster monster = TableManager.Instance.TableMysteryCavernMonster.GetElement(monsterId);
			// A missing monster row only logs an error; a story hero with default values is still
			// placed at loc.
			if (monster == null)
			{
				LogManager.Instance.LogError("TableMysteryCavernMonster does not contain id = {0}", monsterId);
				return MakeHero(hero, loc);
			}
			hero.tableID = monster.HeroId;
			hero.level = monster.HeroLevel;
			hero.classLevel = monster.HeroClassLevel;
			hero.soldierId = monster.SoldierId;
			hero.soldierLevel = monster.SoldierLevel;
			hero.soldierNum = monster.SoldierCount;
			for (int i = 0; i < monster.SkillLevel.Count; i++)
			{
				// Only skills above level 0 are given; field1 is the skill id, and the value holds
				// the level with 0 experience.
				if (monster.SkillLevel[i].field2 > 0)
					hero.skillList[monster.SkillLevel[i].field1] = new Int2(monster.SkillLevel[i].field2, 0);
			}
			hero.GenerateStoryHeroAttr(monster);
			return MakeHero(hero, loc);
		}

		/// <summary>
		/// The server's figures replace the hero's own attributes and soldiers.
		/// </summary>
		protected override Sm_Common_Battle_Hero MakeTeamHero(SData_Hero hero, int loc)
		{
			Sm_Common_Battle_Hero data = MakeHero(hero, loc);
			for (int i = 0; i < heroAttrList.Count; i++)
			{
				Sm_HeroAttrList attrs = heroAttrList[i];
				if (attrs.heroTableId != data.heroId)
					continue;
				// The matching entry replaces the whole attribute list, and each value is cut to
				// an int.
				data.attrs.Clear();
				for (int j = 0; j < attrs.attrList.Count; j++)
					data.attrs.Add(new Sm_Common_Battle_Attr { id = (int)attrs.attrList[j].attrType, value = (int)attrs.attrList[j].value });
				data.solider.soliderLevel = attrs.soldierLevel;
				data.solider.soliderNum = attrs.soldierNum;
				// Only the first entry with a matching hero table id is used. A hero with no entry
				// keeps the attributes MakeHero gave it.
				break;
			}
			return data;
		}

		protected override void SendResult()
		{
			int dieCount = GetDeadHeroCount();
			// For example, a 90 second limit with bexData.timeLeft at 62.5 reports 27.5 seconds
			// used.
			float usedTime = bexData.timeLimit - bexData.timeLeft;
			battleMianUI.BattleEndMysteriousCave(null, stageId, IsWin, dieCount, usedTime, deadHeroesId);
		}
	}
}
