namespace AlleFen.BattleAutoClient
{
	/// <summary>
	/// A treasure-hunt battle played from the server's script; its end shows the hunt's result.
	/// </summary>
	public class SceneAI_BattleExFindTreasure : SceneAI_BattleAuto
	{
		public override void PhaseResult()
		{
			if (phase == BATTLE_PHASE.RESULT) return;
			base.PhaseResult();
			if (battleMianUI != null)
				battleMianUI.BattleEndFindTreasure_Report();
		}
	}
}
