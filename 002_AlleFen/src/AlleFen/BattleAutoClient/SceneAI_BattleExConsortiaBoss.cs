using System.Collections.Generic;
using soldaNia.mProject.gameServer.protos;

namespace AlleFen.BattleAutoClient
{
	/// <summary>
	/// A league boss battle in the given scene: the picked boss (QHUI_MyLeague.isPlayerSelectBoss:
	/// loc, PVEMonster id) of the league's boss level. The damage done is the boss's HP lost.
	/// </summary>
	public class SceneAI_BattleExConsortiaBoss : SceneAI_BattleExPVE
	{
		public int bossLevelId = -1;
		public int bossId = -1;

		public override bool PreInitialize(params object[] objs)
		{
			if (objs.Length < 1 || !(objs[0] is int))
				return base.PreInitialize(objs);
			bossLevelId = DataManager.Instance.data_League.boss.bossLevelId;
			Int2 boss = QHUI_MyLeague.isPlayerSelectBoss;
			bossId = boss.field2;
			if (TABLE.IsInvalid(boss))
				return Fail("no boss picked");
			List<Sm_Common_Battle_Hero> enemies = new List<Sm_Common_Battle_Hero>();
			enemies.Add(MakeHero(new SData_Hero(boss.field2), boss.field1));
			return StartBattle(enemies);
		}

		protected override void SendResult()
		{
			int bossHp = 0;
			int damage = 0;
			if (bexData.finalTeamB != null && bexData.finalTeamB.heros.Count > 0)
			{
				bossHp = bexData.finalTeamB.heros[0].hp;
				damage = bexData.finalTeamB.heros[0].maxHp - bossHp;
			}
			GetDeadHeroCount();
			battleMianUI.BattleEndLeagueBoss(null, bossLevelId, bossId, damage, bossHp, IsWin, deadHeroesId);
		}
	}
}
