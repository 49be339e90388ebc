using System.Collections.Generic;
using AlleFen.BattleScriptMaker;
using soldaNia.mProject.gameServer.protos;

namespace AlleFen.BattleAutoClient
{
	/// <summary>
	/// A stage battle, made while it plays: the heroes picked for it (DataManager.onBattleHeroList,
	/// by slot) against the stage's enemies (loc, PVEMonster id). Its result goes to the stage's end.
	/// </summary>
	public class SceneAI_BattleExPVE : SceneAI_BattleManual
	{
		public const float TIME_LIMIT = 90f;
		public const float TIME_SCALE = 0.1f;

		/// <summary>
		/// objs[0] is the stage id; a Sm_BEX_Data starts the battle as it is.
		/// </summary>
		public override bool PreInitialize(params object[] objs)
		{
			if (objs.Length < 1 || !(objs[0] is int))
				return base.PreInitialize(objs);
			stageId = (int)objs[0];
			QH_Data_PVEStage stage = TableManager.Instance.TablePVEStage.GetElement(stageId);
			if (stage == null)
				return Fail("TablePVEStage does not contain id = " + stageId);
			return StartBattle(GetEnemies(stage.EnemyIds, stage.EnemyBossId));
		}

		protected bool Fail(string error)
		{
			LogManager.Instance.LogError("{0}.PreInitialize Error! {1}", GetType().Name, error);
			manualInitFinished = true;
			return false;
		}

		/// <summary>
		/// Both sides start with the config's CP; the scene is the one being loaded.
		/// </summary>
		protected bool StartBattle(List<Sm_Common_Battle_Hero> enemies)
		{
			Sm_BEX_Data data = new Sm_BEX_Data();
			data.sceneId = SceneManager.Instance.currentSceneID;
			data.timeLimit = TIME_LIMIT;
			data.timeScale = TIME_SCALE;
			data.cpA = -1;
			data.cpB = -1;
			QHDictionary<int, SData_Hero> heroes = DataManager.Instance.onBattleHeroList;
			for (int i = 0; i < heroes.keyList.Count; i++)
			{
				int loc = heroes.keyList[i];
				data.teamAHeroList.Add(MakeTeamHero(heroes[loc], loc));
			}
			data.teamBHeroList.AddRange(enemies);
			return StartManualInit(data);
		}

		protected virtual Sm_Common_Battle_Hero MakeTeamHero(SData_Hero hero, int loc)
		{
			return MakeHero(hero, loc);
		}

		public static List<Sm_Common_Battle_Hero> GetEnemies(List<Int2> enemyIds, Int2 bossId)
		{
			List<Sm_Common_Battle_Hero> enemies = new List<Sm_Common_Battle_Hero>();
			if (!TABLE.IsInvalid(bossId))
				enemies.Add(MakeHero(new SData_Hero(bossId.field2), bossId.field1));
			for (int i = 0; i < enemyIds.Count; i++)
				enemies.Add(MakeHero(new SData_Hero(enemyIds[i].field2), enemyIds[i].field1));
			return enemies;
		}

		/// <summary>
		/// A hero as a battle takes it: final attributes, skills of level 1 and up, its soldiers.
		/// </summary>
		public static Sm_Common_Battle_Hero MakeHero(SData_Hero hero, int loc)
		{
			Sm_Common_Battle_Hero data = new Sm_Common_Battle_Hero();
			data.heroId = hero.tableID;
			data.level = hero.level;
			data.calssLevel = hero.classLevel;
			data.yokeCount = hero.yokeActivatedCount;
			data.loc = loc;
			for (int i = 0; i < hero.skillList.keyList.Count; i++)
			{
				int id = hero.skillList.keyList[i];
				if (hero.skillList[id].field1 > 0)
					data.skills.Add(new Sm_Common_Battle_Skill { id = id, level = hero.skillList[id].field1, exp = hero.skillList[id].field2 });
			}
			if (hero.AttrList != null)
			{
				QHDictionaryEx<HERO_ATTR, float> attrs = hero.GetHeroFinalAttr();
				for (int i = 0; i < attrs.keyList.Count; i++)
					data.attrs.Add(new Sm_Common_Battle_Attr { id = (int)attrs.keyList[i], value = (int)attrs[attrs.keyList[i]] });
			}
			data.solider = new Sm_Common_Battle_NewSolider { soliderId = hero.soldierId, soliderLevel = hero.soldierLevel, soliderNum = hero.soldierNum, addSoliderCount = hero.increaseSoldierTime };
			return data;
		}

		public override void PhaseResult()
		{
			if (phase == BATTLE_PHASE.RESULT) return;
			base.PhaseResult();
			if (battleMianUI != null)
				SendResult();
		}

		protected virtual void SendResult()
		{
			battleMianUI.BattleEndPVE(null, stageId, GetDeadHeroCount(), bexData.winSide);
		}

		protected bool IsWin
		{
			get { return bexData != null && bexData.winSide == BATTLE_SIDE.A; }
		}
	}
}
