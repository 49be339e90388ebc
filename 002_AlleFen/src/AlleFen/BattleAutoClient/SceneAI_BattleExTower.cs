using AlleFen.BattleScriptMaker;

namespace AlleFen.BattleAutoClient
{
	/// <summary>
	/// A trial tower battle: floor and index name the fight, sceneId its scene. The heroes picked
	/// for it fight the enemy heroes the server sent with the battle (data_TrialTower.battleData);
	/// its result goes to the tower's end.
	/// </summary>
	public class SceneAI_BattleExTower : SceneAI_BattleExPVE
	{
		public int floorId = -1;
		public int floorIndex = -1;

		/// <summary>
		/// (floorId, index, sceneId) keeps the fight's place and starts its battle; a Sm_BEX_Data starts the battle as it is.
		/// </summary>
		public override bool PreInitialize(params object[] objs)
		{
			if (objs.Length >= 3 && objs[0] is int)
			{
				floorId = (int)objs[0];
				floorIndex = (int)objs[1];
				currentSceneId = (int)objs[2];
				return StartBattle(DataManager.Instance.data_TrialTower.battleData.heros);
			}
			return base.PreInitialize(objs);
		}

		protected override void SendResult()
		{
			battleMianUI.BattleEndTower(null, this, floorId, floorIndex, IsWin);
		}
	}
}
