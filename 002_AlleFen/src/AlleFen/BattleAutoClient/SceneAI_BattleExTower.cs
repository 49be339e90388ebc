using AlleFen.BattleScriptMaker;

namespace AlleFen.BattleAutoClient
{
	/// <summary>
	/// A trial tower battle: floor and index name the fight, sceneId its scene. It is played as a
	/// manual battle once its Sm_BEX_Data is given.
	/// </summary>
	public class SceneAI_BattleExTower : SceneAI_BattleManual
	{
		public int floorId = -1;
		public int floorIndex = -1;

		/// <summary>
		/// (floorId, index, sceneId) keeps the fight's place; a Sm_BEX_Data starts the battle.
		/// </summary>
		public override bool PreInitialize(params object[] objs)
		{
			if (objs.Length >= 3 && objs[0] is int)
			{
				floorId = (int)objs[0];
				floorIndex = (int)objs[1];
				currentSceneId = (int)objs[2];
				return true;
			}
			return base.PreInitialize(objs);
		}
	}
}
