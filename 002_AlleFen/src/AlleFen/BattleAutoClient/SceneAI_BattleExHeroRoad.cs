/*
 * Sets up a hero-road chapter battle. The chapter row's Hard_Level list, indexed by idIndex, gives
 * a HardLevelDropGoods row, and that row's boss and enemies are built into the opposing team. The
 * result reports the chapter and difficulty.
 */
namespace AlleFen.BattleAutoClient
{
	/// <summary>
	/// A hero-road chapter battle: (chapterId, hardLevel, idIndex); idIndex picks the chapter's
	/// Hard_Level entry, the HardLevelDropGoods row that holds the enemies.
	/// </summary>
	public class SceneAI_BattleExHeroRoad : SceneAI_BattleExPVE
	{
		public int chapterId = -1;
		public int hardLevel = -1;

		public override bool PreInitialize(params object[] objs)
		{
			// Calls with fewer than three arguments, or with a first argument that is not an int,
			// fall back to the PVE setup.
			if (objs.Length < 3 || !(objs[0] is int))
				return base.PreInitialize(objs);
			chapterId = (int)objs[0];
			hardLevel = (int)objs[1];
			int idIndex = (int)objs[2];
			QH_Data_HeroOfRoad_Content content = TableManager.Instance.TableHeroOfRoad_Content.GetElement(chapterId);
			// The index must lie within the chapter's Hard_Level list, or setup fails and logs an
			// error.
			if (content == null || idIndex < 0 || idIndex >= content.Hard_Level.Count)
				return Fail("TableHeroOfRoad_Content has no Hard_Level " + idIndex + " for id = " + chapterId);
			QH_Data_HardLevelDropGoods enemies = TableManager.Instance.TableHardLevelDropGoods.GetElement(content.Hard_Level[idIndex]);
			if (enemies == null)
				return Fail("TableHardLevelDropGoods does not contain id = " + content.Hard_Level[idIndex]);
			return StartBattle(GetEnemies(enemies.EnemyIds, enemies.EnemyBossId));
		}

		protected override void SendResult()
		{
			battleMianUI.BattleEndHeroRoad(null, chapterId, hardLevel, GetDeadHeroCount(), IsWin);
		}
	}
}
